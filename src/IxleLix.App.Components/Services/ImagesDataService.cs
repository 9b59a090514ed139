/*
 * Fetches the hero image URL list as JSON from api/images/hero.
 */
using System.Net.Http.Json;

namespace IxleLix.App.Components.Services;

public class ImagesDataService(HttpClient httpClient) : IImagesDataService
{
    public async Task<List<string>> GetHeroImagesList() =>
        (await httpClient.GetFromJsonAsync<List<string>>("api/images/hero"))!;
}
