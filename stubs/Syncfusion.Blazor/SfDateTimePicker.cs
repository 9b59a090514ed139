// Stand-in for the commercial Syncfusion.Blazor library (not served by any registry): only the members IxleLix uses.
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Calendars;

/// <summary>A native datetime-local input; TValue is DateTime or DateTime?.</summary>
public class SfDateTimePicker<TValue> : ComponentBase
{
    private const string Format = "yyyy-MM-ddTHH:mm";
    private static readonly string[] ParseFormats = [Format, "yyyy-MM-ddTHH:mm:ss"];

    [Parameter] public DateTime Min { get; set; }
    [Parameter] public TValue Value { get; set; } = default!;
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "datetime-local");
        builder.AddAttribute(2, "class", "e-datetimepicker form-control");
        builder.AddAttribute(3, "value", Value is DateTime value ? value.ToString(Format, CultureInfo.InvariantCulture) : null);
        builder.AddAttribute(4, "min", Min == default ? null : Min.ToString(Format, CultureInfo.InvariantCulture));
        builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChangeAsync));
        builder.CloseElement();
    }

    private async Task OnChangeAsync(ChangeEventArgs e)
    {
        if (!DateTime.TryParseExact(e.Value?.ToString(), ParseFormats, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out var date) || date < Min) return;
        Value = (TValue)(object)date; // boxed DateTime unboxes to both DateTime and DateTime?
        await ValueChanged.InvokeAsync(Value);
    }
}
