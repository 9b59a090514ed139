/*
 * Renders one show as a card that links as a whole to /shows/ plus DisplayShowSlug. The card holds
 * the cover image with a FavouriteToggle for the show id, an optional channel chip, the title, and
 * chapter or explicit pills when the show has them. Everything comes from the Show parameter,
 * which must be set; ShowChannelChip only decides whether the chip is drawn.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Favourites;
using IxleLix.App.Components.Components.Pills;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Components.Shows;

public class ShowListBlock : ComponentBase
{
    /// <summary>
    /// Depends only on whether ChannelName has text, not on ShowChannelChip. A show with a channel
    /// name gets plain "show-block-title" even when the chip is turned off, and one with a null or
    /// empty name also gets the nochannel modifier.
    /// </summary>
    private string TitleCssClass =>
        !string.IsNullOrEmpty(this.Show.ChannelName)
            ? "show-block-title"
            : "show-block-title show-block-title-nochannel";

    [Parameter] public ShowListDto Show { get; set; }

    [Parameter] public bool ShowChannelChip { get; set; }


    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "tp-block-container");
        __builder.AddAttribute(2, "b-wiho7x07ty");
        __builder.OpenElement(3, "a");
        __builder.AddAttribute(4, "href", "/shows/" + this.Show.DisplayShowSlug);
        __builder.AddAttribute(5, "b-wiho7x07ty");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "show-block-content");
        __builder.AddAttribute(8, "b-wiho7x07ty");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "show-block-image");
        __builder.AddAttribute(11, "b-wiho7x07ty");
        __builder.OpenElement(12, "img");
        __builder.AddAttribute(13, "src", this.Show.ShowImageUrl);
        __builder.AddAttribute(14, "b-wiho7x07ty");
        __builder.CloseElement();
        __builder.AddMarkupContent(15, "\r\n                ");
        __builder.OpenComponent<FavouriteToggle>(16);
        __builder.AddComponentParameter(17, "ContentId", this.Show.ShowId);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(18, "\r\n            ");
        __builder.OpenElement(19, "div");
        __builder.AddAttribute(20, "class", "show-block-info");
        __builder.AddAttribute(21, "b-wiho7x07ty");
        // Needs both the flag and a non-empty channel name, so a chip is never drawn with empty
        // text; it links to /channels/ plus ChannelSlug.
        if (this.ShowChannelChip && !string.IsNullOrEmpty(this.Show.ChannelName))
        {
            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "show-block-channel");
            __builder.AddAttribute(24, "b-wiho7x07ty");
            __builder.OpenElement(25, "a");
            __builder.AddAttribute(26, "href", "/channels/" + this.Show.ChannelSlug);
            __builder.AddAttribute(27, "b-wiho7x07ty");
            __builder.OpenElement(28, "div");
            __builder.AddAttribute(29, "class", "badge rounded-pill bg-primary me-2");
            __builder.AddAttribute(30, "b-wiho7x07ty");
            __builder.AddMarkupContent(31, "<i class=\"fa fa-tv\" b-wiho7x07ty></i>\r\n                                ");
            __builder.AddContent(32, this.Show.ChannelName);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.OpenElement(33, "div");
        __builder.AddAttribute(34, "class", this.TitleCssClass);
        __builder.AddAttribute(35, "b-wiho7x07ty");
        __builder.OpenElement(36, "h3");
        __builder.AddAttribute(37, "b-wiho7x07ty");
        __builder.AddContent(38, this.Show.ShowTitle);
        __builder.CloseElement();
        __builder.CloseElement();
        // The pills wrapper is emitted only if at least one pill will go in it. A show with
        // chapters but no explicit flag gets a wrapper holding just ChaptersPill, and one with
        // neither gets no container.
        if ((this.Show.PodcastHasChapters) || (this.Show.IsExplicit))
        {
            __builder.OpenElement(39, "div");
            __builder.AddAttribute(40, "class", "show-block-pills");
            __builder.AddAttribute(41, "b-wiho7x07ty");
            if (this.Show.PodcastHasChapters)
            {
                __builder.OpenComponent<ChaptersPill>(42);
                __builder.CloseComponent();
            }

            if (this.Show.IsExplicit)
            {
                __builder.OpenComponent<ExplicitPill>(43);
                __builder.AddComponentParameter(44, "Type", IxleLix.Shared.ExplicitPillType.Short);
                __builder.CloseComponent();
            }

            __builder.CloseElement();
        }

        // Closes, in order, the info panel, the content block, the card anchor and the outer
        // container.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
