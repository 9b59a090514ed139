/*
 * Shows recently published episodes grouped by show, with a dropdown that picks a window of 7, 14
 * or 28 days. The page hides the background and loads data once on initialization. Each dropdown
 * change stores the chosen label and reloads through the same fetch method. The label is mapped to
 * a day count and the episode service returns a list of show entries. BuildRenderTree draws a
 * skeleton while _isLoading is set, otherwise a header and episode blocks for each show with
 * dividers between shows.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.DropDowns;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.App.Components.Components.Episode;
using IxleLix.App.Components.Components.Shows;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Pages;

[Route("/episodes/latest")]
public class LatestEpisodesPage : ComponentBase
{
    private const string CssScope = "b-h4uzoirqwp";

    [Inject]
    private PageBackgroundService PageBackgroundService { get; set; } = null!;
    
    [Inject]
    private IEpisodeDataService EpisodeDataService { get; set; } = null!;
    
    private bool _isLoading = false;

    /// <summary>
    /// Starts as an empty list so it is never null when iterated.
    /// </summary>
    private List<LatestEpisodesDto> _latestEpisodesPageData = new();

    /// <summary>
    /// These labels must match the cases in GetLatestEpisodesPageDataAsync exactly, since a label
    /// missing from that switch falls back to 7 days.
    /// </summary>
    private readonly List<string> _filterItemsList = new()
    {
        "Last 7 Days", 
        "Last 14 Days",
        "Last 28 Days"
    };
    
    private string _selectedFilterItem = "Last 7 Days";
    
    protected override async Task OnInitializedAsync()
    {
        PageBackgroundService.Hide();
        await GetLatestEpisodesPageDataAsync();
    }
    
    private async Task GetLatestEpisodesPageDataAsync()
    {
        // Translates the dropdown label into a day count: "Last 14 Days" gives 14, and any
        // unrecognised label, including null, gives 7.
        var lastDays = _selectedFilterItem switch
        {
            "Last 7 Days" => 7,
            "Last 14 Days" => 14,
            "Last 28 Days" => 28,
            _ => 7
        };

        // The flag is raised before the await so a render during the request shows the skeleton
        // instead of the previous results.
        _isLoading = true;
        _latestEpisodesPageData = await EpisodeDataService.GetLatestEpisodesPageDataAsync(lastDays);
        _isLoading = false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "IxleLix | Latest Episodes")));
        builder.CloseComponent();

        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "page");
        builder.AddAttribute(6, CssScope);

        builder.OpenComponent<LatestEpisodesHeader>(7);
        builder.CloseComponent();

        builder.AddMarkupContent(8, "\r\n    \r\n    ");

        RenderFilter(builder);

        // Sequence numbers continue from where RenderFilter stopped (9 to 23), and
        // RenderShowHeader uses 29 to 53, so each call site across this method and its helpers
        // keeps a distinct number.
        builder.AddMarkupContent(24, "\r\n\r\n    <hr b-h4uzoirqwp>");

        if (_isLoading)
        {
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "tp-container tp-content-container");
            builder.AddAttribute(27, CssScope);
            builder.OpenComponent<EpisodeListBlockSkeleton>(28);
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            // Blocks inside these loops reuse the same sequence numbers on every iteration, so the
            // renderer pairs show headers and episode blocks by position between renders.
            foreach (var showEpisodes in _latestEpisodesPageData)
            {
                RenderShowHeader(builder, showEpisodes);

                foreach (var episode in showEpisodes.Episodes)
                {
                    builder.OpenElement(54, "div");
                    builder.AddAttribute(55, "class", "tp-container tp-content-container");
                    builder.AddAttribute(56, CssScope);
                    builder.OpenComponent<EpisodeListBlock>(57);
                    builder.AddComponentParameter(58, "Episode", episode);
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                // Adds a divider after each show except the last. With three shows, indexes 0 and
                // 1 are less than 2 and get one, while index 2 does not.
                if (_latestEpisodesPageData.IndexOf(showEpisodes) < _latestEpisodesPageData.Count - 1)
                {
                    builder.AddMarkupContent(59, "<hr b-h4uzoirqwp>");
                }
            }
        }

        builder.CloseElement();
    }

    private void RenderFilter(RenderTreeBuilder builder)
    {
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "tp-container tp-content-container my-2");
        builder.AddAttribute(11, CssScope);

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "d-flex align-items-center");
        builder.AddAttribute(14, CssScope);

        builder.AddMarkupContent(15, "<div class=\"me-2\" b-h4uzoirqwp><i class=\"fa fa-filter\" b-h4uzoirqwp></i></div>\r\n            ");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "flex-grow-1");
        builder.AddAttribute(18, CssScope);

        // Binds the dropdown both ways by hand. Value shows the current label, ValueExpression
        // points at the same field, and ValueChanged stores the new label and then reloads, so the
        // selected window and the data stay in step.
        builder.OpenComponent<SfDropDownList<string, string>>(19);
        builder.AddComponentParameter(20, "DataSource", _filterItemsList);
        builder.AddComponentParameter(21, "Value", _selectedFilterItem);
        builder.AddComponentParameter(22, "ValueChanged", EventCallback.Factory.Create<string>(this, async (string value) =>
        {
            _selectedFilterItem = value;
            await GetLatestEpisodesPageDataAsync();
        }));
        builder.AddComponentParameter(23, "ValueExpression", (Expression<Func<string>>)(() => _selectedFilterItem));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Static because it reads only its arguments and the constant scope. The show image and the
    /// title both link to /shows/ followed by the show's slug.
    /// </summary>
    private static void RenderShowHeader(RenderTreeBuilder builder, LatestEpisodesDto showEpisodes)
    {
        var showUrl = "/shows/" + showEpisodes.ShowSlug;

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "tp-container tp-content-container");
        builder.AddAttribute(31, CssScope);

        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "show-header");
        builder.AddAttribute(34, CssScope);

        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "show-header-image");
        builder.AddAttribute(37, CssScope);
        builder.OpenElement(38, "a");
        builder.AddAttribute(39, "href", showUrl);
        builder.AddAttribute(40, CssScope);
        builder.OpenElement(41, "img");
        builder.AddAttribute(42, "src", showEpisodes.ShowImageUrl);
        builder.AddAttribute(43, CssScope);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(44, "\r\n                    ");

        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "show-header-showtitle");
        builder.AddAttribute(47, CssScope);
        builder.OpenElement(48, "a");
        builder.AddAttribute(49, "href", showUrl);
        builder.AddAttribute(50, CssScope);
        builder.OpenElement(51, "h3");
        builder.AddAttribute(52, CssScope);
        builder.AddContent(53, showEpisodes.ShowTitle);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
