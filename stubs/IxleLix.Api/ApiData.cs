// Part of the stand-in for the IxleLix API server (the real one is not available); see Program.cs.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Channels;
using IxleLix.Shared.DataTransferObjects.Episodes;
using IxleLix.Shared.DataTransferObjects.Favourites;
using IxleLix.Shared.DataTransferObjects.Hubs;
using IxleLix.Shared.DataTransferObjects.News;
using IxleLix.Shared.DataTransferObjects.NowPlaying;
using IxleLix.Shared.DataTransferObjects.PlayedTracks;
using IxleLix.Shared.DataTransferObjects.RadioStations;
using IxleLix.Shared.DataTransferObjects.Shows;
using IxleLix.Shared.DataTransferObjects.SocialLinks;
using IxleLix.Shared.DataTransferObjects.SupportLinks;

namespace IxleLix.Api;

// Every answer of the stand-in, computed from the seed, the day it started and the radio state.
// Methods take the base URL ("http://host:port") that seed paths are made absolute with.
// A hub is a channel: same id and slug. Episode ids are derived from "show/episode" slugs.
public sealed class ApiData
{
    private readonly object _sync = new();
    private readonly Seed _seed;
    private readonly DateTime _today;
    private readonly List<EpisodeItem> _episodes;
    private readonly List<StationItem> _stations;
    private readonly Dictionary<Guid, int> _playCounts = [];

    public ApiData(Seed seed, DateTime startUtc)
    {
        _seed = seed;
        _today = startUtc.Date;
        _episodes = seed.Episodes.Select(e => new EpisodeItem(
            IdFor($"episode:{e.Show}/{e.Slug}"),
            e,
            seed.Shows.Single(s => s.Slug == e.Show),
            e.Undated ? DateTime.MinValue
                : (e.YearsAgo is int years ? _today.AddYears(-years) : _today.AddDays(-(e.DaysAgo ?? 0))).AddHours(e.Hour)))
            .ToList();
        _stations = seed.Stations.Select(s => new StationItem(s)).ToList();
        for (var i = 0; i < _stations.Count; i++)
        {
            // Back-fill a week of played tracks for the stations on air: one track every 3 to 4 minutes.
            var step = TimeSpan.FromSeconds(180 + 20 * i);
            for (var t = startUtc.AddDays(-7); _stations[i].OnAir && t <= startUtc; t += step)
            {
                Advance(_stations[i], t);
            }
        }
    }

    // Channels and hubs

    public ChannelsPageDto ChannelsPage(string b) => new()
    {
        ChannelsList = _seed.Channels.Select(c => new ChannelListDto
        {
            ChannelName = c.Name, ChannelSlug = c.Slug, ChannelDescription = c.Description, ImageUrl = Abs(b, c.ImageUrl)
        }).ToList(),
        NoChannelContentList = _seed.Stations.Where(s => ChannelOf(s.Channel) is null)
            .Select(s => new ChannelsPageNoChannelContentDto { ContentType = "radio", PageSlug = s.Slug, ImageUrl = Abs(b, s.ImageUrl), Title = s.Name })
            .Concat(_seed.Shows.Where(s => ChannelOf(s.Channel) is null)
                .Select(s => new ChannelsPageNoChannelContentDto { ContentType = "show", PageSlug = s.Slug, ImageUrl = Abs(b, s.ImageUrl), Title = s.Name }))
            .ToList()
    };

    public ChannelPageDto? ChannelPage(string slug) => ChannelOf(slug) is null ? null : new ChannelPageDto();

    public List<string> ChannelImageUrls(string b) => _seed.Channels.Select(c => Abs(b, c.ImageUrl)).ToList();

    public HubPageDto? HubPage(string slug, string b) => ChannelOf(slug) is not { } channel ? null : new HubPageDto
    {
        HubId = channel.Id,
        HubName = channel.Name,
        HubDescriptionHtml = $"<p>{channel.Description}</p>",
        HubHeaderImageUrl = Abs(b, channel.HeaderImageUrl),
        HubImageUrl = Abs(b, channel.ImageUrl),
        RadioStations = _stations.Where(s => s.Seed.Channel == channel.Slug).Select(s => StationDto(s, b)).ToList(),
        EpisodeYears = Years(_episodes.Where(e => e.Show.Channel == channel.Slug))
    };

    public List<EpisodeDto>? HubEpisodes(Guid hubId, string year, string b) =>
        _seed.Channels.FirstOrDefault(c => c.Id == hubId) is not { } channel
            ? null
            : ForYear(_episodes.Where(e => e.Show.Channel == channel.Slug), year, b);

    public List<string> HeroImages(string b) =>
        _seed.Shows.Select(s => s.ImageUrl).Concat(_seed.Stations.Select(s => s.ImageUrl)).Select(p => Abs(b, p)).ToList();

    // Shows and episodes

    public List<ShowListDto> Shows(string b) => _seed.Shows.OrderBy(s => s.Name).Select(s => new ShowListDto
    {
        ShowId = s.Id,
        ShowTitle = s.Name,
        DisplayShowSlug = s.Slug,
        ShowImageUrl = Abs(b, s.ImageUrl),
        ChannelName = ChannelOf(s.Channel)?.Name ?? "",
        ChannelSlug = ChannelOf(s.Channel)?.Slug ?? "",
        PodcastHasChapters = _episodes.Any(e => e.Show.Slug == s.Slug && e.Seed.Chapters?.Count > 0),
        IsExplicit = s.Explicit
    }).ToList();

    public ShowPageDto? ShowPage(string slug, string b)
    {
        if (_seed.Shows.FirstOrDefault(s => s.Slug == slug) is not { } show)
        {
            return null;
        }

        var episodes = _episodes.Where(e => e.Show.Slug == slug).ToList();
        return new ShowPageDto
        {
            ShowId = show.Id,
            ShowName = show.Name,
            ShowDescription = show.Description,
            ShowImageUrl = Abs(b, show.ImageUrl),
            ShowHeroImageUrl = Abs(b, show.HeroImageUrl),
            PageHeroTextColour = show.HeroTextColour,
            PageHeroOverlayColour = show.HeroOverlayColour,
            ChannelName = ChannelOf(show.Channel)?.Name ?? "",
            ChannelSlug = ChannelOf(show.Channel)?.Slug ?? "",
            PodcastFeedUrl = show.FeedUrl,
            ExternalLinks = ExternalLinks(show, b),
            SocialLinks = SocialLinks(show.Social),
            SupportLinks = SupportLinks(show.Support),
            LatestEpisode = LatestOf(show) is { } latest ? EpisodeDto(latest, b) : null,
            FutureEpisodes = episodes.Where(e => !e.IsPublished).OrderBy(e => e.Date).Select(e => FutureDto(e, b)).ToList(),
            EpisodeYears = Years(episodes)
        };
    }

    public List<EpisodeDto>? ShowEpisodes(Guid showId, string year, string b) =>
        _seed.Shows.FirstOrDefault(s => s.Id == showId) is not { } show
            ? null
            : ForYear(_episodes.Where(e => e.Show.Slug == show.Slug), year, b);

    public EpisodeDto? Episode(Guid id, string b) =>
        _episodes.FirstOrDefault(e => e.Id == id && e.IsPublished) is { } e ? EpisodeDto(e, b) : null;

    public EpisodePageDto? EpisodePage(string showSlug, string episodeSlug, string b)
    {
        if (_episodes.FirstOrDefault(e => e.IsPublished && e.Show.Slug == showSlug && e.Seed.Slug == episodeSlug) is not { } e)
        {
            return null;
        }

        var episode = EpisodeDto(e, b);
        return new EpisodePageDto
        {
            EpisodeId = e.Id,
            EpisodeTitle = episode.EpisodeTitle,
            EpisodeImageUrl = episode.EpisodeImageUrl,
            EpisodeHeroUrl = Abs(b, e.Show.HeroImageUrl),
            EpisodeDescriptionFormattedHtml = $"<p>{episode.EpisodeDescriptionUnformattedHtml}</p>",
            DownloadEpisodeFileUrl = episode.PlayEpisodeUrl + "?download=true",
            EpisodeDateTime = e.Date,
            EpisodeDuration = episode.EpisodeDuration,
            MediaType = episode.MediaType,
            HasChapters = episode.Chapters.Count > 0,
            IsExplicit = episode.Explicit,
            ShowTitle = e.Show.Name,
            ShowSlug = e.Show.Slug,
            ShowImageUrl = episode.ShowImageUrl,
            ShowPageHeroTextColour = e.Show.HeroTextColour,
            ShowPageHeroOverlayColour = e.Show.HeroOverlayColour,
            ShowPodcastFeedUrl = e.Show.FeedUrl,
            ShowEpisodeHero = e.Show.HeroImageUrl.Length > 0,
            ShowCompleteDescription = true,
            Chapters = episode.Chapters,
            HubLinks = episode.HubLinks,
            ShowExternalLinks = ExternalLinks(e.Show, b)
        };
    }

    public List<EpisodeDto> LatestEpisodes(string b) =>
        _episodes.Where(e => e.IsPublished && e.IsDated).OrderByDescending(e => e.Date).Take(12).Select(e => EpisodeDto(e, b)).ToList();

    // Episodes of the last `days` days grouped by show, shows ordered by their newest episode.
    public List<LatestEpisodesDto> LatestEpisodesPage(int days, string b)
    {
        var since = DateTime.UtcNow.AddDays(-days);
        return _episodes.Where(e => e.IsPublished && e.Date >= since)
            .OrderByDescending(e => e.Date)
            .GroupBy(e => e.Show.Slug)
            .Select(g => new LatestEpisodesDto
            {
                ShowTitle = g.First().Show.Name,
                ShowSlug = g.Key,
                ShowImageUrl = Abs(b, g.First().Show.ImageUrl),
                Episodes = g.Select(e => EpisodeDto(e, b)).ToList()
            })
            .ToList();
    }

    public List<EpisodeDto> OnThisDay(int? count, string b)
    {
        var today = DateTime.UtcNow.Date;
        var episodes = _episodes
            .Where(e => e.IsDated && e.Date.Month == today.Month && e.Date.Day == today.Day && e.Date.Year < today.Year)
            .OrderByDescending(e => e.Date)
            .Select(e => EpisodeDto(e, b));
        return (count is int n ? episodes.Take(n) : episodes).ToList();
    }

    public int TotalEpisodes() => _episodes.Count(e => e.IsPublished);

    public int? RequestPlay(Guid id)
    {
        if (!_episodes.Any(e => e.Id == id && e.IsPublished))
        {
            return null;
        }

        lock (_sync)
        {
            return _playCounts[id] = _playCounts.GetValueOrDefault(id) + 1;
        }
    }

    public (TimeSpan Duration, string FileName)? EpisodeAudio(Guid id) =>
        _episodes.FirstOrDefault(e => e.Id == id && e.IsPublished) is { } e
            ? (TimeSpan.FromMinutes(e.Seed.Minutes), $"{e.Show.Slug}-{e.Seed.Slug}.wav")
            : null;

    // Favourites: station ids and show ids (a show resolves to its latest episode), in the order asked.
    public List<FavouriteDto> Favourites(List<string> contentIds, string b)
    {
        var favourites = new List<FavouriteDto>();
        foreach (var id in contentIds.Select(p => Guid.TryParse(p, out var parsed) ? parsed : Guid.Empty).Distinct())
        {
            if (_stations.FirstOrDefault(s => s.Seed.Id == id) is { } station)
            {
                favourites.Add(new FavouriteDto
                {
                    ContentId = id,
                    ContentType = ContentType.RadioStation,
                    ContentImageUrl = Abs(b, station.Seed.ImageUrl),
                    ContentLinkUrl = $"/radio/{station.Seed.Slug}",
                    RadioStation = StationDto(station, b)
                });
            }
            else if (_seed.Shows.FirstOrDefault(s => s.Id == id) is { } show && LatestOf(show) is { } latest)
            {
                favourites.Add(new FavouriteDto
                {
                    ContentId = id,
                    ContentType = ContentType.Episode,
                    ContentImageUrl = Abs(b, show.ImageUrl),
                    ContentLinkUrl = $"/shows/{show.Slug}",
                    Episode = EpisodeDto(latest, b)
                });
            }
        }

        return favourites;
    }

    // News

    public List<FeaturedNewsItemDto> FeaturedNews(string b) => News().Where(n => n.Item.Featured).Select(n => NewsLink(n, b)).ToList();

    public List<FeaturedNewsItemDto> RecentNews(string b) => News().Take(4).Select(n => NewsLink(n, b)).ToList();

    public NewsItemDto? NewsItem(int year, int month, string slug, string b) => News()
        .Where(n => n.Date.Year == year && n.Date.Month == month && n.Item.Slug == slug)
        .Select(n => new NewsItemDto
        {
            Headline = n.Item.Headline, Summary = n.Item.Summary, ImageUrl = Abs(b, n.Item.ImageUrl), PostText = n.Item.Text, PostDateTime = n.Date
        })
        .FirstOrDefault();

    // Supporters

    public List<string> SupporterNames() => _seed.Supporters.ToList();

    public string FooterSupporterNames() => string.Join(", ", _seed.Supporters);

    // Radio

    public List<RadioStationDto> Stations(string b) => _stations.Select(s => StationDto(s, b)).ToList();

    public RadioStationDto? Station(Guid id, string b) =>
        _stations.FirstOrDefault(s => s.Seed.Id == id) is { } station ? StationDto(station, b) : null;

    public List<string> StationImageUrls(string b) => _seed.Stations.Select(s => Abs(b, s.ImageUrl)).ToList();

    public Guid? StationId(string slug) => _seed.Stations.FirstOrDefault(s => s.Slug == slug)?.Id;

    public RadioStationPageDto? StationPage(string slug, string b)
    {
        if (_stations.FirstOrDefault(s => s.Seed.Slug == slug) is not { } station)
        {
            return null;
        }

        var s = station.Seed;
        lock (_sync)
        {
            return new RadioStationPageDto
            {
                StationId = s.Id,
                StationName = s.Name,
                StationDescription = s.Description,
                StationImageUrl = Abs(b, s.ImageUrl),
                StationStreamUrl = Abs(b, $"/audio/stations/{s.Slug}.wav"),
                ChannelName = ChannelOf(s.Channel)?.Name ?? "",
                ChannelSlug = ChannelOf(s.Channel)?.Slug ?? "",
                PageHeroHeaderUrl = Abs(b, s.HeroImageUrl),
                PageHeroTextColour = s.HeroTextColour,
                PageHeroOverlayColour = s.HeroOverlayColour,
                StationOnAir = station.OnAir,
                NowPlaying = NowPlayingDto(station, b),
                SocialLinks = SocialLinks(s.Social),
                SupportLinks = SupportLinks(s.Support)
            };
        }
    }

    // The last `count` played tracks, or those played between from and to; newest first, grouped consecutively by show.
    public List<RadioPlayedTracksDto>? PlayedTracks(Guid stationId, int? count, DateTimeOffset? from, DateTimeOffset? to, int utcOffset, string b)
    {
        if (_stations.FirstOrDefault(s => s.Seed.Id == stationId) is not { } station)
        {
            return null;
        }

        List<Played> played;
        lock (_sync)
        {
            played = count is int n
                ? station.History.TakeLast(Math.Max(n, 0)).Reverse().ToList()
                : station.History.Where(p => p.Utc >= from!.Value.UtcDateTime && p.Utc <= to!.Value.UtcDateTime).Reverse().ToList();
        }

        var groups = new List<RadioPlayedTracksDto>();
        foreach (var p in played)
        {
            var showTitle = p.Show?.Title ?? "";
            if (groups.Count == 0 || groups[^1].ShowTitle != showTitle)
            {
                groups.Add(new RadioPlayedTracksDto { ShowTitle = showTitle, ShowImageUrl = p.Show is null ? "" : Abs(b, p.Show.ImageUrl) });
            }

            groups[^1].Tracks.Add(new RadioPlayedTrackDto
            {
                Title = p.Track.Title,
                TrackTitle = p.Track.TrackTitle,
                Artist = p.Track.Artist,
                Album = p.Track.Album,
                ImageUrl = TrackImage(station.Seed, p.Track, b),
                RequestedBy = p.Track.RequestedBy,
                DateTimeParsedLocal = DateTime.SpecifyKind(p.Utc.AddMinutes(utcOffset), DateTimeKind.Unspecified)
            });
        }

        return groups;
    }

    // Moves each station on air to its next track, records it as played and returns what now plays.
    public List<RadioNowPlayingDto> AdvanceOnAirStations(string b)
    {
        lock (_sync)
        {
            var now = DateTime.UtcNow;
            return _stations.Where(s => s.OnAir).Select(s =>
            {
                Advance(s, now);
                return NowPlayingDto(s, b)!;
            }).ToList();
        }
    }

    public RadioStationDto? SetOnAir(string slug, bool onAir, string b)
    {
        if (_stations.FirstOrDefault(s => s.Seed.Slug == slug) is not { } station)
        {
            return null;
        }

        lock (_sync)
        {
            if (onAir && !station.OnAir)
            {
                Advance(station, DateTime.UtcNow);
            }

            station.OnAir = onAir;
            return StationDto(station, b);
        }
    }

    private RadioStationDto StationDto(StationItem station, string b)
    {
        var s = station.Seed;
        lock (_sync)
        {
            var now = NowPlayingDto(station, b);
            return new RadioStationDto
            {
                Id = s.Id,
                Name = s.Name,
                Slug = s.Slug,
                StreamUrl = Abs(b, $"/audio/stations/{s.Slug}.wav"),
                ChannelName = ChannelOf(s.Channel)?.Name ?? "",
                ChannelSlug = ChannelOf(s.Channel)?.Slug ?? "",
                StationImageUrl = Abs(b, s.ImageUrl),
                StationShowImageUrl = now?.ShowImageUrl is { Length: > 0 } showImage ? showImage : Abs(b, s.ImageUrl),
                OnAir = station.OnAir,
                NowPlayingShowId = now?.ShowId,
                NowPlayingShowTitle = now?.ShowTitle ?? "",
                NowPlayingShowImageUrl = now?.ShowImageUrl ?? "",
                NowPlayingArtist = now?.Artist ?? "",
                NowPlayingTitle = now?.Title ?? "",
                NowPlayingAlbum = now?.Album ?? "",
                NowPlayingTrackTitle = now?.TrackTitle ?? "",
                NowPlayingTrackImageUrl = now?.TrackImageUrl ?? "",
                NowPlayingRequestedBy = now?.RequestedBy ?? ""
            };
        }
    }

    // What a station plays now: its last played track; null when off air. Caller holds _sync.
    private RadioNowPlayingDto? NowPlayingDto(StationItem station, string b)
    {
        if (!station.OnAir || station.History.Count == 0)
        {
            return null;
        }

        var (_, track, show) = station.History[^1];
        return new RadioNowPlayingDto
        {
            StationId = station.Seed.Id,
            StationName = station.Seed.Name,
            StationImageUrl = Abs(b, station.Seed.ImageUrl),
            ShowId = show?.Id,
            ShowTitle = show?.Title ?? "",
            ShowImageUrl = show is null ? "" : Abs(b, show.ImageUrl),
            Artist = track.Artist,
            Title = track.Title,
            Album = track.Album,
            TrackTitle = track.TrackTitle,
            TrackImageUrl = TrackImage(station.Seed, track, b),
            RequestedBy = track.RequestedBy
        };
    }

    // Caller holds _sync (or is the constructor).
    private void Advance(StationItem station, DateTime utc)
    {
        station.TrackIndex = (station.TrackIndex + 1) % station.Seed.Tracks.Count;
        station.History.Add(new Played(utc, station.Seed.Tracks[station.TrackIndex], ShowAt(station.Seed, utc)));
    }

    // The station's show for the UTC hour: a seed show, another named show (no page), or none.
    private RadioShow? ShowAt(SeedStation station, DateTime utc)
    {
        var entry = station.Schedule.Count == 0 ? "" : station.Schedule[utc.Hour % station.Schedule.Count];
        if (entry.Length == 0)
        {
            return null;
        }

        return _seed.Shows.FirstOrDefault(s => s.Slug == entry) is { } show
            ? new RadioShow(show.Id, show.Name, show.ImageUrl)
            : new RadioShow(null, entry, $"/images/radio-shows/{Slugify(entry)}.png");
    }

    // Helpers

    private EpisodeDto EpisodeDto(EpisodeItem e, string b) => new()
    {
        EpisodeId = e.Id,
        EpisodeTitle = e.Seed.Title,
        EpisodeSlug = e.Seed.Slug,
        EpisodeImageUrl = Abs(b, $"/images/episodes/{e.Show.Slug}/{e.Seed.Slug}.png"),
        EpisodeDescriptionUnformattedHtml = Description(e),
        PlayEpisodeUrl = Abs(b, $"/audio/episodes/{e.Id}.wav"),
        ShowId = e.Show.Id,
        ShowName = e.Show.Name,
        ShowSlug = e.Show.Slug,
        ShowImageUrl = Abs(b, e.Show.ImageUrl),
        EpisodeDate = e.Date,
        EpisodeDuration = TimeSpan.FromMinutes(e.Seed.Minutes),
        MediaType = MediaType.Audio,
        ChaptersParsed = e.Seed.Chapters?.Count > 0,
        Explicit = e.Seed.Explicit || e.Show.Explicit,
        HubLinks = ChannelOf(e.Show.Channel) is { } c
            ? [new EpisodeHubLinkDto { HubId = c.Id, HubName = c.Name, HubShortName = c.ShortName, HubSlug = c.Slug }]
            : [],
        Chapters = (e.Seed.Chapters ?? []).Select((c, i) => new EpisodeChapterDto
        {
            ChapterId = i + 1,
            ChapterTitle = c.Title,
            ChapterStartTime = TimeSpan.FromMinutes(c.At),
            TrackRequestedBy = c.RequestedBy,
            IsExplicit = c.Explicit
        }).ToList()
    };

    private FutureEpisodeDto FutureDto(EpisodeItem e, string b)
    {
        var station = _seed.Stations.FirstOrDefault(s => s.Slug == e.Seed.LiveOn);
        return new FutureEpisodeDto
        {
            EpisodeTitle = e.Seed.Title,
            EpisodeDescription = Description(e),
            EpisodeImageUrl = Abs(b, $"/images/episodes/{e.Show.Slug}/{e.Seed.Slug}.png"),
            LiveStationName = station?.Name ?? "",
            LiveStationImageUrl = station is null ? "" : Abs(b, station.ImageUrl),
            EpisodeDateTimeUtc = e.Date,
            IsLive = station is not null
        };
    }

    private static string Description(EpisodeItem e) =>
        e.Seed.Description ?? $"{e.Seed.Title}, an episode of {e.Show.Name}. {e.Show.Description}";

    private EpisodeItem? LatestOf(SeedShow show) =>
        _episodes.Where(e => e.Show.Slug == show.Slug && e.IsPublished).MaxBy(e => e.Date);

    // Published episodes of the year ("unknown" = undated), newest first.
    private List<EpisodeDto> ForYear(IEnumerable<EpisodeItem> episodes, string year, string b) => episodes
        .Where(e => e.IsPublished && string.Equals(e.Year, year, StringComparison.OrdinalIgnoreCase))
        .OrderByDescending(e => e.Date)
        .Select(e => EpisodeDto(e, b))
        .ToList();

    // Years of the published episodes, newest first, then "Unknown" when some are undated.
    private static List<string> Years(IEnumerable<EpisodeItem> episodes)
    {
        var published = episodes.Where(e => e.IsPublished).ToList();
        var years = published.Where(e => e.IsDated).Select(e => e.Date.Year).Distinct().OrderDescending()
            .Select(y => y.ToString(CultureInfo.InvariantCulture)).ToList();
        if (published.Any(e => !e.IsDated))
        {
            years.Add("Unknown");
        }

        return years;
    }

    private List<ShowExternalLinkDto> ExternalLinks(SeedShow show, string b) => (show.ExternalLinks ?? [])
        .Select(l => new ShowExternalLinkDto { PlatformName = l.Platform, LinkUrl = l.Url, IconUrl = Abs(b, l.IconUrl) }).ToList();

    private List<SocialLinkDto> SocialLinks(List<SeedLink>? links) => (links ?? []).Select(l => new SocialLinkDto
    {
        PlatformId = l.PlatformId,
        PlatformName = _seed.SocialPlatforms[l.PlatformId].Name,
        LinkUrl = l.Url,
        FontAwesomeIconName = _seed.SocialPlatforms[l.PlatformId].Icon,
        DisplayText = _seed.SocialPlatforms[l.PlatformId].Name
    }).ToList();

    private List<SupportLinkDto> SupportLinks(List<SeedLink>? links) => (links ?? []).Select(l => new SupportLinkDto
    {
        PlatformId = l.PlatformId,
        PlatformName = _seed.SupportPlatforms[l.PlatformId].Name,
        LinkUrl = l.Url,
        FontAwesomeIconName = _seed.SupportPlatforms[l.PlatformId].Icon
    }).ToList();

    private IEnumerable<(SeedNews Item, DateTime Date)> News() => _seed.News
        .Select(n => (Item: n, Date: _today.AddDays(-n.DaysAgo).AddHours(9)))
        .Where(n => n.Date <= DateTime.UtcNow)
        .OrderByDescending(n => n.Date);

    private static FeaturedNewsItemDto NewsLink((SeedNews Item, DateTime Date) n, string b) => new()
    {
        PostLink = FormattableString.Invariant($"/news/{n.Date.Year}/{n.Date.Month}/{n.Item.Slug}"),
        ImageUrl = Abs(b, n.Item.ImageUrl),
        Headline = n.Item.Headline,
        Summary = n.Item.Summary
    };

    private SeedChannel? ChannelOf(string? slug) => _seed.Channels.FirstOrDefault(c => c.Slug == slug);

    private static string TrackImage(SeedStation station, SeedTrack track, string b) =>
        Abs(b, track.Album.Length == 0 ? station.ImageUrl : $"/images/albums/{Slugify(track.Album)}.png");

    private static string Abs(string b, string path) => path.Length == 0 || path.Contains("://") ? path : b + path;

    private static string Slugify(string text) => Regex.Replace(text.ToLowerInvariant(), "[^a-z0-9]+", "-").Trim('-');

    private static Guid IdFor(string key) => new(MD5.HashData(Encoding.UTF8.GetBytes(key)));

    private sealed record EpisodeItem(Guid Id, SeedEpisode Seed, SeedShow Show, DateTime Date)
    {
        public bool IsDated => Date.Year >= 1990;

        public bool IsPublished => Date <= DateTime.UtcNow;

        public string Year => IsDated ? Date.Year.ToString(CultureInfo.InvariantCulture) : "Unknown";
    }

    private sealed class StationItem(SeedStation seed)
    {
        public SeedStation Seed { get; } = seed;

        public bool OnAir { get; set; } = seed.OnAir;

        public int TrackIndex { get; set; } = -1;

        public List<Played> History { get; } = [];
    }

    private sealed record RadioShow(Guid? Id, string Title, string ImageUrl);

    private sealed record Played(DateTime Utc, SeedTrack Track, RadioShow? Show);
}
