namespace IxleLix.Tests.Jobs;

public class AccessTests(ApiFixture api) : IxleLixTestContext(api)
{
    [Fact]
    public void StagingHostShowsThePasswordFormInsteadOfThePage()
    {
        var page = Open("https://staging.webapp.example/shows");

        Assert.Empty(page.FindAll(".shows-header"));
        page.Find(".enter-password-form input").Change("not the password");
        page.Find(".enter-password-form button").Click();

        Assert.Empty(page.FindAll(".shows-header"));
        Assert.Equal("", page.Find(".enter-password-form input").GetAttribute("value"));
    }
}
