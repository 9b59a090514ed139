/*
 * A show as listed, with its channel and chapter and explicit flags.
 */
namespace IxleLix.Shared.DataTransferObjects.Shows;

public class ShowListDto
{
    public Guid ShowId { get; set; }
    public string ShowTitle { get; set; } = string.Empty;
    /// <summary>
    /// Named DisplayShowSlug here, where other show types use ShowSlug.
    /// </summary>
    public string DisplayShowSlug { get; set; } = string.Empty;
    public string ShowImageUrl { get; set; } = string.Empty;
    public string ChannelName { get; set; } = string.Empty;
    public string ChannelSlug { get; set; } = string.Empty;
    public bool PodcastHasChapters { get; set; }
    public bool IsExplicit { get; set; }
}
