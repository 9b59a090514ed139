namespace IxleLix.App.Components.Components.Channels;

public partial class ChannelsHeader
{

}
