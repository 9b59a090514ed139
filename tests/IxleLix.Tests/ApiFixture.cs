using IxleLix.Api;
using Microsoft.AspNetCore.Builder;

namespace IxleLix.Tests;

/// <summary>
/// The API stand-in, running in-process on a free loopback port for the whole test run
/// </summary>
public sealed class ApiFixture : IAsyncLifetime
{
    private WebApplication _api = null!;

    public string Url => _api.Urls.First();

    public async Task InitializeAsync()
    {
        _api = ApiHost.Build(["--urls", "http://127.0.0.1:0", "--NowPlayingIntervalSeconds", "1"]);
        await _api.StartAsync();
    }

    public async Task DisposeAsync()
    {
        await _api.StopAsync();
        await _api.DisposeAsync();
    }
}

[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<ApiFixture>;
