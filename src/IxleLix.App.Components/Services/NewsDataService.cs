using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.News;

namespace IxleLix.App.Components.Services;

/// <summary>
/// Typed HTTP client for featured news, recent news and single news posts, read as JSON.
/// </summary>
public class NewsDataService(HttpClient httpClient) : INewsDataService
{
    public async Task<List<FeaturedNewsItemDto>> GetFeaturedPosts() =>
        (await httpClient.GetFromJsonAsync<List<FeaturedNewsItemDto>>("api/news/featured"))!;

    /// <summary>
    /// Year and month are formatted invariantly and without padding, so month 3 is sent as 3, not
    /// 03. Only the slug is escaped.
    /// </summary>
    public async Task<NewsItemDto> GetNewsItem(int year, int month, string slug) =>
        (await httpClient.GetFromJsonAsync<NewsItemDto>(
            FormattableString.Invariant($"api/news/{year}/{month}/{Uri.EscapeDataString(slug)}")))!;

    public async Task<List<FeaturedNewsItemDto>> GetRecentNewsPosts() =>
        (await httpClient.GetFromJsonAsync<List<FeaturedNewsItemDto>>("api/news/recent"))!;
}
