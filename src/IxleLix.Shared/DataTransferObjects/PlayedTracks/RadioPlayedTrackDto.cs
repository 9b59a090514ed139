/*
 * One played track. Its strings start empty, and the Kind of DateTimeParsedLocal follows its JSON
 * text rather than its name.
 */
namespace IxleLix.Shared.DataTransferObjects.PlayedTracks;

public class RadioPlayedTrackDto
{
    public string Title { get; set; } = string.Empty;
    public string TrackTitle { get; set; } = string.Empty;
    public string Artist { get; set; } = string.Empty;
    public string Album { get; set; } = string.Empty;
    public string ImageUrl { get; set; } = string.Empty;
    public string RequestedBy { get; set; } = string.Empty;
    public DateTime DateTimeParsedLocal { get; set; }
}
