/*
 * An episode scheduled ahead, with its live station.
 */
namespace IxleLix.Shared.DataTransferObjects.Episodes;

public class FutureEpisodeDto
{
    public string EpisodeTitle { get; set; } = string.Empty;
    public string EpisodeDescription { get; set; } = string.Empty;
    public string EpisodeImageUrl { get; set; } = string.Empty;
    public string LiveStationName { get; set; } = string.Empty;
    public string LiveStationImageUrl { get; set; } = string.Empty;
    /// <summary>
    /// The name promises UTC, but the Kind still follows the JSON: it is Utc only when the text
    /// ends in Z.
    /// </summary>
    public DateTime EpisodeDateTimeUtc { get; set; }
    public bool IsLive { get; set; }
}
