/*
 * Renders a compact tile for favourites beyond those shown as full blocks. It shows a grid of
 * linked thumbnails, plus a link to the full favourites page when the grid cannot hold them all.
 * OverflowFavourites must be non-null. It is enumerated twice: once for the first eight items and
 * once to count them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Components.Home;

public class HomeFavouritesOverflowBlock : ComponentBase
{
    [Parameter]
    public IEnumerable<FavouriteDto> OverflowFavourites { get; set; }

    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "favourites-overflow tp-block-container h-100");
        __builder.AddAttribute(2, "b-evuzntsmfr");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "flex-grow-1");
        __builder.AddAttribute(5, "b-evuzntsmfr");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "row");
        __builder.AddAttribute(8, "b-evuzntsmfr");
        // At most eight thumbnails are drawn. Each links to its ContentLinkUrl and is stretched to
        // its column's width.
        foreach (FavouriteDto overflowFavourite in OverflowFavourites.Take(8))
        {
            __builder.OpenElement(9, "div");
            // Four thumbnails fit per row on small screens and two per row from the large
            // breakpoint, so eight thumbnails make two or four rows.
            __builder.AddAttribute(10, "class", "col-3 col-lg-6 mb-2");
            __builder.AddAttribute(11, "b-evuzntsmfr");
            __builder.OpenElement(12, "a");
            __builder.AddAttribute(13, "href", overflowFavourite.ContentLinkUrl);
            __builder.AddAttribute(14, "style", "width: 100%");
            __builder.AddAttribute(15, "b-evuzntsmfr");
            __builder.OpenElement(16, "img");
            __builder.AddAttribute(17, "src", overflowFavourite.ContentImageUrl);
            __builder.AddAttribute(18, "style", "width: 100%");
            __builder.AddAttribute(19, "b-evuzntsmfr");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
        // The More Favourites button appears only when items were cut off. For example, 11 items
        // show eight thumbnails and the button, while exactly eight show no button.
        if (OverflowFavourites.Count() > 8)
        {
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "mt-auto py-2");
            __builder.AddAttribute(22, "b-evuzntsmfr");
            __builder.OpenElement(23, "a");
            __builder.AddAttribute(24, "class", "btn btn-primary align-self-end");
            // The path is the localized singular lower-cased with "s" added, so a value of
            // "Favourite" yields "/favourites".
            __builder.AddAttribute(25, "href", "/" + StringLocalizer["Favourite"].ToString().ToLower() + "s");
            __builder.AddAttribute(26, "b-evuzntsmfr");
            __builder.AddMarkupContent(27, "<i class=\"fa-solid fa-star\" b-evuzntsmfr></i>\r\n                ");
            __builder.AddMarkupContent(28, "<span b-evuzntsmfr>More Favourites</span>");
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
