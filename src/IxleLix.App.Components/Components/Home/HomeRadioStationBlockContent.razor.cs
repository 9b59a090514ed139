/*
 * Renders one home-page block for a radio station by building the render tree by hand. It draws an
 * image tile with an optional playback button, then an info panel with the station name. When the
 * station is on air, the panel adds the current show, the track title, album and artist, and who
 * requested the track; otherwise it shows an off-air notice. Every value is read from the
 * RadioStation parameter on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Player;
using IxleLix.App.Components.Components.Radio;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Components.Home;

public class HomeRadioStationBlockContent : ComponentBase
{
    [Parameter] public bool ShowPlaybackControl { get; set; } = true;
    /// <summary>
    /// The parent must supply this; the members below read it without a null check.
    /// </summary>
    [Parameter] public RadioStationDto RadioStation { get; set; } = default!;

    /// <summary>
    /// Chooses the track styling from the requester, e.g. a null or "" NowPlayingRequestedBy gives
    /// "no-request".
    /// </summary>
    private string requestCssClass => !string.IsNullOrEmpty(RadioStation.NowPlayingRequestedBy) ?
        "request" : "no-request";

    /// <summary>
    /// The playback button needs both the parent's permission and an on-air station, e.g.
    /// ShowPlaybackControl true with OnAir false gives false.
    /// </summary>
    private bool _showPlaybackControl => ShowPlaybackControl && RadioStation.OnAir;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals, each used once across both branches, so Blazor's
        // diffing can match elements between renders.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "tp-home-block-image");
        builder.OpenComponent<ContentImage>(2);
        builder.AddComponentParameter(3, "AlternativeText", RadioStation.Name);
        builder.AddComponentParameter(4, "ImageUrl", RadioStation.StationShowImageUrl);
        builder.AddComponentParameter(5, "ShowFavouriteControl", false);
        builder.AddComponentParameter(6, "ShowPlaybackControl", _showPlaybackControl);
        builder.AddComponentParameter(7, "ContentId", RadioStation.Id);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "tp-home-block-info");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "tp-home-block-info-content");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "tp-home-block-title");
        builder.OpenElement(14, "h3");
        builder.AddContent(15, RadioStation.Name);
        builder.CloseElement();
        builder.CloseElement();

        // Show, track and requester details are only rendered while the station is on air.
        if (RadioStation.OnAir)
        {
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "tp-home-block-showtitle");
            builder.OpenComponent<ShowOutput>(18);
            builder.AddComponentParameter(19, "ShowTitle", RadioStation.NowPlayingShowTitle);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", $"tp-home-block-trackplaying {requestCssClass}");
            var hasNoArtistOrAlbum = string.IsNullOrEmpty(RadioStation.NowPlayingArtist)
                                     && string.IsNullOrEmpty(RadioStation.NowPlayingAlbum);
            // The title is bolded only when an artist or album follows it, e.g. an empty artist
            // and a null album give a plain title.
            if (hasNoArtistOrAlbum)
            {
                builder.OpenElement(22, "div");
                builder.AddContent(23, RadioStation.NowPlayingTitle);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "fw-bold");
                builder.AddContent(26, RadioStation.NowPlayingTitle);
                builder.CloseElement();
            }
            // Rendered in both branches, even when album and artist are both empty.
            builder.OpenComponent<TrackAlbumArtistOutput>(27);
            builder.AddComponentParameter(28, "Album", RadioStation.NowPlayingAlbum);
            builder.AddComponentParameter(29, "Artist", RadioStation.NowPlayingArtist);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "tp-home-block-requestedby");
            // The requester wrapper div is always emitted, left empty when nobody requested the
            // track.
            if (!string.IsNullOrEmpty(RadioStation.NowPlayingRequestedBy))
            {
                builder.OpenComponent<TrackRequestedBy>(32);
                builder.AddComponentParameter(33, "RequestedBy", RadioStation.NowPlayingRequestedBy);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        else
        {
            // Added as raw markup, so this constant HTML is inserted without escaping.
            builder.AddMarkupContent(34, """
                <div class="d-flex"><i class="fa fa-info-circle mt-1 me-2"></i>
                    <i>This station is currently off-air</i></div>
                """);
        }

        // Closes the info-content div and then the outer info div, in reverse order of opening.
        builder.CloseElement();
        builder.CloseElement();
    }
}
