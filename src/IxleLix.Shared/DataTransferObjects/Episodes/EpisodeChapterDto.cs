/*
 * A chapter within an episode. PlayerNowPlaying compares ChapterId values to find the first and
 * last chapter.
 */
namespace IxleLix.Shared.DataTransferObjects.Episodes;

public class EpisodeChapterDto
{
    public int ChapterId { get; set; }
    public string ChapterTitle { get; set; } = string.Empty;
    /// <summary>
    /// System.Text.Json reads a TimeSpan from text such as "01:02:03".
    /// </summary>
    public TimeSpan ChapterStartTime { get; set; }
    public string TrackRequestedBy { get; set; } = string.Empty;
    public bool IsExplicit { get; set; }
}
