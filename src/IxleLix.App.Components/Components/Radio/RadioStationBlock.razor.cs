/*
 * Keeps one station's now-playing details current from live updates. OnInitialized subscribes to
 * the service's now-playing event and Dispose unsubscribes; each event whose station id matches
 * copies the image, show and track fields onto the bound station object and schedules a re-render.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.NowPlaying;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Components.Radio;

public partial class RadioStationBlock : IDisposable
{
    [Parameter]
    public RadioStationDto RadioStation { get; set; } = null!;

    [Parameter]
    public bool ShowChannelChip { get; set; }

    [Inject]
    private LiveRadioService LiveRadioService { get; set; } = null!;

    protected override void OnInitialized()
    {
        LiveRadioService.RadioNowPlayingChanged += RadioNowPlayingChanged;
    }

    public void Dispose()
    {
        LiveRadioService.RadioNowPlayingChanged -= RadioNowPlayingChanged;
    }

    private void RadioNowPlayingChanged(RadioNowPlayingDto radioNowPlaying)
    {
        // Each subscribed block receives each event, so updates for other stations are dropped
        // here.
        if (RadioStation.Id != radioNowPlaying.StationId)
        {
            return;
        }

        RadioStation.StationImageUrl = radioNowPlaying.StationImageUrl;
        RadioStation.NowPlayingShowTitle = radioNowPlaying.ShowTitle;
        RadioStation.NowPlayingShowImageUrl = radioNowPlaying.ShowImageUrl;
        RadioStation.NowPlayingArtist = radioNowPlaying.Artist;
        RadioStation.NowPlayingTitle = radioNowPlaying.Title;
        RadioStation.NowPlayingAlbum = radioNowPlaying.Album;
        RadioStation.NowPlayingTrackTitle = radioNowPlaying.TrackTitle;
        RadioStation.NowPlayingTrackImageUrl = radioNowPlaying.TrackImageUrl;
        RadioStation.NowPlayingRequestedBy = radioNowPlaying.RequestedBy;

        // The event may fire off the render thread, so the re-render goes through InvokeAsync; the
        // returned task is discarded, not awaited.
        _ = InvokeAsync(StateHasChanged);
    }
}
