/*
 * Loads a radio station's data by slug and renders either a header skeleton or the station header
 * and its recently played tracks. OnParametersSetAsync delegates to GetStationInformationAsync,
 * which raises _isLoading, fetches the page data and passes the station image and overlay colour
 * to PageBackgroundService, then clears the flag. BuildRenderTree uses the flag to choose the
 * title and body.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.App.Components.Components.Layout;
using IxleLix.App.Components.Components.Radio;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Pages;

/// <summary>
/// Route parameters bind to component properties case-insensitively, so stationSlug fills
/// StationSlug.
/// </summary>
[Route("/radio/{stationSlug}")]
public class StationPage : ComponentBase
{
    private const string CssScope = "b-u43kc19fh6";

    [Inject] private IRadioStationDataService RadioStationDataService { get; set; } = null!;
    [Inject] private PageBackgroundService PageBackgroundService { get; set; } = null!;

    [Parameter] public string? StationSlug { get; set; }

    private bool _isLoading = true;
    /// <summary>
    /// Assigned only after a fetch completes; rendering reads it only when _isLoading is false.
    /// </summary>
    private RadioStationPageDto _radioStationPageData = null!;

    protected override async Task OnParametersSetAsync()
    {
        await GetStationInformationAsync();
    }

    private async Task GetStationInformationAsync()
    {
        // Reset first so moving to another station shows the skeleton rather than stale data. If
        // the fetch throws, the flag stays true.
        _isLoading = true;
        _radioStationPageData = await RadioStationDataService.GetRadioStationPageDataAsync(StationSlug);
        PageBackgroundService.Show(_radioStationPageData.StationImageUrl, _radioStationPageData.PageHeroOverlayColour);
        _isLoading = false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "page");
        builder.AddAttribute(2, CssScope);

        if (_isLoading)
        {
            builder.OpenComponent<PageTitle>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(5, "IxleLix | Loading...");
            }));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<PageTitle>(6);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(8, "IxleLix | ");
                title.AddContent(9, _radioStationPageData.StationName);
            }));
            builder.CloseComponent();
        }

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "content-page");
        builder.AddAttribute(12, CssScope);

        // While loading, only the header skeleton is shown, with no placeholder for the track
        // list.
        if (_isLoading)
        {
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "tp-container tp-content-container");
            builder.AddAttribute(15, CssScope);
            builder.OpenComponent<ContentHeaderSkeleton>(16);
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            builder.OpenComponent<StationHeader>(17);
            builder.AddComponentParameter(18, "Data", _radioStationPageData);
            builder.CloseComponent();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "tp-container tp-content-container");
            builder.AddAttribute(21, CssScope);
            builder.OpenComponent<RecentlyPlayedTracks>(22);
            // True only when the station data reports something now playing; a null NowPlaying
            // passes false.
            builder.AddComponentParameter(23, "ShowRecentlyPlayedTracks", _radioStationPageData.NowPlaying is not null);
            builder.AddComponentParameter(24, "StationId", _radioStationPageData.StationId);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}
