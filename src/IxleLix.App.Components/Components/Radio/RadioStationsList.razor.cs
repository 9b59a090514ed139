/*
 * Passes the parent's station list and channel-chip flag to the markup, with a localizer injected
 * for the application's resource strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Components.Radio;

public partial class RadioStationsList
{
    [Parameter]
    public List<RadioStationDto> RadioStations { get; set; } = null!;

    [Parameter]
    public bool ShowChannelChip { get; set; }

    [Inject]
    private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; } = null!;
}
