/*
 * Everything an episode page renders: the episode itself, its show's hero colours and feed,
 * chapters, hub links and the show's external links. It carries the formatted description, where
 * EpisodeDto carries the unformatted one.
 */
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.Shared.DataTransferObjects.Episodes;

public class EpisodePageDto
{
    public Guid EpisodeId { get; set; }
    public string EpisodeTitle { get; set; } = string.Empty;
    public string EpisodeImageUrl { get; set; } = string.Empty;
    public string EpisodeHeroUrl { get; set; } = string.Empty;
    public string EpisodeDescriptionFormattedHtml { get; set; } = string.Empty;
    public string DownloadEpisodeFileUrl { get; set; } = string.Empty;
    /// <summary>
    /// The DateTime Kind follows the JSON text: Utc for a trailing Z, Local for an offset, and
    /// Unspecified otherwise.
    /// </summary>
    public DateTime EpisodeDateTime { get; set; }
    public TimeSpan EpisodeDuration { get; set; }
    public MediaType MediaType { get; set; }
    /// <summary>
    /// A separate flag; nothing here ties it to Chapters.Count.
    /// </summary>
    public bool HasChapters { get; set; }
    public bool IsExplicit { get; set; }
    public string ShowTitle { get; set; } = string.Empty;
    public string ShowSlug { get; set; } = string.Empty;
    public string ShowImageUrl { get; set; } = string.Empty;
    public string ShowPageHeroTextColour { get; set; } = string.Empty;
    public string ShowPageHeroOverlayColour { get; set; } = string.Empty;
    public string ShowPodcastFeedUrl { get; set; } = string.Empty;
    /// <summary>
    /// These two flags are set independently of each other and of the fields they name.
    /// </summary>
    public bool ShowEpisodeHero { get; set; }
    public bool ShowCompleteDescription { get; set; }
    public List<EpisodeChapterDto> Chapters { get; set; } = [];
    public List<EpisodeHubLinkDto> HubLinks { get; set; } = [];
    public List<ShowExternalLinkDto> ShowExternalLinks { get; set; } = [];
}
