/*
 * Renders an episode page from route segments carrying show and episode slugs, building the markup
 * by hand with RenderTreeBuilder. The _isLoading flag chooses the page title and whether a
 * ContentHeaderSkeleton placeholder appears inside the nested content containers. A fixed header
 * banner is emitted as raw markup between these two parts. Initialization only defers to the base
 * component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.App.Components.Components.Layout;

namespace IxleLix.App.Components.Pages;

/// <summary>
/// ShowSlug and EpisodeSlug are filled from the matching route segments, and the route ends in the
/// literal segment base.
/// </summary>
[Route("/shows/{ShowSlug}/{EpisodeSlug}/base")]
public class EpisodePageBase : ComponentBase
{
    public bool _episodePageData;

    private bool _isLoading;

    [Parameter]
    public string EpisodeSlug { get; set; }

    [Parameter]
    public string ShowSlug { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "page");

        // The two title branches use distinct sequence numbers, 2–4 and 5–7, so the renderer's
        // diff can tell which branch was emitted when _isLoading changes.
        if (_isLoading)
        {
            builder.OpenComponent<PageTitle>(2);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(title => title.AddContent(4, "IxleLix | Loading...")));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<PageTitle>(5);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(title => title.AddContent(7, "IxleLix | Episode")));
            builder.CloseComponent();
        }

        builder.AddMarkupContent(8, "<div style=\"background-color: #7c927f;; height: 80px\"><div class=\"tp-container\"><div class=\"tp-content-container\"><a href=\"/shows/late-and-live\" style=\"text-decoration: none;color:white\"><div class=\"d-flex align-items-center\" style=\"padding: 10px 0\"><div class=\"me-3\"><img src=\"https://www.radio-station.example/uploads/files/Late%20and%20Live%20S5.png\" style=\"height: 60px; border-radius: 10px\"></div>\r\n                        <div><h4 class=\"mb-0\">Late and Live</h4></div></div></a></div></div></div>\r\n\r\n\r\n    ");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "content-page");
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "tp-container");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "tp-content-container");

        if (_isLoading)
        {
            builder.OpenComponent<ContentHeaderSkeleton>(15);
            builder.CloseComponent();
        }

        // These close, innermost first, the tp-content-container, tp-container, content-page and
        // outer page divs. Each OpenElement needs a matching CloseElement, or the render tree is
        // malformed.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

}
