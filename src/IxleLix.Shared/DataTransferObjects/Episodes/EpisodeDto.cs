/*
 * An episode as listed, with its show, chapters and hub links. Strings and lists start empty, so a
 * missing JSON property never leaves them null.
 */
namespace IxleLix.Shared.DataTransferObjects.Episodes;

public class EpisodeDto
{
    public Guid EpisodeId { get; set; }
    public string EpisodeTitle { get; set; } = string.Empty;
    public string EpisodeSlug { get; set; } = string.Empty;
    public string EpisodeImageUrl { get; set; } = string.Empty;
    public string EpisodeDescriptionUnformattedHtml { get; set; } = string.Empty;
    public string PlayEpisodeUrl { get; set; } = string.Empty;
    public Guid ShowId { get; set; }
    public string ShowName { get; set; } = string.Empty;
    public string ShowSlug { get; set; } = string.Empty;
    public string ShowImageUrl { get; set; } = string.Empty;
    public DateTime EpisodeDate { get; set; }
    public TimeSpan EpisodeDuration { get; set; }
    /// <summary>
    /// The web JSON defaults read an enum from its number, so reordering MediaType members changes
    /// how stored data is read.
    /// </summary>
    public MediaType MediaType { get; set; }
    /// <summary>
    /// Three states: true, false, or null when the JSON property is null or missing.
    /// </summary>
    public bool? ChaptersParsed { get; set; }
    public bool Explicit { get; set; }
    public List<EpisodeHubLinkDto> HubLinks { get; set; } = [];
    public List<EpisodeChapterDto> Chapters { get; set; } = [];
}
