/*
 * Holds the one channel list item this block renders, passed in by its parent.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.Shared.DataTransferObjects.Channels;

namespace IxleLix.App.Components.Components.Channels;

public partial class ChannelListBlock
{
    [Parameter]
    public ChannelListDto Channel { get; set; } = default!;
}
