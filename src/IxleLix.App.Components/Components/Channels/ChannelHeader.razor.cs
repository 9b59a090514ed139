/*
 * Code-behind holding the values a channel header renders from: name and description are
 * editor-required, the image URLs and full-width flag are optional, and the social and support
 * link lists start empty rather than null.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.Shared.DataTransferObjects.SocialLinks;
using IxleLix.Shared.DataTransferObjects.SupportLinks;

namespace IxleLix.App.Components.Components.Channels;

public partial class ChannelHeader
{
    [Parameter]
    [EditorRequired]
    public string Description { get; set; } = default!;

    [Parameter]
    public string HeaderImageUrl { get; set; } = default!;

    [Parameter]
    public string LogoImageUrl { get; set; } = default!;

    [Parameter]
    [EditorRequired]
    public string Name { get; set; } = default!;

    [Parameter]
    public bool ShowFullWidthHeaderImage { get; set; }

    [Parameter]
    public List<SocialLinkDto> SocialLinks { get; set; } = new();

    [Parameter]
    public List<SupportLinkDto> SupportLinks { get; set; } = new();
}
