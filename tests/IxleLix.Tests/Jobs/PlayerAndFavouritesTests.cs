using System.Text.Json;
using IxleLix.App.Components.Components.Home;
using IxleLix.App.Components.Services;
using Microsoft.Extensions.DependencyInjection;

namespace IxleLix.Tests.Jobs;

/// <summary>
/// The player and favourites, with bUnit's JS interop in the browser's place: the tests check what the
/// components ask of the browser and call back as the player's JS does
/// </summary>
public class PlayerAndFavouritesTests(ApiFixture api) : IxleLixTestContext(api)
{
    /// <summary>
    /// These strings are compared with the stored JSON, so they must stay in the lowercase
    /// hyphenated form that Guid.ToString writes.
    /// </summary>
    private const string TerraOneId = "57a70000-0000-0000-0000-000000000001";
    private const string LateAndLiveId = "5e0e0000-0000-0000-0000-000000000001";

    private List<string> StoredFavourites() => JsonSerializer.Deserialize<List<string>>(LocalStorage["favourites"])!;

    [Fact]
    public async Task StarsAddFavouritesThatTheFavouritesPageListsReordersAndRemoves()
    {
        var page = Open("/radio/terra-one");
        // Clicking inside WaitFor retries until the star has rendered.
        WaitFor(page, () => page.Find(".content-header-image .favourite-icon i").Click());
        Navigate("/shows");
        // Shows are listed alphabetically, so index 2 is Late and Live.
        WaitFor(page, () => page.FindAll(".show-block-image .favourite-icon i")[2].Click());
        // Favourites are stored in the order they were added.
        WaitFor(page, () => Assert.Equal([TerraOneId, LateAndLiveId], StoredFavourites()));

        Navigate("/favourites");
        WaitFor(page, () => Assert.Equal(2, page.FindComponents<FavouriteBlock>().Count));
        Assert.Equal("Terra One", page.FindComponents<FavouriteBlock>()[0].Instance.Favourite!.RadioStation!.Name);

        // This button is pressed before any drag.
        await page.Find("button.e-btn").ClickAsync(new());
        // Dragging the second item onto the first swaps the two in storage.
        await page.FindAll(".sortable-item")[1].DragStartAsync(new());
        await page.FindAll(".sortable-item")[0].DropAsync(new());
        Assert.Equal([LateAndLiveId, TerraOneId], StoredFavourites());

        // Removing a favourite asks confirm first, and answering true lets the removal go ahead.
        JSInterop.Setup<bool>("confirm", _ => true).SetResult(true);
        await page.FindAll(".tp-content-block-closebutton")[0].PointerDownAsync(new());
        Assert.Equal([TerraOneId], StoredFavourites());
        WaitFor(page, () => Assert.Single(page.FindComponents<FavouriteBlock>()));

        // Leaving the page lets go of its handler
        Navigate("/");
        // The handler is only cleared if the page detaches it when it is disposed.
        Assert.Null(Services.GetRequiredService<FavouritesService>().FavouriteRemoved);
    }

    [Fact]
    public async Task PlayAStationFollowItLiveAndStop()
    {
        var page = Open("/radio");
        WaitFor(page, () => page.Find(".radiostation-block .fa-circle-play").Click());

        WaitFor(page, () => Assert.EndsWith("/audio/stations/terra-one.wav", (string)JSInterop.VerifyInvoke("playSource").Arguments[0]!));
        // The playing state comes from the browser, so the test reports it on the renderer's
        // dispatcher, as the player's JS would.
        await page.InvokeAsync(() => PlayerService.SetPlayerState("playing"));
        WaitFor(page, () => Assert.NotNull(page.Find(".bottomplayer-controls .fa-circle-stop")));
        Assert.NotNull(page.Find(".radiostation-block .fa-circle-pause"));

        var track = page.Find(".bottomplayer-nowplaying-tracktitle").TextContent;
        WaitFor(page, () => Assert.NotEqual(track, page.Find(".bottomplayer-nowplaying-tracktitle").TextContent));

        page.Find(".bottomplayer-nowplaying").Click();
        // The class name is compared exactly, so an open player carries no extra class.
        WaitFor(page, () => Assert.Equal("mainplayer", page.Find(".mainplayer").ClassName));
        page.Find(".mainplayer .close-icon i").Click();
        WaitFor(page, () => Assert.Equal("mainplayer closed", page.Find(".mainplayer").ClassName));

        page.Find(".bottomplayer-controls .fa-circle-stop").Click();
        WaitFor(page, () => JSInterop.VerifyInvoke("stop"));
    }

    [Fact]
    public async Task PlayAnEpisodePauseSeekSkipChaptersAndKeepTheVolume()
    {
        var page = Open("/shows/chapter-select/final-fantasy-vi");
        WaitFor(page, () => Assert.Equal(5, page.FindAll(".chapter-block").Count));
        await page.Find(".d-sm-block .episode-image .fa-circle-play").ClickAsync(new());
        // The source goes to the browser right after the now-playing render, in the same turn of the renderer's
        // dispatcher, and no render follows it: wait for that render, then look once the turn is over
        WaitFor(page, () => Assert.Equal("Intro", page.Find(".bottomplayer-nowplaying-tracktitle").TextContent));
        await page.InvokeAsync(() => Assert.EndsWith(".wav", (string)JSInterop.VerifyInvoke("playSource").Arguments[0]!));
        JSInterop.VerifyInvoke("setPlayerMetadata");

        await page.InvokeAsync(() =>
        {
            PlayerService.SetPlayerState("playing");
            // The episode is 1800 seconds long and playback is at 600 seconds, which is 00:10:00
            // and inside the chapter starting at 540.
            PlayerService.UpdateEpisodeNowPlayingDuration(1800);
            PlayerService.UpdateNowPlayingTime(600);
        });
        WaitFor(page, () => Assert.Equal("Terra's Theme", page.Find(".bottomplayer-nowplaying-tracktitle").TextContent));
        Assert.Equal("00:10:00", page.Find(".bottomplayer-timer").TextContent);

        page.Find(".bottomplayer-controls .fa-circle-pause").Click();
        WaitFor(page, () => JSInterop.VerifyInvoke("pause"));

        page.Find("#player-progress-lgscreen").Change("1200");
        WaitFor(page, () => Assert.Equal(1200d, (double)JSInterop.VerifyInvoke("setCurrentTime").Arguments[0]!));

        // From 1200 seconds, the next chapter is Outro at 1620.
        page.Find(".d-lg-block .mainplayer-controls-buttons .fa-forward-step").Click();
        WaitFor(page, () => Assert.Equal("Outro", page.Find(".bottomplayer-nowplaying-tracktitle").TextContent));
        Assert.Equal(1620d, (double)JSInterop.Invocations["setCurrentTime"][^1].Arguments[0]!);

        // The volume is stored as a string and sent to the player as an int.
        page.Find(".d-lg-block .mainplayer-volume input").Change("35");
        WaitFor(page, () => Assert.Equal("35", LocalStorage["playerVolume"]));
        Assert.Equal(35, (int)JSInterop.Invocations["setVolume"][^1].Arguments[0]!);
    }
}
