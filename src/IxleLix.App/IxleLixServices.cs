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

        services.AddScoped(_ => new HttpClient { BaseAddress = new Uri(configuration["ApiUrl"]!) });
        services.AddScoped<IChannelDataService, ChannelDataService>();
        services.AddScoped<IEpisodeDataService, EpisodeDataService>();
        services.AddScoped<IFavouritesDataService, FavouritesDataService>();
        services.AddScoped<IHubDataService, HubDataService>();
        services.AddScoped<IImagesDataService, ImagesDataService>();
        services.AddScoped<INewsDataService, NewsDataService>();
        services.AddScoped<IRadioPlayedTracksDataService, RadioPlayedTracksDataService>();
        services.AddScoped<IRadioStationDataService, RadioStationDataService>();
        services.AddScoped<IShowDataService, ShowDataService>();
        services.AddScoped<ISupporterDataService, SupporterDataService>();

        return services;
    }
}
