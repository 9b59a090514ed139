/*
 * Pairs a page's background image URL with an overlay colour string.
 */
namespace IxleLix.App.Components.Models;

public class PageBackgroundProperties
{
    public string BackgroundImageUrl { get; set; }
    public string OverlayColour { get; set; }
}
