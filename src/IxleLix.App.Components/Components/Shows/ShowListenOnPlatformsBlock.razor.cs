/*
 * Renders a panel of places where a show or episode can be played or fetched. MediaType picks the
 * wording and icon: Audio, the default, gives "Listen" with a headphones icon, and any other value
 * gives "Watch" with a video icon. Below the heading, a row of icon links follows a fixed order:
 * an optional download link, then the RSS feed link, then one link per entry in ExternalLinks,
 * each opening in a new tab.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Components.Shows;

public class ShowListenOnPlatformsBlock : ComponentBase
{
    private string _externalLinkCssClass =>
        !this.ShowThreeColumnsOnLargeScreens
            ? "col-6"
            : "col-6 col-xl-4";

    [Parameter]
    public MediaType MediaType { get; set; } = MediaType.Audio;

    [Parameter]
    public string? DownloadLink { get; set; }

    [Parameter]
    [EditorRequired]
    public List<ShowExternalLinkDto>? ExternalLinks { get; set; }

    [Parameter]
    [EditorRequired]
    public string PodcastFeedUrl { get; set; }

    [Parameter]
    [EditorRequired]
    public string? ShowName { get; set; }

    [Parameter]
    public bool ShowThreeColumnsOnLargeScreens { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "h-100");
        __builder.AddAttribute(2, "b-ernea6c756");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "tp-contentpage-block platforms-block");
        __builder.AddAttribute(5, "b-ernea6c756");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "d-flex align-items-center mb-2");
        __builder.AddAttribute(8, "b-ernea6c756");
        if (this.MediaType.Equals(MediaType.Audio))
        {
            // The icon heading uses Bootstrap display classes that show it below md, hide it at md
            // and show it again from lg up; the word heading stays visible at every size.
            __builder.AddMarkupContent(9, "<h2 class=\"d-block d-md-none d-lg-block\" b-ernea6c756><i class=\"fa fa-headphones me-3\" b-ernea6c756></i></h2>\r\n                ");
            __builder.AddMarkupContent(10, "<h2 b-ernea6c756>\r\n                    Listen\r\n                </h2>");
        }
        else
        {
            __builder.AddMarkupContent(11, "<h2 class=\"d-block d-md-none d-lg-block\" b-ernea6c756><i class=\"fa fa-video me-3\" b-ernea6c756></i></h2>\r\n                ");
            __builder.AddMarkupContent(12, "<h2 b-ernea6c756>\r\n                    Watch\r\n                </h2>");
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(13, "\r\n        ");
        __builder.OpenElement(14, "div");
        __builder.AddAttribute(15, "class", "pb-2");
        __builder.AddAttribute(16, "b-ernea6c756");
        if (this.MediaType.Equals(MediaType.Audio))
        {
            __builder.AddMarkupContent(17, "<h5 b-ernea6c756>\r\n                    Listen on IxleLix or on any of these platforms:\r\n                </h5>");
        }
        else
        {
            __builder.AddMarkupContent(18, "<h5 b-ernea6c756>\r\n                    Watch on any of these platforms (if supported):\r\n                </h5>");
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(19, "\r\n        \r\n        ");
        __builder.OpenElement(20, "div");
        __builder.AddAttribute(21, "class", "tp-content-links row");
        __builder.AddAttribute(22, "b-ernea6c756");
        // Example: a download link plus three external links gives five columns of col-4 col-sm-3,
        // laid out three per row on extra-small screens and four per row from sm up.
        if (!string.IsNullOrEmpty(this.DownloadLink))
        {
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "col-4 col-sm-3");
            __builder.AddAttribute(25, "b-ernea6c756");
            __builder.OpenElement(26, "a");
            __builder.AddAttribute(27, "href", this.DownloadLink);
            __builder.AddAttribute(28, "target", "_blank");
            __builder.AddAttribute(29, "b-ernea6c756");
            __builder.AddMarkupContent(30, "<img class=\"tp-icon-image\" src=\"_content/IxleLix.App.Components/images/icons/external/download.png\" alt=\"Download Episode\" title=\"Download Episode\" b-ernea6c756>");
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // The feed link has no condition, so the row has at least one icon even when the other
        // inputs are empty.
        __builder.OpenElement(31, "div");
        __builder.AddAttribute(32, "class", "col-4 col-sm-3");
        __builder.AddAttribute(33, "b-ernea6c756");
        __builder.OpenElement(34, "a");
        __builder.AddAttribute(35, "href", this.PodcastFeedUrl);
        __builder.AddAttribute(36, "target", "_blank");
        __builder.AddAttribute(37, "b-ernea6c756");
        __builder.AddMarkupContent(38, "<img class=\"tp-icon-image\" src=\"_content/IxleLix.App.Components/images/icons/external/rss.png\" alt=\"Subscribe to RSS Feed\" title=\"Subscribe to RSS Feed\" b-ernea6c756>");
        __builder.CloseElement();
        __builder.CloseElement();
        // A null list and an empty list both skip the loop; this count check is what lets the !
        // assert a non-null list inside it.
        if ((this.ExternalLinks?.Count ?? 0) > 0)
        {
            foreach (var link in this.ExternalLinks!)
            {
                // Sequence numbers repeat for each link because they mark this source position;
                // the diff then matches links by their order in the list.
                __builder.OpenElement(39, "div");
                __builder.AddAttribute(40, "class", "col-4 col-sm-3");
                __builder.AddAttribute(41, "b-ernea6c756");
                __builder.OpenElement(42, "a");
                __builder.AddAttribute(43, "href", link.LinkUrl);
                __builder.AddAttribute(44, "target", "_blank");
                __builder.AddAttribute(45, "b-ernea6c756");
                __builder.OpenElement(46, "img");
                __builder.AddAttribute(47, "class", "tp-icon-image");
                __builder.AddAttribute(48, "src", link.IconUrl);
                __builder.AddAttribute(49, "alt", "Listen on " + link.PlatformName);
                __builder.AddAttribute(50, "title", "Listen on " + link.PlatformName);
                __builder.AddAttribute(51, "b-ernea6c756");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
