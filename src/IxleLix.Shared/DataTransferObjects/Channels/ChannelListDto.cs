/*
 * A channel as listed. Its strings start empty, so a JSON property that is missing stays "" rather
 * than null.
 */
namespace IxleLix.Shared.DataTransferObjects.Channels;

public class ChannelListDto
{
    public string ChannelName { get; set; } = string.Empty;
    public string ChannelSlug { get; set; } = string.Empty;
    public string ChannelDescription { get; set; } = string.Empty;
    public string ImageUrl { get; set; } = string.Empty;
}
