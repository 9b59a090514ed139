/*
 * Async show contract that returns all shows as list DTOs, one show's page by slug, and a show's
 * episodes for a year string.
 */
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Services;

public interface IShowDataService
{
    Task<List<EpisodeDto>> GetShowEpisodesListAsync(Guid showId, string year);
    Task<ShowPageDto> GetShowPageDataAsync(string showSlug);
    Task<List<ShowListDto>> GetShowListAsync();
}
