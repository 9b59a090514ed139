/*
 * Renders an episode's details from a single EpisodePageDto in two copies: one shown only below
 * the sm breakpoint (d-block d-sm-none) and one shown only from sm upward (d-none d-sm-block).
 * After them come optional notice blocks for video, chapters, explicit content and hub links. Data
 * is read without null checks throughout, so the parent has to supply it before the first render.
 * The mobile copy's image classes come from MobileEpisodeImageCssClasses. The wider copy also
 * swaps in "Unknown" for an early date or a non-positive duration.
 */
using System;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Episode
{
	public class EpisodeSidebar : Microsoft.AspNetCore.Components.ComponentBase{
		/// <summary>
		/// The parent component sets this, and it drives every element and condition in the render.
		/// </summary>
		[Microsoft.AspNetCore.Components.Parameter]
		public EpisodePageDto? Data { get; set; }

		/// <summary>
		/// When ShowEpisodeHero is false this returns just "episode-image". When it is true it also
		/// adds the hero and content-container classes. Only the mobile image wrapper uses it; the
		/// wider copy always uses plain "episode-image".
		/// </summary>
		public string MobileEpisodeImageCssClasses
		{
			get
			{
				if (!Data.ShowEpisodeHero)
				{
					return "episode-image";

				}

				return "episode-image episode-image-withhero tp-episodepage-content-container";
			}
		}
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			
			// In the mobile copy, the image sits above the content container rather than beside
			// the details.
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", "d-block d-sm-none");
			__builder.AddAttribute(2, "b-osjma9jxl1");
			__builder.OpenElement(3, "div");
			__builder.AddAttribute(4, "class", "episode-data");
			__builder.AddAttribute(5, "b-osjma9jxl1");
			__builder.OpenElement(6, "div");
			__builder.AddAttribute(7, "class", MobileEpisodeImageCssClasses);
			__builder.AddAttribute(8, "b-osjma9jxl1");
			__builder.OpenComponent<IxleLix.App.Components.Components.Player.ContentImage>(9);
			// The alt text is the show title, not the episode title. Both copies pass the same
			// four parameters to ContentImage.
			__builder.AddComponentParameter(10, "AlternativeText", Data.ShowTitle);
			__builder.AddComponentParameter(11, "EpisodeId", Data.EpisodeId);
			__builder.AddComponentParameter(12, "ImageUrl", Data.EpisodeImageUrl);
			__builder.AddComponentParameter(13, "ShowLargePlayerStateIconOnSmallerScreenSizes", true);
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.AddMarkupContent(14, "\r\n        ");
			__builder.OpenElement(15, "div");
			__builder.AddAttribute(16, "class", "tp-episodepage-content-container");
			__builder.AddAttribute(17, "b-osjma9jxl1");
			__builder.OpenElement(18, "div");
			__builder.AddAttribute(19, "class", "tp-contentpage-block mb-3");
			__builder.AddAttribute(20, "b-osjma9jxl1");
			__builder.OpenElement(21, "div");
			__builder.AddAttribute(22, "class", "episode-details");
			__builder.AddAttribute(23, "b-osjma9jxl1");
			__builder.OpenElement(24, "div");
			__builder.AddAttribute(25, "b-osjma9jxl1");
			__builder.OpenElement(26, "h3");
			__builder.AddAttribute(27, "b-osjma9jxl1");
			__builder.AddContent(28, Data.EpisodeTitle);
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(29, "\r\n                    ");
			__builder.OpenElement(30, "div");
			__builder.AddAttribute(31, "class", "episode-metadata");
			__builder.AddAttribute(32, "b-osjma9jxl1");
			__builder.OpenElement(33, "div");
			__builder.AddAttribute(34, "class", "episode-date");
			__builder.AddAttribute(35, "b-osjma9jxl1");
			__builder.AddMarkupContent(36, "<i class=\"fa fa-calendar-days\" b-osjma9jxl1></i>\r\n                            ");
			__builder.OpenElement(37, "span");
			__builder.AddAttribute(38, "b-osjma9jxl1");
			// Unlike the wider copy, this prints the date with no year check. ToLongDateString
			// formats with the current culture.
			__builder.AddContent(39, Data.EpisodeDateTime.ToLongDateString());
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(40, "\r\n                        ");
			__builder.OpenElement(41, "div");
			__builder.AddAttribute(42, "b-osjma9jxl1");
			__builder.AddMarkupContent(43, "<i class=\"fa fa-clock\" b-osjma9jxl1></i>\r\n                            ");
			__builder.OpenElement(44, "span");
			__builder.AddAttribute(45, "b-osjma9jxl1");
			// TimeSpan.ToString uses the constant format. For example, 3930 seconds gives
			// "01:05:30", and 26 hours gives "1.02:00:00". A zero duration is shown here as
			// "00:00:00".
			__builder.AddContent(46, Data.EpisodeDuration.ToString());
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(47, "\r\n");
			// The wider copy puts the image and details side by side inside one content block.
			__builder.OpenElement(48, "div");
			__builder.AddAttribute(49, "class", "d-none d-sm-block");
			__builder.AddAttribute(50, "b-osjma9jxl1");
			__builder.OpenElement(51, "div");
			__builder.AddAttribute(52, "class", "tp-episodepage-content-container");
			__builder.AddAttribute(53, "b-osjma9jxl1");
			__builder.OpenElement(54, "div");
			__builder.AddAttribute(55, "class", "tp-contentpage-block mb-3");
			__builder.AddAttribute(56, "b-osjma9jxl1");
			__builder.OpenElement(57, "div");
			__builder.AddAttribute(58, "class", "episode-data");
			__builder.AddAttribute(59, "b-osjma9jxl1");
			__builder.OpenElement(60, "div");
			__builder.AddAttribute(61, "class", "episode-image");
			__builder.AddAttribute(62, "b-osjma9jxl1");
			__builder.OpenComponent<IxleLix.App.Components.Components.Player.ContentImage>(63);
			__builder.AddComponentParameter(64, "AlternativeText", Data.ShowTitle);
			__builder.AddComponentParameter(65, "EpisodeId", Data.EpisodeId);
			__builder.AddComponentParameter(66, "ImageUrl", Data.EpisodeImageUrl);
			__builder.AddComponentParameter(67, "ShowLargePlayerStateIconOnSmallerScreenSizes", true);
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.AddMarkupContent(68, "\r\n                ");
			__builder.OpenElement(69, "div");
			__builder.AddAttribute(70, "class", "episode-details");
			__builder.AddAttribute(71, "b-osjma9jxl1");
			__builder.OpenElement(72, "div");
			__builder.AddAttribute(73, "b-osjma9jxl1");
			__builder.OpenElement(74, "h3");
			__builder.AddAttribute(75, "b-osjma9jxl1");
			__builder.AddContent(76, Data.EpisodeTitle);
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(77, "\r\n                    ");
			__builder.OpenElement(78, "div");
			__builder.AddAttribute(79, "class", "episode-metadata");
			__builder.AddAttribute(80, "b-osjma9jxl1");
			__builder.OpenElement(81, "div");
			__builder.AddAttribute(82, "class", "episode-date");
			__builder.AddAttribute(83, "b-osjma9jxl1");
			__builder.AddMarkupContent(84, "<i class=\"fa fa-calendar-days me-2\" b-osjma9jxl1></i>");
			// Any year below 1990 shows "Unknown". For example, DateTime.MinValue has year 1, so
			// it falls into the else branch.
			if (Data.EpisodeDateTime.Year >= 1990)
			{
				__builder.OpenElement(85, "span");
				__builder.AddAttribute(86, "b-osjma9jxl1");
				__builder.AddContent(87, Data.EpisodeDateTime.ToLongDateString());
				__builder.CloseElement();
			}
			else
			{
				__builder.AddMarkupContent(88, "<span b-osjma9jxl1>Unknown</span>");
			}
			__builder.CloseElement();
			__builder.AddMarkupContent(89, "\r\n                        ");
			__builder.OpenElement(90, "div");
			__builder.AddAttribute(91, "b-osjma9jxl1");
			__builder.AddMarkupContent(92, "<i class=\"fa fa-clock me-2\" b-osjma9jxl1></i>");
			// Only a positive duration is printed. TimeSpan.Zero or a negative span shows
			// "Unknown".
			if (Data.EpisodeDuration.TotalSeconds > 0)
			{
				__builder.OpenElement(93, "span");
				__builder.AddAttribute(94, "b-osjma9jxl1");
				__builder.AddContent(95, Data.EpisodeDuration.ToString());
				__builder.CloseElement();
			}
			else
			{
				__builder.AddMarkupContent(96, "<span b-osjma9jxl1>Unknown</span>");
			}
			// These closes end the duration div, the metadata div, the details div, the
			// episode-data div, the content block, the content container and the wider copy's root
			// div.
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();

			// The wrapper container is emitted only when at least one notice applies, so no empty
			// container appears. Each of the four checks below runs on its own, so several notices
			// can show together, always in this order: video, chapters, explicit, hubs.
			if (Data.MediaType == Shared.MediaType.Video || Data.HasChapters || Data.IsExplicit || Data.HubLinks.Count > 0)
			{
				__builder.OpenElement(97, "div");
				__builder.AddAttribute(98, "class", "tp-episodepage-content-container");
				__builder.AddAttribute(99, "b-osjma9jxl1");

				if (Data.MediaType == Shared.MediaType.Video)
				{
					// This notice is fixed markup. It is shown for video episodes only, whatever
					// the other flags are.
					__builder.AddMarkupContent(100, "<div class=\"tp-contentpage-block mb-3 bg-warning text-black\" b-osjma9jxl1><h4 b-osjma9jxl1><i class=\"fa fa-video\" b-osjma9jxl1></i>\r\n                    Video\r\n                </h4>\r\n                <p class=\"mt-2\" b-osjma9jxl1>Video playback is not currently supported on IxleLix. Please download the file or play using a podcast app/provider that supports video.</p></div>");
				}

				if (Data.HasChapters)
				{

					__builder.AddMarkupContent(101, "<div class=\"tp-contentpage-block mb-3 bg-success\" b-osjma9jxl1><h4 b-osjma9jxl1><i class=\"fa fa-forward-step\" b-osjma9jxl1></i>\r\n                    Chapters\r\n                </h4>\r\n                <p class=\"mt-2\" b-osjma9jxl1>This episode features chapter support enabling not only visibility of the current playing track but also easy navigation between different sections and/or music tracks.</p></div>");

				}

				if (Data.IsExplicit)
				{
					__builder.AddMarkupContent(102, "<div class=\"tp-contentpage-block mb-3 bg-danger\" b-osjma9jxl1><h4 b-osjma9jxl1><i class=\"fa fa-e\" b-osjma9jxl1></i>\r\n                    Explicit\r\n                </h4>\r\n                <p class=\"mt-2\" b-osjma9jxl1>This episode features adult content which may include strong language or other content that some may find offensive.</p>\r\n                <p b-osjma9jxl1><strong b-osjma9jxl1>Listener discretion is advised.</strong></p></div>");

				}

				// A null HubLinks list would throw here and in the outer condition. An empty list
				// skips the block.
				if (Data.HubLinks.Count > 0)
				{
					__builder.OpenElement(103, "div");
					__builder.AddAttribute(104, "class", "tp-contentpage-block mb-3 bg-info text-black");
					__builder.AddAttribute(105, "b-osjma9jxl1");
					__builder.AddMarkupContent(106, "<h4 b-osjma9jxl1><i class=\"fa fa-bookmark\" b-osjma9jxl1></i>\r\n                    Hubs\r\n                </h4>\r\n                ");
					__builder.AddMarkupContent(107, "<p class=\"mt-2\" b-osjma9jxl1>Find this episode and more like it in the following hubs:</p>\r\n                ");
					__builder.OpenElement(108, "div");
					__builder.AddAttribute(109, "class", "hub-links mb-2");
					__builder.AddAttribute(110, "b-osjma9jxl1");

					// Each iteration reuses sequence numbers 111 to 116 without an @key, so
					// Blazor's diff matches hub links by position. For example, the slug "news"
					// becomes href "/hubs/news". The slug is concatenated unchanged. The hub name
					// goes through AddContent, so it renders as text rather than markup.
					foreach (EpisodeHubLinkDto hubLink in Data.HubLinks)
					{
						__builder.OpenElement(111, "div");
						__builder.AddAttribute(112, "b-osjma9jxl1");
						__builder.OpenElement(113, "a");
						__builder.AddAttribute(114, "href", "/hubs/" + hubLink.HubSlug);
						__builder.AddAttribute(115, "b-osjma9jxl1");
						__builder.AddContent(116, hubLink.HubName);
						__builder.CloseElement();
						__builder.CloseElement();
					}
					// The first close ends the hub-links list and the second ends the info block.
					__builder.CloseElement();
					__builder.CloseElement();
				}
				// This closes the wrapper container opened when any notice applied.
				__builder.CloseElement();
			}
		}
	}
}
