/*
 * What a station is playing now: station, optional show and track details.
 */
namespace IxleLix.Shared.DataTransferObjects.NowPlaying;

public class RadioNowPlayingDto
{
    public Guid StationId { get; set; }
    public string StationName { get; set; } = string.Empty;
    public string StationImageUrl { get; set; } = string.Empty;
    /// <summary>
    /// Nullable, so a missing or null JSON value gives null rather than Guid.Empty.
    /// </summary>
    public Guid? ShowId { get; set; }
    public string ShowTitle { get; set; } = string.Empty;
    public string ShowImageUrl { get; set; } = string.Empty;
    public string Artist { get; set; } = string.Empty;
    /// <summary>
    /// Title and TrackTitle are separate strings; nothing here derives one from the other.
    /// </summary>
    public string Title { get; set; } = string.Empty;
    public string Album { get; set; } = string.Empty;
    public string TrackTitle { get; set; } = string.Empty;
    public string TrackImageUrl { get; set; } = string.Empty;
    public string RequestedBy { get; set; } = string.Empty;
}
