/*
 * Holds the values a content page header is rendered from and derives its CSS classes from one
 * switch: whether a hero image URL is set. Each derived class property tests HeroImageUrl with
 * String.IsNullOrEmpty, so null and "" both mean no hero image.
 */
using Microsoft.AspNetCore.Components;
using System;

using IxleLix.Shared;
using IxleLix.App.Components.Components.Player;
using IxleLix.App.Components.Components.Controls;


namespace IxleLix.App.Components.Components.Layout
{
    public partial class ContentHeader : ComponentBase
    {
        [Parameter, EditorRequired]
        public string ChannelName { get; set; }

        [Parameter, EditorRequired]
        public string ChannelSlug { get; set; }

        [Parameter, EditorRequired]
        public Guid ContentId { get; set; }

        [Parameter, EditorRequired]
        public ContentType ContentType { get; set; }

        [Parameter, EditorRequired]
        public string Description { get; set; }

        /// <summary>
        /// Optional, and the only input that changes the header's layout classes below.
        /// </summary>
        [Parameter]
        public string HeroImageUrl { get; set; }

        [Parameter, EditorRequired]
        public string HeroTextColour { get; set; }

        [Parameter, EditorRequired]
        public string ImageUrl { get; set; }

        [Parameter, EditorRequired]
        public string Name { get; set; }

        [Parameter]
        public bool RadioStationOnAir { get; set; }

        [Parameter]
        public string StationStreamUrl { get; set; }

        /// <summary>
        /// With a hero image such as "a.jpg" this gives "content-header-image
        /// content-header-image-overlay"; with null or "" it gives just "content-header-image".
        /// </summary>
        private string ContentHeaderImageCssClass
        {
            get
            {
                if (!String.IsNullOrEmpty(HeroImageUrl))
                {
                    return "content-header-image content-header-image-overlay";
                }
                return "content-header-image";
            }
        }

        /// <summary>
        /// Returns null when a hero image is set, so the container loses the "station-header
        /// content" classes in the hero layout.
        /// </summary>
        private string ContentContainerCssClass
        {
            get
            {
                if (!String.IsNullOrEmpty(HeroImageUrl))
                {
                    return null;
                }
                return "station-header content";
            }
        }

        /// <summary>
        /// The test is the reverse of the other properties: "my-auto" is returned only when a hero
        /// image is set, and null otherwise.
        /// </summary>
        private string ContentTitleHeadingCssClass
        {
            get
            {
                if (String.IsNullOrEmpty(HeroImageUrl))
                {
                    return null;
                }
                return "my-auto";
            }
        }

        /// <summary>
        /// The hero layout adds "content-header-title-centre" to the base title class.
        /// </summary>
        private string ContentHeaderTitleCssClass
        {
            get
            {
                if (!String.IsNullOrEmpty(HeroImageUrl))
                {
                    return "content-header-title content-header-title-centre";
                }
                return "content-header-title";
            }
        }
    }
}
