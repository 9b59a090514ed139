/*
 * Renders a show's latest-episode feature block as a background layer, an overlay and a content
 * area. The content area holds a coming-soon notice when no episode is given, or otherwise a
 * linked card with image, title, description and metadata. BackgroundDivStyle supplies the
 * background image, and a page script is invoked after each render. LatestEpisode may be null, and
 * every access to it is either null-conditional or inside the non-null branch.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using IxleLix.App.Components.Components.Player;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Shows;

public class LatestEpisodeBlock : ComponentBase
{
    [Parameter]
    public EpisodeDto LatestEpisode { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// When both images are equal the style is null, so no inline background image is set. When
    /// they differ, for example episode image x.jpg and show image y.jpg, the result is
    /// background-image: url('x.jpg'). A null LatestEpisode makes both sides null, so the
    /// comparison is true and the interpolation, which would dereference it, is never reached.
    /// </summary>
    public string BackgroundDivStyle => LatestEpisode?.EpisodeImageUrl == LatestEpisode?.ShowImageUrl ? null : $"background-image: url('{LatestEpisode.EpisodeImageUrl}')";

    /// <summary>
    /// firstRender is ignored, so the script function runs after the first render and again after
    /// every re-render, such as when LatestEpisode changes.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await JsRuntime.InvokeVoidAsync("setLatestEpisodeBlockContentHeight");
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Scope attribute for the component's scoped styles. The same literal is hard-coded in
        // every markup string below and must stay in step with this value.
        const string scope = "b-fpmc5lvxki";

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "latestepisode-container");
        builder.AddAttribute(2, scope);

        // The background div is empty and closed at once. The overlay and content divs that follow
        // are its siblings inside the container.
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "id", "latestepisode-background");
        builder.AddAttribute(5, "class", "tp-contentpage-block latestepisode-block");
        builder.AddAttribute(6, "style", BackgroundDivStyle);
        builder.AddAttribute(7, scope);
        builder.CloseElement();

        builder.AddMarkupContent(8, "\r\n    <div id=\"latestepisode-overlay\" b-fpmc5lvxki></div>\r\n    ");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "id", "latestepisode-content");
        builder.AddAttribute(11, scope);

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "tp-block-container");
        builder.AddAttribute(14, scope);

        // A null episode renders only the static coming-soon message and no link, so nothing in
        // this branch reads LatestEpisode.
        if (LatestEpisode is null)
        {
            builder.AddMarkupContent(15, "<div class=\"h-100\" b-fpmc5lvxki><div class=\"d-flex mb-2\" b-fpmc5lvxki><h2 b-fpmc5lvxki><i class=\"fa fa-fire-flame-curved me-3\" b-fpmc5lvxki></i></h2>\r\n                        <h2 b-fpmc5lvxki>\r\n                            Coming Soon\r\n                        </h2></div>\r\n                    <div b-fpmc5lvxki>\r\n                        Episodes of this show are not yet available, but they will be very soon!\r\n                    </div></div>");
        }
        else
        {
            builder.OpenElement(16, "a");
            builder.AddAttribute(17, "href", $"/shows/{LatestEpisode.ShowSlug}/{LatestEpisode.EpisodeSlug}");
            builder.AddAttribute(18, scope);

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, scope);
            builder.AddMarkupContent(21, "<div class=\"d-flex mb-2\" b-fpmc5lvxki><h2 b-fpmc5lvxki><i class=\"fa fa-fire-flame-curved me-3\" b-fpmc5lvxki></i></h2>\r\n                            <h2 b-fpmc5lvxki>\r\n                                Latest Episode\r\n                            </h2></div>\r\n                        ");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, scope);

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "episode-block-image mb-3");
            builder.AddAttribute(26, scope);
            // Audio episodes also give ContentImage the episode id and the large player-state icon
            // flag; other media types send only alt text and URL.
            if (LatestEpisode.MediaType == MediaType.Audio)
            {
                builder.OpenComponent<ContentImage>(27);
                builder.AddComponentParameter(28, nameof(ContentImage.AlternativeText), LatestEpisode.EpisodeTitle);
                builder.AddComponentParameter(29, nameof(ContentImage.EpisodeId), LatestEpisode.EpisodeId);
                builder.AddComponentParameter(30, nameof(ContentImage.ImageUrl), LatestEpisode.EpisodeImageUrl);
                builder.AddComponentParameter(31, nameof(ContentImage.ShowLargePlayerStateIconOnSmallerScreenSizes), true);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<ContentImage>(32);
                builder.AddComponentParameter(33, nameof(ContentImage.AlternativeText), LatestEpisode.EpisodeTitle);
                builder.AddComponentParameter(34, nameof(ContentImage.ImageUrl), LatestEpisode.EpisodeImageUrl);
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.AddMarkupContent(35, "\r\n                            ");

            builder.OpenElement(36, "h5");
            builder.AddAttribute(37, scope);
            builder.OpenElement(38, "strong");
            builder.AddAttribute(39, scope);
            builder.AddContent(40, LatestEpisode.EpisodeTitle);
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(41, "\r\n                            ");

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "episode-description");
            builder.AddAttribute(44, scope);
            builder.OpenElement(45, "p");
            builder.AddAttribute(46, scope);
            builder.AddContent(47, new MarkupString(LatestEpisode.EpisodeDescriptionUnformattedHtml));
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(48, "\r\n                            ");

            // Only the episode is passed to the metadata component here; no HubId is given.
            builder.OpenComponent<EpisodeBlockMetadata>(49);
            builder.AddComponentParameter(50, nameof(EpisodeBlockMetadata.Episode), LatestEpisode);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // Closes the tp-block-container, latestepisode-content and outer container divs, which
        // both branches share.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
