/*
 * Code-behind that derives the section slug for a piece of channel content from its type.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.Shared.DataTransferObjects.Channels;

namespace IxleLix.App.Components.Components.Channels;

public partial class ChannelOtherContentBlock
{
    [Parameter]
    public ChannelsPageNoChannelContentDto Content { get; set; } = default!;

    public string SectionSlug
    {
        // Only "show" is pluralised, so "show" gives "shows" while "Podcast" gives "podcast".
        get => Content.ContentType == "show" ? "shows" : Content.ContentType.ToLower();
    }
}
