using System.Net.Http.Json;
using IxleLix.App.Components.Components.Radio;
using IxleLix.App.Components.Components.Shows;
using IxleLix.Shared.DataTransferObjects.News;
using IxleLix.Shared.DataTransferObjects.Player;

namespace IxleLix.Tests.Jobs;

/// <summary>
/// Hubs, stations, shows, episodes and news, with their data from the API stand-in
/// </summary>
public class ContentTests(ApiFixture api) : IxleLixTestContext(api)
{
    /// <summary>
    /// The hub's header, its stations and its year list all load asynchronously, so they are
    /// checked together inside one wait.
    /// </summary>
    [Fact]
    public void HubPageShowsHeaderStationsAndEpisodesByYear()
    {
        var page = Open("/channels/terra");

        WaitFor(page, () =>
        {
            Assert.Equal("Terra LIVE", page.Find(".channel-info h1").TextContent);
            Assert.Equal(["Terra One", "Terra Chill"], page.FindAll(".radiostation-block h3").Select(h => h.TextContent));
            // Years run newest first, and the bucket for undated episodes comes last.
            Assert.Equal(["2026", "2025", "Unknown"], page.FindAll(".year-selector-container option").Select(o => o.TextContent));
            Assert.NotEmpty(page.FindComponents<EpisodeListBlock>());
        });

        // A link to another hub reuses the page with the new slug
        Navigate("/channels/originals");
        // Only the header is rechecked, because the new slug must replace the old hub's data
        // without opening the page again.
        WaitFor(page, () => Assert.Equal("IxleLix Originals", page.Find(".channel-info h1").TextContent));
    }

    [Fact]
    public void StationPageUpdatesNowPlayingLiveAndListsRecentlyPlayedTracks()
    {
        var page = Open("/radio/terra-one");
        // Waiting for all ten played tracks means the station has loaded before the now-playing
        // text is read.
        WaitFor(page, () => Assert.Equal(10, page.FindComponents<RecentlyPlayedTrackBlock>().Count));
        var nowPlaying = page.Find(".station-header-nowplaying-trackinfo").TextContent;

        Assert.Equal("Terra One", page.Find(".content-header-title h1").TextContent);
        // The page is not reloaded, so a change here shows that now-playing updates live.
        WaitFor(page, () => Assert.NotEqual(nowPlaying, page.Find(".station-header-nowplaying-trackinfo").TextContent));

        Navigate("/radio/terra-chill");
        WaitFor(page, () => Assert.Equal("Terra Chill", page.Find(".content-header-title h1").TextContent));
    }

    [Fact]
    public async Task ShowPageListsLatestFutureAndEpisodesOfTheChosenYear()
    {
        var page = Open("/shows/late-and-live");
        WaitFor(page, () => Assert.NotEmpty(page.FindComponents<EpisodeListBlock>()));

        Assert.Equal("Late and Live", page.Find(".content-header-title h1").TextContent);
        Assert.NotNull(page.Find("#latestepisode-content h5"));
        Assert.NotEmpty(page.FindComponents<FutureEpisodeListBlock>());
        // With no year in the URL, only episodes from the current year are listed.
        Assert.All(page.FindComponents<EpisodeListBlock>(), block => Assert.Equal(DateTime.Today.Year, block.Instance.Episode.EpisodeDate.Year));

        // Option "2" is the third option in the year list, "Unknown".
        await page.Find(".year-selector-container select").ChangeAsync("2");

        // The third pushState argument is the URL. Changing the year rewrites the address without
        // navigating.
        Assert.EndsWith("/shows/late-and-live/unknown", (string)JSInterop.VerifyInvoke("history.pushState").Arguments[2]!);
        // Exactly one episode falls in the undated bucket.
        WaitFor(page, () => Assert.Equal("The Lost Tapes", Assert.Single(page.FindComponents<EpisodeListBlock>()).Instance.Episode.EpisodeTitle));

        Navigate("/shows/boss-rush");
        WaitFor(page, () => Assert.Equal("Boss Rush", page.Find(".content-header-title h1").TextContent));

        // A show with no episodes yet has no years to choose from
        var episodeList = Render<EpisodeList>(p => p.Add(l => l.Years, []));
        // The list renders no markup at all, not even an empty selector.
        Assert.Empty(episodeList.Markup.Trim());
    }

    [Fact]
    public void EpisodePageShowsDetailsAndPlaysFromAChapter()
    {
        var page = Open("/shows/chapter-select/final-fantasy-vi");
        WaitFor(page, () => Assert.Equal(5, page.FindAll(".chapter-block").Count));

        Assert.Equal("Chapter Select", page.Find(".episode-show-header-title h3").TextContent);
        Assert.Equal("Final Fantasy VI", page.Find(".d-sm-block .episode-details h3").TextContent);
        Assert.NotEmpty(page.Find("#episode-description").TextContent);

        // The third chapter starts 540 seconds in, so the seek goes there.
        page.FindAll(".chapter-block")[2].Click();

        WaitFor(page, () => Assert.Equal(540d, (double)JSInterop.VerifyInvoke("setCurrentTime").Arguments[0]!));
        Assert.EndsWith(".wav", (string)JSInterop.VerifyInvoke("playSource").Arguments[0]!);
        // Metadata is sent more than once, so only the last call names the chosen chapter.
        Assert.Equal("Terra's Theme", ((MediaSessionMetadataDto)JSInterop.Invocations["setPlayerMetadata"][^1].Arguments[0]!).Title);
    }

    [Fact]
    public void LatestEpisodesForTheChosenNumberOfDays()
    {
        var page = Open("/episodes/latest");
        WaitFor(page, () => Assert.NotEmpty(page.FindComponents<EpisodeListBlock>()));
        var lastWeek = page.FindComponents<EpisodeListBlock>().Count;

        // Option "2" covers more days than the default week, so the count must grow.
        page.Find("select.e-dropdownlist").Change("2");

        WaitFor(page, () => Assert.True(page.FindComponents<EpisodeListBlock>().Count > lastWeek));
        // No episode may be older than 29 days before today.
        Assert.All(page.FindComponents<EpisodeListBlock>(), block => Assert.True(block.Instance.Episode.EpisodeDate > DateTime.Today.AddDays(-29)));
    }

    [Fact]
    public void OnThisDayListsEpisodesFromThisDayInEarlierYears()
    {
        var page = Open("/episodes/on-this-day");

        WaitFor(page, () => Assert.NotEmpty(page.FindComponents<EpisodeListBlock>()));
        Assert.All(page.FindComponents<EpisodeListBlock>(), block =>
        {
            var date = block.Instance.Episode.EpisodeDate;
            // Month and day are compared together as one pair.
            Assert.Equal((DateTime.Today.Month, DateTime.Today.Day), (date.Month, date.Day));
            Assert.True(date.Year < DateTime.Today.Year);
        });
    }

    [Fact]
    public async Task NewsItemPage()
    {
        // The featured list is fetched straight from the API fixture, so the page must show the
        // same headlines. It needs at least two items.
        using var client = new HttpClient { BaseAddress = new Uri(api.Url) };
        var featuredList = (await client.GetFromJsonAsync<List<FeaturedNewsItemDto>>("api/news/featured"))!;
        var featured = featuredList[0];

        var page = Open(featured.PostLink);

        WaitFor(page, () => Assert.Equal(featured.Headline, page.Find(".page h1").TextContent));
        Assert.NotNull(page.Find(".news-header"));

        var next = featuredList[1];
        Navigate(next.PostLink);
        WaitFor(page, () => Assert.Equal(next.Headline, page.Find(".page h1").TextContent));
    }
}
