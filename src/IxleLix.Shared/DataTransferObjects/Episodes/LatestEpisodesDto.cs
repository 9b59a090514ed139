/*
 * One show with its latest episodes. GetLatestEpisodesPageDataAsync returns a list of these
 * groups.
 */
namespace IxleLix.Shared.DataTransferObjects.Episodes;

public class LatestEpisodesDto
{
    public string ShowTitle { get; set; } = string.Empty;
    public string ShowSlug { get; set; } = string.Empty;
    public string ShowImageUrl { get; set; } = string.Empty;
    public List<EpisodeDto> Episodes { get; set; } = [];
}
