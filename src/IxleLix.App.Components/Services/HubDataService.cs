/*
 * Typed HTTP client for hub pages and hub episodes. The slug and the year are both escaped, so a
 * year string such as "2023" is sent as ?year=2023, and any reserved characters are encoded.
 */
using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Hubs;

namespace IxleLix.App.Components.Services;

public class HubDataService(HttpClient httpClient) : IHubDataService
{
    public async Task<List<EpisodeDto>> GetHubEpisodesListAsync(Guid hubId, string year) =>
        (await httpClient.GetFromJsonAsync<List<EpisodeDto>>($"api/hubs/{hubId}/episodes?year={Uri.EscapeDataString(year)}"))!;

    public async Task<HubPageDto> GetHubPageDataAsync(string hubSlug) =>
        (await httpClient.GetFromJsonAsync<HubPageDto>($"api/hubs/{Uri.EscapeDataString(hubSlug)}"))!;
}
