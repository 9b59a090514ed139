/*
 * Asks the user, through the browser's confirm dialog, whether to remove a favourite. Only on
 * confirmation does it remove this component's ContentId through the favourites service and
 * request a re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Favourites;

public partial class FavouriteBlockRemoveButton : ComponentBase
{
    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private FavouritesService FavouritesService { get; set; }

    [Parameter]
    [EditorRequired]
    public Guid ContentId { get; set; }

    private async Task PromptRemoveFavourite()
    {
        string? favouriteText = StringLocalizer["Favourite"].ToString();

        // The localized label is lowercased to sit mid-sentence. The JS confirm call returns false
        // when the user cancels, which stops the removal.
        bool confirm = await JsRuntime.InvokeAsync<bool>("confirm", $"Are you sure you want to remove this {favouriteText.ToLower()}?");

        if (!confirm)
        {
            return;
        }

        await FavouritesService.RemoveContentIdFromFavouritesAsync(ContentId);
        await InvokeAsync(StateHasChanged);
    }
}
