/*
 * Renders a full news article from one NewsItemDto: a banner div whose background is the article
 * image, then a content column with the headline, a bold summary, the post date with a calendar
 * icon, a rule and the article body.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.Shared.DataTransferObjects.News;

namespace IxleLix.App.Components.Components.News
{
    public class NewsItem : ComponentBase
    {
        /// <summary>
        /// Rendering reads this without null checks, so the parent must supply it before the first
        /// render.
        /// </summary>
        [Parameter]
        public NewsItemDto Data { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "tp-container");
            __builder.AddAttribute(2, "b-cw219w93iy");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "tp-container newsitem-header");
            // The URL sits in single quotes inside url(), so /img/a.jpg becomes background-image:
            // url('/img/a.jpg').
            __builder.AddAttribute(5, "style", "background-image: url(\'" + Data.ImageUrl + "\')");
            __builder.AddAttribute(6, "b-cw219w93iy");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(7, "\r\n\r\n");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "tp-container tp-content-container");
            __builder.AddAttribute(10, "b-cw219w93iy");
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "col-12 col-lg-12");
            __builder.AddAttribute(13, "b-cw219w93iy");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "b-cw219w93iy");
            __builder.OpenElement(16, "h1");
            __builder.AddAttribute(17, "b-cw219w93iy");
            // AddContent encodes text, so any HTML in the headline or summary shows as literal
            // characters.
            __builder.AddContent(18, Data.Headline);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(19, "\r\n        ");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "fw-bold");
            __builder.AddAttribute(22, "b-cw219w93iy");
            __builder.AddContent(23, Data.Summary);
            __builder.CloseElement();
            __builder.AddMarkupContent(24, "\r\n        ");
            __builder.OpenElement(25, "div");
            __builder.AddAttribute(26, "class", "my-2");
            __builder.AddAttribute(27, "b-cw219w93iy");
            __builder.AddMarkupContent(28, "<i class=\"fa fa-calendar-days\" b-cw219w93iy></i>\r\n            ");
            __builder.OpenElement(29, "span");
            __builder.AddAttribute(30, "b-cw219w93iy");
            // ToLongDateString formats with the current culture and drops the time, so the wording
            // of the date changes with the thread culture.
            __builder.AddContent(31, Data.PostDateTime.ToLongDateString());
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(32, "\r\n        <hr b-cw219w93iy>\r\n        ");
            __builder.OpenElement(33, "div");
            __builder.AddAttribute(34, "b-cw219w93iy");
            // Casting to MarkupString makes the renderer insert PostText as raw HTML instead of
            // encoded text, which keeps the article's formatting.
            __builder.AddContent(35, (MarkupString)Data.PostText);
            __builder.CloseElement();
            // These closes end the column and then the content container, which leaves two
            // top-level siblings: the banner wrapper and the content block.
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
