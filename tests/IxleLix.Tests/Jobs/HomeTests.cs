using IxleLix.App.Components.Pages;

namespace IxleLix.Tests.Jobs;

public class HomeTests(ApiFixture api) : IxleLixTestContext(api)
{
    [Fact]
    public void J1_HomeShowsHeaderRadioEpisodesAndNews()
    {
        var page = RenderPage<HomePage>();

        WaitFor(page, () =>
        {
            Assert.NotEmpty(page.FindAll("#logo img"));
            Assert.NotEmpty(page.FindAll("#hero-imageblocks img"));
            Assert.Contains("terra-one", page.Markup);
            Assert.NotEmpty(page.FindAll(".news-block"));
        });
    }
}
