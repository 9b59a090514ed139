/*
 * Typed HTTP client that reads channel data as JSON from the API, throwing HttpRequestException on
 * an error status. A slug is escaped into one path segment, so "a/b" is sent as "a%2Fb".
 */
using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.Channels;

namespace IxleLix.App.Components.Services;

public class ChannelDataService(HttpClient httpClient) : IChannelDataService
{
    public async Task<List<string>> GetChannelImageUrlsListAsync() =>
        (await httpClient.GetFromJsonAsync<List<string>>("api/channels/images"))!;

    public async Task<ChannelPageDto> GetChannelPageDataAsync(string channelSlug) =>
        (await httpClient.GetFromJsonAsync<ChannelPageDto>($"api/channels/{Uri.EscapeDataString(channelSlug)}"))!;

    public async Task<ChannelsPageDto> GetChannelsPageDataAsync() =>
        (await httpClient.GetFromJsonAsync<ChannelsPageDto>("api/channels"))!;
}
