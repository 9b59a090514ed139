/*
 * Renders the image and text part of a home-page episode tile from one EpisodeDto. It builds an
 * image area delegated to ContentImage, then a title, an HTML description and an optional row of
 * pills. The only state is the two parameters. The parent must supply a non-null Episode with a
 * non-null HubLinks list, because both are dereferenced without checks. ShowPlaybackControl
 * defaults to true and is passed straight to the image, while the image's favourite control is
 * always switched off here.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Components.Pills;
using IxleLix.App.Components.Components.Player;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Home;

public class HomeEpisodeBlockContent : ComponentBase
{
    [Parameter] public EpisodeDto Episode { get; set; }
    [Parameter] public bool ShowPlaybackControl { get; set; } = true;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "tp-home-block-image");
        __builder.AddAttribute(2, "b-xisoyaxjqz");
        __builder.OpenComponent<ContentImage>(3);
        // The episode title is also the image's alternative text, so an empty title leaves the
        // image without a description.
        __builder.AddComponentParameter(4, "AlternativeText", Episode.EpisodeTitle);
        __builder.AddComponentParameter(5, "EpisodeId", Episode.EpisodeId);
        __builder.AddComponentParameter(6, "ImageUrl", Episode.EpisodeImageUrl);
        __builder.AddComponentParameter(7, "ShowFavouriteControl", false);
        __builder.AddComponentParameter(8, "ShowPlaybackControl", ShowPlaybackControl);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(9, "\r\n");
        __builder.OpenElement(10, "div");
        __builder.AddAttribute(11, "class", "tp-home-block-info");
        __builder.AddAttribute(12, "b-xisoyaxjqz");
        __builder.OpenElement(13, "div");
        __builder.AddAttribute(14, "class", "tp-home-block-info-content");
        __builder.AddAttribute(15, "b-xisoyaxjqz");
        __builder.OpenElement(16, "div");
        __builder.AddAttribute(17, "class", "episode-title mb-2 mb-lg-3");
        __builder.AddAttribute(18, "b-xisoyaxjqz");
        __builder.OpenElement(19, "h5");
        __builder.AddAttribute(20, "b-xisoyaxjqz");
        __builder.OpenElement(21, "strong");
        __builder.AddAttribute(22, "b-xisoyaxjqz");
        __builder.AddContent(23, Episode.EpisodeTitle);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(24, "\r\n        ");
        __builder.OpenElement(25, "div");
        __builder.AddAttribute(26, "class", "episode-description");
        __builder.AddAttribute(27, "b-xisoyaxjqz");
        // Casting to MarkupString makes Blazor insert the description as raw HTML instead of
        // encoded text, so any tags in EpisodeDescriptionUnformattedHtml become real elements.
        __builder.AddContent(28, (MarkupString)Episode.EpisodeDescriptionUnformattedHtml);
        __builder.CloseElement();
        __builder.CloseElement();
        // The pill container opens only when at least one of the three checks below will emit a
        // pill, so an episode with no chapters, no explicit flag and no hub links gets no empty
        // pill row. ChaptersParsed is compared with true, which treats a null value the same as
        // false.
        if (Episode.ChaptersParsed == true || Episode.Explicit || Episode.HubLinks.Count > 0)
        {
            __builder.OpenElement(29, "div");
            __builder.AddAttribute(30, "class", "tp-home-block-info-pills");
            __builder.AddAttribute(31, "b-xisoyaxjqz");
            if (Episode.ChaptersParsed == true)
            {
                __builder.OpenComponent<ChaptersPill>(32);
                __builder.CloseComponent();
            }
            if (Episode.Explicit)
            {
                __builder.OpenComponent<ExplicitPill>(33);
                __builder.AddComponentParameter(34, "Type", ExplicitPillType.Isolated);
                __builder.CloseComponent();
            }
            if (Episode.HubLinks.Count > 0)
            {
                // One HubPill is added per link, in list order. Every iteration reuses sequence
                // numbers 35 and 36, since those numbers mark a position in the template rather
                // than an item.
                foreach (EpisodeHubLinkDto episodeHubLink in Episode.HubLinks)
                {
                    __builder.OpenComponent<HubPill>(35);
                    __builder.AddComponentParameter(36, "EpisodeHubLink", episodeHubLink);
                    __builder.CloseComponent();
                }
            }
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
