/*
 * Renders a placeholder header made of two Syncfusion skeleton shapes: a fixed square on the left
 * and a text bar on the right, inside three nested container divs. It has no parameters or state,
 * so every render produces the same output.
 */
namespace IxleLix.App.Components.Components.Episode
{
	public class EpisodeShowHeaderSkeleton : Microsoft.AspNetCore.Components.ComponentBase{
		/// <summary>
		/// Every OpenElement or OpenComponent is paired with a later Close call in reverse order.
		/// The sequence numbers are fixed per position so Blazor's diff can match frames across
		/// renders.
		/// </summary>
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", "episode-show-header-skeleton");
			__builder.AddAttribute(2, "b-1lragz2ppi");
			__builder.OpenElement(3, "div");
			__builder.AddAttribute(4, "class", "tp-container");
			__builder.AddAttribute(5, "b-1lragz2ppi");
			__builder.OpenElement(6, "div");
			__builder.AddAttribute(7, "class", "tp-content-container");
			__builder.AddAttribute(8, "b-1lragz2ppi");
			// The flex row vertically centres the square and the text bar, and the inline padding
			// adds 10px above and below.
			__builder.OpenElement(9, "div");
			__builder.AddAttribute(10, "class", "d-flex align-items-center");
			__builder.AddAttribute(11, "style", "padding: 10px 0");
			__builder.AddAttribute(12, "b-1lragz2ppi");
			__builder.OpenElement(13, "div");
			__builder.AddAttribute(14, "class", "me-3");
			__builder.AddAttribute(15, "b-1lragz2ppi");
			// The 60px by 60px rectangle keeps a fixed size, and the me-3 margin on its wrapper
			// separates it from the text bar.
			__builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(16);
			__builder.AddComponentParameter(17, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Rectangle);
			__builder.AddComponentParameter(18, "Height", "60px");
			__builder.AddComponentParameter(19, "Width", "60px");
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.AddMarkupContent(20, "\r\n                ");
			__builder.OpenElement(21, "div");
			// flex-grow-1 lets this column take the row width left after the square, so the
			// skeleton's 75% width is a share of that remainder.
			__builder.AddAttribute(22, "class", "flex-grow-1");
			__builder.AddAttribute(23, "b-1lragz2ppi");
			__builder.OpenComponent<Syncfusion.Blazor.Notifications.SfSkeleton>(24);
			__builder.AddComponentParameter(25, "Shape", Syncfusion.Blazor.Notifications.SkeletonType.Text);
			__builder.AddComponentParameter(26, "Height", "2rem");
			__builder.AddComponentParameter(27, "Width", "75%");
			__builder.CloseComponent();
			__builder.CloseElement();
			// These four closes end the flex row, the content container, the outer container and
			// the root div, in that order.
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}
	}
}
