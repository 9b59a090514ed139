/*
 * A favourite item with links and optional station or episode details.
 */
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.RadioStations;


namespace IxleLix.Shared.DataTransferObjects.Favourites;

public class FavouriteDto
{
    public Guid ContentId { get; set; }
    public ContentType ContentType { get; set; }
    public string ContentImageUrl { get; set; } = string.Empty;
    public string ContentLinkUrl { get; set; } = string.Empty;
    /// <summary>
    /// Both are nullable, and nothing here ties either one to ContentType, so check for null before
    /// use.
    /// </summary>
    public RadioStationDto? RadioStation { get; set; }
    public EpisodeDto? Episode { get; set; }
}
