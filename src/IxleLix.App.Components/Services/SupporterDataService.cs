/*
 * Reads supporter names from the API, as a single footer string or as a list.
 */
using System.Net.Http.Json;

namespace IxleLix.App.Components.Services;

public class SupporterDataService(HttpClient httpClient) : ISupporterDataService
{
    /// <summary>
    /// The body must be a quoted JSON string; plain text throws JsonException.
    /// </summary>
    public async Task<string> GetFooterSupporterNames() =>
        (await httpClient.GetFromJsonAsync<string>("api/supporters/footer"))!;

    public async Task<List<string>> GetSupporterNames() =>
        (await httpClient.GetFromJsonAsync<List<string>>("api/supporters"))!;
}
