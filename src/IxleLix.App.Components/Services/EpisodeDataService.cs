/*
 * Typed HTTP client that reads episode data as JSON and reports plays with a POST. Paths have no
 * leading slash, so they resolve against the client's BaseAddress. GET calls throw
 * HttpRequestException on an error status, and a JSON null body still comes back as null, because
 * ! only silences the compiler.
 */
using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Services;

public class EpisodeDataService(HttpClient httpClient) : IEpisodeDataService
{
    public async Task<EpisodeDto> GetEpisodeAsync(Guid episodeId) =>
        (await httpClient.GetFromJsonAsync<EpisodeDto>($"api/episodes/{episodeId}"))!;

    public async Task<EpisodePageDto> GetEpisodePageDataAsync(string showSlug, string episodeSlug) =>
        (await httpClient.GetFromJsonAsync<EpisodePageDto>(
            $"api/shows/{Uri.EscapeDataString(showSlug)}/episodes/{Uri.EscapeDataString(episodeSlug)}"))!;

    public async Task<List<EpisodeDto>> GetLatestEpisodesAsync() =>
        (await httpClient.GetFromJsonAsync<List<EpisodeDto>>("api/episodes/latest"))!;

    /// <summary>
    /// Invariant formatting keeps the number in plain ASCII: days 7 requests api/episodes/latest/7.
    /// </summary>
    public async Task<List<LatestEpisodesDto>> GetLatestEpisodesPageDataAsync(int days) =>
        (await httpClient.GetFromJsonAsync<List<LatestEpisodesDto>>(FormattableString.Invariant($"api/episodes/latest/{days}")))!;

    /// <summary>
    /// A null count sends no query string; count 5 sends api/episodes/on-this-day?count=5.
    /// </summary>
    public async Task<List<EpisodeDto>> GetOnThisDayEpisodesAsync(int? count = null) =>
        (await httpClient.GetFromJsonAsync<List<EpisodeDto>>(count is null
            ? "api/episodes/on-this-day"
            : FormattableString.Invariant($"api/episodes/on-this-day?count={count}")))!;

    /// <summary>
    /// A JSON null or non-numeric body throws JsonException, since int cannot hold it.
    /// </summary>
    public async Task<int> GetTotalEpisodesCountAsync() =>
        await httpClient.GetFromJsonAsync<int>("api/episodes/count");

    public async Task RequestPlayEpisode(Guid episodeId)
    {
        // The response is disposed without its status being checked, so an error status never
        // reaches the caller; only a failed send throws.
        using var response = await httpClient.PostAsync($"api/episodes/{episodeId}/play", null);
    }
}
