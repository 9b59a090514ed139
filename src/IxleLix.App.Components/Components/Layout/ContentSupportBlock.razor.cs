/*
 * Takes a list of support links as a parameter; it stays null unless a caller supplies one.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

using IxleLix.Shared.DataTransferObjects.SupportLinks;

namespace IxleLix.App.Components.Components.Layout
{
    public partial class ContentSupportBlock : ComponentBase
    {
        [Parameter]
        public List<SupportLinkDto> SupportLinks { get; set; }
    }
}
