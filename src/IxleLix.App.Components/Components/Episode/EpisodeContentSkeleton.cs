/*
 * Renders a fixed placeholder that reuses EpisodeContent's container classes. It has a 2.5rem
 * full-width rectangle in the heading slot, a 7.5rem rectangle inside the episode-description div,
 * and a ContentListenOnPlatformsBlockSkeleton in place of the links block. It takes no parameters
 * and holds no state, so every render produces identical output. No chapter-list placeholder is
 * drawn.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Notifications;
using IxleLix.App.Components.Components.Layout;

namespace IxleLix.App.Components.Components.Episode
{
    public class EpisodeContentSkeleton : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "tp-episodepage-content-container");
            __builder.AddAttribute(2, "b-68bqwbniof");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "tp-contentpage-block mb-3");
            __builder.AddAttribute(5, "b-68bqwbniof");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "mb-2");
            __builder.AddAttribute(8, "b-68bqwbniof");
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(9);
            // Fixed rem heights keep the placeholder from collapsing. A 100% width stretches the
            // bar across the block.
            __builder.AddComponentParameter(10, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(11, "Height", "2.5rem");
            __builder.AddComponentParameter(12, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\r\n\r\n        ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "episode-description");
            __builder.AddAttribute(16, "b-68bqwbniof");
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(17);
            __builder.AddComponentParameter(18, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            // 7.5rem is three times the heading bar's 2.5rem.
            __builder.AddComponentParameter(19, "Height", "7.5rem");
            __builder.AddComponentParameter(20, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(21, "\r\n    \r\n    ");
            // The skeleton for the links block is a separate component, placed outside the
            // description block just as the real links block is.
            __builder.OpenComponent<ContentListenOnPlatformsBlockSkeleton>(22);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    }
}
