/*
 * Gives the ShowOutput component a ShowTitle parameter that parent components can set.
 */
using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.Radio;

public partial class ShowOutput
{
    /// <summary>
    /// Stays null unless a parent passes a value.
    /// </summary>
    [Parameter] public string ShowTitle { get; set; }
}
