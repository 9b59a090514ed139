/*
 * Renders a fixed header for the latest-episodes section: a flame icon, a title, and a tagline
 * that Bootstrap's d-none d-xxl-block shows only at the xxl breakpoint and above. It takes no
 * parameters, so every render emits identical markup.
 */
namespace IxleLix.App.Components.Components.Episode
{
	public class LatestEpisodesHeader : Microsoft.AspNetCore.Components.ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.AddMarkupContent(0, "<div class=\"latestepisodes-header\" b-0m94ahsgj0><div class=\"tp-container tp-content-container h-100 d-flex align-items-center\" b-0m94ahsgj0><div class=\"tp-header-block\" b-0m94ahsgj0><div class=\"d-flex\" b-0m94ahsgj0><h2 b-0m94ahsgj0><i class=\"fa fa-fire-flame-curved me-3\" b-0m94ahsgj0></i></h2>\r\n                <h2 b-0m94ahsgj0>Latest Episodes</h2></div>\r\n            <div class=\"d-none d-xxl-block mt-2\" b-0m94ahsgj0>Everything that's new on IxleLix</div></div></div></div>");
		}
	}
}
