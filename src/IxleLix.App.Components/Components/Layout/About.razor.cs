/*
 * Shows one channel image URL at a time, loaded from the channel data service during
 * initialization and advanced every two seconds by a timer, wrapping to the first URL after the
 * last; disposing the component stops the timer.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Layout
{
    public partial class About : IDisposable
    {
        [Inject] private NavigationManager NavigationManager { get; set; } = default!;
        [Inject] private IChannelDataService ChannelDataService { get; set; } = default!;
        private List<string> _channelImageUrlsList = default!;
        private int _displayChannelImageIndex = default!;
        private string _displayChannelImageUrl = default!;
        private System.Threading.Timer _contentImageTimer = default!;

        protected override async Task OnInitializedAsync()
        {
            await GetChannelImageUrlsAsync();
        }

        private async Task GetChannelImageUrlsAsync()
        {
            _channelImageUrlsList = await ChannelDataService.GetChannelImageUrlsListAsync();

            UpdateChannelImage();

            // The callback runs on a thread-pool thread, first two seconds after the timer is
            // created and then every two seconds.
            _contentImageTimer = new System.Threading.Timer(_ =>
            {
                UpdateChannelImage();
            },
            new System.Threading.AutoResetEvent(false), TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(2));
        }

        private void UpdateChannelImage()
        {
            try
            {
                // With three URLs the index yields 0, 1, 2; at 3 the indexer throws, and the catch
                // restarts the cycle at 0.
                _displayChannelImageUrl = _channelImageUrlsList[_displayChannelImageIndex];
            }
            catch (Exception)
            {
                _displayChannelImageIndex = 0;
                _displayChannelImageUrl = _channelImageUrlsList[_displayChannelImageIndex];
            }

            _displayChannelImageIndex++;

            // Timer ticks arrive off the renderer's context, so the re-render is dispatched
            // through InvokeAsync.
            InvokeAsync(StateHasChanged);
        }

        public void Dispose()
        {
            _contentImageTimer?.Dispose();
        }
    }
}
