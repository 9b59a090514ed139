/*
 * Async hub contract that returns page data by slug, and episodes for a hub id and a year given as
 * a string.
 */
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Hubs;

namespace IxleLix.App.Components.Services;

public interface IHubDataService
{
    Task<List<EpisodeDto>> GetHubEpisodesListAsync(Guid hubId, string year);
    Task<HubPageDto> GetHubPageDataAsync(string hubSlug);
}
