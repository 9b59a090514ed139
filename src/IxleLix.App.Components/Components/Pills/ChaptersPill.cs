/*
 * Renders a success-styled "Chapters" pill by passing a constant CSS class, icon, label and
 * tooltip text to TerraPill. It takes no parameters, so every instance looks the same.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace IxleLix.App.Components.Components.Pills;

public class ChaptersPill : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed per call site, which lets the renderer match this
        // component across renders when it diffs them.
        builder.OpenComponent<TerraPill>(0);
        builder.AddComponentParameter(1, "PillCssClass", "bg-success");
        builder.AddComponentParameter(2, "IconCssClass", "fa fa-forward-step");
        builder.AddComponentParameter(3, "PillText", "Chapters");
        builder.AddComponentParameter(4, "InformationText", "Episodes of this show may feature chapter support enabling you to not only see details of the current playing media but also easy navigation between different sections and/or music tracks.");
        builder.CloseComponent();
    }
}
