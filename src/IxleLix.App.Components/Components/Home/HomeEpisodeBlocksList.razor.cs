/*
 * Lays out episodes as a responsive grid row, one HomeEpisodeBlock per episode, each left with its
 * default bottom padding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Home;

public class HomeEpisodeBlocksList: ComponentBase
{
    [Parameter] public List<EpisodeDto> Episodes { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");
        foreach (var episode in Episodes)
        {
            builder.OpenElement(2, "div");
            // On a 12-column grid each block is full width on small screens, three per row from md
            // and four per row from lg. An empty list renders only the empty row.
            builder.AddAttribute(3, "class", "col-12 col-md-4 col-lg-3");
            builder.OpenComponent<HomeEpisodeBlock>(4);
            builder.AddComponentParameter(5, "Episode", episode);
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
