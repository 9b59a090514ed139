/*
 * Draws a loading placeholder with the same nesting and CSS classes as ShowListBlock (container,
 * content, image, info, channel and title), so the same styles size it like a real card. Each slot
 * holds a Syncfusion SfSkeleton shape instead of content. The component has no parameters or
 * state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Notifications;

namespace IxleLix.App.Components.Components.Shows;

public class ShowListBlockSkeleton : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "tp-block-container");
        __builder.AddAttribute(2, "b-yfaclbblas");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "show-block-content");
        __builder.AddAttribute(5, "b-yfaclbblas");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "show-block-image");
        __builder.AddAttribute(8, "b-yfaclbblas");
        // A square placeholder fills the whole image area with a wave shimmer; the two bars below
        // set no Effect.
        __builder.OpenComponent<SfSkeleton>(9);
        __builder.AddComponentParameter(10, "Shape", SkeletonType.Square);
        __builder.AddComponentParameter(11, "Width", "100%");
        __builder.AddComponentParameter(12, "Height", "100%");
        __builder.AddComponentParameter(13, "Effect", ShimmerEffect.Wave);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(14, "\r\n        ");
        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "show-block-info");
        __builder.AddAttribute(17, "b-yfaclbblas");
        __builder.OpenElement(18, "div");
        __builder.AddAttribute(19, "class", "show-block-channel");
        __builder.AddAttribute(20, "b-yfaclbblas");
        // The channel bar is 1.75rem high and the title bar 3.5rem, twice as tall; both span the
        // full info width.
        __builder.OpenComponent<SfSkeleton>(21);
        __builder.AddComponentParameter(22, "Shape", SkeletonType.Rectangle);
        __builder.AddComponentParameter(23, "Height", "1.75rem");
        __builder.AddComponentParameter(24, "Width", "100%");
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(25, "\r\n            ");
        __builder.OpenElement(26, "div");
        __builder.AddAttribute(27, "class", "show-block-title");
        __builder.AddAttribute(28, "b-yfaclbblas");
        __builder.OpenComponent<SfSkeleton>(29);
        __builder.AddComponentParameter(30, "Shape", SkeletonType.Rectangle);
        __builder.AddComponentParameter(31, "Height", "3.5rem");
        __builder.AddComponentParameter(32, "Width", "100%");
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
