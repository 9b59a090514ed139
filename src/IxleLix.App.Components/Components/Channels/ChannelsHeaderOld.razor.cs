/*
 * Renders a fixed header block with the title "Channels" and a one-line description, and it has no
 * parameters, state or injected services.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace IxleLix.App.Components.Components.Channels
{
    public class ChannelsHeaderOld : ComponentBase
    {
        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The whole header is emitted as one markup fragment at sequence 0, so nothing in it
            // changes between renders.
            __builder.AddMarkupContent(0, "<div id=\"page-headerbar-content\"><div id=\"page-headerbar-content-title\">\r\n        Channels\r\n    </div>\r\n    <div id=\"page-headerbar-content-description\">\r\n        Gaming content from the best channels on the internet\r\n    </div></div>");
        }
    }
}
