/*
 * Loads the show list from IShowDataService when the component initializes and hands it to
 * ShowsList with channel chips turned on. While the request is pending, it renders twelve skeleton
 * cards in the same grid layout.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Components.Shows;
public class Shows : ComponentBase
{
    [Inject] private IShowDataService ShowDataService { get; set; }

    private bool _isLoading;
    private List<ShowListDto> _showList;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The first render happens at the await in OnInitializedAsync, when this flag is already
        // true, so skeletons appear instead of ShowsList receiving a null list.
        if (_isLoading)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            // Twelve placeholders fill three rows of four at the lg breakpoint and four rows of
            // three at md.
            for (var i = 0; i < 12; i++)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "col-12 col-md-4 col-lg-3");
                builder.OpenComponent<ShowListBlockSkeleton>(4);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            return;
        }

        builder.OpenComponent<ShowsList>(5);
        builder.AddComponentParameter(6, "Shows", _showList);
        builder.AddComponentParameter(7, "ShowChannelChip", true);
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        _isLoading = true;

        _showList = await ShowDataService.GetShowListAsync();

        // Blazor renders again once OnInitializedAsync completes, which replaces the skeletons
        // with the list.
        _isLoading = false;
    }
}
