/*
 * Loads the featured news posts once, when the component initializes. A loading flag stays true
 * until the data service call returns.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.News;

namespace IxleLix.App.Components.Components.Home;

public partial class HomeNews : ComponentBase
{
    [Inject]
    private INewsDataService NewsDataService { get; set; }

    private bool _isLoading = true;

    private List<FeaturedNewsItemDto> _featuredNewsItemsList;

    protected override async Task OnInitializedAsync()
    {
        _isLoading = true;

        _featuredNewsItemsList = await NewsDataService.GetFeaturedPosts();

        _isLoading = false;
    }
}
