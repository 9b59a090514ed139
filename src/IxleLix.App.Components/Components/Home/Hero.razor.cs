/*
 * Renders the home-page hero area: an outer div that, once image sources arrive from the images
 * service, holds one row of img elements served by the API's content-image endpoint. The list is
 * fetched once on initialization. The first render can run before the fetch completes, and it then
 * shows only the empty outer div.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Services;
using Microsoft.Extensions.Configuration;

namespace IxleLix.App.Components.Components.Home;

public class Hero: ComponentBase
{
    [Inject] private IImagesDataService ImagesDataService { get; set; } = default!;
    [Inject] private IConfiguration Configuration { get; set; }= default!;
    
    private List<string> _heroImagesList = new List<string>();

    protected override async Task OnInitializedAsync() 
    {
        _heroImagesList = await ImagesDataService.GetHeroImagesList();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "hero");

        // The null-conditional check also covers a null list returned by the service, which
        // renders no image row.
        if (_heroImagesList?.Any() == true)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "id", "hero-imageblocks");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "hero-imageblocks-row");
            foreach (var heroImage in _heroImagesList)
            {
                builder.OpenElement(6, "img");
                // Each source becomes the src query value after the configured ApiUrl. If ApiUrl
                // is missing, the indexer returns null and the URL becomes the relative path
                // /images/contentimage.webp?src=...
                builder.AddAttribute(7, "src", $"{Configuration["ApiUrl"]}/images/contentimage.webp?src={heroImage}");
                builder.AddAttribute(8, "alt", "IxleLix Show Art");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
