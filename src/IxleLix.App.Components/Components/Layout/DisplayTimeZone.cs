/*
 * Renders an info icon and a span giving the display time zone as a UTC offset, reading UtcOffset
 * as minutes and writing it as hours and two-digit minutes.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace IxleLix.App.Components.Components.Layout;

public class DisplayTimeZone : ComponentBase
{
    [Parameter]
    [EditorRequired]
    public int UtcOffset { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var timeZoneMessage = "All times are UTC";

        if (UtcOffset >= 0)
        {
            // With 330 this gives hours 5 and minutes 30, so the text ends UTC+5:30; zero gives
            // UTC+0:00.
            var hours = (int)Math.Floor((decimal)UtcOffset / 60);
            var minutes = UtcOffset - (hours * 60);
            timeZoneMessage += $"+{hours}:{minutes:00}";
        }
        else if (UtcOffset < 0)
        {
            // Negating first keeps Floor on a positive value: -90 becomes 90 and gives UTC-1:30,
            // not a floored -2 hours.
            var timeZoneOffset = -UtcOffset;
            var hours = (int)Math.Floor((decimal)timeZoneOffset / 60);
            var minutes = timeZoneOffset - (hours * 60);
            timeZoneMessage += $"-{hours}:{minutes:00}";
        }

        builder.AddMarkupContent(0, "<i class=\"fa fa-circle-info\"></i>\r\n");
        builder.OpenElement(1, "span");
        builder.AddContent(2, timeZoneMessage);
        builder.CloseElement();
    }
}
