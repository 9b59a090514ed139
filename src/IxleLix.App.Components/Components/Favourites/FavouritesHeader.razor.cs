/*
 * Renders a static header for the favourites area: a star icon, a heading made from the localized
 * "Favourite" word with "s" appended, and a short tagline. It has no parameters or state. Its only
 * input is the injected localizer, read on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;

namespace IxleLix.App.Components.Components.Favourites
{
    public class FavouritesHeader : ComponentBase
    {
        [Inject]
        private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; } = null!;

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "favourites-header");
            __builder.AddAttribute(2, "b-177qokydrw");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "tp-container tp-content-container h-100 d-flex align-items-center");
            __builder.AddAttribute(5, "b-177qokydrw");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "tp-header-block");
            __builder.AddAttribute(8, "b-177qokydrw");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "d-flex");
            __builder.AddAttribute(11, "b-177qokydrw");
            __builder.AddMarkupContent(12, "<h2 b-177qokydrw><i class=\"fa fa-star me-3\" b-177qokydrw></i></h2>\r\n                ");
            __builder.OpenElement(13, "h2");
            __builder.AddAttribute(14, "b-177qokydrw");
            // The cast takes the LocalizedString's value; with a value of "Favourite", the heading
            // reads "Favourites".
            __builder.AddContent(15, (string?)StringLocalizer["Favourite"]);
            __builder.AddContent(16, "s");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n            ");
            __builder.OpenElement(18, "div");
            // Bootstrap display classes hide the tagline below the xxl breakpoint, so it appears
            // only on very wide screens, as "Your Favourites, all in one place" for a value of
            // "Favourite".
            __builder.AddAttribute(19, "class", "d-none d-xxl-block mt-2");
            __builder.AddAttribute(20, "b-177qokydrw");
            __builder.AddContent(21, "Your ");
            __builder.AddContent(22, (string?)StringLocalizer["Favourite"]);
            __builder.AddContent(23, "s, all in one place");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
