/*
 * Renders the header logo as a fixed image inside a div, followed by an empty border div, with no
 * parameters or state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace IxleLix.App.Components.Components.Layout;

public class HeaderLogo : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The whole block is one static markup frame at sequence 0, so it never changes between
        // renders.
        __builder.AddMarkupContent(0, "<div id=\"logo\" b-hg21stffo9><img src=\"/_content/IxleLix.App.Components/images/logos/full_logo.webp\" b-hg21stffo9></div>\r\n\r\n<div id=\"logo-border\" b-hg21stffo9></div>");
    }
}
