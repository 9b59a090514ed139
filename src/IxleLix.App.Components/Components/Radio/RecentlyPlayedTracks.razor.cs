/*
 * Loads and shows a station's recently played tracks, either a fixed number given by a parameter
 * or a set chosen by a filter: the last 10, 20 or 50 tracks, or a date range. Startup reads the
 * UTC offset, sets a default range of the last hour, loads the list, and then subscribes to
 * now-playing changes and, if enabled, to player state changes. Dispose removes the same handlers.
 * Every path that needs fresh data goes through UpdateList, which sets _isLoading, fetches, clears
 * it and asks for a rerender.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.NowPlaying;
using IxleLix.Shared.DataTransferObjects.PlayedTracks;

namespace IxleLix.App.Components.Components.Radio;

public partial class RecentlyPlayedTracks : IDisposable
{
    #region [ Properties ]

    [Inject] private TimeZoneService TimeZoneService { get; set; }
    [Inject] private PlayerService PlayerService { get; set; }
    [Inject] private IRadioPlayedTracksDataService PlayedTracksDataService { get; set; }
    [Inject] private LiveRadioService LiveRadioService { get; set; }

    [Parameter] public bool ShowFilters { get; set; } = true;
    /// <summary>
    /// When this has a value, UpdateList ignores the selected filter, fetches that many records and
    /// returns early.
    /// </summary>
    [Parameter] public int? RecentlyPlayedCount { get; set; }
    [Parameter] public bool ShowRecentlyPlayedTracks { get; set; }
    [Parameter] public Guid StationId { get; set; }
    [Parameter] public bool UpdateOnPlayerStateChanged { get; set; }

    private DateTime _filterDateFrom;
    private DateTime _filterDateTo;
    private readonly List<string> _filterItemsList = ["Last 10 Played Tracks", "Last 20 Played Tracks", "Last 50 Played Tracks", "Last Played Tracks in Date Range"];
    private DateTime _filterMinDate;
    private bool _isLoading = true;
    private List<RadioPlayedTracksDto> _playedTracksList;
    /// <summary>
    /// True only in date-range mode when the range crosses a calendar day, for example 23:30 to
    /// 00:30 the next day.
    /// </summary>
    private bool _showDate => _selectedFilterItem == "Last Played Tracks in Date Range" && _filterDateFrom.Date != _filterDateTo.Date;
    private bool _showDateFilter;
    private string _selectedFilterItem = "Last 10 Played Tracks";
    private int _utcOffset;

    #endregion


    #region [ Initialisation ]

    protected override async Task OnInitializedAsync()
    {
        // This is awaited first because every fetch in UpdateList passes _utcOffset.
        _utcOffset = await TimeZoneService.GetUtcOffset();
        _filterDateTo = DateTime.Now;
        _filterDateFrom = _filterDateTo.AddHours(-1);
        // Set to seven days before the initial end time.
        _filterMinDate = _filterDateTo.AddDays(-7);
        await UpdateList();

        LiveRadioService.RadioNowPlayingChanged += RadioNowPlayingChanged;
        if (UpdateOnPlayerStateChanged)
        {
            PlayerService.PlayerStateChanged += PlayerStateChanged;
        }
    }

    public void Dispose()
    {
        LiveRadioService.RadioNowPlayingChanged -= RadioNowPlayingChanged;
        if (UpdateOnPlayerStateChanged)
        {
            PlayerService.PlayerStateChanged -= PlayerStateChanged;
        }
    }

    private async void RadioNowPlayingChanged(RadioNowPlayingDto radioNowPlaying)
    {
        // Updates for other stations are ignored. In date-range mode the list is not reloaded, so
        // the range the user chose stays on screen while new tracks play.
        if (StationId != radioNowPlaying.StationId ||  _selectedFilterItem == "Last Played Tracks in Date Range")
            return;
        await UpdateList();
        await InvokeAsync(StateHasChanged);
    }

    private async void PlayerStateChanged(Guid? contentId)
    {
        // The list is reloaded on any player state change; contentId plays no part.
        await UpdateList();
    }

    private async Task UpdateList()
    {
        _isLoading = true;
        if (RecentlyPlayedCount.HasValue)
        {
            _playedTracksList = await PlayedTracksDataService.GetPlayedTracksList(
                stationId: StationId, 
                noOfRecords: RecentlyPlayedCount.Value, 
                utcOffset: _utcOffset);
            _isLoading = false;
            // InvokeAsync is used because UpdateList also runs from service events, outside the
            // component's own render context.
            await InvokeAsync(StateHasChanged);
            return;
        }

        // The three count options end in "Played Tracks", but the date option ends in "Date
        // Range", so it skips this branch and goes to the range fetch below.
        if (_selectedFilterItem.EndsWith("Played Tracks"))
        {
            _showDateFilter = false;
            switch (_selectedFilterItem)
            {
                case "Last 10 Played Tracks":
                    _playedTracksList = await PlayedTracksDataService.GetPlayedTracksList(
                        stationId: StationId, 
                        noOfRecords: 10, 
                        utcOffset: _utcOffset);
                    break;
                case "Last 20 Played Tracks":
                    _playedTracksList = await PlayedTracksDataService.GetPlayedTracksList(
                        stationId: StationId, 
                        noOfRecords: 20, 
                        utcOffset: _utcOffset);
                    break;
                case "Last 50 Played Tracks":
                    _playedTracksList = await PlayedTracksDataService.GetPlayedTracksList(
                        stationId: StationId, 
                        noOfRecords: 50, 
                        utcOffset: _utcOffset);
                    break;
            }
            _isLoading = false;
            await InvokeAsync(StateHasChanged);
            return;
        }

        _showDateFilter = true;
        // If the start is not before the end, nothing is fetched and the earlier list stays shown,
        // with loading still cleared.
        if (_filterDateFrom < _filterDateTo)
        {
            _playedTracksList = await PlayedTracksDataService.GetPlayedTracksList(
                stationId: StationId,
                startDateTime: _filterDateFrom,
                endDateTime: _filterDateTo,
                utcOffset: _utcOffset);
        }
        _isLoading = false;
        await InvokeAsync(StateHasChanged);
    }

    #endregion
}
