/*
 * Renders a star icon that shows, and flips, whether the item given by ContentId is a favourite in
 * FavouritesService. On initialisation it asks the service for the current state. Each click
 * awaits the service's add or remove call and then inverts the local flag. That flag picks the
 * icon classes and tooltip on the next render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Favourites
{
    public class FavouriteToggle : ComponentBase
    {
        [Inject]
        private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; } = null!;
        [Inject]
        private FavouritesService FavouritesService { get; set; } = null!;

        [Parameter] 
        public Guid ContentId { get; set; }

        /// <summary>
        /// Local copy of the favourite state: it is set once from the service on initialisation and
        /// afterwards changed only by this component's own clicks.
        /// </summary>
        private bool _isFavourite;

        private string _favouriteIconCssClasses => _isFavourite ? "fa-solid text-warning" : "fa-regular";
        /// <summary>
        /// The tooltip appends a plain "s" to the localized word, so a value of "favourite" gives
        /// "Remove from favourites" or "Add to favourites".
        /// </summary>
        private string _favouriteIconTitle => _isFavourite ? $"Remove from {StringLocalizer["favourite"]}s" : $"Add to {StringLocalizer["favourite"]}s";

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "favourite-icon");
            __builder.AddAttribute(2, "b-pwi50xha6g");
            __builder.OpenElement(3, "i");
            __builder.AddAttribute(4, "class", _favouriteIconCssClasses + " fa-star");
            __builder.AddAttribute(5, "title", _favouriteIconTitle);
            __builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleFavouriteStateAsync));
            // Suppresses the browser's default click action, so an enclosing link, if there is
            // one, does not navigate when the star is clicked.
            __builder.AddEventPreventDefaultAttribute(7, "onclick", true);
            __builder.AddAttribute(8, "b-pwi50xha6g");
            __builder.CloseElement();
            __builder.CloseElement();
        }
        protected override async Task OnInitializedAsync()
        {
            _isFavourite = await FavouritesService.IsContentIdFavouriteAsync(ContentId);
        }

        private async Task ToggleFavouriteStateAsync()
        {
            if (_isFavourite)
                await FavouritesService.RemoveContentIdFromFavouritesAsync(ContentId);
            else
                await FavouritesService.AddContentIdToFavourites(ContentId);

            // The flag is inverted only after the service call completes, so if that call throws,
            // the shown state stays as it was.
            _isFavourite = !_isFavourite;
        }
    }
}
