/*
 * Passes one required featured news item into the home news block.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.Shared.DataTransferObjects.News;

namespace IxleLix.App.Components.Components.Home;

public partial class HomeNewsBlock : ComponentBase
{
    [Parameter]
    [EditorRequired]
    public FeaturedNewsItemDto NewsItem { get; set; }
}
