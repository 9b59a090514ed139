/*
 * Content shown without a channel. Its ContentType is plain text, not the shared ContentType enum.
 */
namespace IxleLix.Shared.DataTransferObjects.Channels;

public class ChannelsPageNoChannelContentDto
{
    public string ContentType { get; set; } = string.Empty;
    public string PageSlug { get; set; } = string.Empty;
    public string ImageUrl { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
}
