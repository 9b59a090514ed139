/*
 * Shows the radio station list, with a grid of skeleton blocks while data loads. Loading starts
 * only after the first render: OnAfterRenderAsync calls GetRadioStationsAsync, which sets the
 * loading flag, fetches the list from IRadioStationDataService and renders again. The component
 * subscribes to LiveRadioService.RadioOnAirChanged in OnInitialized and unsubscribes in Dispose,
 * and each raise of that event runs the same fetch again.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Home;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Components.Radio;

public class RadioStations : ComponentBase, IDisposable
{
    private int _radioStationCount = 2;
    /// <summary>
    /// Starts false, so the very first render shows RadioStationsList with the empty list; the
    /// skeleton appears only once GetRadioStationsAsync sets it true.
    /// </summary>
    private bool _isLoading;

    private List<RadioStationDto> _radioStationsList = new();

    [Inject]
    private IRadioStationDataService RadioStationDataService { get; set; } = null!;

    [Inject]
    private ILocalStorageService LocalStorageService { get; set; } = null!;

    [Inject]
    private LiveRadioService LiveRadioService { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (this._isLoading)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "row");
            for (var i = 0; i < 8; i++)
            {
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "col-12 col-md-4 col-lg-3");
                __builder.OpenComponent<HomeBlockSkeleton>(4);
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            __builder.CloseElement();
        }
        else
        {
            __builder.OpenComponent<RadioStationsList>(5);
            __builder.AddComponentParameter(6, "RadioStations", this._radioStationsList);
            __builder.AddComponentParameter(7, "ShowChannelChip", true);
            __builder.CloseComponent();
        }
    }

    protected override void OnInitialized()
    {
        this.LiveRadioService.RadioOnAirChanged += OnRadioOnAirChanged;
    }

    public void Dispose()
    {
        this.LiveRadioService.RadioOnAirChanged -= OnRadioOnAirChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Data loads once; the renders caused by GetRadioStationsAsync come back here and must not
        // start another fetch.
        if (!firstRender)
            return;

        if (await this.LocalStorageService.ContainKeyAsync("stationCount"))
        {
            this._radioStationCount = await this.LocalStorageService.GetItemAsync<int>("stationCount");
        }

        await GetRadioStationsAsync();
    }

    private async Task GetRadioStationsAsync()
    {
        this._isLoading = true;
        // InvokeAsync runs StateHasChanged on the renderer's dispatcher, which matters because
        // this method is also reached from the service event, not only from a lifecycle method.
        await this.InvokeAsync(this.StateHasChanged);

        this._radioStationsList = await RadioStationDataService.GetRadioStationsListAsync();
        this._isLoading = false;

        await this.InvokeAsync(this.StateHasChanged);
    }

    private async void OnRadioOnAirChanged()
    {
        // The handler returns nothing, so the raiser does not await the reload; each raise shows
        // the skeleton again and refetches the whole list.
        await this.GetRadioStationsAsync();
    }
}
