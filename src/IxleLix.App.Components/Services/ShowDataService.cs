/*
 * Typed HTTP client for the show list, a show page by slug and a show's episodes for one year. The
 * slug and the year are escaped, and the show id goes in as plain Guid text.
 */
using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Services;

public class ShowDataService(HttpClient httpClient) : IShowDataService
{
    public async Task<List<EpisodeDto>> GetShowEpisodesListAsync(Guid showId, string year) =>
        (await httpClient.GetFromJsonAsync<List<EpisodeDto>>($"api/shows/{showId}/episodes?year={Uri.EscapeDataString(year)}"))!;

    public async Task<ShowPageDto> GetShowPageDataAsync(string showSlug) =>
        (await httpClient.GetFromJsonAsync<ShowPageDto>($"api/shows/{Uri.EscapeDataString(showSlug)}"))!;

    public async Task<List<ShowListDto>> GetShowListAsync() =>
        (await httpClient.GetFromJsonAsync<List<ShowListDto>>("api/shows"))!;
}
