/*
 * A social platform link with a Font Awesome icon name and display text.
 */
namespace IxleLix.Shared.DataTransferObjects.SocialLinks;

public class SocialLinkDto
{
    public int PlatformId { get; set; }
    public string PlatformName { get; set; } = string.Empty;
    public string LinkUrl { get; set; } = string.Empty;
    public string FontAwesomeIconName { get; set; } = string.Empty;
    public string DisplayText { get; set; } = string.Empty;
}
