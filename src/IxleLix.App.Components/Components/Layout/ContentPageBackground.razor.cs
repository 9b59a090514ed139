/*
 * Shows or hides a page background when the injected PageBackgroundService raises its events. The
 * handlers store the image URL and overlay colour and then call StateHasChanged to re-render.
 * Handlers subscribed in OnInitialized are removed in Dispose.
 */
using Microsoft.AspNetCore.Components;
using System;

using IxleLix.App.Components.Models;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Layout
{
    public partial class ContentPageBackground : ComponentBase, IDisposable
    {
        [Inject]
        private PageBackgroundService PageBackgroundService { get; set; }

        private string _backgroundImageUrl;
        private bool _isVisible;
        private string _overlayColour;

        protected override void OnInitialized()
        {
            PageBackgroundService.OnShow += ShowContentPageBackground;
            PageBackgroundService.OnHide += HideContentPageBackground;
        }

        /// <summary>
        /// Unsubscribing stops the service from keeping the disposed component alive and calling
        /// its handlers.
        /// </summary>
        public void Dispose()
        {
            PageBackgroundService.OnShow -= ShowContentPageBackground;
            PageBackgroundService.OnHide -= HideContentPageBackground;
        }

        /// <summary>
        /// Only visibility changes here; the last URL and colour stay stored until the next show.
        /// </summary>
        private void HideContentPageBackground()
        {
            _isVisible = false;
            StateHasChanged();
        }

        private void ShowContentPageBackground(PageBackgroundProperties props)
        {
            _isVisible = true;
            _backgroundImageUrl = props.BackgroundImageUrl;
            _overlayColour = props.OverlayColour;
            StateHasChanged();
        }
    }
}
