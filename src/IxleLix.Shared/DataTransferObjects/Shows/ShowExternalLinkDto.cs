/*
 * A show's link to an external platform, with its icon.
 */
namespace IxleLix.Shared.DataTransferObjects.Shows;

public class ShowExternalLinkDto
{
    public string PlatformName { get; set; } = string.Empty;
    public string LinkUrl { get; set; } = string.Empty;
    public string IconUrl { get; set; } = string.Empty;
}
