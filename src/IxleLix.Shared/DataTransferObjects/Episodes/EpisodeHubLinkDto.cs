/*
 * Holds one hub link of an episode: the hub's id, name, short name and slug; the strings start
 * empty.
 */
namespace IxleLix.Shared.DataTransferObjects.Episodes;

public class EpisodeHubLinkDto
{
    public Guid HubId { get; set; }
    public string HubName { get; set; } = string.Empty;
    public string HubShortName { get; set; } = string.Empty;
    public string HubSlug { get; set; } = string.Empty;
}
