/*
 * Posts the favourite content ids as a JSON array and reads back their details, throwing
 * HttpRequestException on any non-success status before the body is read.
 */
using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Services;

public class FavouritesDataService(HttpClient httpClient) : IFavouritesDataService
{
    public async Task<List<FavouriteDto>> GetFavouritesListAsync(List<string> favouriteContentIds)
    {
        using var response = await httpClient.PostAsJsonAsync("api/favourites", favouriteContentIds);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<List<FavouriteDto>>())!;
    }
}
