/*
 * Draws the shared pill badge: an outer inline div, a flex div, and the badge holding the icon,
 * the label span and, only when information text is present, a Syncfusion tooltip on an
 * info-circle icon. ChaptersPill, ExplicitPill and HubPill supply all four parameters, and
 * PillCssClass is appended to the fixed badge classes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Popups;

namespace IxleLix.App.Components.Components.Pills;

public class TerraPill : ComponentBase
{
    [Parameter]
    public string PillCssClass { get; set; }

    [Parameter]
    public string IconCssClass { get; set; }

    [Parameter]
    public string InformationText { get; set; }

    [Parameter]
    public string PillText { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-inline-block me-2");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "d-flex");
        builder.OpenElement(4, "div");
        // With "bg-danger" the class becomes "badge rounded-pill d-flex bg-danger". A null
        // PillCssClass concatenates as empty and leaves only a trailing space.
        builder.AddAttribute(5, "class", "badge rounded-pill d-flex " + PillCssClass);

        builder.OpenElement(6, "i");
        builder.AddAttribute(7, "class", IconCssClass);
        builder.CloseElement();

        builder.AddMarkupContent(8, "\r\n");
        builder.OpenElement(9, "span");
        builder.AddAttribute(10, "class", "mx-2");
        builder.AddContent(11, PillText);
        builder.CloseElement();

        // Null or empty text skips both the tooltip and its info icon, so a pill with no text
        // shows no icon.
        if (!string.IsNullOrEmpty(InformationText))
        {
            builder.OpenComponent<SfTooltip>(12);
            builder.AddComponentParameter(13, "Content", InformationText);
            builder.AddComponentParameter(14, "Target", "#circle-icon");
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddMarkupContent(16, "<i id=\"circle-icon\" class=\"fa fa-info-circle\"></i>");
            }));
            builder.CloseComponent();
        }

        // These three closes match the badge, flex and outer divs, innermost first.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
