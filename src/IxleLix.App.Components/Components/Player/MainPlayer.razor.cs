/*
 * Outer shell of the main player. It re-renders when PlayerService reports a change in visibility
 * or metadata, and it works out from the browser's user agent whether volume controls are hidden.
 * The handlers attached in OnInitialized are removed in Dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Threading.Tasks;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Player
{
    using System;
    using UAParser;

    public partial class MainPlayer : IDisposable
    {
        [Inject]
        private PlayerService PlayerService { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Adds "closed" to the class list while the service marks the main player hidden.
        /// </summary>
        private string _playerCssClasses
        {
            get
            {
                if (!PlayerService.IsMainPlayerVisible)
                {
                    return "mainplayer closed";
                }

                return "mainplayer";
            }
        }

        /// <summary>
        /// True on iOS or Safari. It is set only after the user agent call returns.
        /// </summary>
        private bool _hideVolumeControls;

        protected override void OnInitialized()
        {
            PlayerService.MainPlayerVisibleChanged += UpdateMainPlayerState;
            PlayerService.PlayerMetadataChanged += UpdatePlayerMetadata;

            SetHideVolumeControls();
        }

        /// <summary>
        /// Reads the user agent through the JS function getUserAgent and parses it with UAParser's
        /// default parser.
        /// </summary>
        private async Task SetHideVolumeControls()
        {
            var userAgent = await JsRuntime.InvokeAsync<string>("getUserAgent");
            var uaParser = Parser.GetDefault();
            OS os = uaParser.ParseOS(userAgent);
            UserAgent client = uaParser.ParseUserAgent(userAgent);

            // ToUpper makes the comparison ignore case, so "iOS" becomes "IOS" and matches.
            _hideVolumeControls = os.Family.ToUpper() == "IOS" || client.Family.ToUpper() == "SAFARI";
        }

        public void Dispose()
        {
            PlayerService.MainPlayerVisibleChanged -= UpdateMainPlayerState;
            PlayerService.PlayerMetadataChanged -= UpdatePlayerMetadata;
        }

        /// <summary>
        /// InvokeAsync runs StateHasChanged on the component's dispatcher, since the service event
        /// may fire from outside it.
        /// </summary>
        private async void UpdatePlayerMetadata()
        {
            await InvokeAsync(StateHasChanged);
        }

        private async void UpdateMainPlayerState()
        {
            await InvokeAsync(StateHasChanged);
        }
    }
}
