// Part of the stand-in for the IxleLix API server (the real one is not available); see Program.cs.
using System.Text.Json;

namespace IxleLix.Api;

// The shape of seed.json. Dates are offsets from the day the stand-in starts (UTC).
public record Seed(
    Dictionary<int, SeedPlatform> SocialPlatforms,
    Dictionary<int, SeedPlatform> SupportPlatforms,
    List<SeedChannel> Channels,
    List<SeedStation> Stations,
    List<SeedShow> Shows,
    List<SeedEpisode> Episodes,
    List<SeedNews> News,
    List<string> Supporters)
{
    public static Seed Load(string path) =>
        JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web))!;
}

public record SeedPlatform(string Name, string Icon = "");

public record SeedLink(int PlatformId, string Url);

public record SeedExternalLink(string Platform, string Url, string IconUrl);

public record SeedChannel(Guid Id, string Name, string ShortName, string Slug, string Description, string ImageUrl, string HeaderImageUrl);

public record SeedTrack(string Title, string Artist = "", string Album = "", string RequestedBy = "")
{
    public string TrackTitle => Artist.Length == 0 ? Title : $"{Artist} - {Title}";
}

// Schedule: the show on air for each UTC hour, cycling (hour % count): a show slug, another show name, or "" for none.
public record SeedStation(
    Guid Id, string Name, string Slug, string Description, string ImageUrl, string HeroImageUrl,
    string HeroTextColour, string HeroOverlayColour, bool OnAir, List<string> Schedule, List<SeedTrack> Tracks,
    string? Channel = null, List<SeedLink>? Social = null, List<SeedLink>? Support = null);

public record SeedShow(
    Guid Id, string Name, string Slug, string Description, string ImageUrl, string HeroImageUrl,
    string HeroTextColour, string HeroOverlayColour, string FeedUrl, bool Explicit = false, string? Channel = null,
    List<SeedExternalLink>? ExternalLinks = null, List<SeedLink>? Social = null, List<SeedLink>? Support = null);

// Date: today - DaysAgo (negative = future) or today - YearsAgo years, at Hour UTC; Undated = DateTime.MinValue.
public record SeedEpisode(
    string Show, string Slug, string Title, int Minutes, int? DaysAgo = null, int? YearsAgo = null, double Hour = 0,
    bool Undated = false, bool Explicit = false, string? LiveOn = null, string? Description = null, List<SeedChapter>? Chapters = null);

public record SeedChapter(string Title, double At, string RequestedBy = "", bool Explicit = false);

public record SeedNews(string Slug, string Headline, string Summary, string Text, string ImageUrl, int DaysAgo, bool Featured = false);
