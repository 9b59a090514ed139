/*
 * Renders the top of a show page from the ShowPageDto in Data: a ContentHeader fed from Data's
 * show and channel fields, then a two-column row with the latest episode on one side and listen,
 * support and follow links on the other. An SfMediaQuery at the end reports which entry of
 * _mediaBreakpointsList matches the viewport, and its change callback writes _activeBreakpoint.
 * The next render uses that value to choose the compact or the full latest-episode block. Data
 * must be set before rendering, because its members are read directly.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Components.Shows;

public class ShowHeader : ComponentBase
{
    /// <summary>
    /// Null until SfMediaQuery reports a match, so the first render takes the non-Mobile branch and
    /// shows LatestEpisodeBlock.
    /// </summary>
    private string? _activeBreakpoint;

    /// <summary>
    /// The queries split at 992px: an 800px viewport matches "Mobile" and a 1200px one matches
    /// "Large". These Breakpoint names are the values _activeBreakpoint receives.
    /// </summary>
    private List<MediaBreakpoint> _mediaBreakpointsList =
    [
        new()
        {
            Breakpoint = "Mobile",
            MediaQuery = "(max-width: 991px)",
        },
        new()
        {
            Breakpoint = "Large",
            MediaQuery = "(min-width: 992px)",
        },
    ];

    [Parameter]
    public ShowPageDto? Data { get; set; }

    [Parameter]
    public EpisodeDto? LatestEpisode { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<IxleLix.App.Components.Components.Layout.ContentHeader>(0);
        __builder.AddComponentParameter(1, "ChannelName", Data.ChannelName);
        __builder.AddComponentParameter(2, "ChannelSlug", Data.ChannelSlug);
        __builder.AddComponentParameter(3, "ContentId", Data.ShowId);
        __builder.AddComponentParameter(4, "ContentType", IxleLix.Shared.ContentType.Show);
        __builder.AddComponentParameter(5, "Description", Data.ShowDescription);
        __builder.AddComponentParameter(6, "HeroImageUrl", Data.ShowHeroImageUrl);
        __builder.AddComponentParameter(7, "HeroTextColour", Data.PageHeroTextColour);
        __builder.AddComponentParameter(8, "ImageUrl", Data.ShowImageUrl);
        __builder.AddComponentParameter(9, "Name", Data.ShowName);
        __builder.CloseComponent();
        __builder.AddMarkupContent(10, "\r\n\r\n");
        __builder.OpenElement(11, "div");
        __builder.AddAttribute(12, "class", "tp-container tp-content-container mb-4");
        __builder.AddAttribute(13, "b-klftebycqe");
        __builder.OpenElement(14, "div");
        __builder.AddAttribute(15, "class", "row");
        __builder.AddAttribute(16, "b-klftebycqe");
        __builder.OpenElement(17, "div");
        // Bootstrap widths of 7+5 at lg and 6+6 at xl fill the 12-column row; below lg both
        // columns take the full width and stack.
        __builder.AddAttribute(18, "class", "col-12 col-lg-7 col-xl-6");
        __builder.AddAttribute(19, "b-klftebycqe");
        // Must match the "Mobile" name in _mediaBreakpointsList exactly. On mobile the latest
        // episode uses the list-row block flagged as latest; otherwise it uses the larger
        // LatestEpisodeBlock.
        if (_activeBreakpoint == "Mobile")
        {
            __builder.OpenComponent<EpisodeListBlock>(20);
            __builder.AddComponentParameter(21, "Episode", LatestEpisode);
            __builder.AddComponentParameter(22, "IsLatestEpisode", true);
            __builder.CloseComponent();
        }
        else
        {
            __builder.OpenComponent<LatestEpisodeBlock>(23);
            __builder.AddComponentParameter(24, "LatestEpisode", LatestEpisode);
            __builder.CloseComponent();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(25, "\r\n        ");
        __builder.OpenElement(26, "div");
        __builder.AddAttribute(27, "id", "showheader-links");
        __builder.AddAttribute(28, "class", "col-12 col-lg-5 col-xl-6 d-flex flex-column");
        __builder.AddAttribute(29, "b-klftebycqe");
        __builder.OpenElement(30, "div");
        __builder.AddAttribute(31, "b-klftebycqe");
        __builder.OpenComponent<ShowListenOnPlatformsBlock>(32);
        __builder.AddComponentParameter(33, "ExternalLinks", Data.ExternalLinks);
        __builder.AddComponentParameter(34, "PodcastFeedUrl", Data.PodcastFeedUrl);
        __builder.AddComponentParameter(35, "ShowName", Data.ShowName);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(36, "\r\n            ");
        __builder.OpenElement(37, "div");
        // The support block keeps its natural height, while the follow block below grows to fill
        // the rest of the flex column.
        __builder.AddAttribute(38, "class", "flex-grow-0 flex-shrink-0");
        __builder.AddAttribute(39, "b-klftebycqe");
        __builder.OpenComponent<IxleLix.App.Components.Components.Layout.ContentSupportBlock>(40);
        __builder.AddComponentParameter(41, "SupportLinks", Data.SupportLinks);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(42, "\r\n            ");
        __builder.OpenElement(43, "div");
        __builder.AddAttribute(44, "class", "flex-grow-1");
        __builder.AddAttribute(45, "b-klftebycqe");
        __builder.OpenComponent<IxleLix.App.Components.Components.Layout.ContentFollowBlock>(46);
        __builder.AddComponentParameter(47, "SocialLinks", Data.SocialLinks);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(48, "\r\n\r\n");
        __builder.OpenComponent<SfMediaQuery>(49);
        __builder.AddComponentParameter(50, "MediaBreakpoints", _mediaBreakpointsList);
        __builder.AddComponentParameter(51, "ActiveBreakpoint", _activeBreakpoint);
        // Creating the callback with this as receiver makes Blazor re-render this component after
        // the value is stored, and that re-render swaps the episode block.
        __builder.AddComponentParameter(52, "ActiveBreakpointChanged", EventCallback.Factory.Create<string>(this, value => _activeBreakpoint = value));
        __builder.CloseComponent();
    }
}
