/*
 * Loads a show's data by slug and renders either loading skeletons or the show header and episode
 * list. Each time parameters are set, OnParametersSetAsync raises _isLoading, fetches the page
 * data and passes the show image and overlay colour to PageBackgroundService before clearing the
 * flag. BuildRenderTree reads _isLoading to choose the page title and body. The year segment, or
 * the literal unknown segment, becomes the episode list's default year.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.App.Components.Components.Layout;
using IxleLix.App.Components.Components.Shows;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Pages;

/// <summary>
/// The first route takes an optional integer year. The second matches the literal unknown segment,
/// which cannot bind to the int parameter, so EpisodesYear is null there.
/// </summary>
[Route("/shows/{ShowSlug}/{EpisodesYear:int?}")]
[Route("/shows/{ShowSlug}/unknown")]
public class ShowPage : ComponentBase
{
    private const string CssScope = "b-c25q58mp6e";

    [Inject] private IShowDataService ShowDataService { get; set; } = null!;
    [Inject] private PageBackgroundService PageBackgroundService { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;

    [Parameter] public string? ShowSlug { get; set; }
    [Parameter] public int? EpisodesYear { get; set; }

    private bool _isLoading = true;
    /// <summary>
    /// Assigned only after a fetch completes; rendering reads it only when _isLoading is false.
    /// </summary>
    private ShowPageDto _showPageData = null!;

    /// <summary>
    /// Examples: /shows/x/unknown gives "unknown", /shows/x/2023 gives "2023", and /shows/x gives
    /// null.
    /// </summary>
    private string? _defaultYear =>
        NavigationManager.Uri.EndsWith("/unknown")
            ? "unknown"
            : EpisodesYear?.ToString();

    protected override async Task OnParametersSetAsync()
    {
        // Reset first so a parameter change on the same component shows skeletons instead of the
        // previous show while the new fetch runs. If the fetch throws, the flag stays true.
        _isLoading = true;
        _showPageData = await ShowDataService.GetShowPageDataAsync(ShowSlug);
        // The background is set before the flag clears, so it already matches when the header
        // first renders.
        PageBackgroundService.Show(_showPageData.ShowImageUrl, _showPageData.PageHeroOverlayColour);
        _isLoading = false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_isLoading)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "IxleLix | Loading...");
            }));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<PageTitle>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(5, "IxleLix | ");
                title.AddContent(6, _showPageData.ShowName);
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
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "tp-container tp-content-container");
            builder.AddAttribute(15, CssScope);
            builder.OpenComponent<ContentHeaderSkeleton>(16);
            builder.CloseComponent();
            builder.AddMarkupContent(17, "\r\n                ");
            builder.OpenComponent<EpisodeListBlockSkeleton>(18);
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            builder.OpenComponent<ShowHeader>(19);
            builder.AddComponentParameter(20, "Data", _showPageData);
            // The header receives the whole DTO plus its latest episode as a separate parameter.
            builder.AddComponentParameter(21, "LatestEpisode", _showPageData.LatestEpisode);
            builder.CloseComponent();

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "tp-container tp-content-container");
            builder.AddAttribute(24, CssScope);
            builder.OpenComponent<EpisodeList>(25);
            builder.AddComponentParameter(26, "ShowId", _showPageData.ShowId);
            builder.AddComponentParameter(27, "FutureEpisodes", _showPageData.FutureEpisodes);
            builder.AddComponentParameter(28, "Years", _showPageData.EpisodeYears);
            // Null when no year segment is present, leaving the choice of year to EpisodeList.
            builder.AddComponentParameter(29, "DefaultYear", _defaultYear);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}
