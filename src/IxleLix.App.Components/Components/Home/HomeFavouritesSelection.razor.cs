/*
 * Lays out the given favourites as a grid of images, four per row, with no links or interaction. A
 * null or empty Favourites list leaves only the empty outer div, because the lifted comparison of
 * null with 0 is false and the row is never opened.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Components.Home;

public class HomeFavouritesSelection : ComponentBase
{
    [Parameter]
    public List<FavouriteDto> Favourites { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "favourites-selection");
        __builder.AddAttribute(2, "b-tbg17d3gp5");
        if (Favourites?.Count > 0)
        {
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "row");
            __builder.AddAttribute(5, "b-tbg17d3gp5");
            // Images follow list order, and each fills its quarter-width column.
            foreach (FavouriteDto favourite in Favourites)
            {
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "col-3 mb-3");
                __builder.AddAttribute(8, "b-tbg17d3gp5");
                __builder.OpenElement(9, "img");
                __builder.AddAttribute(10, "src", favourite.ContentImageUrl);
                __builder.AddAttribute(11, "style", "width:100%;");
                __builder.AddAttribute(12, "b-tbg17d3gp5");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
