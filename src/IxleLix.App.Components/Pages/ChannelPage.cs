/*
 * Renders a hub or channel page. On every parameter change it fetches the hub's page data by slug
 * and hides the page background. It then draws either loading skeletons or the hub header, an
 * optional live radio block and an optional episode list. The _isLoading flag is shared between
 * the fetch and BuildRenderTree, and it guards every read of _hubPageData. The year segment of the
 * URL, or a trailing /unknown, is passed to the episode list as its default year.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.App.Components.Components.Channels;
using IxleLix.App.Components.Components.Home;
using IxleLix.App.Components.Components.Radio;
using IxleLix.App.Components.Components.Shows;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Hubs;

namespace IxleLix.App.Components.Pages;

/// <summary>
/// Four route templates share one component. The /hubs and /channels prefixes behave the same, and
/// the optional int segment fills EpisodesYear. The literal unknown segment leaves EpisodesYear
/// null, so _defaultYear has to detect it from the URI.
/// </summary>
[Route("/hubs/{HubSlug}/{EpisodesYear:int?}")]
[Route("/hubs/{HubSlug}/unknown")]
[Route("/channels/{HubSlug}/{EpisodesYear:int?}")]
[Route("/channels/{HubSlug}/unknown")]
public class HubPage : ComponentBase
{
    private const string CssScope = "b-uswh0y205h";

    [Inject]
    private PageBackgroundService PageBackgroundService { get; set; } = null!;
    
    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;
    
    [Inject]
    private IHubDataService HubDataService { get; set; } = null!;
    
    [Parameter]
    public string HubSlug { get; set; } = null!;
    
    [Parameter]
    public int? EpisodesYear { get; set; }

    private HubPageDto _hubPageData = null!;
    
    private bool _isLoading;
    /// <summary>
    /// Checks the raw URI because the /unknown routes bind no year. For example,
    /// /channels/x/unknown gives "unknown", /channels/x/2021 gives "2021" and /channels/x gives
    /// null.
    /// </summary>
    private string? _defaultYear
    {
        get
        {
            if (NavigationManager.Uri.EndsWith("/unknown"))
            {
                return "unknown";
            }

            return EpisodesYear == null ? null : EpisodesYear.ToString();
        }
    }

    /// <summary>
    /// Runs after every parameter set, so moving to another slug or year on the same page instance
    /// fetches the hub again.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
       await GetHubInformationAsync();
    }
    
    private async Task GetHubInformationAsync()
    {
        // Set before the await so that a render happening while the request is pending takes the
        // loading branches and never reads _hubPageData before it is assigned.
        _isLoading = true;
        
        _hubPageData = await HubDataService.GetHubPageDataAsync(HubSlug);

        PageBackgroundService.Hide();
        
        _isLoading = false;
    }

    /// <summary>
    /// Each integer passed to the builder is a sequence number the renderer uses to match frames
    /// between renders, so each call site keeps its own fixed number. The numbers 21 to 38 belong
    /// to RenderRadioStations, which is why the episode list continues at 39.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_isLoading)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "IxleLix | Loading...")));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<PageTitle>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(5, "IxleLix | ");
                title.AddContent(6, _hubPageData.HubName);
            }));
            builder.CloseComponent();
        }

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "page");
        builder.AddAttribute(9, CssScope);

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "content-page");
        builder.AddAttribute(12, CssScope);

        if (_isLoading)
        {
            builder.OpenComponent<ChannelHeaderSkeleton>(13);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<ChannelHeader>(14);
            builder.AddComponentParameter(15, "Description", _hubPageData.HubDescriptionHtml);
            builder.AddComponentParameter(16, "HeaderImageUrl", _hubPageData.HubHeaderImageUrl);
            builder.AddComponentParameter(17, "LogoImageUrl", _hubPageData.HubImageUrl);
            builder.AddComponentParameter(18, "Name", _hubPageData.HubName);
            builder.AddComponentParameter(19, "ShowFullWidthHeaderImage", true);
            builder.CloseComponent();
        }

        // The divider is drawn in both states, separating the header or its skeleton from the
        // sections below.
        builder.AddMarkupContent(20, "<hr b-uswh0y205h>");

        if (!_isLoading)
        {
            // Each section is emitted only when its list is non-empty, so a hub with no stations
            // and no episode years shows just the header and the divider.
            if (_hubPageData.RadioStations.Count > 0)
            {
                RenderRadioStations(builder);
            }

            if (_hubPageData.EpisodeYears.Count > 0)
            {
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "tp-container tp-content-container");
                builder.AddAttribute(41, CssScope);
                builder.OpenComponent<EpisodeList>(42);
                builder.AddComponentParameter(43, "HubId", _hubPageData.HubId);
                builder.AddComponentParameter(44, "Years", _hubPageData.EpisodeYears);
                builder.AddComponentParameter(45, "DefaultYear", _defaultYear);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the Live Radio heading, the listen-on links and the station list with ShowChannelChip
    /// set to false. It then closes its three wrappers and adds its own trailing divider. It is
    /// only called once the data has loaded.
    /// </summary>
    private void RenderRadioStations(RenderTreeBuilder builder)
    {
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "tp-container");
        builder.AddAttribute(23, CssScope);

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "tp-content-container");
        builder.AddAttribute(26, CssScope);

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, CssScope);

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "d-flex flex-column align-items-md-center flex-md-row mb-3");
        builder.AddAttribute(31, CssScope);
        builder.AddMarkupContent(32, "<div class=\"d-flex mb-2 mb-md-0\" b-uswh0y205h><h2 class=\"mb-0\" b-uswh0y205h><i class=\"fa fa-radio me-3\" b-uswh0y205h></i></h2>\r\n                                    <h2 class=\"mb-0\" b-uswh0y205h>Live Radio</h2></div>\r\n                                ");
        builder.OpenComponent<HomeRadioListenOnLinks>(33);
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(34, "\r\n\r\n                            ");

        builder.OpenComponent<RadioStationsList>(35);
        builder.AddComponentParameter(36, "RadioStations", _hubPageData.RadioStations);
        builder.AddComponentParameter(37, "ShowChannelChip", false);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(38, "\r\n                <hr b-uswh0y205h>");
    }
}
