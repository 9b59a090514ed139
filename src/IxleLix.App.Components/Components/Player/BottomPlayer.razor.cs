/*
 * Renders the bottom player bar from the state held by the injected PlayerService. On
 * initialization the component subscribes to the service's metadata and state events. Each event
 * clears the first-play flag and schedules a re-render, and Dispose removes both handlers.
 * BuildRenderTree wraps the content in four nested divs and picks one of three bodies: a
 * ready-to-play prompt, a loading skeleton, or the now-playing details, which read NowPlaying,
 * PlayerState and ShowMainPlayer from the service. While the service reports Playing, a
 * NavigationLock is also rendered after the bar.
 */
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Notifications;
using IxleLix.App.Components.Services;
using IxleLix.Shared;

namespace IxleLix.App.Components.Components.Player;

public class BottomPlayer : ComponentBase, IDisposable
{
    /// <summary>
    /// Added as a valueless attribute to every element built here. The literal markup strings in
    /// BuildReadyToPlay and the chevron icon repeat the same text, so they must be changed together
    /// to keep the attribute identical on all elements.
    /// </summary>
    private const string CssScope = "b-ia1i8k4gel";

    [Inject] private PlayerService PlayerService { get; set; } = null!;

    /// <summary>
    /// Stays true until the service raises either event. Together with NowPlaying it picks the
    /// body: null content before any event shows the prompt, and null content after an event shows
    /// the skeleton.
    /// </summary>
    private bool _isFirstPlay = true;

    protected override void OnInitialized()
    {
        PlayerService.PlayerMetadataChanged += UpdatePlayerMetadata;
        PlayerService.PlayerStateChanged += UpdatePlayerState;
    }

    /// <summary>
    /// Without this the service's events keep holding this component and calling its handlers after
    /// it has been removed.
    /// </summary>
    public void Dispose()
    {
        PlayerService.PlayerMetadataChanged -= UpdatePlayerMetadata;
        PlayerService.PlayerStateChanged -= UpdatePlayerState;
    }

    private void UpdatePlayerMetadata()
    {
        _isFirstPlay = false;
        // Service events may be raised outside the renderer's synchronization context, so the
        // re-render is dispatched through InvokeAsync rather than by calling StateHasChanged
        // directly.
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// The content id is ignored; a state change is handled exactly like a metadata change.
    /// </summary>
    private void UpdatePlayerState(Guid? contentId)
    {
        _isFirstPlay = false;

        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Sequence numbers are fixed per call site across this method and its helpers (0 to 68) so the
    /// diff can match frames between renders; any new frame needs a number not used elsewhere.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "bottomplayer-container");
        builder.AddAttribute(2, CssScope);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "bottomplayer");
        builder.AddAttribute(5, CssScope);

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "tp-container");
        builder.AddAttribute(8, CssScope);

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "bottomplayer-content");
        builder.AddAttribute(11, CssScope);

        // Example: at startup NowPlaying is null and _isFirstPlay is true, so the prompt shows.
        // Once an event fires while NowPlaying is still null, the skeleton shows until content
        // arrives.
        if (PlayerService.NowPlaying is null && _isFirstPlay)
        {
            BuildReadyToPlay(builder);
        }
        else if (PlayerService.NowPlaying is null)
        {
            BuildLoadingSkeleton(builder);
        }
        else
        {
            BuildNowPlaying(builder);
        }

        // Closes the four divs opened above, innermost first.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // With ConfirmExternalNavigation set, NavigationLock makes the browser ask for
        // confirmation before leaving the app. It exists only while playing, so the prompt goes
        // away on the next render after playback stops or pauses.
        if (PlayerService.PlayerState == PlayerState.Playing)
        {
            builder.OpenComponent<NavigationLock>(67);
            builder.AddComponentParameter(68, "ConfirmExternalNavigation", true);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Static because it emits only constant markup; the scope attribute is written into the
    /// strings themselves.
    /// </summary>
    private static void BuildReadyToPlay(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(12, "<div class=\"bottomplayer-image\" b-ia1i8k4gel><img src=\"_content/IxleLix.App.Components/images/player/bottomplayer_selectmedia.webp\" alt=\"IxleLix\" b-ia1i8k4gel></div>\r\n                    ");
        builder.AddMarkupContent(13, "<div class=\"bottomplayer-nowplaying\" b-ia1i8k4gel><div class=\"d-none d-md-block\" b-ia1i8k4gel><strong b-ia1i8k4gel>\r\n                                READY TO\r\n                                <span class=\"text-terra\" b-ia1i8k4gel>PLAY</span> ?\r\n                            </strong></div>\r\n                        <div class=\"bottomplayer-nowplaying-tracktitle\" b-ia1i8k4gel>\r\n                            Hit <i class=\"fa fa-circle-play mx-1\" b-ia1i8k4gel></i> on a radio station or show episode to get started\r\n                        </div></div>");
    }

    private static void BuildLoadingSkeleton(RenderTreeBuilder builder)
    {
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "bottomplayer-image");
        builder.AddAttribute(16, CssScope);
        builder.OpenComponent<SfSkeleton>(17);
        builder.AddComponentParameter(18, "Shape", SkeletonType.Square);
        builder.AddComponentParameter(19, "Height", "52px");
        builder.AddComponentParameter(20, "Width", "52px");
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(21, "\r\n                    ");

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "bottomplayer-nowplaying");
        builder.AddAttribute(24, CssScope);
        builder.OpenComponent<SfSkeleton>(25);
        builder.AddComponentParameter(26, "Shape", SkeletonType.Rectangle);
        builder.AddComponentParameter(27, "Height", "1.75rem");
        builder.AddComponentParameter(28, "Width", "100%");
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Called only from the branch where NowPlaying is non-null, so nowPlaying is dereferenced
    /// without checks.
    /// </summary>
    private void BuildNowPlaying(RenderTreeBuilder builder)
    {
        var nowPlaying = PlayerService.NowPlaying;

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "bottomplayer-image");
        builder.AddAttribute(31, CssScope);
        builder.OpenElement(32, "img");
        builder.AddAttribute(33, "src", nowPlaying.ImageUrl);
        builder.AddAttribute(34, "alt", nowPlaying.StationName);
        builder.AddAttribute(35, CssScope);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(36, "\r\n                    ");

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "bottomplayer-nowplaying");
        // Clicking the text area opens the main player; the expand chevron below does the same.
        builder.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PlayerService.ShowMainPlayer));
        builder.AddAttribute(40, CssScope);

        // A null or empty ShowTitle drops the bold line entirely rather than rendering an empty
        // one.
        if (!string.IsNullOrEmpty(nowPlaying.ShowTitle))
        {
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "d-none d-md-block");
            builder.AddAttribute(43, CssScope);
            builder.OpenElement(44, "strong");
            builder.AddAttribute(45, CssScope);
            builder.AddContent(46, nowPlaying.ShowTitle);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "bottomplayer-nowplaying-tracktitle");
        builder.AddAttribute(49, CssScope);
        // Radio items show the current track. Other media prefer the chapter title and fall back
        // to the episode title: ChapterTitle "" with EpisodeTitle "Part 2" shows "Part 2".
        if (PlayerService?.NowPlaying.MediaType == MediaType.Radio)
        {
            builder.AddContent(50, PlayerService.NowPlaying.TrackTitle);
        }
        else if (!string.IsNullOrEmpty(PlayerService?.NowPlaying?.ChapterTitle))
        {
            builder.AddContent(51, PlayerService.NowPlaying.ChapterTitle);
        }
        else
        {
            builder.AddContent(52, PlayerService.NowPlaying.EpisodeTitle);
        }
        builder.CloseElement();

        builder.CloseElement();

        // The timer shows only for Radio or Episode items and only while Playing, so pausing hides
        // it.
        if (PlayerService.NowPlaying?.MediaType is MediaType.Radio or MediaType.Episode
            && PlayerService.PlayerState == PlayerState.Playing)
        {
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "bottomplayer-timer");
            builder.AddAttribute(55, CssScope);
            builder.AddContent(56, PlayerService.NowPlaying?.DisplayCurrentTime);
            builder.CloseElement();
        }

        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "bottomplayer-controls");
        builder.AddAttribute(59, CssScope);
        // The state button is rendered with no parameters passed from here.
        builder.OpenComponent<PlayerStateButton>(60);
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(61, "\r\n                    ");

        builder.OpenElement(62, "div");
        builder.AddAttribute(63, "class", "bottomplayer-expand d-none d-lg-block");
        builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PlayerService.ShowMainPlayer));
        builder.AddAttribute(65, CssScope);
        builder.AddMarkupContent(66, "<i class=\"fa-solid fa-chevron-up\" b-ia1i8k4gel></i>");
        builder.CloseElement();
    }
}
