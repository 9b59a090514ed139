/*
 * Async contract returning a list of hero image strings.
 */
namespace IxleLix.App.Components.Services;

public interface IImagesDataService
{
    Task<List<string>> GetHeroImagesList();
}
