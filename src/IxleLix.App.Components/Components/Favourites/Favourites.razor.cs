/*
 * Shows the user's favourites page: on initialisation it loads favourite content ids from
 * FavouritesService and turns them into FavouriteDto items through IFavouritesDataService. While
 * loading it shows skeleton placeholders, and with no items it shows FavouritesPromo instead. An
 * edit toggle swaps the grid for a drag-and-drop SortableList, whose moves reorder the in-memory
 * list and send the whole list back to the service. It subscribes to the service's
 * FavouriteRemoved event so items removed elsewhere drop out of the list, and it unsubscribes in
 * Dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Components.Home;
using IxleLix.App.Components.Resources;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Components.Favourites;

public class Favourites : ComponentBase, IDisposable
{
    /// <summary>
    /// Controls both the button label and whether items render as a sortable list or a plain grid;
    /// only ToggleEditFavourites flips it.
    /// </summary>
    private bool _isEditMode;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "tp-container tp-content-container");
        __builder.AddAttribute(2, "b-2ddh7dhfhx");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "d-flex align-items-center mb-3");
        __builder.AddAttribute(5, "b-2ddh7dhfhx");
        __builder.AddMarkupContent(6, "<h2 b-2ddh7dhfhx><i class=\"fa fa-star me-3\" b-2ddh7dhfhx></i></h2>\r\n        ");
        __builder.OpenElement(7, "h2");
        __builder.AddAttribute(8, "b-2ddh7dhfhx");
        __builder.AddContent(9, "Your ");
        __builder.AddContent(10, (string?)StringLocalizer["Favourite"]);
        __builder.AddContent(11, "s");
        __builder.CloseElement();
        // The edit button appears only when at least one favourite is loaded.
        if (_favouritesList.Count > 0)
        {
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "ms-auto");
            __builder.AddAttribute(14, "b-2ddh7dhfhx");
            __builder.OpenElement(15, "button");
            __builder.AddAttribute(16, "class", "e-btn " + (_toggleButtonCssClass));
            __builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleEditFavourites));
            __builder.AddAttribute(18, "b-2ddh7dhfhx");
            if (_isEditMode)
            {
                __builder.AddMarkupContent(19, "<span class=\"fa fa-check fa-xl e-btn-icon e-icon-left\" b-2ddh7dhfhx></span>");
                __builder.AddContent(20, "Exit");
            }
            else
            {
                __builder.AddMarkupContent(21, "<span class=\"fa fa-pen fa-xl e-btn-icon e-icon-left\" b-2ddh7dhfhx></span>");
                __builder.AddContent(22, "Edit");
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        // Loading takes precedence over the other branches; four skeleton blocks at col-lg-3 fill
        // exactly one 12-column row on large screens.
        if (_isLoading)
        {
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "row");
            __builder.AddAttribute(25, "b-2ddh7dhfhx");
            for (int i = 0; i < 4; i++)
            {
                __builder.OpenElement(26, "div");
                __builder.AddAttribute(27, "class", "col-12 col-md-4 col-lg-3");
                __builder.AddAttribute(28, "b-2ddh7dhfhx");
                __builder.OpenComponent<HomeBlockSkeleton>(29);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else if (_favouritesList.Count > 0)
        {
            if (_isEditMode)
            {
                __builder.OpenElement(30, "div");
                __builder.AddAttribute(31, "class", "alert alert-info");
                __builder.AddAttribute(32, "role", "alert");
                __builder.AddAttribute(33, "b-2ddh7dhfhx");
                __builder.AddMarkupContent(34, "<i class=\"fa fa-circle-info me-2\" b-2ddh7dhfhx></i>\r\n                Reorder your ");
                // The localized word is lower-cased and followed by "s", so a value of "Favourite"
                // reads "favourites" in the hint.
                __builder.AddContent(35, StringLocalizer["Favourite"].ToString().ToLower());
                __builder.AddMarkupContent(36, "s by dragging the items to the desired position. No need to save - your changes will be reflected in real time.\r\n            ");
                __builder.CloseElement();
                __builder.OpenElement(37, "div");
                __builder.AddAttribute(38, "class", "reorder-favourites-container");
                __builder.AddAttribute(39, "b-2ddh7dhfhx");
                __builder.OpenComponent<SortableList<FavouriteDto>>(40);
                __builder.AddComponentParameter(41, "Id", "favourites");
                __builder.AddComponentParameter(42, "Class", "row");
                __builder.AddComponentParameter(43, "Items", _favouritesList);
                // SortableList reports each drag as a (fromIndex, toIndex) pair, which
                // SortAndUpdateFavouritesAsync applies to _favouritesList.
                __builder.AddComponentParameter(44, "OnUpdate", EventCallback.Factory.Create<(int fromIndex, int toIndex)>(this, SortAndUpdateFavouritesAsync));
                __builder.AddComponentParameter(45, "SortableItemTemplate", (RenderFragment<FavouriteDto>)((FavouriteDto favourite) => (__builder2) => {
                    __builder2.OpenElement(46, "div");
                    __builder2.AddAttribute(47, "class", "col-12 col-md-4 col-lg-3");
                    __builder2.AddAttribute(48, "b-2ddh7dhfhx");
                    __builder2.OpenComponent<FavouriteBlock>(49);
                    __builder2.AddComponentParameter(50, "Favourite", favourite);
                    // Inside this branch the value passed is always true.
                    __builder2.AddComponentParameter(51, "IsEditMode", _isEditMode);
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", "row mb-4");
                __builder.AddAttribute(54, "b-2ddh7dhfhx");
                foreach (FavouriteDto favourite in _favouritesList)
                {
                    __builder.OpenElement(55, "div");
                    __builder.AddAttribute(56, "class", "col-12 col-md-4 col-lg-3 mb-md-3");
                    __builder.AddAttribute(57, "b-2ddh7dhfhx");
                    __builder.OpenComponent<FavouriteBlock>(58);
                    __builder.AddComponentParameter(59, "Favourite", favourite);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
        }
        else
        {
            __builder.OpenElement(60, "div");
            __builder.AddAttribute(61, "class", "mb-4");
            __builder.AddAttribute(62, "b-2ddh7dhfhx");
            __builder.OpenComponent<FavouritesPromo>(63);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }

    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; } = null!;

    [Inject]
    private FavouritesService FavouritesService { get; set; } = null!;

    [Inject]
    private IFavouritesDataService FavouritesDataService { get; set; } = null!;

    /// <summary>
    /// Starts as an empty list rather than null, so the Count checks in the render work before
    /// loading finishes or when nothing is loaded.
    /// </summary>
    private List<FavouriteDto> _favouritesList = [];

    /// <summary>
    /// True from construction, so the first render, which can run while OnInitializedAsync is still
    /// awaiting, shows skeletons rather than the promo.
    /// </summary>
    private bool _isLoading = true;
    private string _toggleButtonCssClass => _isEditMode ? "e-success" : "e-primary";

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        // Subscribed before the first await, so removals raised while the list is still loading
        // are also received.
        FavouritesService.FavouriteRemoved += OnFavouriteDeleted;

        var favouriteContentIdsList = await FavouritesService.GetFavouriteContentIdsListAsync();

        // Null and empty id lists both end loading here, leaving _favouritesList empty so the
        // promo is rendered.
        if ((favouriteContentIdsList?.Count ?? 0) == 0)
        {
            _isLoading = false;

            return;
        }

        // Replaces the field in one assignment; the order of items is whatever the data service
        // returns.
        _favouritesList = await FavouritesDataService.GetFavouritesListAsync(favouriteContentIdsList);

        _isLoading = false;
    }

    /// <summary>
    /// Detaching the handler stops the service from holding a reference to this component and
    /// calling into it after it is removed from the page.
    /// </summary>
    public void Dispose()
    {
        FavouritesService.FavouriteRemoved -= OnFavouriteDeleted;
    }

    /// <summary>
    /// Removes the first item whose ContentId matches and ignores ids that are not in the list,
    /// which avoids a needless re-render. StateHasChanged is needed because the call comes from a
    /// service event rather than from a UI event of this component.
    /// </summary>
    private void OnFavouriteDeleted(Guid contentId)
    {
        var favouriteToRemove = _favouritesList.FirstOrDefault(p => p.ContentId == contentId);

        if (favouriteToRemove == null)
            return;

        _favouritesList.Remove(favouriteToRemove);

        StateHasChanged();
    }

    private async Task RemoveFavourite(FavouriteDto favouriteToRemove)
    {
        if (!_favouritesList.Any(p => p.ContentId == favouriteToRemove.ContentId))
            return;

        await FavouritesService.RemoveContentIdFromFavouritesAsync(favouriteToRemove.ContentId);

        _favouritesList.Remove(_favouritesList.First(p => p.ContentId == favouriteToRemove.ContentId));

        await FavouritesService.UpdateFavouritesAsync(_favouritesList);

        StateHasChanged();
    }

    private void ToggleEditFavourites()
    {
        _isEditMode = !_isEditMode;
    }

    private async Task UpdateFavourites(List<FavouriteDto> updatedFavouritesList)
    {
        _favouritesList = updatedFavouritesList;

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Example: for [A, B, C, D] and move (0, 2), RemoveAt(0) gives [B, C, D], and Insert(2, A)
    /// then gives [B, C, A, D]. So toIndex is applied to the list as it stands after the removal.
    /// </summary>
    private async Task SortAndUpdateFavouritesAsync((int fromIndex, int toIndex) move)
    {
        var favouriteContent = _favouritesList[move.fromIndex];

        _favouritesList.RemoveAt(move.fromIndex);

        _favouritesList.Insert(move.toIndex, favouriteContent);

        // The whole reordered list is sent after every single move, so the stored order follows
        // the on-screen order.
        await FavouritesService.UpdateFavouritesAsync(_favouritesList);

        StateHasChanged();
    }
}
