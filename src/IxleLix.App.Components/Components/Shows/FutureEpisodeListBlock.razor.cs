/*
 * Renders one card for an episode that has not aired yet: its image, its title, a description
 * inserted as HTML, and a line saying when it airs or becomes available. On initialisation it asks
 * the injected time-zone service for a UTC offset in minutes and stores the episode's UTC time
 * shifted by it. Rendering then formats that stored local value. The first branch shows the live
 * station's logo and a broadcast line, and the second shows an on-demand date. The FutureEpisode
 * parameter must be set, since both methods read it without a null check.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Player;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Shows
{
    public class FutureEpisodeListBlock : ComponentBase
    {
        [Parameter]
        public FutureEpisodeDto FutureEpisode { get; set; }

        [Inject]
        private TimeZoneService TimeZoneService { get; set; }

        /// <summary>
        /// Holds the episode time after the offset is added. Both date lines read it, and it is
        /// computed only once, in OnInitializedAsync.
        /// </summary>
        private DateTime _episodeDateTimeLocal;

        protected override async Task OnInitializedAsync()
        {
            var utcOffset = await TimeZoneService.GetUtcOffset();
            // The offset is added to the UTC time, so a positive value means the viewer is ahead
            // of UTC: with 60 minutes, an episode at 18:00 UTC shows as 19:00.
            _episodeDateTimeLocal = FutureEpisode.EpisodeDateTimeUtc.AddMinutes(utcOffset);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // This is the isolation attribute for this component's own stylesheet, so it differs
            // from the skeleton's, even though both use the same class names.
            const string scope = "b-3rv039vjge";

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "tp-block-container");
            builder.AddAttribute(2, scope);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "episode-block");
            builder.AddAttribute(5, scope);

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "episode-block-image");
            builder.AddAttribute(8, scope);
            builder.OpenComponent<ContentImage>(9);
            // The episode title is reused as the image's alternative text.
            builder.AddComponentParameter(10, nameof(ContentImage.AlternativeText), FutureEpisode.EpisodeTitle);
            builder.AddComponentParameter(11, nameof(ContentImage.ImageUrl), FutureEpisode.EpisodeImageUrl);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(12, "\r\n        ");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "episode-block-info");
            builder.AddAttribute(15, scope);

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, scope);
            builder.OpenElement(18, "h5");
            builder.AddAttribute(19, scope);
            builder.OpenElement(20, "strong");
            builder.AddAttribute(21, scope);
            builder.AddContent(22, FutureEpisode.EpisodeTitle);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(23, "\r\n            ");

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "episode-description");
            builder.AddAttribute(26, scope);
            // Wrapping the description in MarkupString inserts it as raw HTML instead of encoded
            // text, so any tags it contains become elements.
            builder.AddContent(27, new MarkupString(FutureEpisode.EpisodeDescription));
            builder.CloseElement();

            builder.AddMarkupContent(28, "\r\n            ");

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "episode-availability");
            builder.AddAttribute(31, scope);

            // The live flag picks the layout: the station logo and a broadcast time, or only an
            // on-demand availability date.
            if (FutureEpisode.IsLive)
            {
                builder.OpenElement(32, "div");
                builder.AddAttribute(33, scope);
                builder.OpenElement(34, "img");
                // The station name fills both alt and title, so it also shows as a hover tooltip
                // on the logo.
                builder.AddAttribute(35, "src", FutureEpisode.LiveStationImageUrl);
                builder.AddAttribute(36, "alt", FutureEpisode.LiveStationName);
                builder.AddAttribute(37, "title", FutureEpisode.LiveStationName);
                builder.AddAttribute(38, scope);
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(39, "\r\n                    ");

                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "class", "episode-timings");
                builder.AddAttribute(42, scope);

                builder.OpenElement(43, "div");
                builder.AddAttribute(44, scope);
                builder.AddMarkupContent(45, "\r\n                            LIVE on ");
                builder.AddContent(46, FutureEpisode.LiveStationName);
                builder.AddContent(47, " ");
                // The long date and short time follow the current culture's formats, so their
                // wording and order vary with the server or browser culture.
                builder.AddContent(48, _episodeDateTimeLocal.ToLongDateString());
                builder.AddContent(49, " at ");
                builder.AddContent(50, _episodeDateTimeLocal.ToShortTimeString());
                builder.CloseElement();

                builder.AddMarkupContent(51, "\r\n                        ");
                // Static markup cannot be given attributes through the builder, so the scope
                // attribute is written into the literal here and must be changed along with the
                // scope constant.
                builder.AddMarkupContent(52, "<div b-3rv039vjge>\r\n                            and available on demand after broadcast\r\n                        </div>");

                builder.CloseElement();
            }
            else
            {
                // The else branch uses its own sequence numbers, 53 to 58, separate from 32 to 52,
                // so switching IsLive replaces one subtree with the other instead of matching
                // unrelated nodes.
                builder.OpenElement(53, "div");
                builder.AddAttribute(54, scope);
                builder.AddContent(55, "Available on demand from ");
                builder.AddContent(56, _episodeDateTimeLocal.ToLongDateString());
                builder.AddContent(57, " at ");
                builder.AddContent(58, _episodeDateTimeLocal.ToShortTimeString());
                builder.CloseElement();
            }

            // Closes, in order, the availability div, the info column, the episode block and the
            // outer container.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
