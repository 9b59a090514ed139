/*
 * Keeps one shared now-playing state for podcast episodes and live radio stations, and drives a
 * JavaScript audio player through IJSRuntime calls such as playSource, play, pause and
 * setCurrentTime. The player calls back into the JSInvokable methods with its state, current time
 * and duration, and those callbacks update NowPlaying and raise the change events that components
 * listen to. For episodes with chapters, a 100 ms timer compares the current time against chapter
 * start times to keep the displayed chapter and the media session metadata in step. Radio metadata
 * is refreshed from LiveRadioService events. The volume is kept in browser local storage.
 */
using Blazored.LocalStorage;
using Microsoft.JSInterop;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.NowPlaying;
using IxleLix.Shared.DataTransferObjects.Player;

namespace IxleLix.App.Components.Services;

public class PlayerService : IDisposable
{
    private const string PlayerVolumeStorageKeyName = "playerVolume";
    private readonly IEpisodeDataService episodeDataService;
    private readonly ILocalStorageService localStorageService;
    private readonly IJSRuntime jsRuntime;
    private readonly LiveRadioService liveRadioService;
    private readonly IRadioStationDataService radioStationDataService;
    /// <summary>
    /// Polls the current chapter while an episode with chapters is playing; it is created in
    /// PlayEpisode.
    /// </summary>
    private Timer? _checkUpdateDisplayChapterTimer;
    /// <summary>
    /// Gate for the chapter timer; PlayChapter clears it during a seek so the timer cannot switch
    /// the title back from the stale current time.
    /// </summary>
    private bool _updateChapterTitle = true;

    public PlayerService(
        IEpisodeDataService episodeDataService,
        ILocalStorageService localStorageService,
        IJSRuntime jsRuntime,
        LiveRadioService liveRadioService,
        IRadioStationDataService radioStationDataService)
    {
        this.episodeDataService = episodeDataService;
        this.localStorageService = localStorageService;
        this.jsRuntime = jsRuntime;
        this.liveRadioService = liveRadioService;
        this.radioStationDataService = radioStationDataService;
        // Hands this instance to the JavaScript player so it can call SetPlayerState,
        // UpdateNowPlayingTime and UpdateEpisodeNowPlayingDuration.
        PassServiceInstanceToPlayerJs();
        // Removed again in Dispose.
        this.liveRadioService.RadioNowPlayingChanged += RadioNowPlayingChanged;
    }

    public bool IsBottomPlayerVisible { get; set; } = false;

    public bool IsMainPlayerVisible { get; set; } = false;

    public PlayerNowPlaying? NowPlaying { get; set; }

    public PlayerState PlayerState { get; set; } = PlayerState.Unknown;
    /// <summary>
    /// Raised by ShowMainPlayer and HideMainPlayer.
    /// </summary>
    public event Action? MainPlayerVisibleChanged;

    public event Action? PlayerMetadataChanged;

    /// <summary>
    /// The argument is the episode or station id of the item whose state changed.
    /// </summary>
    public event Action<Guid?>? PlayerStateChanged;

    public void Dispose()
    {
        liveRadioService.RadioNowPlayingChanged -= RadioNowPlayingChanged;
    }

    /// <summary>
    /// Returned as a string to match SetPlayerVolume. With no stored key it returns "100"; stored
    /// values are clamped to 0..100, so 150 gives "100" and -5 gives "0".
    /// </summary>
    public async Task<string> GetPlayerVolume()
    {
        var containsPlayerVolume = await localStorageService.ContainKeyAsync(PlayerVolumeStorageKeyName);
        if (!containsPlayerVolume)
        {
            return "100";
        }

        var playerVolume = await localStorageService.GetItemAsync<int>(PlayerVolumeStorageKeyName);
        switch (playerVolume)
        {
            case < 0:
                playerVolume = 0;
                break;
            case > 100:
                playerVolume = 100;
                break;
        }

        return playerVolume.ToString();
    }

    public void HideMainPlayer()
    {
        IsMainPlayerVisible = false;
        MainPlayerVisibleChanged?.Invoke();
        jsRuntime.InvokeVoidAsync("setMobileBodyOverflowAuto");
    }

    public async Task Pause()
    {
        await jsRuntime.InvokeVoidAsync("pause");
    }

    public async Task Play()
    {
        // A radio stream is not resumed in place: it is reloaded through PlayRadioStation, which
        // fetches fresh station data and restarts the stream. A radio NowPlaying is expected to
        // have StationId set.
        if (NowPlaying?.MediaType == MediaType.Radio)
        {
            await PlayRadioStation(NowPlaying.StationId!.Value);
        }
        else
        {
            await jsRuntime.InvokeVoidAsync("play");
        }
    }

    /// <summary>
    /// Sets Loading and shows the bottom player before the fetch, so the UI can show a loading
    /// state for this id. Then it builds NowPlaying with the first chapter preselected, starts
    /// playback, and sets up chapter polling. If the episode is not found, NowPlaying ends as null.
    /// </summary>
    public async Task PlayEpisode(Guid episodeId)
    {
        // Clears metadata only when switching to another episode, so stale details from another
        // item are not shown while loading.
        if (NowPlaying?.EpisodeId != episodeId)
        {
            NowPlaying = null;
        }

        IsBottomPlayerVisible = true;
        PlayerState = PlayerState.Loading;
        PlayerStateChanged?.Invoke(episodeId);

        var episodeData = await episodeDataService.GetEpisodeAsync(episodeId);

        if (episodeData is not null)
        {
            NowPlaying = new PlayerNowPlaying
            {
                MediaType = MediaType.Episode,
                EpisodeId = episodeId,
                ImageUrl = episodeData.EpisodeImageUrl,
                ShowTitle = episodeData.ShowName,
                ShowId = episodeData.ShowId,
                ShowLink = $"/shows/{episodeData.ShowSlug}",
                EpisodeTitle = episodeData.EpisodeTitle,
                EpisodeLink = $"/shows/{episodeData.ShowSlug}/{episodeData.EpisodeSlug}",
                ChapterId = episodeData.Chapters?.FirstOrDefault()?.ChapterId,
                ChapterTitle = episodeData.Chapters?.FirstOrDefault()?.ChapterTitle,
                EpisodeChapters = episodeData.Chapters,
            };

            PlayerMetadataChanged?.Invoke();
            await jsRuntime.InvokeVoidAsync("playSource", episodeData.PlayEpisodeUrl);
            SetMediaSessionMetadata();

            // Requests the play from the data service only when the play URL does not end with
            // "/{EpisodeId}/play".
            if (!episodeData.PlayEpisodeUrl.EndsWith($"/{episodeData.EpisodeId}/play"))
            {
                await episodeDataService.RequestPlayEpisode(episodeId);
            }

            if (episodeData.Chapters?.Any() == true)
            {
                // After 100 ms and then every 100 ms, checks whether the playing chapter has
                // changed, unless PlayChapter has paused the check.
                _checkUpdateDisplayChapterTimer = new Timer(_ =>
                {
                    if (_updateChapterTitle)
                    {
                        CheckUpdateDisplayChapter();
                    }
                }, new AutoResetEvent(false), TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(100));
            }
            else
            {
                StopCheckUpdateDisplayChapterTimer();
            }
        }
        else
        {
            NowPlaying = null;
        }
    }

    /// <summary>
    /// Reloads the episode only when nothing is playing, a radio station is playing, or the episode
    /// title differs. After that it seeks to the chapter.
    /// </summary>
    public async Task PlayEpisode(EpisodePageDto episodePageData, EpisodeChapterDto chapter)
    {
        if (NowPlaying is null
            || NowPlaying.MediaType != MediaType.Episode
            || NowPlaying.EpisodeTitle != episodePageData.EpisodeTitle)
        {
            await PlayEpisode(episodePageData.EpisodeId);
        }

        await PlayChapter(chapter);
    }

    /// <summary>
    /// Does nothing when the time is before the first chapter start, or when the current chapter is
    /// the last one in the list.
    /// </summary>
    public async Task PlayNextChapter()
    {
        var currentChapterIndex = GetCurrentEpisodeChapterIndex();

        if (currentChapterIndex is null)
        {
            return;
        }

        var nextChapter = NowPlaying?.EpisodeChapters?.ElementAtOrDefault(currentChapterIndex.Value + 1);

        if (nextChapter is null)
        {
            return;
        }

        await PlayChapter(nextChapter);
    }

    public async Task PlayPreviousChapter()
    {
        var currentChapter = GetCurrentEpisodeChapter();
        var currentChapterIndex = GetCurrentEpisodeChapterIndex();

        if (currentChapter is null || currentChapterIndex is null)
        {
            return;
        }

        // More than two seconds into the current chapter restarts that chapter. For example, with
        // a chapter starting at 60 s, 63 s restarts it, while 61.5 s moves to the previous
        // chapter.
        if (NowPlaying!.CurrentTime.TotalSeconds > currentChapter.ChapterStartTime.TotalSeconds + 2)
        {
            await PlayChapter(currentChapter);
            return;
        }

        // At index 0, ElementAtOrDefault(-1) yields null, so nothing happens on the first chapter.
        var previousChapter = NowPlaying?.EpisodeChapters?.ElementAtOrDefault(currentChapterIndex.Value - 1);

        if (previousChapter is null)
        {
            return;
        }

        await PlayChapter(previousChapter);
    }

    /// <summary>
    /// Follows the same loading pattern as PlayEpisode, but the radio station fetch result is used
    /// without a null check.
    /// </summary>
    public async Task PlayRadioStation(Guid stationId)
    {
        if (NowPlaying?.StationId != stationId)
        {
            NowPlaying = null;
        }

        IsBottomPlayerVisible = true;
        PlayerState = PlayerState.Loading;
        PlayerStateChanged?.Invoke(stationId);

        var radioStationData = await radioStationDataService.GetRadioStationAsync(stationId);

        // Station metadata here is a snapshot; later track changes come through
        // RadioNowPlayingChanged.
        NowPlaying = new PlayerNowPlaying
        {
            MediaType = MediaType.Radio,
            StationId = stationId,
            StationName = radioStationData.Name,
            StationLink = $"/radio/{radioStationData.Slug}",
            ImageUrl = radioStationData.NowPlayingTrackImageUrl,
            ShowId = radioStationData.NowPlayingShowId,
            ShowTitle = radioStationData.NowPlayingShowTitle,
            TrackTitle = radioStationData.NowPlayingTrackTitle,
            RequestedBy = radioStationData.NowPlayingRequestedBy
        };

        PlayerMetadataChanged?.Invoke();
        await jsRuntime.InvokeVoidAsync("playSource", radioStationData.StreamUrl);
        SetMediaSessionMetadata();
    }

    public async Task SetCurrentTime(double currentTime)
    {
        await jsRuntime.InvokeVoidAsync("setCurrentTime", currentTime);
    }

    public async Task SetCurrentTime(TimeSpan currentTime)
    {
        await SetCurrentTime(currentTime.TotalSeconds);
    }

    public async Task SetDefaultPlayerVolume()
    {
        var defaultVolume = await GetPlayerVolume();
        await SetPlayerVolume(defaultVolume);
    }

    /// <summary>
    /// Called from JavaScript. Unrecognized strings map to Unknown. When NowPlaying is null, no
    /// event is raised.
    /// </summary>
    [JSInvokable]
    public void SetPlayerState(string playerState)
    {
        PlayerState = playerState switch
        {
            "loading" => PlayerState.Loading,
            "playing" => PlayerState.Playing,
            "paused" => PlayerState.Paused,
            _ => PlayerState.Unknown
        };

        switch (NowPlaying?.MediaType)
        {
            case MediaType.Radio:
                PlayerStateChanged?.Invoke(NowPlaying?.StationId);
                break;
            case MediaType.Episode:
                PlayerStateChanged?.Invoke(NowPlaying?.EpisodeId);
                break;
        }
    }

    /// <summary>
    /// An unparseable value leaves volume at 0. That 0 is sent to the player and also stored.
    /// </summary>
    public async Task SetPlayerVolume(string volumeValue)
    {
        int.TryParse(volumeValue, out var volume);

        await jsRuntime.InvokeVoidAsync("setVolume", volume);
        await localStorageService.SetItemAsync<int>(PlayerVolumeStorageKeyName, volume);
    }

    public void ShowMainPlayer()
    {
        IsMainPlayerVisible = true;
        MainPlayerVisibleChanged?.Invoke();
        // Not awaited, like the call in HideMainPlayer.
        jsRuntime.InvokeVoidAsync("setMobileBodyOverflowHidden");
    }

    public async Task Stop()
    {
        await jsRuntime.InvokeVoidAsync("stop");
    }

    /// <summary>
    /// Called from JavaScript as playback advances. It raises PlayerMetadataChanged on each update
    /// so progress displays refresh.
    /// </summary>
    [JSInvokable]
    public void UpdateNowPlayingTime(double currentTime)
    {
        if (NowPlaying is null)
        {
            return;
        }

        NowPlaying.CurrentTime = TimeSpan.FromSeconds(currentTime);
        PlayerMetadataChanged?.Invoke();
    }

    [JSInvokable]
    public void UpdateEpisodeNowPlayingDuration(double duration)
    {
        NowPlaying!.EpisodeDuration = TimeSpan.FromSeconds(duration);
    }

    private void CheckUpdateDisplayChapter()
    {
        var chapterInfo = GetCurrentEpisodeChapter();

        // Skips when no chapter has started yet or the title is already shown, so metadata events
        // fire only on an actual chapter change.
        if (chapterInfo is null || NowPlaying?.ChapterTitle == chapterInfo.ChapterTitle)
        {
            return;
        }

        UpdateNowPlaying(chapterInfo);
    }

    /// <summary>
    /// Picks the latest chapter whose start is at or before the current time. With starts at 0, 120
    /// and 300 s and a current time of 150 s, this gives the 120 s chapter. It returns null before
    /// the first start.
    /// </summary>
    private EpisodeChapterDto? GetCurrentEpisodeChapter()
    {
        return NowPlaying?.EpisodeChapters?
            .OrderByDescending(p => p.ChapterStartTime)
            .FirstOrDefault(p => p.ChapterStartTime.TotalSeconds <= NowPlaying.CurrentTime.TotalSeconds);
    }

    /// <summary>
    /// The index is taken in the list's stored order, not the sorted order used above, so next and
    /// previous chapter follow the list order.
    /// </summary>
    private int? GetCurrentEpisodeChapterIndex()
    {
        var currentEpisodeChapter = GetCurrentEpisodeChapter();
        return currentEpisodeChapter is null ? null : NowPlaying?.EpisodeChapters?.IndexOf(currentEpisodeChapter);
    }

    private void PassServiceInstanceToPlayerJs()
    {
        jsRuntime.InvokeVoidAsync("setDotNetObjectReference", DotNetObjectReference.Create(this));
    }

    /// <summary>
    /// The new chapter is shown at once. The timer stays gated until the seek and play have been
    /// awaited, because CurrentTime only changes once JavaScript reports the new position.
    /// </summary>
    private async Task PlayChapter(EpisodeChapterDto chapter)
    {
        _updateChapterTitle = false;
        UpdateNowPlaying(chapter);

        await SetCurrentTime(chapter.ChapterStartTime);
        // For an episode this resumes the JavaScript player at the new position.
        await Play();

        _updateChapterTitle = true;
    }

    /// <summary>
    /// Ignores updates while an episode is playing or when they belong to another station.
    /// </summary>
    private void RadioNowPlayingChanged(RadioNowPlayingDto radioNowPlaying)
    {
        if (NowPlaying?.MediaType != MediaType.Radio || NowPlaying?.StationId != radioNowPlaying.StationId)
        {
            return;
        }

        NowPlaying!.ImageUrl = radioNowPlaying.TrackImageUrl;
        NowPlaying.StationName = radioNowPlaying.StationName;
        NowPlaying.ShowId = radioNowPlaying.ShowId;
        NowPlaying.ShowTitle = radioNowPlaying.ShowTitle;
        NowPlaying.TrackTitle = radioNowPlaying.TrackTitle;
        NowPlaying.RequestedBy = radioNowPlaying.RequestedBy;

        PlayerMetadataChanged?.Invoke();
        SetMediaSessionMetadata();
    }

    /// <summary>
    /// For radio, the title is the track and the artist is the show, falling back to the station
    /// name. For episodes with a chapter, the title is the chapter and the artist is the episode;
    /// without a chapter, the title is the episode and the artist is the show.
    /// </summary>
    private void SetMediaSessionMetadata()
    {
        if (NowPlaying is null)
        {
            return;
        }

        switch (NowPlaying.MediaType)
        {
            case MediaType.Radio:
                var radioMetadata = new MediaSessionMetadataDto
                {
                    Title = NowPlaying.TrackTitle,
                    Artist = string.IsNullOrEmpty(NowPlaying.ShowTitle) ? NowPlaying.StationName : NowPlaying.ShowTitle,
                    ArtworkSrc = NowPlaying.ImageUrl
                };
                jsRuntime.InvokeVoidAsync("setPlayerMetadata", radioMetadata);
                break;
            case MediaType.Episode:
                var episodeMetadata = new MediaSessionMetadataDto
                {
                    Title = string.IsNullOrEmpty(NowPlaying.ChapterTitle) ? NowPlaying.EpisodeTitle : NowPlaying.ChapterTitle,
                    Artist = string.IsNullOrEmpty(NowPlaying.ChapterTitle) ? NowPlaying.ShowTitle : NowPlaying.EpisodeTitle,
                    ArtworkSrc = NowPlaying.ImageUrl
                };
                jsRuntime.InvokeVoidAsync("setPlayerMetadata", episodeMetadata);
                break;
        }
    }

    private void StopCheckUpdateDisplayChapterTimer()
    {
        _checkUpdateDisplayChapterTimer = null;
    }

    /// <summary>
    /// Expects NowPlaying to be set. It is used by the chapter check and by PlayChapter, and it
    /// raises the same events as other metadata changes.
    /// </summary>
    private void UpdateNowPlaying(EpisodeChapterDto episodeChapter)
    {
        NowPlaying!.ChapterId = episodeChapter.ChapterId;
        NowPlaying.ChapterTitle = episodeChapter.ChapterTitle;
        PlayerMetadataChanged?.Invoke();
        SetMediaSessionMetadata();
    }
}
