/*
 * Holds the parameters of a list thumbnail: the image, the navigation target and whether a play
 * icon is shown.
 */
using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.Player
{
    public partial class ListImage : ComponentBase
    {
        [Parameter]
        public string ImageUrl { get; set; }
        [Parameter]
        public string NavigateUrl { get; set; }
        [Parameter]
        public bool ShowPlayIcon { get; set; }
    }
}
