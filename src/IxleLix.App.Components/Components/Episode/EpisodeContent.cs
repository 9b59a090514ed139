/*
 * Renders an episode page's description section with a collapse toggle, an optional chapter list
 * and a block of listening and download links, all from one EpisodePageDto. The expansion state
 * lives in _descriptionExpanded. Toggling it re-renders the component, which swaps the caret icon
 * and the description's CSS class. When the DTO sets ShowCompleteDescription, no toggle is drawn
 * and the description always carries the expanded class. After every render a JavaScript function,
 * setEpisodeDescriptionAnchorTargetsBlank, is called through IJSRuntime. Each chapter becomes an
 * EpisodeChapterBlock that receives both the chapter and the whole DTO.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using IxleLix.App.Components.Components.Pills;
using IxleLix.App.Components.Components.Shows;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Shows;

namespace IxleLix.App.Components.Components.Episode
{
    public class EpisodeContent : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;

        [Parameter]
        public EpisodePageDto Data { get; set; } = null!;

        /// <summary>
        /// The caret points down while collapsed and up while expanded. It is only drawn when
        /// ShowCompleteDescription is false.
        /// </summary>
        private string _descriptionToggleIconClass =>
            _descriptionExpanded == false ? "fa-caret-down" : "fa-caret-up";

        private bool _descriptionExpanded = false;
        /// <summary>
        /// The class is empty only when the user has not expanded the description and the DTO does
        /// not ask for the complete text. For example, expanded false with ShowCompleteDescription
        /// true still yields "expanded".
        /// </summary>
        private string episodeDescriptionCssClass
        {
            get
            {
                if (_descriptionExpanded == false && Data.ShowCompleteDescription == false)
                {
                    return string.Empty;
                }

                return "expanded";
            }
        }

        /// <summary>
        /// The call runs after every render, not just the first, because firstRender is not
        /// checked. Each toggle therefore invokes the script again.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await JsRuntime.InvokeVoidAsync("setEpisodeDescriptionAnchorTargetsBlank");
        }

        private void ToggleDescriptionExpanded()
        {
            _descriptionExpanded = !_descriptionExpanded;
            StateHasChanged();
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "tp-episodepage-content-container mb-4");
            __builder.AddAttribute(2, "b-gja71h2q7y");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "tp-contentpage-block mb-3 pb-4");
            __builder.AddAttribute(5, "b-gja71h2q7y");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "d-flex mb-2");
            __builder.AddAttribute(8, "b-gja71h2q7y");
            __builder.AddMarkupContent(9, "<h2 class=\"mb-0\" b-gja71h2q7y>\r\n                Episode Description\r\n            </h2>");

            // The toggle icon exists only for truncatable descriptions. With
            // ShowCompleteDescription true, the user cannot collapse the text.
            if (Data.ShowCompleteDescription == false)
            {
                __builder.OpenElement(10, "i");
                __builder.AddAttribute(11, "class", "ms-auto align-self-center fa fa-2xl " + _descriptionToggleIconClass);
                __builder.AddAttribute<MouseEventArgs>(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleDescriptionExpanded));
                __builder.AddAttribute(13, "b-gja71h2q7y");
                __builder.CloseElement();
            }

            __builder.CloseElement();
            __builder.AddMarkupContent(14, "\r\n\r\n        ");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "id", "episode-description");
            __builder.AddAttribute(17, "class", "episode-description " + episodeDescriptionCssClass);
            __builder.AddAttribute(18, "b-gja71h2q7y");

            // The cast makes Blazor insert the formatted HTML as markup rather than as encoded
            // text.
            __builder.AddContent(19, (MarkupString)Data.EpisodeDescriptionFormattedHtml);

            __builder.CloseElement();
            __builder.CloseElement();
            // The ?. together with == true treats a null list and an empty list alike: neither the
            // header, the hint pill nor the list container is rendered.
            if (Data.Chapters?.Any() == true)
            {
                __builder.OpenElement(20, "div");
                __builder.AddAttribute(21, "class", "chapters-header");
                __builder.AddAttribute(22, "b-gja71h2q7y");
                __builder.AddMarkupContent(23, "<h2 b-gja71h2q7y><i class=\"fa fa-forward-step\" b-gja71h2q7y></i>\r\n                Chapters\r\n            </h2>\r\n            ");
                __builder.OpenElement(24, "div");
                __builder.AddAttribute(25, "b-gja71h2q7y");
                __builder.OpenComponent<TerraPill>(26);
                __builder.AddComponentParameter(27, "PillCssClass", "bg-success");
                __builder.AddComponentParameter(28, "IconCssClass", "fa fa-info");
                __builder.AddComponentParameter(29, "PillText", "Click/tap chapter to play");
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.OpenElement(30, "div");
                __builder.AddAttribute(31, "b-gja71h2q7y");
                // Every block in the loop shares sequence 32 and has no key, so between renders
                // blocks are matched by position in the list.
                foreach (EpisodeChapterDto chapter in Data.Chapters)
                {
                    __builder.OpenComponent<EpisodeChapterBlock>(32);
                    __builder.AddComponentParameter(33, "Chapter", chapter);
                    __builder.AddComponentParameter(34, "EpisodeData", Data);
                    __builder.CloseComponent();
                }
                __builder.CloseElement();
            }

            // The links block is rendered whether or not there are chapters. It sits inside the
            // outer container, after the chapter list.
            __builder.OpenComponent<ShowListenOnPlatformsBlock>(35);
            __builder.AddComponentParameter(36, "DownloadLink", Data.DownloadEpisodeFileUrl);
            __builder.AddComponentParameter(37, "ExternalLinks", Data.ShowExternalLinks);
            __builder.AddComponentParameter(38, "MediaType", Data.MediaType);
            __builder.AddComponentParameter(39, "PodcastFeedUrl", Data.ShowPodcastFeedUrl);
            __builder.AddComponentParameter(40, "ShowName", Data.ShowTitle);
            __builder.AddComponentParameter(41, "ShowThreeColumnsOnLargeScreens", true);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    }
}
