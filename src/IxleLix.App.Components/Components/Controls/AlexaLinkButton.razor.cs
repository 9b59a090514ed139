/*
 * Renders a dark, button-styled link that opens an external page in a new tab, with an icon and an
 * italic voice-command hint beside it. TextCssClass uses ForceShowText to decide when the hint is
 * visible, and StationName decides whether the hint names a station.
 */
namespace IxleLix.App.Components.Components.Controls
{
	public class AlexaLinkButton : Microsoft.AspNetCore.Components.ComponentBase{
		[Microsoft.AspNetCore.Components.Parameter]
		public bool ForceShowText { get; set; }
		[Microsoft.AspNetCore.Components.Parameter]
		public string? StationName { get; set; }

		/// <summary>
		/// When ForceShowText is false, Bootstrap's d-none d-md-block hides the hint on narrow
		/// screens and shows it from the medium breakpoint up. When it is true, d-block shows the
		/// hint at every width.
		/// </summary>
		private string TextCssClass
		{
			get
			{
				if (!ForceShowText)
				{
					return "d-none d-md-block";
				}
				else
				{
					return "d-block";
				}
			}
		}
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.OpenElement(0, "a");
			__builder.AddAttribute(1, "class", "btn btn-dark text-start");
			__builder.AddAttribute(2, "href", "https://www.amazon.com/dp/B0C6R64NGV/");
			__builder.AddAttribute(3, "target", "_blank");
			__builder.AddAttribute(4, "b-hpghdg452w");
			__builder.OpenElement(5, "div");
			__builder.AddAttribute(6, "class", "d-flex");
			__builder.AddAttribute(7, "b-hpghdg452w");
			__builder.AddMarkupContent(8, "<img src=\"/_content/IxleLix.App.Components/images/amazon-alexa-icon.png\" b-hpghdg452w>\r\n        ");
			__builder.OpenElement(9, "div");
			__builder.AddAttribute(10, "class", TextCssClass);
			__builder.AddAttribute(11, "b-hpghdg452w");
			// A null or empty StationName gets the fixed hint. Each branch keeps its own sequence
			// numbers (12, or 13 to 16) so the renderer can tell the two shapes apart when
			// diffing.
			if (string.IsNullOrEmpty(StationName))
			{
				__builder.AddMarkupContent(12, "<i b-hpghdg452w>Alexa, open IxleLix</i>");
			}
			else
			{
				__builder.OpenElement(13, "i");
				__builder.AddAttribute(14, "b-hpghdg452w");
				__builder.AddContent(15, "Alexa, open IxleLix and play ");
				__builder.AddContent(16, StationName);
				__builder.CloseElement();
			}
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}
	}
}
