using IxleLix.App.Components.Components.Home;

namespace IxleLix.Tests.Jobs;

/// <summary>
/// The site's own pages and the parts of the layout every page shows
/// </summary>
public class SiteTests(ApiFixture api) : IxleLixTestContext(api)
{
    [Fact]
    public void HomeShowsHeaderFavouritesRadioEpisodesAndNews()
    {
        var page = Open("/");

        WaitFor(page, () =>
        {
            // Everything is checked in one wait because each section loads separately.
            Assert.Single(page.FindAll(".header #logo"));
            Assert.NotEmpty(page.FindAll("#hero-imageblocks img"));
            Assert.NotNull(page.Find(".favourites-promo"));
            // Sections are picked by position, so reordering the home page breaks these checks.
            Assert.Contains("Terra One", page.Find(".home-section:nth-child(2)").TextContent);
            Assert.NotEmpty(page.FindAll(".home-section:nth-child(3) .tp-home-block-info"));
            Assert.NotEmpty(page.FindAll(".home-section:nth-child(4) .tp-home-block-info"));
            Assert.NotEmpty(page.FindAll(".news-block a"));
        });

        // Favourite images keep the order they are given in.
        var selection = Render<HomeFavouritesSelection>(p => p.Add(s => s.Favourites, [new() { ContentImageUrl = "/a.png" }, new() { ContentImageUrl = "/b.png" }]));
        Assert.Equal(["/a.png", "/b.png"], selection.FindAll("img").Select(i => i.GetAttribute("src")));
    }

    [Fact]
    public void ChannelsListsChannelsAndTheOtherStationsAndShows()
    {
        var page = Open("/channels");

        WaitFor(page, () =>
        {
            // Channels come first, followed by a station and a show that are not in any channel.
            Assert.Equal(["/channels/terra", "/channels/originals", "/radio/arcade-nights", "/shows/boss-rush"],
                page.FindAll(".channel-block-content").Select(c => c.ParentElement!.GetAttribute("href")));
        });
    }

    [Fact]
    public void RadioListsStationsWithNowPlayingAndOffAir()
    {
        var page = Open("/radio");

        WaitFor(page, () =>
        {
            var stations = page.FindAll(".radiostation-block");
            Assert.Equal(4, stations.Count);
            Assert.Contains("currently off-air", stations.Single(s => s.TextContent.Contains("Terra Chill")).TextContent);
            // The off-air station has no play button, so four stations give three buttons.
            Assert.Equal(3, page.FindAll(".radiostation-block .fa-circle-play").Count);
        });
    }

    [Fact]
    public void ShowsListsShowsWithTotalEpisodeCount()
    {
        var page = Open("/shows");

        WaitFor(page, () =>
        {
            // Shows are sorted by title.
            Assert.Equal(["Boss Rush", "Chapter Select", "Late and Live"], page.FindAll(".show-block-title h3").Select(h => h.TextContent));
            Assert.True(int.Parse(page.Find(".episodecount-block strong").TextContent) > 0);
        });
    }

    [Fact]
    public void AboutRotatesTheChannelImages()
    {
        var page = Open("/about");
        // The second image is the one that rotates.
        string ChannelImage() => page.FindAll(".about-image img")[1].GetAttribute("src")!;

        WaitFor(page, () => Assert.EndsWith("/images/channels/terra.png", ChannelImage()));
        // Each wait holds until the rotation reaches that channel.
        WaitFor(page, () => Assert.EndsWith("/images/channels/originals.png", ChannelImage()));
    }

    [Fact]
    public void SupportListsSupportersAndTheFooterThanksThem()
    {
        var page = Open("/support");

        WaitFor(page, () =>
        {
            Assert.NotEmpty(page.FindAll(".current-supporters li"));
            Assert.StartsWith("Supported by", page.Find(".footer .mt-1 span").TextContent);
        });
    }

    [Fact]
    public async Task HeaderMenuMoreLinksAndMobileNav()
    {
        var page = Open("/shows");

        // No wait is needed here because the header renders on the first render. "> a" keeps the
        // links in the more menu out of the list.
        Assert.Equal(["/", "/channels", "/radio", "/shows"], page.FindAll(".header-menu-links .d-md-block .links > a").Select(a => a.GetAttribute("href")));
        Assert.Contains("active", page.Find(".header-menu-links .d-md-block a.shows").ClassName);

        await page.Find(".header-menu-links .nav-non-link").ClickAsync(new());
        Assert.Equal(2, page.FindAll(".more-links").Count);

        await page.Find(".header-menu-links .hamburger").ClickAsync(new());
        Assert.NotNull(page.Find("#mobile-nav"));
        await page.Find("#mobile-nav a.radio").ClickAsync(new());
        // Choosing a link closes the mobile navigation.
        Assert.Empty(page.FindAll("#mobile-nav"));
    }

    [Fact]
    public void PrototypeEpisodePage()
    {
        var page = Open("/shows/late-and-live/any-episode/base");

        // The show name appears on the first render, with no wait.
        Assert.Contains("Late and Live", page.Find(".page h4").TextContent);
    }
}
