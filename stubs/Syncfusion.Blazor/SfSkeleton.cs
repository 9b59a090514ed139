// Stand-in for the commercial Syncfusion.Blazor library (not served by any registry): only the members IxleLix uses.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Notifications;

public enum SkeletonType { Text, Circle, Square, Rectangle }

public enum ShimmerEffect { Wave, Fade, Pulse, None }

/// <summary>A placeholder block shown while content loads.</summary>
public class SfSkeleton : ComponentBase
{
    [Parameter] public SkeletonType Shape { get; set; } = SkeletonType.Text;
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public ShimmerEffect Effect { get; set; } = ShimmerEffect.Wave;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var height = Height ?? (Shape == SkeletonType.Text ? "1em" : null);
        var style = (Width is null ? "" : $"width:{Width};")
            + (height is not null ? $"height:{height}" : Shape == SkeletonType.Square ? "aspect-ratio:1" : "");
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class",
            $"e-skeleton e-skeleton-{Shape.ToString().ToLowerInvariant()} e-shimmer-{Effect.ToString().ToLowerInvariant()}");
        builder.AddAttribute(2, "style", style.Length == 0 ? null : style.TrimEnd(';'));
        builder.CloseElement();
    }
}
