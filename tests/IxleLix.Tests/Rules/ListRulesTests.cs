/*
 * Checks track filtering on a radio page and year selection on a show's episode page, retrying
 * each check with WaitFor until the rendered components match.
 */
using IxleLix.App.Components.Components.Radio;
using IxleLix.App.Components.Components.Shows;

namespace IxleLix.Tests.Rules;

public class ListRulesTests(ApiFixture api) : IxleLixTestContext(api)
{
    [Fact]
    public void PlayedTracksFilterByCountOrByDateRange()
    {
        var page = Open("/radio/terra-one");
        WaitFor(page, () => Assert.Equal(10, page.FindComponents<RecentlyPlayedTrackBlock>().Count));
        var filter = page.Find(".my-2 select.e-dropdownlist");

        // Option 1 raises the count from the default 10 tracks to 20.
        filter.Change("1");
        WaitFor(page, () => Assert.Equal(20, page.FindComponents<RecentlyPlayedTrackBlock>().Count));

        // Option 3 switches to a date range, shown as two date-time pickers with the end at index
        // 1.
        filter.Change("3");
        WaitFor(page, () => Assert.Equal(2, page.FindAll("input.e-datetimepicker").Count));
        var to = DateTime.Parse(page.FindAll("input.e-datetimepicker")[1].GetAttribute("value")!);
        // Moving the start to two minutes before the end narrows the range to a few tracks.
        page.FindAll("input.e-datetimepicker")[0].Change(to.AddMinutes(-2).ToString("yyyy-MM-ddTHH:mm"));

        // The upper bound leaves one minute of slack past the end value.
        WaitFor(page, () => Assert.All(page.FindComponents<RecentlyPlayedTrackBlock>(), track =>
            Assert.InRange(track.Instance.DateTimeParsedLocal, to.AddMinutes(-2), to.AddMinutes(1))));
    }

    [Theory]
    [InlineData("/shows/late-and-live/unknown", "Unknown")]
    [InlineData("/shows/late-and-live/2025", "2025")]
    public void EpisodeYearComesFromTheUrl(string url, string year)
    {
        var page = Open(url);

        WaitFor(page, () => Assert.NotEmpty(page.FindComponents<EpisodeListBlock>()));
        var select = page.Find(".year-selector-container select");
        // The select's value is an option index, so the option at that index must read as the year
        // from the URL.
        Assert.Equal(year, select.QuerySelectorAll("option")[int.Parse(select.GetAttribute("value")!)].TextContent);
        // Episodes dated before 1990 count as Unknown, so a 1900 date appears under Unknown.
        Assert.All(page.FindComponents<EpisodeListBlock>(), block =>
            Assert.Equal(year, block.Instance.Episode.EpisodeDate.Year < 1990 ? "Unknown" : block.Instance.Episode.EpisodeDate.Year.ToString()));
    }
}
