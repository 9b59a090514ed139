/*
 * Keeps a SignalR connection to the radio hub and relays its pushes to subscribers. The
 * constructor starts the connection. "UpdateRadioNowPlaying" messages reach RadioNowPlayingChanged
 * with their payload, and "UpdateRadioOnAir" messages raise RadioOnAirChanged with no data. A
 * received message can then be passed to UpdateRadioNowPlayingData to copy it onto a matching
 * station, and DisposeAsync closes the connection.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Configuration;
using IxleLix.Shared.DataTransferObjects.NowPlaying;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Services;

public class LiveRadioService : IAsyncDisposable
{
    private readonly IConfiguration _configuration;
    private HubConnection _hubConnection;

    #region Events

        public Action<RadioNowPlayingDto>? RadioNowPlayingChanged;
        public Action? RadioOnAirChanged;

    #endregion

    public LiveRadioService(IConfiguration configuration)
    {
        _configuration = configuration;

        // The method runs synchronously up to StartAsync, so _hubConnection is assigned before the
        // constructor returns, and connecting carries on in the background.
        InitialiseRadioNowPlayingHub();        
    }

    private async Task InitialiseRadioNowPlayingHub()
    {
        var apiUri = new Uri(_configuration["HubUrl"]!);
        // A relative URI is resolved against the base, so a HubUrl path ending "/api/" gives
        // "/api/hubs/radio", but without the trailing slash the last segment is replaced, giving
        // "/hubs/radio".
        var hubUri = new Uri(apiUri, "hubs/radio");

        _hubConnection = new HubConnectionBuilder()
            .WithUrl(hubUri)
            .WithAutomaticReconnect()
            .Build();

        _hubConnection.On<RadioNowPlayingDto>("UpdateRadioNowPlaying", (radioNowPlaying) =>
        {
            UpdateNowPlaying(radioNowPlaying);
        });

        _hubConnection.On("UpdateRadioOnAir", RefreshLiveRadio);

        await _hubConnection.StartAsync();
    }

    #region Helper Methods

    private void RefreshLiveRadio()
    {
        RadioOnAirChanged?.Invoke();
    }

    private void UpdateNowPlaying(RadioNowPlayingDto radioNowPlaying)
    {
        RadioNowPlayingChanged?.Invoke(radioNowPlaying);
    }

    internal void UpdateRadioNowPlayingData(RadioStationDto radioStation, RadioNowPlayingDto radioNowPlaying)
    {
        // Updates for other stations are ignored, so one message can be offered to every station
        // in a list.
        if (radioStation.Id != radioNowPlaying.StationId) return;

        radioStation.StationImageUrl = radioNowPlaying.StationImageUrl;

        radioStation.NowPlayingShowTitle = radioNowPlaying.ShowTitle;
        radioStation.NowPlayingShowImageUrl = radioNowPlaying.ShowImageUrl;

        radioStation.NowPlayingArtist = radioNowPlaying.Artist;
        radioStation.NowPlayingTitle = radioNowPlaying.Title;
        radioStation.NowPlayingAlbum = radioNowPlaying.Album;

        radioStation.NowPlayingTrackTitle = radioNowPlaying.TrackTitle;
        radioStation.NowPlayingTrackImageUrl = radioNowPlaying.TrackImageUrl;

        radioStation.NowPlayingRequestedBy = radioNowPlaying.RequestedBy;
    }

    public async ValueTask DisposeAsync()
    {
        await _hubConnection.DisposeAsync();
    }

    #endregion
}
