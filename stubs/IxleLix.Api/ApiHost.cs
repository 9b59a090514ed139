// Part of the stand-in for the IxleLix API server (the real one is not available); see Program.cs.
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.SignalR;

namespace IxleLix.Api;

// Builds the stand-in API. Settings: the usual ASP.NET Core ones (--urls; the default
// http://127.0.0.1:5180 is in Properties/launchSettings.json) and NowPlayingIntervalSeconds (default 5).
public static class ApiHost
{
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddCors();
        builder.Services.AddSignalR();
        builder.Services.AddSingleton(new ApiData(Seed.Load(Path.Combine(AppContext.BaseDirectory, "seed.json")), DateTime.UtcNow));
        builder.Services.AddHostedService<NowPlayingTimer>();

        var app = builder.Build();
        app.UseCors(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod());
        MapApi(app.MapGroup("/api"), app.Services.GetRequiredService<ApiData>());
        MapMedia(app, app.Services.GetRequiredService<ApiData>());
        app.MapHub<RadioHub>("/hubs/radio");
        return app;
    }

    private static void MapApi(RouteGroupBuilder api, ApiData data)
    {
        api.MapGet("/channels", (HttpRequest r) => data.ChannelsPage(Base(r)));
        api.MapGet("/channels/images", (HttpRequest r) => data.ChannelImageUrls(Base(r)));
        api.MapGet("/channels/{slug}", (string slug) => Found(data.ChannelPage(slug)));

        api.MapGet("/hubs/{slug}", (string slug, HttpRequest r) => Found(data.HubPage(slug, Base(r))));
        api.MapGet("/hubs/{hubId:guid}/episodes", (Guid hubId, string year, HttpRequest r) => Found(data.HubEpisodes(hubId, year, Base(r))));

        api.MapGet("/episodes/latest", (HttpRequest r) => data.LatestEpisodes(Base(r)));
        api.MapGet("/episodes/latest/{days:int}", (int days, HttpRequest r) => data.LatestEpisodesPage(days, Base(r)));
        api.MapGet("/episodes/on-this-day", (int? count, HttpRequest r) => data.OnThisDay(count, Base(r)));
        api.MapGet("/episodes/count", () => data.TotalEpisodes());
        api.MapGet("/episodes/{id:guid}", (Guid id, HttpRequest r) => Found(data.Episode(id, Base(r))));
        api.MapPost("/episodes/{id:guid}/play", (Guid id) => Found(data.RequestPlay(id)));

        api.MapPost("/favourites", (List<string> contentIds, HttpRequest r) => data.Favourites(contentIds, Base(r)));

        api.MapGet("/images/hero", (HttpRequest r) => data.HeroImages(Base(r)));

        api.MapGet("/news/featured", (HttpRequest r) => data.FeaturedNews(Base(r)));
        api.MapGet("/news/recent", (HttpRequest r) => data.RecentNews(Base(r)));
        api.MapGet("/news/{year:int}/{month:int}/{slug}", (int year, int month, string slug, HttpRequest r) =>
            Found(data.NewsItem(year, month, slug, Base(r))));

        api.MapGet("/radio", (HttpRequest r) => data.Stations(Base(r)));
        api.MapGet("/radio/images", (HttpRequest r) => data.StationImageUrls(Base(r)));
        api.MapGet("/radio/{id:guid}", (Guid id, HttpRequest r) => Found(data.Station(id, Base(r))));
        api.MapGet("/radio/{slug}", (string slug, HttpRequest r) => Found(data.StationPage(slug, Base(r))));
        api.MapGet("/radio/{id:guid}/played", (Guid id, int? count, DateTimeOffset? from, DateTimeOffset? to, int? utcOffset, HttpRequest r) =>
            count is null && (from is null || to is null)
                ? Results.BadRequest("Give count, or from and to.")
                : Found(data.PlayedTracks(id, count, from, to, utcOffset ?? 0, Base(r))));
        // Stand-in control: switch a station on or off air, and tell the hub's clients.
        api.MapPost("/radio/{slug}/onair/{onAir:bool}", async (string slug, bool onAir, HttpRequest r, IHubContext<RadioHub> hub) =>
        {
            var station = data.SetOnAir(slug, onAir, Base(r));
            if (station is null)
            {
                return Results.NotFound();
            }

            await hub.Clients.All.SendAsync("UpdateRadioOnAir");
            return Results.Json(station);
        });

        api.MapGet("/shows", (HttpRequest r) => data.Shows(Base(r)));
        api.MapGet("/shows/{slug}", (string slug, HttpRequest r) => Found(data.ShowPage(slug, Base(r))));
        api.MapGet("/shows/{showId:guid}/episodes", (Guid showId, string year, HttpRequest r) => Found(data.ShowEpisodes(showId, year, Base(r))));
        api.MapGet("/shows/{showSlug}/episodes/{episodeSlug}", (string showSlug, string episodeSlug, HttpRequest r) =>
            Found(data.EpisodePage(showSlug, episodeSlug, Base(r))));

        api.MapGet("/supporters", () => data.SupporterNames());
        api.MapGet("/supporters/footer", () => Results.Json(data.FooterSupporterNames()));
    }

    private static void MapMedia(WebApplication app, ApiData data)
    {
        app.MapGet("/images/{**path}", (HttpRequest r) => Results.Text(Media.PlaceholderSvg(r.Path + r.QueryString), "image/svg+xml"));

        app.MapGet("/audio/stations/{slug}.wav", (string slug) => data.StationId(slug) is Guid id
            ? Results.File(new WavStream(TimeSpan.FromHours(6), Media.ToneFor(id)), "audio/wav", enableRangeProcessing: true)
            : Results.NotFound());

        app.MapGet("/audio/episodes/{id:guid}.wav", (Guid id, bool? download) => data.EpisodeAudio(id) is { } audio
            ? Results.File(new WavStream(audio.Duration, Media.ToneFor(id)), "audio/wav",
                download == true ? audio.FileName : null, enableRangeProcessing: true)
            : Results.NotFound());
    }

    // The base URL of the request, so image and audio URLs point back at this stand-in.
    private static string Base(HttpRequest request) => $"{request.Scheme}://{request.Host}";

    // The base URL for messages sent outside a request (the hub): the first address listened on.
    internal static string ServerBase(IServer server) =>
        (server.Features.Get<IServerAddressesFeature>()?.Addresses.FirstOrDefault() ?? "http://127.0.0.1:5180")
            .Replace("://*", "://127.0.0.1").Replace("://+", "://127.0.0.1")
            .Replace("://0.0.0.0", "://127.0.0.1").Replace("://[::]", "://127.0.0.1")
            .TrimEnd('/');

    private static IResult Found(object? value) => value is null ? Results.NotFound() : Results.Json(value);
}
