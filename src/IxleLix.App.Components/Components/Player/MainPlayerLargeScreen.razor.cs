/*
 * Large-screen player layout that re-renders on PlayerService metadata changes. It takes
 * HideVolumeControls from its parent, and Dispose removes the handler attached in OnInitialized.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Player
{
    public partial class MainPlayerLargeScreen : IDisposable
    {
        [Inject]
        private PlayerService PlayerService { get; set; }

        /// <summary>
        /// The parent passes in the iOS or Safari check, so this component does not parse the user
        /// agent again.
        /// </summary>
        [Parameter]
        public bool HideVolumeControls { get; set; }

        protected override void OnInitialized()
        {
            PlayerService.PlayerMetadataChanged += UpdatePlayerMetadata;
        }

        public void Dispose()
        {
            PlayerService.PlayerMetadataChanged -= UpdatePlayerMetadata;
        }

        private async void UpdatePlayerMetadata()
        {
            await InvokeAsync(StateHasChanged);
        }
    }
}
