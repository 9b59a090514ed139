/*
 * Played tracks grouped under one show, as returned by GetPlayedTracksList.
 */
namespace IxleLix.Shared.DataTransferObjects.PlayedTracks;

public class RadioPlayedTracksDto
{
    public string ShowTitle { get; set; } = string.Empty;
    public string ShowImageUrl { get; set; } = string.Empty;
    public List<RadioPlayedTrackDto> Tracks { get; set; } = [];
}
