/*
 * Wraps a TerraPill in a link to the episode's hub page. The hub's short name is the label and its
 * full name goes into the tooltip sentence.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Pills;

public class HubPill : ComponentBase
{
    [Parameter]
    public EpisodeHubLinkDto EpisodeHubLink { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "a");
        // The slug is appended unchanged, so a slug of "jazz" gives the href "/hubs/jazz".
        builder.AddAttribute(1, "href", "/hubs/" + EpisodeHubLink.HubSlug);
        builder.OpenComponent<TerraPill>(2);
        builder.AddComponentParameter(3, "PillCssClass", "bg-info text-black");
        builder.AddComponentParameter(4, "IconCssClass", "fa-solid fa-bookmark");
        builder.AddComponentParameter(5, "PillText", EpisodeHubLink.HubShortName);
        builder.AddComponentParameter(6, "InformationText", "Find more episodes like this in " + EpisodeHubLink.HubName + " hub");
        builder.CloseComponent();
        builder.CloseElement();
    }
}
