namespace IxleLix.Tests.Jobs;

public class AccessTests(ApiFixture api) : IxleLixTestContext(api)
{
    [Fact]
    public async Task StagingHostShowsThePasswordFormInsteadOfThePage()
    {
        var page = Open("https://staging.webapp.example/shows");

        Assert.Empty(page.FindAll(".shows-header"));
        await page.Find(".enter-password-form input").ChangeAsync("not the password");
        await page.Find(".enter-password-form button").ClickAsync(new());

        Assert.Empty(page.FindAll(".shows-header"));
        Assert.Equal("", page.Find(".enter-password-form input").GetAttribute("value"));
    }
}
