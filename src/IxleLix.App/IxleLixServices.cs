using Blazored.LocalStorage;
using IxleLix.App.Components.Services;

namespace IxleLix.App;

public static class IxleLixServices
{
    /// <summary>
    /// Registers the services the IxleLix components use, one instance per circuit
    /// </summary>
    public static IServiceCollection AddIxleLixServices(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddBlazoredLocalStorage();
        services.AddLocalization();

        services.AddScoped<PlayerService>();
        services.AddScoped<FavouritesService>();
        services.AddScoped<LiveRadioService>();
        services.AddScoped<TimeZoneService>();
        services.AddScoped<PageBackgroundService>();

        // The data services are typed HTTP clients on ApiUrl: their HttpClient is not disposed with the circuit,
        // which would cancel the requests still under way in its components' event handlers
        void UseApi(HttpClient client) => client.BaseAddress = new Uri(configuration["ApiUrl"]!);
        services.AddHttpClient<IChannelDataService, ChannelDataService>(UseApi);
        services.AddHttpClient<IEpisodeDataService, EpisodeDataService>(UseApi);
        services.AddHttpClient<IFavouritesDataService, FavouritesDataService>(UseApi);
        services.AddHttpClient<IHubDataService, HubDataService>(UseApi);
        services.AddHttpClient<IImagesDataService, ImagesDataService>(UseApi);
        services.AddHttpClient<INewsDataService, NewsDataService>(UseApi);
        services.AddHttpClient<IRadioPlayedTracksDataService, RadioPlayedTracksDataService>(UseApi);
        services.AddHttpClient<IRadioStationDataService, RadioStationDataService>(UseApi);
        services.AddHttpClient<IShowDataService, ShowDataService>(UseApi);
        services.AddHttpClient<ISupporterDataService, SupporterDataService>(UseApi);

        return services;
    }
}
