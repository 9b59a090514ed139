using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.Shared.DataTransferObjects.Hubs;

/// <summary>
/// A hub page with its stations and the years that have episodes.
/// </summary>
public class HubPageDto
{
    public Guid HubId { get; set; }
    public string HubName { get; set; } = string.Empty;
    public string HubDescriptionHtml { get; set; } = string.Empty;
    public string HubHeaderImageUrl { get; set; } = string.Empty;
    public string HubImageUrl { get; set; } = string.Empty;
    public List<RadioStationDto> RadioStations { get; set; } = [];
    /// <summary>
    /// Strings, the same type as the year argument of GetHubEpisodesListAsync.
    /// </summary>
    public List<string> EpisodeYears { get; set; } = [];
}
