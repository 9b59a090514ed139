/*
 * Exposes a list of social link entries, supplied by a parent component, as a component parameter
 * with no further logic.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using IxleLix.Shared.DataTransferObjects.SocialLinks;

namespace IxleLix.App.Components.Components.Layout
{
    public partial class ContentFollowBlock : ComponentBase
    {
        [Parameter] public List<SocialLinkDto> SocialLinks { get; set; } = default!;
    }
}
