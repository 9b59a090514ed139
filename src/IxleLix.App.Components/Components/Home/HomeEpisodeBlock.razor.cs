/*
 * Wraps one episode in a link to its page and hands the episode to HomeEpisodeBlockContent for the
 * inner markup. An optional class removes the container's bottom padding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Home;

public class HomeEpisodeBlock: ComponentBase
{
    [Parameter] public EpisodeDto Episode { get; set; } = default!;
    [Parameter] public bool NoBottomPadding { get; set; }

    /// <summary>
    /// Returns the base container class, adding no-bottom-padding only when NoBottomPadding is
    /// true.
    /// </summary>
    private string _blockCssClass {
        get
        {
            if (!NoBottomPadding)
            {
                return "tp-block-container";
            }

            return "tp-block-container no-bottom-padding";
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", _blockCssClass);
        builder.OpenElement(2, "a");
        // For example, ShowSlug "abc" with EpisodeSlug "ep-1" gives /shows/abc/ep-1.
        builder.AddAttribute(3, "href", $"/shows/{Episode.ShowSlug}/{Episode.EpisodeSlug}");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "tp-content-block");
        builder.OpenComponent<HomeEpisodeBlockContent>(6);
        builder.AddComponentParameter(7, "Episode", Episode);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
