/*
 * Renders a fixed header for the on-this-day episodes section, with a calendar icon, a title, and
 * a tagline that is shown only from Bootstrap's xxl breakpoint up.
 */
using System.Linq;

namespace IxleLix.App.Components.Components.Episode
{
	public class OnThisDayEpisodesHeader : Microsoft.AspNetCore.Components.ComponentBase{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// The whole header is a single markup string at sequence 0, so it produces the same
			// output on every render.
			__builder.AddMarkupContent(0, "<div class=\"onthisday-header\" b-fdquhoc6n0><div class=\"tp-container tp-content-container h-100 d-flex align-items-center\" b-fdquhoc6n0><div class=\"tp-header-block\" b-fdquhoc6n0><div class=\"d-flex\" b-fdquhoc6n0><h2 b-fdquhoc6n0><i class=\"fa fa-calendar-day me-3\" b-fdquhoc6n0></i></h2>\r\n                <h2 b-fdquhoc6n0>On This Day</h2></div>\r\n            <div class=\"d-none d-xxl-block mt-2\" b-fdquhoc6n0>Every IxleLix episode from this day in the past.</div></div></div></div>");
		}
	}
}
