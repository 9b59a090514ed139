/*
 * Loads on-this-day episodes from the episode data service at initialization, with the argument 4,
 * and sets a loading flag around the request.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Home;

public partial class HomeOnThisDayEpisodes : ComponentBase
{
    [Inject]
    private IEpisodeDataService EpisodeDataService { get; set; }

    private bool _isLoading;

    private List<EpisodeDto> _episodesList = [];

    protected override async Task OnInitializedAsync()
    {
        await GetOnThisDayEpisodesAsync();
    }

    private async Task GetOnThisDayEpisodesAsync()
    {
        _isLoading = true;
        // Re-rendering before the await shows the loading state while the request runs. The list
        // starts empty, not null.
        await InvokeAsync(StateHasChanged);

        _episodesList = await EpisodeDataService.GetOnThisDayEpisodesAsync(4);

        _isLoading = false;
        await InvokeAsync(StateHasChanged);
    }
}
