/*
 * Gives the component's markup a localizer injected for the application's resource strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;

namespace IxleLix.App.Components.Components.Radio;

public partial class RadioAppPromo
{
    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; } = null!;
}
