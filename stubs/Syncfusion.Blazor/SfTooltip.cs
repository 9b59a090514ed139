// Stand-in for the commercial Syncfusion.Blazor library (not served by any registry): only the members IxleLix uses.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Popups;

/// <summary>Shows <see cref="Content"/> as a native title tooltip on its child content.</summary>
public class SfTooltip : ComponentBase
{
    [Parameter] public string? Content { get; set; }
    [Parameter] public string? Target { get; set; } // CSS selector of the child; accepted, not needed for a title tooltip
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "e-tooltip");
        builder.AddAttribute(2, "title", Content);
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}
