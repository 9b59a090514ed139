/*
 * A station page: details, hero colours, on-air state, what is playing now, and social and support
 * links.
 */
using IxleLix.Shared.DataTransferObjects.NowPlaying;
using IxleLix.Shared.DataTransferObjects.SocialLinks;
using IxleLix.Shared.DataTransferObjects.SupportLinks;

namespace IxleLix.Shared.DataTransferObjects.RadioStations;

public class RadioStationPageDto
{
    public Guid StationId { get; set; }
    public string StationName { get; set; } = string.Empty;
    public string StationDescription { get; set; } = string.Empty;
    public string StationImageUrl { get; set; } = string.Empty;
    public string StationStreamUrl { get; set; } = string.Empty;
    public string ChannelName { get; set; } = string.Empty;
    public string ChannelSlug { get; set; } = string.Empty;
    public string PageHeroHeaderUrl { get; set; } = string.Empty;
    public string PageHeroTextColour { get; set; } = string.Empty;
    public string PageHeroOverlayColour { get; set; } = string.Empty;
    public bool StationOnAir { get; set; }
    /// <summary>
    /// Nested and nullable here, where RadioStationDto flattens the same details; check for null
    /// before use.
    /// </summary>
    public RadioNowPlayingDto? NowPlaying { get; set; }
    public List<SocialLinkDto> SocialLinks { get; set; } = [];
    public List<SupportLinkDto> SupportLinks { get; set; } = [];
}
