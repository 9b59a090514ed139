// Part of the stand-in for the IxleLix API server (the real one is not available); see Program.cs.
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.SignalR;

namespace IxleLix.Api;

// Clients listen for UpdateRadioNowPlaying(RadioNowPlayingDto) and UpdateRadioOnAir().
public class RadioHub : Hub
{
}

// Every NowPlayingIntervalSeconds (default 5) each station on air moves to its next track,
// which is recorded as played and sent to the hub's clients.
public sealed class NowPlayingTimer(ApiData data, IHubContext<RadioHub> hub, IServer server, IConfiguration configuration) : BackgroundService
{
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(configuration.GetValue("NowPlayingIntervalSeconds", 5.0)));
        while (await timer.WaitForNextTickAsync(stoppingToken))
        {
            foreach (var nowPlaying in data.AdvanceOnAirStations(ApiHost.ServerBase(server)))
            {
                await hub.Clients.All.SendAsync("UpdateRadioNowPlaying", nowPlaying, stoppingToken);
            }
        }
    }
}
