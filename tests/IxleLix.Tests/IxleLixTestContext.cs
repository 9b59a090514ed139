using IxleLix.App;
using IxleLix.App.Components.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop.Infrastructure;

namespace IxleLix.Tests;

/// <summary>
/// Opens the app's pages through its router and layout, with the app's own service registration, against the API stand-in.
/// The browser is bUnit's JS interop: local storage is a dictionary, the other browser functions answer defaults.
/// </summary>
[Collection("api")]
public abstract class IxleLixTestContext : BunitContext, IAsyncLifetime
{
    protected readonly Dictionary<string, string> LocalStorage = [];

    protected IxleLixTestContext(ApiFixture api)
    {
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["ApiUrl"] = api.Url, ["HubUrl"] = api.Url + "/" })
            .Build();
        Services.AddSingleton<IConfiguration>(configuration);
        Services.AddIxleLixServices(configuration);

        JSInterop.Mode = JSRuntimeMode.Loose;
        JSInterop.AddInvocationHandler(new BrowserFunction<bool>("localStorage.hasOwnProperty", args => LocalStorage.ContainsKey((string)args[0]!)));
        JSInterop.AddInvocationHandler(new BrowserFunction<string?>("localStorage.getItem", args => LocalStorage.GetValueOrDefault((string)args[0]!)));
        JSInterop.AddInvocationHandler(new BrowserFunction<IJSVoidResult>("localStorage.setItem", args =>
        {
            LocalStorage[(string)args[0]!] = (string)args[1]!;
            return null!;
        }, isVoid: true));
        // Seeking the audio element reports the new time back, as its timeupdate event does
        JSInterop.AddInvocationHandler(new BrowserFunction<IJSVoidResult>("setCurrentTime", args =>
        {
            PlayerService.UpdateNowPlayingTime((double)args[0]!);
            return null!;
        }, isVoid: true));
        JSInterop.Setup<int>("getTimezoneOffset").SetResult(-(int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes);
        JSInterop.Setup<string>("getUserAgent").SetResult("Mozilla/5.0 (X11; Linux x86_64) Chrome/156.0 Safari/537.36");
        JSInterop.SetupModule("./_content/Syncfusion.Blazor/mediaquery.js").Setup<string>("watch", _ => true).SetResult("NotMobile");
    }

    Task IAsyncLifetime.InitializeAsync() => Task.CompletedTask;

    // The circuit's services include IAsyncDisposable ones (LiveRadioService)
    Task IAsyncLifetime.DisposeAsync() => DisposeAsync().AsTask();

    protected PlayerService PlayerService => Services.GetRequiredService<PlayerService>();

    /// <summary>
    /// Opens the URL as the browser does: the app's router picks the page and renders it in MainLayout
    /// </summary>
    protected IRenderedComponent<Routes> Open(string url)
    {
        Services.GetRequiredService<NavigationManager>().NavigateTo(url);
        return Render<Routes>();
    }

    /// <summary>
    /// Follows a link in the page already open
    /// </summary>
    protected void Navigate(string url) => Services.GetRequiredService<NavigationManager>().NavigateTo(url);

    protected static void WaitFor(IRenderedComponent<Routes> page, Action assertion) => page.WaitForAssertion(assertion, TimeSpan.FromSeconds(10));
}
