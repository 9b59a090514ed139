/*
 * Shows a list of radio stations on the home page, fetching it after the first render and fetching
 * it again whenever the live radio service reports an on-air change. A station count kept in local
 * storage is read into _radioStationCount before the first fetch and overwritten with the fetched
 * list's size after each fetch. The handler is subscribed in OnInitialized and removed in Dispose.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Components.Home;

public partial class HomeRadio : ComponentBase, IDisposable
{
    [Inject]
    private IRadioStationDataService RadioStationDataService { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    [Inject]
    private ILocalStorageService LocalStorageService { get; set; }

    [Inject]
    private LiveRadioService LiveRadioService { get; set; }

    private bool _isLoading = true;

    private int _radioStationCount = 2; // Number of radio stations displayed

    private List<RadioStationDto> _radioStationsList = [];

    protected override void OnInitialized()
    {
        LiveRadioService.RadioOnAirChanged += OnRadioOnAirChanged;
    }

    public void Dispose()
    {
        LiveRadioService.RadioOnAirChanged -= OnRadioOnAirChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once; later renders skip both the storage read and the fetch.
        if (!firstRender)
        {
            return;
        }

        // Get the number of stations to display from local storage
        if (await LocalStorageService.ContainKeyAsync("stationCount"))
        {
            _radioStationCount = await LocalStorageService.GetItemAsync<int>("stationCount");
        }

        await GetRadioStationsAsync();
    }

    private async Task GetRadioStationsAsync()
    {
        _isLoading = true;
        // InvokeAsync lets this also run from the event handler, which may not be on the
        // renderer's context.
        await InvokeAsync(StateHasChanged);

        _radioStationsList = await RadioStationDataService.GetRadioStationsListAsync();
        await LocalStorageService.SetItemAsync("stationCount", _radioStationsList.Count);

        _isLoading = false;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// async void matches the event's void signature; the fetch is not awaited by the raiser.
    /// </summary>
    private async void OnRadioOnAirChanged()
    {
        await GetRadioStationsAsync();
    }
}
