/*
 * Shows the latest episodes heading with either twelve skeleton tiles while loading or the loaded
 * list handed to HomeEpisodeBlocksList. OnInitializedAsync sets _isLoading, fetches the list from
 * IEpisodeDataService and clears the flag. It requests a render after each change.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Home;

public class HomeLatestEpisodes : ComponentBase
{
    [Inject]
    private IEpisodeDataService EpisodeDataService { get; set; }
    public List<EpisodeDto> _latestEpisodesList = new List<EpisodeDto>();
    public bool _isLoading = false;

    protected override async Task OnInitializedAsync()
    {
        _isLoading = true;
        // Requesting a render here lets the skeletons show while the fetch below is pending.
        // InvokeAsync runs StateHasChanged on the component's dispatcher.
        await InvokeAsync(StateHasChanged);
        _latestEpisodesList = await EpisodeDataService.GetLatestEpisodesAsync();
        _isLoading = false;
        // If GetLatestEpisodesAsync throws, this point is never reached and the skeletons remain.
        await InvokeAsync(StateHasChanged);
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<div b-w5k7u7um2r><div class=\"d-flex align-items-center mb-3\" b-w5k7u7um2r><h2 b-w5k7u7um2r><i class=\"fa fa-fire-flame-curved me-3\" b-w5k7u7um2r></i></h2>\r\n        <h2 b-w5k7u7um2r>Latest Episodes</h2>\r\n        <div class=\"refresh-button\" b-w5k7u7um2r><a class=\"e-btn e-primary\" href=\"/episodes/latest\" b-w5k7u7um2r><span class=\"fa fa-angle-right fa-xl e-btn-icon e-icon-left\" b-w5k7u7um2r></span>\r\n                More\r\n            </a></div></div></div>");
        if (_isLoading)
        {
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "row");
            __builder.AddAttribute(3, "b-w5k7u7um2r");
            // Twelve placeholders make three full rows of four on large screens, where each
            // col-lg-3 takes a quarter of the grid.
            for (int i = 0; i < 12; i++)
            {
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "class", "col-12 col-md-4 col-lg-3");
                __builder.AddAttribute(6, "b-w5k7u7um2r");
                __builder.OpenComponent<HomeBlockSkeleton>(7);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenComponent<HomeEpisodeBlocksList>(8);
            __builder.AddComponentParameter(9, "Episodes", _latestEpisodesList);
            __builder.CloseComponent();
        }
    }
}
