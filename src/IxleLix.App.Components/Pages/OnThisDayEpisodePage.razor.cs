/*
 * Lists the episodes returned by the data service's on-this-day query, reachable through either of
 * two route spellings. The background is hidden and the list fetched once on initialization; until
 * the fetch completes a single skeleton block renders under the fixed header, then each episode
 * gets its own wrapped EpisodeListBlock.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.App.Components.Components.Episode;
using IxleLix.App.Components.Components.Shows;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Pages;

[Route("/episodes/on-this-day")]
[Route("/episodes/onthisday")]
public class OnThisDayPage : ComponentBase
{
    private const string CssScope = "b-rljwwrkgu9";

    [Inject]
    private PageBackgroundService PageBackgroundService { get; set; } = null!;
    
    [Inject]
    private IEpisodeDataService EpisodeDataService { get; set; } = null!;

    private bool _isLoading = false;
    /// <summary>
    /// Stays null until the fetch returns; the render tree only reads it when _isLoading is false,
    /// which holds after assignment because _isLoading is set true before the await.
    /// </summary>
    private List<EpisodeDto> _onThisDayEpisodesList = null!;
    
    /// <summary>
    /// Runs only once per component instance, unlike OnParametersSetAsync, so the list isn't
    /// refreshed while the page stays mounted.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        PageBackgroundService.Hide();
        
        _isLoading = true;
        _onThisDayEpisodesList = await EpisodeDataService.GetOnThisDayEpisodesAsync();
        _isLoading = false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "IxleLix | Latest Episodes")));
        builder.CloseComponent();

        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "page");
        builder.AddAttribute(6, CssScope);

        builder.OpenComponent<OnThisDayEpisodesHeader>(7);
        builder.CloseComponent();

        if (_isLoading)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "tp-container tp-content-container");
            builder.AddAttribute(10, CssScope);
            builder.OpenComponent<EpisodeListBlockSkeleton>(11);
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            // An empty list renders nothing below the header; the loop reuses sequence numbers 12
            // to 16 for every episode, so diffing matches blocks by position.
            foreach (var episode in _onThisDayEpisodesList)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "tp-container tp-content-container");
                builder.AddAttribute(14, CssScope);
                builder.OpenComponent<EpisodeListBlock>(15);
                builder.AddComponentParameter(16, "Episode", episode);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        builder.CloseElement();
    }
}
