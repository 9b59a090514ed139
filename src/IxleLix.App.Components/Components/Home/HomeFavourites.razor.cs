/*
 * Builds the favourites section of the home page: a header, then loading skeletons, favourite
 * tiles or a promo, followed by a radio app promo in every case. OnInitializedAsync gets the saved
 * content ids from FavouritesService. Only when there is at least one id does it ask
 * IFavouritesDataService for the matching FavouriteDto list. BuildRenderTree reads _favourites and
 * _isLoading. _isLoading starts true so the first render shows skeletons, and the list starts
 * empty rather than null so its Count can be read before loading ends.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Components.Favourites;
using IxleLix.App.Components.Components.Radio;
using IxleLix.App.Components.Resources;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Components.Home;

public class HomeFavourites : ComponentBase
{
    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; }
    [Inject]
    private ILocalStorageService LocalStorageService { get; set; }
    [Inject]
    private FavouritesService FavouritesService { get; set; }
    [Inject]
    private IFavouritesDataService FavouritesDataService { get; set; }

    private List<FavouriteDto> _favourites = new List<FavouriteDto>();
    private bool _isLoading = true;

    protected override async Task OnInitializedAsync()
    {
        List<string> storedFavourites = await FavouritesService.GetFavouriteContentIdsListAsync();
        // The pattern matches both a null list, whose Count evaluates to null, and an empty one.
        // Both skip the data call and leave _favourites empty, which later selects the promo
        // branch.
        if (storedFavourites?.Count is null or 0)
        {
            _isLoading = false;
            return;
        }
        // If this call throws, _isLoading is never cleared and the skeletons stay on screen.
        _favourites = await FavouritesDataService.GetFavouritesListAsync(storedFavourites);

        _isLoading = false;
    }
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "b-0oppmmbb3l");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "d-flex align-items-center mb-3");
        __builder.AddAttribute(4, "b-0oppmmbb3l");
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "d-flex mb-2 mb-md-0");
        __builder.AddAttribute(7, "b-0oppmmbb3l");
        __builder.AddMarkupContent(8, "<h2 class=\"mb-0\" b-0oppmmbb3l><i class=\"fa fa-star me-3\" b-0oppmmbb3l></i></h2>\r\n            ");
        __builder.OpenElement(9, "h2");
        __builder.AddAttribute(10, "class", "mb-0");
        __builder.AddAttribute(11, "b-0oppmmbb3l");
        // The heading is the localized singular with a literal "s" appended, so a localized value
        // of "Favourite" reads "Favourites".
        __builder.AddContent(12, (string)StringLocalizer["Favourite"]);
        __builder.AddContent(13, "s");
        __builder.CloseElement();
        __builder.CloseElement();
        // The More & Edit link appears once at least one favourite is loaded. While loading, the
        // list is still empty, so the link stays hidden.
        if (_favourites.Count > 0)
        {
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "ms-auto");
            __builder.AddAttribute(16, "b-0oppmmbb3l");
            __builder.OpenElement(17, "a");
            __builder.AddAttribute(18, "class", "e-btn e-primary");
            // The link target is the localized "Favourites" string lower-cased behind a slash; for
            // example "Favourites" gives "/favourites".
            __builder.AddAttribute(19, "href", "/" + StringLocalizer["Favourites"].ToString().ToLower());
            __builder.AddAttribute(20, "b-0oppmmbb3l");
            __builder.AddMarkupContent(21, "<span class=\"fa fa-angle-right fa-xl e-btn-icon e-icon-left\" b-0oppmmbb3l></span>\r\n                    More & Edit\r\n                ");
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
        if (_isLoading)
        {
            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "row");
            __builder.AddAttribute(24, "b-0oppmmbb3l");
            // Four placeholders match the four tiles a large screen fits in one row, since
            // col-lg-3 takes a quarter of the twelve-column grid.
            for (int i = 0; i < 4; i++)
            {
                __builder.OpenElement(25, "div");
                __builder.AddAttribute(26, "class", "col-12 col-md-4 col-lg-3");
                __builder.AddAttribute(27, "b-0oppmmbb3l");
                __builder.OpenComponent<HomeBlockSkeleton>(28);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else if (_favourites.Count > 0)
        {
            __builder.OpenElement(29, "div");
            __builder.AddAttribute(30, "class", "row");
            __builder.AddAttribute(31, "b-0oppmmbb3l");
            // Up to four favourites fill the row directly. From five on, the first three get full
            // tiles and the fourth column holds an overflow block with everything from the fourth
            // favourite onwards. For example, 10 favourites give three tiles and an overflow block
            // receiving seven.
            if (_favourites.Count <= 4)
            {
                foreach (FavouriteDto favourite in _favourites)
                {
                    __builder.OpenElement(32, "div");
                    __builder.AddAttribute(33, "class", "col-12 col-md-4 col-lg-3");
                    __builder.AddAttribute(34, "b-0oppmmbb3l");
                    __builder.OpenComponent<FavouriteBlock>(35);
                    __builder.AddComponentParameter(36, "Favourite", favourite);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
            }
            else
            {
                foreach (FavouriteDto favourite in _favourites.Take(3))
                {
                    __builder.OpenElement(37, "div");
                    __builder.AddAttribute(38, "class", "col-12 col-md-4 col-lg-3");
                    __builder.AddAttribute(39, "b-0oppmmbb3l");
                    __builder.OpenComponent<FavouriteBlock>(40);
                    __builder.AddComponentParameter(41, "Favourite", favourite);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.OpenElement(42, "div");
                __builder.AddAttribute(43, "class", "col-12 col-lg-3");
                __builder.AddAttribute(44, "b-0oppmmbb3l");
                __builder.OpenComponent<HomeFavouritesOverflowBlock>(45);
                // Skip(3) is a deferred sequence over _favourites, so the overflow block reads the
                // current list each time it enumerates it.
                __builder.AddComponentParameter(46, "OverflowFavourites", _favourites.Skip(3));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else
        {
            // Shown when loading finished with no favourites, including the case where no ids were
            // stored at all.
            __builder.OpenComponent<FavouritesPromo>(47);
            __builder.CloseComponent();
        }
        __builder.OpenElement(48, "div");
        __builder.AddAttribute(49, "class", "mt-3");
        __builder.AddAttribute(50, "b-0oppmmbb3l");
        __builder.OpenComponent<RadioAppPromo>(51);
        __builder.CloseComponent();
        __builder.CloseElement();
    }
}
