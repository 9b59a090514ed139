/*
 * Renders an episode's date and duration, then a row of pills for video, chapters, explicit
 * content and links to hubs other than the current one. The pill row is skipped entirely when none
 * of those four apply, so no empty div appears. HubId names the hub being viewed, and IsOtherHub
 * tests each link against it so that the current hub gets no pill of its own.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Pills;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Shows;

public class EpisodeBlockMetadata : ComponentBase
{
    [Parameter] public EpisodeDto Episode { get; set; }
    [Parameter] public Guid? HubId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "episode-metadata");

        // Dates before 1990 are hidden; a default DateTime has year 1, so an unset date renders
        // nothing.
        if (Episode.EpisodeDate.Year >= 1990)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "episode-date");
            builder.AddMarkupContent(4, "<i class=\"fa fa-calendar-days\"></i> ");
            builder.OpenElement(5, "span");
            builder.AddContent(6, Episode.EpisodeDate.ToLongDateString());
            builder.CloseElement();
            builder.CloseElement();
        }

        // A zero or negative duration hides the clock line; otherwise the TimeSpan is shown with
        // its default format, for example 01:02:03.
        if (Episode.EpisodeDuration.TotalSeconds > 0)
        {
            builder.OpenElement(7, "div");
            builder.AddMarkupContent(8, "<i class=\"fa fa-clock\"></i> ");
            builder.OpenElement(9, "span");
            builder.AddContent(10, Episode.EpisodeDuration);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();

        var isVideo = Episode.MediaType == MediaType.Video;
        // Only an explicit true counts as having chapters.
        var hasChapters = Episode.ChaptersParsed == true;
        // A null HubLinks list counts as having no links.
        var hasOtherHubLinks = Episode.HubLinks?.Any(IsOtherHub) == true;

        // Returns only after the metadata div is closed, so the tree stays balanced.
        if (!isVideo && !hasChapters && !Episode.Explicit && !hasOtherHubLinks)
        {
            return;
        }

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "mt-2");

        if (isVideo)
        {
            builder.OpenComponent<VideoPill>(13);
            builder.CloseComponent();
        }

        if (hasChapters)
        {
            builder.OpenComponent<ChaptersPill>(14);
            builder.CloseComponent();
        }

        if (Episode.Explicit)
        {
            builder.OpenComponent<ExplicitPill>(15);
            builder.AddComponentParameter(16, "Type", ExplicitPillType.Episode);
            builder.CloseComponent();
        }

        if (hasOtherHubLinks)
        {
            // Runs the same filter again; each HubPill reuses the same sequence numbers inside the
            // loop, as Razor does for repeated content.
            foreach (var hubLink in Episode.HubLinks.Where(IsOtherHub))
            {
                builder.OpenComponent<HubPill>(17);
                builder.AddComponentParameter(18, "EpisodeHubLink", hubLink);
                builder.CloseComponent();
            }
        }

        builder.CloseElement();
    }

    /// <summary>
    /// This is a nullable comparison, so when HubId is null, every link whose HubId is set counts
    /// as another hub.
    /// </summary>
    private bool IsOtherHub(EpisodeHubLinkDto hubLink) => hubLink.HubId != HubId;
}
