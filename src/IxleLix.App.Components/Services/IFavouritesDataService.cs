/*
 * Async contract turning a list of favourite content ids into favourite DTOs.
 */
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Services;

public interface IFavouritesDataService
{
    Task<List<FavouriteDto>> GetFavouritesListAsync(List<string> favouriteContentIds);
}
