/*
 * Renders a responsive grid of ShowListBlock cards, one per show, and passes the ShowChannelChip
 * flag to each card. The list is sorted by ShowTitle once at initialization, and the sorted copy
 * replaces the Shows parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using IxleLix.App.Components.Resources;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Components.Shows;

public class ShowsList : ComponentBase
{
    [Inject] private IStringLocalizer<ApplicationResource> StringLocalizer { get; set; }

    [Parameter] public List<ShowListDto> Shows { get; set; }
    [Parameter] public bool ShowChannelChip { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");
        // Shows must not be null; a null list throws here and in OnInitialized.
        foreach (var show in Shows)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-12 col-md-4 col-lg-3");
            builder.OpenComponent<ShowListBlock>(4);
            builder.AddComponentParameter(5, "Show", show);
            builder.AddComponentParameter(6, "ShowChannelChip", ShowChannelChip);
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        // OrderBy is a stable sort, so equal titles keep their input order. This runs only in
        // OnInitialized, so a new Shows value that the parent supplies later is rendered in the
        // order it arrives.
        Shows = Shows.OrderBy(p => p.ShowTitle).ToList();
    }
}
