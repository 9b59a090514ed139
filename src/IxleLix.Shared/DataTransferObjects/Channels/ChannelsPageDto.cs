/*
 * Channels page payload: the channels plus content that has no channel. Both lists start empty.
 */
namespace IxleLix.Shared.DataTransferObjects.Channels;

public class ChannelsPageDto
{
    public List<ChannelListDto> ChannelsList { get; set; } = [];
    public List<ChannelsPageNoChannelContentDto> NoChannelContentList { get; set; } = [];
}
