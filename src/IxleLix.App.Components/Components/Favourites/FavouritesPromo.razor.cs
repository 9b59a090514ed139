/*
 * Renders a static promotional panel, which Favourites shows when no favourites are loaded. It
 * contains an image, a headline and two paragraphs that reuse the localized "Favourite" word in
 * upper and lower case, and buttons linking to the radio and shows pages. It has no parameters or
 * state and reads only the injected localizer, so its text changes only with that localized value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;

namespace IxleLix.App.Components.Components.Favourites
{
    public class FavouritesPromo : ComponentBase
    {
        [Inject] 
        private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; } = null!;

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "tp-home-block");
            __builder.AddAttribute(2, "b-3wkoqwvfic");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "favourites-promo");
            __builder.AddAttribute(5, "b-3wkoqwvfic");
            // The image path uses the /_content/ static web assets prefix for the
            // IxleLix.App.Components library, so the host app serves it from that library.
            __builder.AddMarkupContent(6, "<div class=\"promo-image\" b-3wkoqwvfic><img src=\"/_content/IxleLix.App.Components/images/content/favourites_promo.webp\" b-3wkoqwvfic></div>\r\n        ");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "promo-text");
            __builder.AddAttribute(9, "b-3wkoqwvfic");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "d-flex flex-column h-100");
            __builder.AddAttribute(12, "b-3wkoqwvfic");
            __builder.OpenElement(13, "div");
            __builder.AddAttribute(14, "class", "my-auto");
            __builder.AddAttribute(15, "b-3wkoqwvfic");
            __builder.OpenElement(16, "h2");
            __builder.AddAttribute(17, "b-3wkoqwvfic");
            __builder.OpenElement(18, "strong");
            __builder.AddAttribute(19, "b-3wkoqwvfic");
            __builder.AddMarkupContent(20, "\r\n                            YOUR ");
            // The localized word is upper-cased and followed by "S ", so a value of "Favourite"
            // gives "YOUR FAVOURITES ALL IN ONE PLACE", with the last three words styled by their
            // own span.
            __builder.AddContent(21, StringLocalizer["Favourite"].ToString().ToUpper());
            __builder.AddContent(22, "S ");
            __builder.AddMarkupContent(23, "<span class=\"text-terra\" b-3wkoqwvfic>ALL IN ONE PLACE</span>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(24, "\r\n                    ");
            __builder.OpenElement(25, "p");
            __builder.AddAttribute(26, "b-3wkoqwvfic");
            __builder.AddMarkupContent(27, "\r\n                        Get quick and easy access to your ");
            // In body text the word is lower-cased, so a value of "Favourite" gives "favourite
            // radio stations" here and "favourite shows" in the next fragment.
            __builder.AddContent(28, StringLocalizer["Favourite"].ToString().ToLower());
            __builder.AddMarkupContent(29, " radio stations\r\n                        and the latest episodes of your ");
            __builder.AddContent(30, StringLocalizer["Favourite"].ToString().ToLower());
            __builder.AddMarkupContent(31, " shows - all together in one place.\r\n                    ");
            __builder.CloseElement();
            __builder.AddMarkupContent(32, "\r\n                    ");
            __builder.OpenElement(33, "p");
            __builder.AddAttribute(34, "b-3wkoqwvfic");
            __builder.AddMarkupContent(35, "\r\n                        You'll see your ");
            __builder.AddContent(36, StringLocalizer["Favourite"].ToString().ToLower());
            // The inline solid star matches the fa-solid fa-star icon FavouriteToggle shows for a
            // favourited item, pointing users to that toggle.
            __builder.AddMarkupContent(37, "s here once you start adding some -\r\n                        look for the <i class=\"fa-solid fa-star me-0\" b-3wkoqwvfic></i> button across the site.\r\n                    ");
            __builder.CloseElement();
            __builder.AddMarkupContent(38, "\r\n                    ");
            // Plain anchors with fixed hrefs to /radio and /shows; they are raw markup and are not
            // built from any component state.
            __builder.AddMarkupContent(39, "<div b-3wkoqwvfic><a class=\"btn btn-primary me-1\" href=\"/radio\" b-3wkoqwvfic><i class=\"fa-solid fa-radio me-2\" b-3wkoqwvfic></i>\r\n                            Radio\r\n                        </a>\r\n                        <a class=\"btn btn-primary\" href=\"/shows\" b-3wkoqwvfic><i class=\"fa-solid fa-podcast me-2\" b-3wkoqwvfic></i>\r\n                            Shows\r\n                        </a></div>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
