// Stand-in for the commercial Syncfusion.Blazor library (not served by any registry): only the members IxleLix uses.
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Syncfusion.Blazor;

public class MediaBreakpoint
{
    public string Breakpoint { get; set; } = "";
    public string MediaQuery { get; set; } = "";
}

/// <summary>Tracks which of <see cref="MediaBreakpoints"/> matches the viewport; renders nothing.</summary>
public class SfMediaQuery : ComponentBase, IAsyncDisposable
{
    // JS: module "./_content/Syncfusion.Blazor/mediaquery.js", function watch(dotNetRef, breakpoints) -> name of first match (or null); calls back OnBreakpointChanged(name).
    public const string ModulePath = "./_content/Syncfusion.Blazor/mediaquery.js";

    private IJSObjectReference? _module;
    private DotNetObjectReference<SfMediaQuery>? _dotNetRef;

    [Inject] private IJSRuntime JS { get; set; } = default!;

    [Parameter] public List<MediaBreakpoint> MediaBreakpoints { get; set; } = [];
    [Parameter] public string ActiveBreakpoint { get; set; } = "";
    [Parameter] public EventCallback<string> ActiveBreakpointChanged { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender) return;
        _module = await JS.InvokeAsync<IJSObjectReference>("import", ModulePath);
        _dotNetRef = DotNetObjectReference.Create(this);
        var breakpoints = MediaBreakpoints.ToArray(); // serialised as [{ breakpoint, mediaQuery }]
        var name = await _module.InvokeAsync<string?>("watch", _dotNetRef, breakpoints);
        if (!string.IsNullOrEmpty(name)) await OnBreakpointChanged(name);
    }

    [JSInvokable]
    public async Task OnBreakpointChanged(string name)
    {
        if (name == ActiveBreakpoint) return;
        ActiveBreakpoint = name;
        await ActiveBreakpointChanged.InvokeAsync(name);
    }

    public async ValueTask DisposeAsync()
    {
        _dotNetRef?.Dispose();
        if (_module is null) return;
        try { await _module.DisposeAsync(); }
        catch (JSDisconnectedException) { }
    }
}
