/*
 * Async news contract for featured and recent post lists, and one item located by year, month and
 * slug.
 */
using IxleLix.Shared.DataTransferObjects.News;

namespace IxleLix.App.Components.Services;

public interface INewsDataService
{
    Task<List<FeaturedNewsItemDto>> GetFeaturedPosts();
    Task<NewsItemDto> GetNewsItem(int year, int month, string slug);
    Task<List<FeaturedNewsItemDto>> GetRecentNewsPosts();
}
