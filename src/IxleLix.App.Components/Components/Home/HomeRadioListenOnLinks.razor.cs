/*
 * Radio listen-on links, with an injected localizer and a flag for use inside a favourites block.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;

namespace IxleLix.App.Components.Components.Home;

public partial class HomeRadioListenOnLinks : ComponentBase
{
    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; }

    [Parameter]
    public bool IsFavouritesBlock { get; set; }
}
