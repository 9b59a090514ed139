/*
 * Tests chapter navigation and stored volume in the player service. Each chapter test sets
 * NowPlaying by hand to a three-chapter episode, then reads which seek positions the service sent
 * through the setCurrentTime JS call.
 */
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Player;

namespace IxleLix.Tests.Rules;

public class PlayerRulesTests(ApiFixture api) : IxleLixTestContext(api)
{
    /// <summary>
    /// Chapters start at 0, 120 and 540 seconds.
    /// </summary>
    private static readonly List<EpisodeChapterDto> Chapters =
    [
        new() { ChapterId = 1, ChapterTitle = "Intro", ChapterStartTime = TimeSpan.Zero },
        new() { ChapterId = 2, ChapterTitle = "Omen", ChapterStartTime = TimeSpan.FromSeconds(120) },
        new() { ChapterId = 3, ChapterTitle = "Outro", ChapterStartTime = TimeSpan.FromSeconds(540) },
    ];

    private void PlayingAt(int chapterId, double seconds) => PlayerService.NowPlaying = new PlayerNowPlaying
    {
        MediaType = MediaType.Episode,
        EpisodeChapters = Chapters,
        ChapterId = chapterId,
        CurrentTime = TimeSpan.FromSeconds(seconds),
    };

    /// <summary>
    /// Each call's first argument is the target position in seconds.
    /// </summary>
    private List<double> Seeks() => JSInterop.Invocations["setCurrentTime"].Select(i => (double)i.Arguments[0]!).ToList();

    [Fact]
    public async Task PreviousAndNextChapterStopAtTheEnds()
    {
        PlayingAt(1, 1);
        Assert.True(PlayerService.NowPlaying!.IsFirstChapter);
        await PlayerService.PlayPreviousChapter();

        PlayingAt(3, 600);
        Assert.True(PlayerService.NowPlaying!.IsLastChapter);
        await PlayerService.PlayNextChapter();

        // At either end the call does nothing, so no seek is sent.
        Assert.Empty(Seeks());
    }

    [Fact]
    public async Task PreviousChapterRestartsTheCurrentChapterAfterItsFirstTwoSeconds()
    {
        // At 125 s, five seconds into chapter 2, previous restarts it at 120; at 121 s, one second
        // in, it goes back to chapter 1 at 0; next from 130 s seeks to 540.
        PlayingAt(2, 125);
        await PlayerService.PlayPreviousChapter();
        PlayingAt(2, 121);
        await PlayerService.PlayPreviousChapter();
        PlayingAt(2, 130);
        await PlayerService.PlayNextChapter();

        Assert.Equal([120d, 0d, 540d], Seeks());
        Assert.Equal("Outro", PlayerService.NowPlaying!.ChapterTitle);
    }

    [Theory]
    [InlineData(null, "100")]
    [InlineData("150", "100")]
    [InlineData("-5", "0")]
    [InlineData("35", "35")]
    public async Task StoredVolumeIsReadBackWithinZeroToOneHundred(string? stored, string expected)
    {
        // Null leaves the key unset, which reads back as 100; other values are clamped, so 150
        // gives 100 and -5 gives 0.
        if (stored is not null)
        {
            LocalStorage["playerVolume"] = stored;
        }

        Assert.Equal(expected, await PlayerService.GetPlayerVolume());
    }
}
