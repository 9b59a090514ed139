/*
 * Draws the banner over the shows listing: a fixed icon, title and tagline, plus a total episode
 * count fetched once from IEpisodeDataService. The count block stays out of the page while the
 * count is zero, so it appears only after the fetch returns a positive number and Blazor renders
 * again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Shows;

public class ShowsHeader : ComponentBase
{
    /// <summary>
    /// Zero until the service answers; a result of zero or less keeps the count block hidden.
    /// </summary>
    private int _totalEpisodesCount;

    [Inject]
    private IEpisodeDataService EpisodeDataService { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "shows-header");
        __builder.AddAttribute(2, "b-h5x3818nua");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "tp-container tp-content-container h-100 d-flex align-items-center");
        __builder.AddAttribute(5, "b-h5x3818nua");
        // The tagline shows only from the xxl breakpoint up; smaller screens get just the icon and
        // title.
        __builder.AddMarkupContent(6, "<div class=\"tp-header-block\" b-h5x3818nua><div class=\"d-flex\" b-h5x3818nua><h2 b-h5x3818nua><i class=\"fa fa-podcast me-3\" b-h5x3818nua></i></h2>\r\n                <h2 b-h5x3818nua>Shows</h2></div>\r\n            <div class=\"d-none d-xxl-block mt-2\" b-h5x3818nua>Gaming and entertainment podcasts for you to enjoy anytime on demand</div></div>");
        if (_totalEpisodesCount > 0)
        {
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "episodecount-block");
            __builder.AddAttribute(9, "b-h5x3818nua");
            __builder.OpenElement(10, "div");
            // Below sm the number and the word "episodes" stack vertically and the "and counting!"
            // note is hidden; from sm up they sit in one row with the note.
            __builder.AddAttribute(11, "class", "d-flex flex-column flex-sm-row align-items-center");
            __builder.AddAttribute(12, "b-h5x3818nua");
            __builder.OpenElement(13, "h2");
            __builder.AddAttribute(14, "class", "mb-0 me-sm-2");
            __builder.AddAttribute(15, "b-h5x3818nua");
            __builder.OpenElement(16, "strong");
            __builder.AddAttribute(17, "b-h5x3818nua");
            __builder.AddContent(18, _totalEpisodesCount);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(19, "\r\n                    ");
            __builder.AddMarkupContent(20, "<div b-h5x3818nua>episodes</div>");
            __builder.CloseElement();
            __builder.AddMarkupContent(21, "\r\n                ");
            __builder.AddMarkupContent(22, "<div class=\"d-none d-sm-block\" b-h5x3818nua><span class=\"fst-italic\" b-h5x3818nua>and counting!</span></div>");
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // Blazor renders once before this await completes and again after it, and that second
        // render is the first one that can show the count.
        _totalEpisodesCount = await this.EpisodeDataService.GetTotalEpisodesCountAsync();
    }
}
