/*
 * An empty class with no members; serialized to JSON, an instance becomes an empty object.
 */
namespace IxleLix.Shared.DataTransferObjects.Channels;

public class ChannelPageDto
{
}
