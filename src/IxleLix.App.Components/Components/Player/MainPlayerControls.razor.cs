/*
 * Playback controls that re-render whenever PlayerService reports a metadata change and skip
 * relative to the current position. The handler attached on initialization is removed in Dispose.
 */
using Microsoft.AspNetCore.Components;
using System;
using IxleLix.App.Components.Services;
using IxleLix.Shared;

namespace IxleLix.App.Components.Components.Player
{
    public partial class MainPlayerControls : IDisposable
    {
        [Inject]
        private PlayerService PlayerService { get; set; }

        protected override void OnInitialized()
        {
            PlayerService.PlayerMetadataChanged += UpdatePlayerMetadata;
        }

        public void Dispose()
        {
            PlayerService.PlayerMetadataChanged -= UpdatePlayerMetadata;
        }

        /// <summary>
        /// Example: at 90 seconds, a value of -15 seeks to 75. Negative values skip back, and the
        /// result is not bounded here.
        /// </summary>
        private void PlayerSkip(int seconds)
        {
            var newTime = PlayerService.NowPlaying.CurrentTime.TotalSeconds + seconds;

            PlayerService.SetCurrentTime(newTime);
        }

        private async void UpdatePlayerMetadata()
        {
            await InvokeAsync(StateHasChanged);
        }
    }
}
