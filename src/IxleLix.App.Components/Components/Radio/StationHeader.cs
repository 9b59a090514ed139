/*
 * Renders a radio station page: a ContentHeader filled from the Data parameter, a now-playing
 * panel, and support and follow blocks. While mounted, it listens to LiveRadioService. When an
 * update for the same station id arrives, it copies the new now-playing fields into
 * Data.NowPlaying and schedules a re-render through the renderer's dispatcher. It subscribes in
 * OnInitialized and unsubscribes in Dispose, so the handler is attached only while the component
 * is alive.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Layout;
using IxleLix.App.Components.Components.Player;
using IxleLix.App.Components.Services;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.NowPlaying;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Components.Radio;

public class StationHeader : ComponentBase, IDisposable
{
    [Parameter]
    public RadioStationPageDto Data { get; set; } = null!;

    [Inject]
    private LiveRadioService LiveRadioService { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ContentHeader>(0);
        builder.AddComponentParameter(1, "ChannelName", Data.ChannelName);
        builder.AddComponentParameter(2, "ChannelSlug", Data.ChannelSlug);
        builder.AddComponentParameter(3, "ContentId", Data.StationId);
        builder.AddComponentParameter(4, "ContentType", ContentType.Radio);
        builder.AddComponentParameter(5, "Description", Data.StationDescription);
        builder.AddComponentParameter(6, "HeroImageUrl", Data.PageHeroHeaderUrl);
        builder.AddComponentParameter(7, "HeroTextColour", Data.PageHeroTextColour);
        builder.AddComponentParameter(8, "ImageUrl", Data.StationImageUrl);
        builder.AddComponentParameter(9, "Name", Data.StationName);
        builder.AddComponentParameter(10, "RadioStationOnAir", Data.StationOnAir);
        builder.AddComponentParameter(11, "StationStreamUrl", Data.StationStreamUrl);
        builder.CloseComponent();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "tp-container tp-content-container mb-4");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "row");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "col-12 col-md-7 col-xl-6 mb-3 mb-md-0");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "station-header-block nowplaying");
        builder.AddMarkupContent(20, "<div class=\"d-flex mb-2\"><h2><i class=\"fa fa-radio me-3\"></i></h2>\r\n<h2>\r\nNow Playing\r\n</h2></div>\r\n");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "station-header-nowplaying");

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "station-header-nowplaying-image");
        // When on air, the panel shows the current track image; when off air, it falls back to the
        // station image. During rendering, NowPlaying is read only inside on-air branches. Each
        // branch has its own sequence numbers, so the diff treats the two img elements as
        // different.
        if (Data.StationOnAir)
        {
            builder.OpenElement(25, "img");
            builder.AddAttribute(26, "src", Data.NowPlaying.TrackImageUrl);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(27, "img");
            builder.AddAttribute(28, "src", Data.StationImageUrl);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(29, "\r\n");
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "station-header-nowplaying-trackinfo");
        if (Data.StationOnAir)
        {
            builder.OpenComponent<ShowOutput>(32);
            builder.AddComponentParameter(33, "ShowTitle", Data.NowPlaying.ShowTitle);
            builder.CloseComponent();

            // A title with neither artist nor album is shown in normal weight. Otherwise the title
            // is bold and the artist and album line follows beneath it.
            if (string.IsNullOrEmpty(Data.NowPlaying.Artist)
                && string.IsNullOrEmpty(Data.NowPlaying.Album))
            {
                builder.OpenElement(34, "div");
                builder.AddContent(35, Data.NowPlaying.Title);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(36, "div");
                builder.AddAttribute(37, "class", "fw-bold");
                builder.AddContent(38, Data.NowPlaying.Title);
                builder.CloseElement();
            }

            builder.OpenComponent<TrackAlbumArtistOutput>(39);
            builder.AddComponentParameter(40, "Artist", Data.NowPlaying.Artist);
            builder.AddComponentParameter(41, "Album", Data.NowPlaying.Album);
            builder.CloseComponent();

            // The requested-by line appears only when the value is non-empty.
            if (!string.IsNullOrEmpty(Data.NowPlaying.RequestedBy))
            {
                builder.OpenComponent<TrackRequestedBy>(42);
                builder.AddComponentParameter(43, "RequestedBy", Data.NowPlaying.RequestedBy);
                builder.CloseComponent();
            }
        }
        else
        {
            // The off-air message replaces every track detail, including the show title.
            builder.AddMarkupContent(44, "<div class=\"d-flex\"><i class=\"fa fa-info-circle mt-1 me-2\"></i>\r\n<i>This station is currently off-air</i></div>");
        }
        builder.CloseElement();

        // Closes the nowplaying container, the header block and the left column, in that order.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(45, "\r\n");
        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "col-12 col-md-5 col-xl-6");
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "channel-follow-block");

        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "flex-grow-0 flex-shrink-0");
        builder.OpenComponent<ContentSupportBlock>(52);
        builder.AddComponentParameter(53, "SupportLinks", Data.SupportLinks);
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(54, "\r\n");
        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "flex-grow-1");
        builder.OpenComponent<ContentFollowBlock>(57);
        builder.AddComponentParameter(58, "SocialLinks", Data.SocialLinks);
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the follow block and then the right column.
        builder.CloseElement();
        builder.CloseElement();

        // Closes the row and then the outer container.
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Subscribes once per instance, so every change raised by the service calls this component
    /// until Dispose runs.
    /// </summary>
    protected override void OnInitialized()
    {
        LiveRadioService.RadioNowPlayingChanged += RadioNowPlayingChanged;
    }

    public void Dispose()
    {
        // Without this removal, the service would keep a reference to the handler and keep
        // updating a component that is no longer rendered.
        LiveRadioService.RadioNowPlayingChanged -= RadioNowPlayingChanged;
    }

    private void RadioNowPlayingChanged(RadioNowPlayingDto radioNowPlaying)
    {
        // Only events whose StationId equals this station's id change the panel. All others return
        // without a re-render.
        if (Data.StationId != radioNowPlaying.StationId)
        {
            return;
        }

        // Fields are copied one by one into the existing NowPlaying object instead of replacing
        // it. StationOnAir is not among them, so whether the on-air or off-air panel shows does
        // not change through these updates.
        Data.NowPlaying.StationImageUrl = radioNowPlaying.StationImageUrl;
        Data.NowPlaying.ShowTitle = radioNowPlaying.ShowTitle;
        Data.NowPlaying.ShowImageUrl = radioNowPlaying.ShowImageUrl;
        Data.NowPlaying.Artist = radioNowPlaying.Artist;
        Data.NowPlaying.Title = radioNowPlaying.Title;
        Data.NowPlaying.Album = radioNowPlaying.Album;
        Data.NowPlaying.TrackTitle = radioNowPlaying.TrackTitle;
        Data.NowPlaying.TrackImageUrl = radioNowPlaying.TrackImageUrl;
        Data.NowPlaying.RequestedBy = radioNowPlaying.RequestedBy;
        
        // The event may arrive outside the renderer's synchronization context, so StateHasChanged
        // is dispatched through InvokeAsync instead of being called directly.
        InvokeAsync(StateHasChanged);
    }
}
