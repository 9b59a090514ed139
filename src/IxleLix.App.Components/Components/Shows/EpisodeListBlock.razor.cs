/*
 * Renders one episode as a clickable card in a list. An anchor to the episode's page wraps an
 * optional latest-episode banner, the cover image, the title, the description and a metadata
 * component. The tree is built by hand with RenderTreeBuilder, so every element and attribute gets
 * a fixed sequence number that the renderer uses to match frames between renders. Episode must be
 * set before rendering because its members are read without a null check. HubId is only passed
 * through to the metadata component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Player;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Shows;

public class EpisodeListBlock : ComponentBase
{
    [Parameter]
    public EpisodeDto Episode { get; set; }

    [Parameter]
    public Guid? HubId { get; set; }

    [Parameter]
    public bool IsLatestEpisode { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Attribute name added to every element and repeated inside the markup literals below so
        // the component's scoped style rules match. Changing it means changing every one of those
        // copies too.
        const string scope = "b-k4vwlncidu";

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "tp-block-container");
        builder.AddAttribute(2, scope);

        builder.OpenElement(3, "a");
        // The link target joins the two slugs; for example, show slug abc and episode slug ep-1
        // give /shows/abc/ep-1.
        builder.AddAttribute(4, "href", $"/shows/{Episode.ShowSlug}/{Episode.EpisodeSlug}");
        builder.AddAttribute(5, scope);

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "episode-block");
        builder.AddAttribute(8, scope);

        if (IsLatestEpisode)
        {
            builder.AddMarkupContent(9, "<div class=\"latestepisode-header\" b-k4vwlncidu><h2 b-k4vwlncidu><i class=\"fa fa-fire-flame-curved me-3\" b-k4vwlncidu></i></h2>\r\n                    <h2 b-k4vwlncidu>\r\n                        Latest Episode\r\n                    </h2></div>");
        }

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "episode-block-content");
        builder.AddAttribute(12, scope);

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "episode-block-image");
        builder.AddAttribute(15, scope);
        // Audio episodes also pass the episode id and the large player-state icon flag to
        // ContentImage, while every other media type gets only the title and image URL. Each
        // branch has its own sequence numbers, 16-20 and 21-23, so the diff treats the two as
        // different components.
        if (Episode.MediaType == MediaType.Audio)
        {
            builder.OpenComponent<ContentImage>(16);
            builder.AddComponentParameter(17, nameof(ContentImage.AlternativeText), Episode.EpisodeTitle);
            builder.AddComponentParameter(18, nameof(ContentImage.EpisodeId), Episode.EpisodeId);
            builder.AddComponentParameter(19, nameof(ContentImage.ImageUrl), Episode.EpisodeImageUrl);
            builder.AddComponentParameter(20, nameof(ContentImage.ShowLargePlayerStateIconOnSmallerScreenSizes), true);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<ContentImage>(21);
            builder.AddComponentParameter(22, nameof(ContentImage.AlternativeText), Episode.EpisodeTitle);
            builder.AddComponentParameter(23, nameof(ContentImage.ImageUrl), Episode.EpisodeImageUrl);
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.AddMarkupContent(24, "\r\n                ");

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "episode-block-info");
        builder.AddAttribute(27, scope);

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, scope);
        builder.OpenElement(30, "h5");
        builder.AddAttribute(31, scope);
        builder.OpenElement(32, "strong");
        builder.AddAttribute(33, scope);
        builder.AddContent(34, Episode.EpisodeTitle);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(35, "\r\n                    ");

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "episode-description");
        builder.AddAttribute(38, scope);
        // Wrapping the description in MarkupString makes it render as HTML markup rather than as
        // encoded text.
        builder.AddContent(39, new MarkupString(Episode.EpisodeDescriptionUnformattedHtml));
        builder.CloseElement();

        builder.AddMarkupContent(40, "\r\n                    ");

        builder.OpenComponent<EpisodeBlockMetadata>(41);
        builder.AddComponentParameter(42, nameof(EpisodeBlockMetadata.Episode), Episode);
        builder.AddComponentParameter(43, nameof(EpisodeBlockMetadata.HubId), HubId);
        builder.CloseComponent();

        // These five closes end, in order, the info column, the content row, the episode-block
        // div, the anchor and the outer container.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
