/*
 * Renders one clickable chapter row of an episode, showing its start time and title, an optional
 * requester and explicit-content pill, and a now-playing icon. Clicking anywhere in the row hands
 * the episode and this chapter to PlayerService.PlayEpisode. The component subscribes to
 * PlayerService's metadata and state events in OnInitialized and removes the same handlers in
 * Dispose. Each event re-renders the row, so the icon follows the player. The icon is drawn only
 * while PlayerState is Playing and NowPlaying's ChapterId equals this chapter's ChapterId.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using IxleLix.App.Components.Components.Pills;
using IxleLix.App.Components.Components.Player;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Shows;
using IxleLix.Shared;

namespace IxleLix.App.Components.Components.Episode
{
    public class EpisodeChapterBlock : ComponentBase, IDisposable
    {
        /// <summary>
        /// Read on every render for the time, title, requester and explicit flag, and passed to
        /// PlayEpisode on click.
        /// </summary>
        [Parameter]
        [EditorRequired]
        public EpisodeChapterDto Chapter { get; set; } = null!;

        /// <summary>
        /// Not displayed; it is only forwarded to PlayEpisode so the player knows which episode the
        /// chapter belongs to.
        /// </summary>
        [Parameter]
        [EditorRequired]
        public EpisodePageDto EpisodeData { get; set; } = null!;

        [Inject] private PlayerService PlayerService { get; set; } = null!;

        /// <summary>
        /// Handlers are attached here and must be detached in Dispose with the same method groups.
        /// Otherwise the service would keep this component alive and keep re-rendering it after
        /// removal.
        /// </summary>
        protected override void OnInitialized()
        {
            PlayerService.PlayerMetadataChanged += OnPlayerMetadataChanged;
            PlayerService.PlayerStateChanged += OnPlayerStateChanged;
        }

        public void Dispose()
        {
            PlayerService.PlayerMetadataChanged -= OnPlayerMetadataChanged;
            PlayerService.PlayerStateChanged -= OnPlayerStateChanged;
        }

        /// <summary>
        /// InvokeAsync queues the re-render on the component's dispatcher, so the event can be
        /// raised from any thread.
        /// </summary>
        private void OnPlayerMetadataChanged()
        {
            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// The content id is ignored: every chapter block re-renders on any state change, and each
        /// one decides for itself whether to show the icon.
        /// </summary>
        private void OnPlayerStateChanged(Guid? contentId)
        {
            StateHasChanged();
        }

        /// <summary>
        /// Each frame carries a fixed sequence number so the diff can match frames between renders.
        /// When editing, each number must stay tied to its position in this method and keep
        /// ascending order.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "tp-block-container");
            __builder.AddAttribute(2, "b-5aepmthpzp");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "tp-content-subitem-block chapter-block");
            // The lambda returns PlayEpisode's task, so the EventCallback awaits it and re-renders
            // this component once it completes.
            __builder.AddAttribute<MouseEventArgs>(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => {
            return PlayerService.PlayEpisode(EpisodeData, Chapter);
        }));
            __builder.AddAttribute(6, "b-5aepmthpzp");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "recently-played");
            __builder.AddAttribute(9, "b-5aepmthpzp");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "row fw-bold");
            __builder.AddAttribute(12, "b-5aepmthpzp");
            __builder.OpenElement(13, "div");
            __builder.AddAttribute(14, "class", "col-12 col-md-3 mb-1 mb-md-0 text-secondary");
            __builder.AddAttribute(15, "b-5aepmthpzp");
            __builder.OpenElement(16, "div");
            __builder.AddAttribute(17, "class", "recently-played-datetime");
            __builder.AddAttribute(18, "b-5aepmthpzp");
            __builder.OpenElement(19, "div");
            __builder.AddAttribute(20, "b-5aepmthpzp");
            __builder.AddMarkupContent(21, "<i class=\"fa fa-hourglass me-2\" b-5aepmthpzp></i>\r\n                            ");

            // The backslashes make the colons literal separators, which gives a two-digit
            // hours:minutes:seconds string.
            __builder.AddContent(22, Chapter.ChapterStartTime.ToString("hh\\:mm\\:ss"));

            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\r\n                        ");
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "d-block d-md-none ms-auto me-3");
            __builder.AddAttribute(26, "b-5aepmthpzp");

            // This check is repeated further down. This container is shown only below the md
            // breakpoint (d-md-none), and the later one only from md up. If NowPlaying is null,
            // the ?. comparison is false and no icon appears.
            if (PlayerService.PlayerState == IxleLix.Shared.PlayerState.Playing)
            {
                if (PlayerService.NowPlaying?.ChapterId == Chapter.ChapterId)
                {
                    __builder.OpenComponent<ChapterPlayingIcon>(27);
                    __builder.CloseComponent();
                }
            }

            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(28, "\r\n                ");
            __builder.OpenElement(29, "div");
            __builder.AddAttribute(30, "class", "col-12 col-md-9");
            __builder.AddAttribute(31, "b-5aepmthpzp");
            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "class", "d-flex");
            __builder.AddAttribute(34, "b-5aepmthpzp");
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "b-5aepmthpzp");
            __builder.AddContent(37, Chapter.ChapterTitle);
            __builder.CloseElement();
            __builder.AddMarkupContent(38, "\r\n                        ");
            __builder.OpenElement(39, "div");
            __builder.AddAttribute(40, "class", "d-none d-md-block ms-auto me-3 nowplaying-icon");
            __builder.AddAttribute(41, "b-5aepmthpzp");

            // The same check serves the wider-screen container. For example, with state Playing
            // and both ChapterIds equal to 7, the icon shows. With state Paused, it never shows,
            // even for the matching chapter.
            if (PlayerService.PlayerState == IxleLix.Shared.PlayerState.Playing)
            {
                if (PlayerService.NowPlaying?.ChapterId == Chapter.ChapterId)
                {
                    __builder.OpenComponent<ChapterPlayingIcon>(42);
                    __builder.CloseComponent();
                }
            }

            __builder.CloseElement();
            __builder.CloseElement();
            // The wrapper row is only emitted when at least one badge will appear, so no empty
            // flex row is left behind. An empty requester string counts as absent.
            if (!string.IsNullOrEmpty(Chapter.TrackRequestedBy) || Chapter.IsExplicit)
            {
                __builder.OpenElement(43, "div");
                __builder.AddAttribute(44, "class", "d-flex");
                __builder.AddAttribute(45, "b-5aepmthpzp");

                if (!string.IsNullOrEmpty(Chapter.TrackRequestedBy))
                {
                    __builder.OpenElement(46, "div");
                    __builder.AddAttribute(47, "class", "chapter-requestedby");
                    __builder.AddAttribute(48, "b-5aepmthpzp");
                    __builder.OpenComponent<IxleLix.App.Components.Components.Player.TrackRequestedBy>(49);
                    __builder.AddComponentParameter(50, "RequestedBy", Chapter.TrackRequestedBy);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }

                if (Chapter.IsExplicit)
                {
                    __builder.OpenElement(51, "div");
                    __builder.AddAttribute(52, "class", "chapter-explicit");
                    __builder.AddAttribute(53, "b-5aepmthpzp");
                    __builder.OpenComponent<ExplicitPill>(54);
                    __builder.AddComponentParameter(55, "Type", IxleLix.Shared.ExplicitPillType.Chapter);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }

                __builder.CloseElement();
            }
            // These five closes end the col-md-9 column, the row, the recently-played div, the
            // clickable block and the outer container, in that order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
