/*
 * Renders the favourites page, which both spellings of the route reach. The page shows a localized
 * page title, then a page div holding the FavouritesHeader and Favourites components. On
 * initialization it tells the injected PageBackgroundService to hide the background.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Components.Favourites;
using IxleLix.App.Components.Resources;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Pages;

[Route("/favourites")]
[Route("/favorites")]
public class FavouritesPage : ComponentBase
{
    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; }
    [Inject]
    private PageBackgroundService PageBackgroundService { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        // The title is built from three pieces: if the localizer returns Favourite, the text
        // becomes IxleLix | Favourites, because the literal s is appended after the localized
        // singular word.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
        {
            title.AddContent(2, "IxleLix | ");
            title.AddContent(3, (string)StringLocalizer["Favourite"]);
            title.AddContent(4, "s");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "page");
        builder.OpenComponent<FavouritesHeader>(8);
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n    ");
        builder.OpenComponent<Favourites>(10);
        builder.CloseComponent();
        builder.CloseElement();
    }

    protected override void OnInitialized()
    { 
        PageBackgroundService.Hide();
    }
}
