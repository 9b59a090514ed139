/*
 * Renders a danger-styled "Explicit" pill through TerraPill. The tooltip text depends on the
 * required Type parameter, so the same pill can describe a podcast, an episode or a track.
 */
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.Shared;

namespace IxleLix.App.Components.Components.Pills;

public class ExplicitPill : ComponentBase
{
    [Parameter]
    [EditorRequired]
    public ExplicitPillType Type { get; set; }

    /// <summary>
    /// This is recomputed on every read, so a change to Type between renders changes the text. A
    /// Type value outside the three listed cases throws SwitchExpressionException during rendering
    /// instead of leaving the tooltip empty.
    /// </summary>
    private string _informationText => Type switch
    {
        ExplicitPillType.Podcast => "Episodes of this show many feature adult content including strong language and other content that some may find offensive. Listener discretion is advised.",
        ExplicitPillType.Episode => "This episode features adult content which may include strong language or other content that some may find offensive. Listener discretion is advised.",
        ExplicitPillType.Track => "This track features adult content which may include strong language or other content that some may find offensive. Listener discretion is advised.",
        _ => throw new SwitchExpressionException(Type)
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TerraPill>(0);
        builder.AddComponentParameter(1, "PillCssClass", "bg-danger");
        builder.AddComponentParameter(2, "IconCssClass", "fa fa-e");
        builder.AddComponentParameter(3, "PillText", "Explicit");
        builder.AddComponentParameter(4, "InformationText", _informationText);
        builder.CloseComponent();
    }
}
