/*
 * Shows the image for one radio station (ContentId) or podcast episode (EpisodeId) with a play
 * toggle that mirrors the shared PlayerService. On initialization it subscribes to
 * PlayerStateChanged and copies the service's state if this item is the one loaded; Dispose
 * removes the subscription. A click runs ChangePlayerState, which stops radio or pauses other
 * media and then starts or resumes this item unless it was the one playing. Each state event
 * updates _playerState only for the item it names, and resets this image to Stopped when a
 * different item takes over.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Syncfusion.Blazor;
using IxleLix.App.Components.Services;
using IxleLix.Shared;

namespace IxleLix.App.Components.Components.Player
{
    public partial class ContentImage : IDisposable
    {
        [Inject]
        private PlayerService PlayerService { get; set; }
        [Inject]
        private FavouritesService FavouritesService { get; set; }


        [Parameter]
        [EditorRequired]
        public string AlternativeText { get; set; }
        [Parameter]
        public bool ShowFavouriteControl { get; set; } = true;
        [Parameter]
        public bool ShowFavouriteControlOnMobile { get; set; } = true;
        [Parameter]
        public bool ShowPlaybackControl { get; set; } = true;
        [Parameter]
        public bool ShowLargePlayerStateIconOnSmallerScreenSizes { get; set; }


        [Parameter]
        public Guid? EpisodeId { get; set; }
        [Parameter]
        [EditorRequired]
        public string ImageUrl { get; set; }
        [Parameter]
        public Guid? ContentId { get; set; }

        #region Media Query

        private string _activeBreakpoint;
        /// <summary>
        /// The two queries split at 767/768px, so any viewport width matches exactly one of them.
        /// </summary>
        private List<MediaBreakpoint> _mediaBreakpointsList = new List<MediaBreakpoint>()
        {
            new MediaBreakpoint {Breakpoint = "Mobile", MediaQuery = "(max-width: 767px)"},
            new MediaBreakpoint {Breakpoint = "NotMobile", MediaQuery = "(min-width: 768px)"}
        };

        #endregion

        /// <summary>
        /// Local copy of the playback state for this item; it stays Stopped while another item is
        /// loaded.
        /// </summary>
        private PlayerState _playerState = PlayerState.Stopped;

        /// <summary>
        /// The extra force-large-icon class is added only when
        /// ShowLargePlayerStateIconOnSmallerScreenSizes is set.
        /// </summary>
        private string _overlayCssClasses =>
            ShowLargePlayerStateIconOnSmallerScreenSizes ? "overlay force-large-icon" : "overlay";

        protected override async Task OnInitializedAsync()
        {
            // With neither id there is nothing to match events against, so no handler is attached;
            // removing it in Dispose then has no effect.
            if (ContentId == null && EpisodeId == null) return;

            PlayerService.PlayerStateChanged += UpdatePlayerStateAsync;

            // NowPlaying can be null before anything is loaded; the null-conditional comparison is
            // then false and the state stays Stopped.
            if ((ContentId != null && PlayerService?.NowPlaying?.StationId == ContentId) ||
                (EpisodeId != null && PlayerService?.NowPlaying?.EpisodeId == EpisodeId))
            {
                _playerState = PlayerService.PlayerState;
            }
        }

        public void Dispose()
        {
            PlayerService.PlayerStateChanged -= UpdatePlayerStateAsync;
        }

        /// <summary>
        /// Example: station A plays and station B's image is clicked. A is stopped, A is not B so
        /// there is no early return, and B is not in NowPlaying, so PlayRadioStation(B) runs.
        /// Clicking A's own image instead just stops A and returns.
        /// </summary>
        private void ChangePlayerState()
        {
            // Pause or resume/start playback of player
            if (PlayerService.PlayerState == PlayerState.Playing)
            {
                if (PlayerService.NowPlaying.MediaType == MediaType.Radio)
                {
                    PlayerService.Stop();
                }
                else
                {
                    PlayerService.Pause();
                }

                if ((PlayerService.NowPlaying.MediaType == MediaType.Radio &&
                     PlayerService.NowPlaying.StationId == ContentId) ||
                    (PlayerService.NowPlaying.MediaType == MediaType.Podcast &&
                     PlayerService.NowPlaying.EpisodeId == EpisodeId))
                {
                    // Station or Episode was already loaded, so only stop/pause it
                    return;
                }
            }

            // ContentId is checked first, so if both ids are set the station is played rather than
            // the episode.
            if (ContentId != null)
            {
                if (PlayerService.NowPlaying?.StationId == ContentId)
                {
                    PlayerService.Play();
                }
                else
                {
                    PlayerService.PlayRadioStation((Guid)ContentId);
                }
            }
            else if (EpisodeId != null)
            {
                if (PlayerService.NowPlaying?.EpisodeId == EpisodeId)
                {
                    PlayerService.Play();
                }
                else
                {
                    PlayerService.PlayEpisode((Guid)EpisodeId);
                }
            }
        }

        /// <summary>
        /// The Guid names the item whose state changed. Example: this image shows station A as
        /// Playing and an event for episode E arrives, so it is reset to Stopped, re-rendered, and
        /// the method returns at the next check.
        /// </summary>
        private async void UpdatePlayerStateAsync(Guid? contentId)
        {
            if (_playerState == PlayerState.Playing && ContentId != contentId && EpisodeId != contentId)
            {
                _playerState = PlayerState.Stopped;
                await InvokeAsync(StateHasChanged);
            }

            // Events for other items stop here; only a matching id copies the service's current
            // state.
            if (ContentId != contentId && EpisodeId != contentId) return;

            _playerState = PlayerService.PlayerState;
            await InvokeAsync(StateHasChanged);
        }
    }
}
