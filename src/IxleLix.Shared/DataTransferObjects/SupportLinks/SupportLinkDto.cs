/*
 * A support platform link, like SocialLinkDto but without DisplayText.
 */
namespace IxleLix.Shared.DataTransferObjects.SupportLinks;

public class SupportLinkDto
{
    public int PlatformId { get; set; }
    public string PlatformName { get; set; } = string.Empty;
    public string LinkUrl { get; set; } = string.Empty;
    public string FontAwesomeIconName { get; set; } = string.Empty;
}
