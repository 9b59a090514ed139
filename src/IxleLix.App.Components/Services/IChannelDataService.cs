/*
 * Async channel data contract covering image URL strings, one channel's page looked up by slug,
 * and the all-channels page.
 */
using IxleLix.Shared.DataTransferObjects.Channels;

namespace IxleLix.App.Components.Services;

public interface IChannelDataService
{
    Task<List<string>> GetChannelImageUrlsListAsync();
    Task<ChannelPageDto> GetChannelPageDataAsync(string channelSlug);
    Task<ChannelsPageDto> GetChannelsPageDataAsync();
}
