/*
 * A show page: details, hero colours, feed, links, the latest and future episodes, and the years
 * that have episodes.
 */
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.SocialLinks;
using IxleLix.Shared.DataTransferObjects.SupportLinks;

namespace IxleLix.Shared.DataTransferObjects.Shows;

public class ShowPageDto
{
    public Guid ShowId { get; set; }
    public string ShowName { get; set; } = string.Empty;
    public string ShowDescription { get; set; } = string.Empty;
    public string ShowImageUrl { get; set; } = string.Empty;
    public string ShowHeroImageUrl { get; set; } = string.Empty;
    public string PageHeroTextColour { get; set; } = string.Empty;
    public string PageHeroOverlayColour { get; set; } = string.Empty;
    public string ChannelName { get; set; } = string.Empty;
    public string ChannelSlug { get; set; } = string.Empty;
    public string PodcastFeedUrl { get; set; } = string.Empty;
    public List<ShowExternalLinkDto> ExternalLinks { get; set; } = [];
    public List<SocialLinkDto> SocialLinks { get; set; } = [];
    public List<SupportLinkDto> SupportLinks { get; set; } = [];
    /// <summary>
    /// Null when the JSON has none; the lists instead default to empty.
    /// </summary>
    public EpisodeDto? LatestEpisode { get; set; }
    public List<FutureEpisodeDto> FutureEpisodes { get; set; } = [];
    /// <summary>
    /// Strings, the same type as the year argument of GetShowEpisodesListAsync.
    /// </summary>
    public List<string> EpisodeYears { get; set; } = [];
}
