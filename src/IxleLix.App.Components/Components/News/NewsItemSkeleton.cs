/*
 * Renders a fixed placeholder for a news item. It has a header rectangle, then a content column of
 * stacked SfSkeleton rectangles, with a horizontal rule between the title lines and three
 * paragraph bars. It has no parameters or state, so every render is identical.
 */
using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.News
{
    public class NewsItemSkeleton : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "tp-container");
            __builder.AddAttribute(2, "b-7fei3not6l");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "tp-container newsitem-header");
            __builder.AddAttribute(5, "b-7fei3not6l");
            // A height of 100% makes this rectangle fill the newsitem-header div. Under CSS
            // percentage rules, the bar can collapse if that div gets no definite height from its
            // stylesheet.
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(6);
            __builder.AddComponentParameter(7, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(8, "Height", "100%");
            __builder.AddComponentParameter(9, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(10, "\r\n\r\n");
            // The content container is a sibling of the header container, not nested inside it;
            // the header div closes just above.
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "tp-container tp-content-container");
            __builder.AddAttribute(13, "b-7fei3not6l");
            __builder.OpenElement(14, "div");
            // col-12 col-lg-12 gives the column full width at every breakpoint.
            __builder.AddAttribute(15, "class", "col-12 col-lg-12");
            __builder.AddAttribute(16, "b-7fei3not6l");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "b-7fei3not6l");
            // The 3rem bar occupies the first slot of the column.
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(19);
            __builder.AddComponentParameter(20, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(21, "Height", "3rem");
            __builder.AddComponentParameter(22, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\r\n        ");
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "mt-2");
            __builder.AddAttribute(26, "b-7fei3not6l");
            // The mt-2 margin separates this 1.5rem full-width line from the bar above.
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(27);
            __builder.AddComponentParameter(28, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(29, "Height", "1.5rem");
            __builder.AddComponentParameter(30, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(31, "\r\n        ");
            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "class", "my-2");
            __builder.AddAttribute(34, "b-7fei3not6l");
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(35);
            __builder.AddComponentParameter(36, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(37, "Height", "1.5rem");
            // Only a quarter width, so this line reads as a short line next to the full-width one
            // above.
            __builder.AddComponentParameter(38, "Width", "25%");
            __builder.CloseComponent();
            __builder.CloseElement();
            // The rule divides the upper bars from the three paragraph bars below.
            __builder.AddMarkupContent(39, "\r\n        <hr b-7fei3not6l>\r\n        ");
            __builder.OpenElement(40, "div");
            __builder.AddAttribute(41, "b-7fei3not6l");
            // Each of the three p elements holds an identical 3rem full-width bar. The p margins
            // provide the spacing between them.
            __builder.OpenElement(42, "p");
            __builder.AddAttribute(43, "b-7fei3not6l");
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(44);
            __builder.AddComponentParameter(45, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(46, "Height", "3rem");
            __builder.AddComponentParameter(47, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(48, "\r\n            ");
            __builder.OpenElement(49, "p");
            __builder.AddAttribute(50, "b-7fei3not6l");
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(51);
            __builder.AddComponentParameter(52, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(53, "Height", "3rem");
            __builder.AddComponentParameter(54, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(55, "\r\n            ");
            __builder.OpenElement(56, "p");
            __builder.AddAttribute(57, "b-7fei3not6l");
            __builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(58);
            __builder.AddComponentParameter(59, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
            __builder.AddComponentParameter(60, "Height", "3rem");
            __builder.AddComponentParameter(61, "Width", "100%");
            __builder.CloseComponent();
            __builder.CloseElement();
            // These closes end the paragraph wrapper div, the column and the content container, in
            // that order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
