// Stand-in for the commercial Syncfusion.Blazor library (not served by any registry): only the members IxleLix uses.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.DropDowns;

public class ChangeEventArgs<TValue, TItem>
{
    public TValue Value { get; set; } = default!;
    public TValue PreviousValue { get; set; } = default!;
    public TItem ItemData { get; set; } = default!;
}

/// <summary>A native select over <see cref="DataSource"/>; child <see cref="DropDownListEvents{TValue, TItem}"/> receive ValueChange.</summary>
public class SfDropDownList<TValue, TItem> : ComponentBase
{
    private readonly List<DropDownListEvents<TValue, TItem>> _events = [];
    private List<TItem> _items = [];

    [Parameter] public IEnumerable<TItem>? DataSource { get; set; }
    [Parameter] public TValue Value { get; set; } = default!;
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    internal void Register(DropDownListEvents<TValue, TItem> events) => _events.Add(events);

    protected override void OnParametersSet() => _items = DataSource?.ToList() ?? [];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "select");
        builder.AddAttribute(1, "class", "e-dropdownlist form-select");
        var selected = _items.FindIndex(item => Equals(item, Value));
        builder.AddAttribute(2, "value", selected < 0 ? null : selected.ToString()); // keeps the DOM selection in sync
        builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnChangeAsync));
        for (var i = 0; i < _items.Count; i++)
        {
            builder.OpenElement(4, "option");
            builder.AddAttribute(5, "value", i.ToString());
            builder.AddAttribute(6, "selected", Equals(_items[i], Value));
            // Option text is the item's ToString, whereas the library takes it from the field
            // named in DropDownListFieldSettings.
            builder.AddContent(7, _items[i]?.ToString());
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenComponent<CascadingValue<SfDropDownList<TValue, TItem>>>(8);
        builder.AddComponentParameter(9, "Value", this);
        builder.AddComponentParameter(10, "IsFixed", true);
        builder.AddComponentParameter(11, "ChildContent", ChildContent);
        builder.CloseComponent();
    }

    private async Task OnChangeAsync(Microsoft.AspNetCore.Components.ChangeEventArgs e)
    {
        if (!int.TryParse(e.Value?.ToString(), out var index) || index < 0 || index >= _items.Count) return;
        var item = _items[index];
        // The chosen item itself becomes the value, so a TItem that cannot be cast to TValue
        // throws InvalidCastException here; the library maps the value through its field settings
        // instead.
        var value = (TValue)(object)item!;
        var previous = Value;
        Value = value;
        await ValueChanged.InvokeAsync(value);
        var args = new ChangeEventArgs<TValue, TItem> { Value = value, PreviousValue = previous, ItemData = item };
        foreach (var events in _events) await events.ValueChange.InvokeAsync(args);
    }
}

/// <summary>Registers event handlers with the enclosing <see cref="SfDropDownList{TValue, TItem}"/>; renders nothing.</summary>
public class DropDownListEvents<TValue, TItem> : ComponentBase
{
    [CascadingParameter] private SfDropDownList<TValue, TItem>? Parent { get; set; }

    [Parameter] public EventCallback<ChangeEventArgs<TValue, TItem>> ValueChange { get; set; }

    protected override void OnInitialized() => Parent?.Register(this);
}
