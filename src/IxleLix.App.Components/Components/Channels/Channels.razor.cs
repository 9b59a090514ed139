/*
 * Fetches the channels page data from the injected service during initialization and renders it as
 * a grid of channel blocks, a fixed heading, and then a grid of blocks for content without a
 * channel. The _isLoading flag and the fetched DTO are shared between OnInitializedAsync and
 * BuildRenderTree. While the fetch is pending, Blazor renders once with the flag set, showing four
 * skeleton placeholders, and it renders again once initialization completes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Shows;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Channels;

namespace IxleLix.App.Components.Components.Channels
{
    public class Channels : ComponentBase
    {
        [Inject]
        private IChannelDataService ChannelDataService { get; set; } = null!;

        /// <summary>
        /// Starts as a default-constructed DTO, so the field is not null before the fetch
        /// completes.
        /// </summary>
        private ChannelsPageDto _channelsPageData = new();

        /// <summary>
        /// True only while the fetch in OnInitializedAsync is being awaited, and it chooses
        /// skeletons over real content.
        /// </summary>
        private bool _isLoading;

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (_isLoading)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "row");
                // Draws exactly four skeletons however many channels later arrive, and the loop
                // reuses sequence numbers 2–4 because sequence numbers mark source positions
                // rather than items.
                for (int i = 0; i < 4; i++)
                {
                    __builder.OpenElement(2, "div");
                    __builder.AddAttribute(3, "class", "col-12 col-md-4 col-lg-3");
                    __builder.OpenComponent<ShowListBlockSkeleton>(4);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "row");
                foreach (ChannelListDto channel in _channelsPageData.ChannelsList)
                {
                    __builder.OpenElement(7, "div");
                    __builder.AddAttribute(8, "class", "col-12 col-md-4 col-lg-3");
                    __builder.OpenComponent<ChannelListBlock>(9);
                    __builder.AddComponentParameter(10, "Channel", channel);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                // This static heading sits between the two grids and renders even when both lists
                // are empty.
                __builder.AddMarkupContent(11, "<div><div class=\"d-flex align-items-center mt-3 mb-2\"><h2><i class=\"fa fa-headphones me-3\"></i></h2>\r\n            <h4>We're also proud to bring you access to the following radio stations and shows.</h4></div></div>");
                __builder.OpenElement(12, "div");
                __builder.AddAttribute(13, "class", "row");
                foreach (ChannelsPageNoChannelContentDto content in _channelsPageData.NoChannelContentList)
                {
                    __builder.OpenElement(14, "div");
                    __builder.AddAttribute(15, "class", "col-12 col-md-4 col-lg-3");
                    __builder.OpenComponent<ChannelOtherContentBlock>(16);
                    __builder.AddComponentParameter(17, "Content", content);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
        }

        /// <inheritdoc />
        protected override async Task OnInitializedAsync()
        {
            // Set before the await so that the render Blazor performs while the task is pending
            // shows the skeletons.
            _isLoading = true;

            // If this call throws, the flag below is never cleared and the exception leaves
            // initialization.
            _channelsPageData = await ChannelDataService.GetChannelsPageDataAsync();

            _isLoading = false;
        }
    }
}
