/*
 * Title, artist and artwork source strings, each starting empty.
 */
namespace IxleLix.Shared.DataTransferObjects.Player;

public class MediaSessionMetadataDto
{
    public string Title { get; set; } = string.Empty;
    public string Artist { get; set; } = string.Empty;
    public string ArtworkSrc { get; set; } = string.Empty;
}
