/*
 * Draws a grey placeholder with the same nesting and CSS classes as an episode list block, for use
 * while real episode data is loading. A container holds one square image placeholder and an info
 * column of three bars: a full-width bar, a taller full-width title bar, then 300px and 150px
 * bars. No parameters or state are read, so every instance renders the same tree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Notifications;

namespace IxleLix.App.Components.Components.Shows
{
    public class EpisodeListBlockSkeleton : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Blazor CSS isolation matches styles through a bare attribute with this name, so
            // every element below gets it; otherwise the scoped .razor.css rules would not apply
            // to them.
            const string scope = "b-yuf5csrn76";

            // Sequence numbers are fixed literals that stay unique and ascending because the
            // renderer diffs trees by them, and computing or reusing them would make updates
            // rebuild or mismatch elements.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "tp-block-container");
            builder.AddAttribute(2, scope);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "episode-block");
            builder.AddAttribute(5, scope);

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "episode-block-image");
            builder.AddAttribute(8, scope);
            // The square shape at 100% by 100% fills whatever size the scoped episode-block-image
            // class gives its div, and only this placeholder sets the wave shimmer.
            builder.OpenComponent<SfSkeleton>(9);
            builder.AddComponentParameter(10, "Shape", SkeletonType.Square);
            builder.AddComponentParameter(11, "Width", "100%");
            builder.AddComponentParameter(12, "Height", "100%");
            builder.AddComponentParameter(13, "Effect", ShimmerEffect.Wave);
            builder.CloseComponent();
            builder.CloseElement();

            // These text nodes reproduce the whitespace between elements in the markup, which can
            // change spacing when the blocks are laid out inline.
            builder.AddMarkupContent(14, "\r\n        ");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "episode-block-info");
            builder.AddAttribute(17, scope);

            // The 1.75rem height matches the single-line rows below, while the 75px bar stands in
            // for a multi-line title.
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "show-block-channel");
            builder.AddAttribute(20, scope);
            builder.OpenComponent<SfSkeleton>(21);
            builder.AddComponentParameter(22, "Shape", SkeletonType.Rectangle);
            builder.AddComponentParameter(23, "Height", "1.75rem");
            builder.AddComponentParameter(24, "Width", "100%");
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(25, "\r\n            ");

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "show-block-title");
            builder.AddAttribute(28, scope);
            builder.OpenComponent<SfSkeleton>(29);
            builder.AddComponentParameter(30, "Shape", SkeletonType.Rectangle);
            builder.AddComponentParameter(31, "Height", "75px");
            builder.AddComponentParameter(32, "Width", "100%");
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(33, "\r\n            ");

            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "episode-metadata");
            builder.AddAttribute(36, scope);
            builder.OpenComponent<SfSkeleton>(37);
            builder.AddComponentParameter(38, "Shape", SkeletonType.Rectangle);
            builder.AddComponentParameter(39, "Height", "1.75rem");
            builder.AddComponentParameter(40, "Width", "300px");
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(41, "\r\n            ");

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "mt-1");
            builder.AddAttribute(44, scope);
            builder.OpenComponent<SfSkeleton>(45);
            builder.AddComponentParameter(46, "Shape", SkeletonType.Rectangle);
            builder.AddComponentParameter(47, "Height", "1.75rem");
            builder.AddComponentParameter(48, "Width", "150px");
            builder.CloseComponent();
            builder.CloseElement();

            // Closes, in order, the info column, the episode block and the outer container opened
            // at the top.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
