/*
 * Builds a favourites panel that reads saved content ids straight from browser local storage under
 * the key "favourites", loads the matching FavouriteDto list, and lets the user pick one by
 * clicking its image. _selectedFavourite holds the pick. It starts as the first loaded favourite
 * and is changed by SetFavouriteActive from each image's click handler. It drives both the
 * highlighted thumbnail and the now-playing panel. When nothing is stored, an alert offers a
 * button whose Setup call writes an id list under the same key OnInitializedAsync reads.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Components.Player;
using IxleLix.App.Components.Components.Radio;
using IxleLix.App.Components.Resources;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Components.Home;

public class HomeFavouritesOri : ComponentBase
{
    [Inject] 
    private ILocalStorageService LocalStorageService { get; set; }
    [Inject]
    private IFavouritesDataService FavouritesDataService { get; set; }

    private List<FavouriteDto> _favourites = new List<FavouriteDto>();
    private bool _isLoading = true;
    private FavouriteDto _selectedFavourite;

    protected override async Task OnInitializedAsync()
    {
        // Checking the key first avoids reading an absent key. A missing key or a stored null both
        // end loading with an empty list, which leads to the alert branch.
        bool exists = await LocalStorageService.ContainKeyAsync("favourites");
        if (!exists)
        {
            _isLoading = false;
            return;
        }

        List<string> favourites = await LocalStorageService.GetItemAsync<List<string>>("favourites");
        if (favourites is null)
        {
            _isLoading = false;
            return;
        }
        _favourites = await FavouritesDataService.GetFavouritesListAsync(favourites);

        // FirstOrDefault gives null for an empty result, but the render reads _selectedFavourite
        // only when _favourites has items.
        _selectedFavourite = _favourites.FirstOrDefault();

        _isLoading = false;
    }

    /// <summary>
    /// Finds the favourite with the clicked ContentId in the loaded list; with duplicate ids the
    /// first match wins. Blazor re-renders after the click callback, which moves the active class
    /// and refreshes the now-playing panel.
    /// </summary>
    private void SetFavouriteActive(Guid contentId) => _selectedFavourite = _favourites.FirstOrDefault((FavouriteDto p) => p.ContentId == contentId);

    /// <summary>
    /// Stores a fixed list of two content ids under the "favourites" key. It only writes storage
    /// and leaves _favourites unchanged.
    /// </summary>
    private async Task Setup()
    {
        List<string> favouriteIdList = new List<string>
        {
            "099efba8-3325-4297-baeb-4bdc6fcc9081", "dc30c739-6c54-401d-98cb-8cbb1c1f3143"
        };
        await LocalStorageService.SetItemAsync("favourites", favouriteIdList);
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "b-nw4rkhmg11");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "d-flex flex-column align-items-md-center flex-md-row mb-3");
        __builder.AddAttribute(4, "b-nw4rkhmg11");
        __builder.AddMarkupContent(5, "<div class=\"d-flex mb-2 mb-md-0\" b-nw4rkhmg11><h2 class=\"mb-0\" b-nw4rkhmg11><i class=\"fa fa-star me-3\" b-nw4rkhmg11></i></h2>\r\n            <h2 class=\"mb-0\" b-nw4rkhmg11>Your Radio</h2></div>\r\n        ");
        __builder.OpenComponent<HomeRadioListenOnLinks>(6);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        // Three exclusive states: loading text, the picker with its now-playing panel, or an alert
        // offering Setup when no favourites were loaded.
        if (_isLoading)
        {
            __builder.AddMarkupContent(7, "<p b-nw4rkhmg11>Loading...</p>");
        }
        else if (_favourites.Count > 0)
        {
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "favourite-blocks");
            __builder.AddAttribute(10, "b-nw4rkhmg11");
            foreach (FavouriteDto favourite in _favourites)
            {
                __builder.OpenElement(11, "div");
                // Only the selected tile gets the "active" class. For the others the value is
                // null, and Blazor leaves a null-valued attribute out of the markup.
                __builder.AddAttribute(12, "class", favourite.ContentId == _selectedFavourite.ContentId ? "active" : null);
                __builder.AddAttribute(13, "b-nw4rkhmg11");
                __builder.OpenElement(14, "img");
                __builder.AddAttribute(15, "src", favourite.ContentImageUrl);
                // Each foreach iteration has its own favourite variable, so each image's lambda
                // reports its own ContentId.
                __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetFavouriteActive(favourite.ContentId)));
                __builder.AddAttribute(17, "b-nw4rkhmg11");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.AddMarkupContent(18, "<div class=\"allradio-block\" b-nw4rkhmg11><a href=\"/radio\" b-nw4rkhmg11><div class=\"text-center m-auto\" b-nw4rkhmg11><div class=\"mb-3\" b-nw4rkhmg11><i class=\"fa fa-radio fa-2xl\" b-nw4rkhmg11></i></div>\r\n                    <div b-nw4rkhmg11>\r\n                        All radio\r\n                    </div></div></a></div>");
            __builder.CloseElement();
            __builder.AddMarkupContent(19, "\r\n    ");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "favourite-nowplaying");
            __builder.AddAttribute(22, "b-nw4rkhmg11");
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "d-flex");
            __builder.AddAttribute(25, "b-nw4rkhmg11");
            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "me-3");
            __builder.AddAttribute(28, "b-nw4rkhmg11");
            __builder.OpenElement(29, "img");
            // Every value in the now-playing panel comes from the selected favourite's
            // RadioStation, which is dereferenced without a null check.
            __builder.AddAttribute(30, "src", _selectedFavourite.RadioStation.NowPlayingTrackImageUrl);
            __builder.AddAttribute(31, "b-nw4rkhmg11");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(32, "\r\n            ");
            __builder.OpenElement(33, "div");
            __builder.AddAttribute(34, "b-nw4rkhmg11");
            __builder.OpenComponent<ShowOutput>(35);
            __builder.AddComponentParameter(36, "ShowTitle", _selectedFavourite.RadioStation.NowPlayingShowTitle);
            __builder.CloseComponent();
            // With no artist and no album, the title is plain text. When either exists, the title
            // is bold so it stands above the album and artist line rendered next.
            if (string.IsNullOrEmpty(_selectedFavourite.RadioStation.NowPlayingArtist) && string.IsNullOrEmpty(_selectedFavourite.RadioStation.NowPlayingAlbum))
            {
                __builder.OpenElement(37, "div");
                __builder.AddAttribute(38, "b-nw4rkhmg11");
                __builder.AddContent(39, _selectedFavourite.RadioStation.NowPlayingTitle);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(40, "div");
                __builder.AddAttribute(41, "class", "fw-bold");
                __builder.AddAttribute(42, "b-nw4rkhmg11");
                __builder.AddContent(43, _selectedFavourite.RadioStation.NowPlayingTitle);
                __builder.CloseElement();
            }
            __builder.OpenComponent<TrackAlbumArtistOutput>(44);
            __builder.AddComponentParameter(45, "Album", _selectedFavourite.RadioStation.NowPlayingAlbum);
            __builder.AddComponentParameter(46, "Artist", _selectedFavourite.RadioStation.NowPlayingArtist);
            __builder.CloseComponent();
            // The requested-by line is added only for a non-empty value.
            if (!string.IsNullOrEmpty(_selectedFavourite.RadioStation.NowPlayingRequestedBy))
            {
                __builder.OpenComponent<TrackRequestedBy>(47);
                __builder.AddComponentParameter(48, "RequestedBy", _selectedFavourite.RadioStation.NowPlayingRequestedBy);
                __builder.CloseComponent();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(49, "div");
            __builder.AddAttribute(50, "class", "alert alert-info");
            __builder.AddAttribute(51, "role", "alert");
            __builder.AddAttribute(52, "b-nw4rkhmg11");
            __builder.AddMarkupContent(53, "\r\n        No favourites saved yet.\r\n        ");
            __builder.OpenElement(54, "button");
            __builder.AddAttribute(55, "class", "btn btn-primary");
            // The callback returns Setup's Task, so the click handling awaits the storage write
            // before Blazor re-renders.
            __builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Setup()));
            __builder.AddAttribute(57, "b-nw4rkhmg11");
            __builder.AddContent(58, "Setup favourites");
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
