/*
 * A station as listed, with its stream and the current show and track flattened into NowPlaying
 * fields.
 */
namespace IxleLix.Shared.DataTransferObjects.RadioStations;

public class RadioStationDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Slug { get; set; } = string.Empty;
    public string StreamUrl { get; set; } = string.Empty;
    public string ChannelName { get; set; } = string.Empty;
    public string ChannelSlug { get; set; } = string.Empty;
    public string StationImageUrl { get; set; } = string.Empty;
    public string StationShowImageUrl { get; set; } = string.Empty;
    public bool OnAir { get; set; }
    /// <summary>
    /// Nullable, so a missing show gives null, while the NowPlaying strings stay "" by default.
    /// </summary>
    public Guid? NowPlayingShowId { get; set; }
    public string NowPlayingShowTitle { get; set; } = string.Empty;
    public string NowPlayingShowImageUrl { get; set; } = string.Empty;
    public string NowPlayingArtist { get; set; } = string.Empty;
    public string NowPlayingTitle { get; set; } = string.Empty;
    public string NowPlayingAlbum { get; set; } = string.Empty;
    public string NowPlayingTrackTitle { get; set; } = string.Empty;
    public string NowPlayingTrackImageUrl { get; set; } = string.Empty;
    public string NowPlayingRequestedBy { get; set; } = string.Empty;
}
