/*
 * Renders an episode page's show banner from one EpisodePageDto: a link back to the show's page
 * that holds the show image and title, then a colour overlay, then a hero background layer if the
 * episode has its own image. Each render reads the Data parameter, and the show's colours and
 * image URLs are spliced into inline style strings as they are.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Episode
{
    public class EpisodeShowHeader : ComponentBase
    {
        /// <summary>
        /// The parent must set this; BuildRenderTree reads its members without a null check, so
        /// rendering without it throws.
        /// </summary>
        [Parameter]
        public EpisodePageDto Data { get; set; } = null!;

        /// <summary>
        /// Each integer is a fixed sequence number that the renderer uses to match frames between
        /// renders, so each call site must keep its own number.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "episode-show-header-container");
            __builder.AddAttribute(2, "b-9p9x3ih3e5");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "episode-show-header");
            __builder.AddAttribute(5, "b-9p9x3ih3e5");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "tp-container");
            __builder.AddAttribute(8, "b-9p9x3ih3e5");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "tp-content-container");
            __builder.AddAttribute(11, "b-9p9x3ih3e5");
            __builder.OpenElement(12, "a");
            // The link wraps both the image and the title, so clicking either one goes to /shows/
            // plus the slug: slug my-show gives /shows/my-show.
            __builder.AddAttribute(13, "href", "/shows/" + Data.ShowSlug);
            __builder.AddAttribute(14, "style", "text-decoration: none;color:white");
            __builder.AddAttribute(15, "b-9p9x3ih3e5");
            __builder.OpenElement(16, "div");
            __builder.AddAttribute(17, "class", "d-flex align-items-center");
            __builder.AddAttribute(18, "style", "padding: 10px 0");
            __builder.AddAttribute(19, "b-9p9x3ih3e5");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "me-3");
            __builder.AddAttribute(22, "b-9p9x3ih3e5");
            __builder.OpenElement(23, "img");
            __builder.AddAttribute(24, "src", Data.ShowImageUrl);
            __builder.AddAttribute(25, "style", "height: 60px; border-radius: 10px");
            __builder.AddAttribute(26, "b-9p9x3ih3e5");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\r\n                        ");
            __builder.OpenElement(28, "div");
            __builder.AddAttribute(29, "class", "episode-show-header-title");
            // The colour is appended unchanged, so #ffffff gives color: #ffffff, and an empty
            // value leaves an empty color declaration.
            __builder.AddAttribute(30, "style", "color: " + Data.ShowPageHeroTextColour);
            __builder.AddAttribute(31, "b-9p9x3ih3e5");
            __builder.OpenElement(32, "h3");
            __builder.AddAttribute(33, "class", "mb-0");
            __builder.AddAttribute(34, "b-9p9x3ih3e5");
            __builder.AddContent(35, Data.ShowTitle);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // The seven closes above end the link and its wrappers, so the overlay below becomes a
            // sibling of episode-show-header inside the outer container.
            __builder.AddMarkupContent(36, "\r\n    \r\n    ");
            __builder.OpenElement(37, "div");
            __builder.AddAttribute(38, "class", "episode-show-header-overlay");
            __builder.AddAttribute(39, "style", "background-color: " + Data.ShowPageHeroOverlayColour);
            __builder.AddAttribute(40, "b-9p9x3ih3e5");
            __builder.CloseElement();
            __builder.CloseElement();
            // The hero layer is emitted only for a non-empty URL and follows the outer container
            // rather than sitting inside it; its numbers 41 to 44 stay reserved even on renders
            // where it is skipped.
            if (!string.IsNullOrEmpty(Data.EpisodeHeroUrl))
            {
                __builder.OpenElement(41, "div");
                __builder.AddAttribute(42, "class", "episode-hero");
                __builder.AddAttribute(43, "style", "background-image: url(" + Data.EpisodeHeroUrl + ")");
                __builder.AddAttribute(44, "b-9p9x3ih3e5");
                __builder.CloseElement();
            }
        }
    }
}
