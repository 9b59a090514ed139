// Stand-in for the commercial Syncfusion.Blazor library (not served by any registry): only the members IxleLix uses.
// watch(dotNetRef, breakpoints): breakpoints is [{ breakpoint, mediaQuery }]; returns the name of the first
// matching one (or null) and calls dotNetRef.OnBreakpointChanged(name) whenever a query starts matching.
export function watch(dotNetRef, breakpoints) {
    for (const bp of breakpoints) {
        window.matchMedia(bp.mediaQuery).addEventListener("change", e => {
            // .catch: the component may already be disposed (its dotNetRef released)
            if (e.matches) dotNetRef.invokeMethodAsync("OnBreakpointChanged", bp.breakpoint).catch(() => { });
        });
    }
    const match = breakpoints.find(bp => window.matchMedia(bp.mediaQuery).matches);
    return match ? match.breakpoint : null;
}
