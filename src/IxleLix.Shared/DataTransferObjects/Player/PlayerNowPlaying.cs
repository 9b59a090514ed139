using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.Shared.DataTransferObjects.Player;

/// <summary>
/// Player state for a station or an episode. Most fields are nullable, so only those of the current
/// media are filled.
/// </summary>
public class PlayerNowPlaying
{
    public MediaType MediaType { get; set; }
    public Guid? StationId { get; set; }
    public string? StationName { get; set; }
    public string? StationLink { get; set; }
    public Guid? EpisodeId { get; set; }
    public string? EpisodeTitle { get; set; }
    public string? EpisodeLink { get; set; }
    public List<EpisodeChapterDto>? EpisodeChapters { get; set; }
    public int? ChapterId { get; set; }
    public string? ChapterTitle { get; set; }
    public Guid? ShowId { get; set; }
    public string? ShowTitle { get; set; }
    public string? ShowLink { get; set; }
    public string? ImageUrl { get; set; }
    public string? TrackTitle { get; set; }
    public string? RequestedBy { get; set; }
    public TimeSpan CurrentTime { get; set; }
    public TimeSpan EpisodeDuration { get; set; }

    /// <summary>
    /// Hours, minutes and seconds only, with days dropped: 1:02:03.5 shows 01:02:03, and 25 hours
    /// shows 01:00:00.
    /// </summary>
    public string DisplayCurrentTime => CurrentTime.ToString(@"hh\:mm\:ss");

    /// <summary>
    /// A null list gives int? null, and null &gt; 0 is false, so a null or empty list both give
    /// false.
    /// </summary>
    public bool HasChapters => EpisodeChapters?.Count > 0;

    /// <summary>
    /// HasChapters guards the ! operator. The result goes by list order, not start times, and a
    /// null ChapterId gives false.
    /// </summary>
    public bool IsFirstChapter => HasChapters && ChapterId == EpisodeChapters![0].ChapterId;

    public bool IsLastChapter => HasChapters && ChapterId == EpisodeChapters![^1].ChapterId;
}
