using Blazored.LocalStorage;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Services;

public class FavouritesService
{
    private readonly ILocalStorageService _localStorageService;

    private const string favouritesLocalStorageKey = "favourites";

    public Action<Guid>? FavouriteRemoved;

    public FavouritesService(ILocalStorageService localStorageService)
    {
        _localStorageService = localStorageService;
    }

    #region Add / Remove Favourites

    /// <summary>
    /// Add favourite content id to user local storage
    /// </summary>
    /// <param name="contentId"></param>
    /// <returns></returns>
    public async Task AddContentIdToFavourites(Guid contentId)
    {
        var favouriteContentIds = await GetFavouriteContentIdsListAsync();
        favouriteContentIds ??= [];

        favouriteContentIds.Add(contentId.ToString());

        await _localStorageService.SetItemAsync(favouritesLocalStorageKey, favouriteContentIds);
    }

    /// <summary>
    /// Get list of favourite content ids from local storage
    /// </summary>
    /// <returns></returns>
    public async Task<List<string>?> GetFavouriteContentIdsListAsync()
    {
        if (!await _localStorageService.ContainKeyAsync(favouritesLocalStorageKey))
        {
            return null;
        }

        var favourites = await _localStorageService.GetItemAsync<List<string>>(favouritesLocalStorageKey);

        return favourites;
    }

    /// <summary>
    /// Check if the specified content is a favourite
    /// </summary>
    /// <param name="contentId"></param>
    /// <returns></returns>
    public async Task<bool> IsContentIdFavouriteAsync(Guid contentId)
    {
        var favouriteContentIds = await GetFavouriteContentIdsListAsync();

        if (favouriteContentIds?.Count is null or 0) return false;

        return favouriteContentIds!.Contains(contentId.ToString());
    }

    /// <summary>
    /// Remove favourite content id from user local storage
    /// </summary>
    /// <param name="contentId"></param>
    /// <returns></returns>
    public async Task RemoveContentIdFromFavouritesAsync(Guid contentId)
    {
        if (!await IsContentIdFavouriteAsync(contentId)) return;

        var favouriteContentIds = (await GetFavouriteContentIdsListAsync())!;

        favouriteContentIds.Remove(contentId.ToString());

        await _localStorageService.SetItemAsync(favouritesLocalStorageKey, favouriteContentIds);

        FavouriteRemoved?.Invoke(contentId);
    }

    /// <summary>
    /// Update local favourites with the specified list of favourites
    /// </summary>
    /// <param name="favourites"></param>
    /// <returns></returns>
    public async Task UpdateFavouritesAsync(List<FavouriteDto> favourites)
    {
        await UpdateFavouritesAsync(favourites.Select(p => p.ContentId));
    }

    /// <summary>
    /// Update local favourites with the specified list of favourites
    /// </summary>
    /// <param name="contentIds"></param>
    /// <returns></returns>
    public async Task UpdateFavouritesAsync(IEnumerable<Guid> contentIds)
    {
        var favouriteContentIds = contentIds.Select(p => p.ToString()).ToList();

        await _localStorageService.SetItemAsync(favouritesLocalStorageKey, favouriteContentIds);
    }

    #endregion

}
