/*
 * Draws a loading placeholder shaped like a home content block, with skeleton components in place
 * of the image, the heading and the body text. It takes no parameters or data, so every render
 * produces the same output.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Notifications;

namespace IxleLix.App.Components.Components.Home;

public class HomeBlockSkeleton : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "tp-block-container");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "tp-home-block");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "tp-home-block-image ms-3 ms-md-0");
        // The square image placeholder fills its column's width. It is the only one that sets the
        // wave shimmer; the two rectangles keep the component's default effect.
        builder.OpenComponent<SfSkeleton>(6);
        builder.AddComponentParameter(7, "Shape", SkeletonType.Square);
        builder.AddComponentParameter(8, "Width", "100%");
        builder.AddComponentParameter(9, "Effect", ShimmerEffect.Wave);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "tp-home-block-info");
        builder.OpenElement(12, "h3");
        builder.OpenComponent<SfSkeleton>(13);
        builder.AddComponentParameter(14, "Shape", SkeletonType.Rectangle);
        builder.AddComponentParameter(15, "Height", "1.75rem");
        builder.AddComponentParameter(16, "Width", "100%");
        builder.CloseComponent();
        builder.CloseElement();

        // The body placeholder follows the h3 inside tp-home-block-info. The next close ends that
        // info div, and the final two close tp-home-block and the outer container.
        builder.OpenComponent<SfSkeleton>(17);
        builder.AddComponentParameter(18, "Shape", SkeletonType.Rectangle);
        builder.AddComponentParameter(19, "Height", "100px");
        builder.AddComponentParameter(20, "Width", "100%");
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
