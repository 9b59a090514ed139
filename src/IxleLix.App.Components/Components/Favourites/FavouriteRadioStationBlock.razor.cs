/*
 * Shows a radio station block that follows now-playing updates from the live radio service. It
 * subscribes to the service's change event on initialization and unsubscribes on dispose.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Components.Home;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.RadioStations;
using IxleLix.Shared.DataTransferObjects.NowPlaying;

namespace IxleLix.App.Components.Components.Favourites;

public partial class FavouriteRadioStationBlock : ComponentBase, IDisposable
{
    [Inject]
    private PlayerService PlayerService { get; set; }

    [Inject]
    private LiveRadioService LiveRadioService { get; set; }

    private string _blockCssClass => NoBottomPadding ? "tp-block-container no-bottom-padding" : "tp-block-container";

    [Parameter]
    public bool NoBottomPadding { get; set; }

    [Parameter]
    public RadioStationDto RadioStation { get; set; }

    protected override void OnInitialized()
    {
        LiveRadioService.RadioNowPlayingChanged += RadioNowPlayingChanged;
    }

    public void Dispose()
    {
        // Unsubscribing stops the service from calling into a disposed component.
        LiveRadioService.RadioNowPlayingChanged -= RadioNowPlayingChanged;
    }

    private void RadioNowPlayingChanged(RadioNowPlayingDto radioNowPlaying)
    {
        // Events for every station reach every block, so updates for other stations are ignored
        // here.
        if (RadioStation.Id != radioNowPlaying.StationId)
        {
            return;
        }

        // Update the radio station block with the now playing data using the cached value
        LiveRadioService.UpdateRadioNowPlayingData(RadioStation, radioNowPlaying);
        // The event may fire outside the renderer's context, so the re-render goes through
        // InvokeAsync.
        InvokeAsync(StateHasChanged);
    }
}
