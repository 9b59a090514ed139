/*
 * Shows one news post chosen by the year, month and slug in the URL. Each time parameters are set,
 * it flags loading, fetches the post from the injected news service, then clears the flag;
 * rendering shows a loading title and skeleton or the post's headline and body.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.App.Components.Components.News;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.News;

namespace IxleLix.App.Components.Pages;

/// <summary>
/// Year and month must parse as integers or this route won't match.
/// </summary>
[Route($"/news/{{PostYear:int}}/{{PostMonth:int}}/{{PostSlug}}")]
public class NewsItemPage : ComponentBase
{
    [Parameter]
    public int PostMonth { get; set; }

    [Parameter]
    public string PostSlug { get; set; }

    [Parameter]
    public int PostYear { get; set; }

    /// <summary>
    /// Both render branches read this flag, so the title and body switch together.
    /// </summary>
    private bool _isLoading = false;

    private NewsItemDto? _newsItem;

    [Inject]
    private INewsDataService NewsDataService { get; set; }

    /// <summary>
    /// Each call site keeps a fixed sequence number so the diff can match elements across loading
    /// and loaded renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_isLoading)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "IxleLix | Loading...")));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<PageTitle>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(5, "IxleLix | ");
                title.AddContent(6, _newsItem.Headline);
            }));
            builder.CloseComponent();
        }

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "page");
        builder.OpenComponent<NewsHeader>(9);
        builder.CloseComponent();

        if (_isLoading)
        {
            builder.OpenComponent<NewsItemSkeleton>(10);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<NewsItem>(11);
            builder.AddComponentParameter(12, "Data", _newsItem);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    protected override async Task OnParametersSetAsync()
    {
        _isLoading = true;

        // If this await yields, Blazor renders the skeleton meanwhile and re-renders once the
        // method completes.
        _newsItem = await NewsDataService.GetNewsItem(PostYear, PostMonth, PostSlug);

        _isLoading = false;
    }
}
