/*
 * Renders a fixed TerraPill that marks an item as video, passing its CSS classes, icon, label and
 * explanatory text as named parameters.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace IxleLix.App.Components.Components.Pills;

public class VideoPill : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TerraPill>(0);
        // Parameter names are plain strings, so each must match a TerraPill parameter property
        // exactly, or Blazor throws when it renders the component.
        builder.AddComponentParameter(1, "PillCssClass", "bg-warning text-black");
        builder.AddComponentParameter(2, "IconCssClass", "fa fa-video");
        builder.AddComponentParameter(3, "PillText", "Video");
        builder.AddComponentParameter(4, "InformationText", "Video playback is not currently supported on IxleLix. Please download the file or play using a podcast app/provider that supports video.");
        builder.CloseComponent();
    }
}
