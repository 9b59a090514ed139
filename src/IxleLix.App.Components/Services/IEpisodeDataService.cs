/*
 * Async episode data contract. It fetches one episode by id or by show and episode slugs, latest
 * and on-this-day lists, a latest-episodes page for a day count, and a total count. It also
 * requests playback of an episode.
 */
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Services;

public interface IEpisodeDataService
{
    Task<EpisodeDto> GetEpisodeAsync(Guid episodeId);
    Task<EpisodePageDto> GetEpisodePageDataAsync(string showSlug, string episodeSlug);
    Task<List<EpisodeDto>> GetLatestEpisodesAsync();
    Task<List<LatestEpisodesDto>> GetLatestEpisodesPageDataAsync(int days);
    Task<List<EpisodeDto>> GetOnThisDayEpisodesAsync(int? count = null);
    Task<int> GetTotalEpisodesCountAsync();
    Task RequestPlayEpisode(Guid episodeId);
}
