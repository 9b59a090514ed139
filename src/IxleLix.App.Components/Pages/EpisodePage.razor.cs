/*
 * Renders an episode page from its show and episode route slugs: a data-service fetch supplies one
 * object that sets the page background and feeds the header, sidebar and content components. While
 * loading, the title shows a loading text and each section shows its skeleton instead. Helpers
 * consume fixed blocks of sequence numbers so numbering stays unique and stable.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.App.Components.Components.Episode;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Pages;

[Route("/shows/{ShowSlug}/{EpisodeSlug}")]
public class EpisodePage : ComponentBase
{
    /// <summary>
    /// Added as a valueless attribute to the page div and every div from OpenDiv, not to child
    /// components.
    /// </summary>
    private const string CssScope = "b-dilwvanp6p";

    private EpisodePageDto _episodePageData = new();
    private bool _isLoading = false;
    
    [Inject]
    private PageBackgroundService PageBackgroundService { get; set; } = null!;
    
    [Inject]
    private IEpisodeDataService EpisodeDataService { get; set; } = null!;
    
    [Parameter] 
    public string EpisodeSlug { get; set; } = null!;
    
    [Parameter] 
    public string ShowSlug { get; set; } = null!;

    /// <summary>
    /// Runs on every parameter change, so moving between episodes refetches; setting _isLoading
    /// before the await makes the render that happens while the await is pending show skeletons.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        _isLoading = true;
        
        _episodePageData = await EpisodeDataService.GetEpisodePageDataAsync(ShowSlug, EpisodeSlug);
        
        PageBackgroundService.Show(_episodePageData.EpisodeImageUrl);
        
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
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(title => title.AddContent(5, "IxleLix | Loading...")));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<PageTitle>(6);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(8, "IxleLix | ");
                title.AddContent(9, _episodePageData.ShowTitle);
                title.AddContent(10, " : ");
                title.AddContent(11, _episodePageData.EpisodeTitle);
            }));
            builder.CloseComponent();
        }

        // Each AddSection reserves three numbers: 12 for the skeleton, 13 and 14 for the content
        // component and its Data parameter, so the next OpenDiv starts at 15.
        AddSection<EpisodeShowHeaderSkeleton, EpisodeShowHeader>(builder, 12);

        OpenDiv(builder, 15, "tp-container episodepage-container");
        OpenDiv(builder, 18, "tp-content-container episodepage-content-container");
        OpenDiv(builder, 21, "row");

        OpenDiv(builder, 24, "col-12 col-lg-4");
        AddSection<EpisodeSidebarSkeleton, EpisodeSidebar>(builder, 27);
        builder.CloseElement();

        builder.AddMarkupContent(30, "\r\n                ");

        OpenDiv(builder, 31, "col-12 col-lg-8");
        AddSection<EpisodeContentSkeleton, EpisodeContent>(builder, 34);
        builder.CloseElement();

        // Closes, in order, the row, the content container, the outer container and the page div
        // opened at the top.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Uses sequence, sequence+1 and sequence+2 and leaves the element open; callers must close it
    /// with CloseElement.
    /// </summary>
    private static void OpenDiv(RenderTreeBuilder builder, int sequence, string cssClass)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", cssClass);
        builder.AddAttribute(sequence + 2, CssScope);
    }

    private void AddSection<TSkeleton, TContent>(RenderTreeBuilder builder, int sequence)
        where TSkeleton : IComponent
        where TContent : IComponent
    {
        if (_isLoading)
        {
            builder.OpenComponent<TSkeleton>(sequence);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<TContent>(sequence + 1);
            builder.AddComponentParameter(sequence + 2, "Data", _episodePageData);
            builder.CloseComponent();
        }
    }
}
