/*
 * Typed HTTP client for radio stations: one station by id, one station page by slug, the full list
 * and the image URL list. All four share the api/radio prefix, and only the escaped slug is caller
 * text.
 */
using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Services;

public class RadioStationDataService(HttpClient httpClient) : IRadioStationDataService
{
    /// <summary>
    /// A Guid is formatted as plain hex and hyphens, so it needs no escaping.
    /// </summary>
    public async Task<RadioStationDto> GetRadioStationAsync(Guid stationId) =>
        (await httpClient.GetFromJsonAsync<RadioStationDto>($"api/radio/{stationId}"))!;

    public async Task<List<string>> GetRadioStationImageUrlsListAsync() =>
        (await httpClient.GetFromJsonAsync<List<string>>("api/radio/images"))!;

    public async Task<RadioStationPageDto> GetRadioStationPageDataAsync(string stationSlug) =>
        (await httpClient.GetFromJsonAsync<RadioStationPageDto>($"api/radio/{Uri.EscapeDataString(stationSlug)}"))!;

    public async Task<List<RadioStationDto>> GetRadioStationsListAsync() =>
        (await httpClient.GetFromJsonAsync<List<RadioStationDto>>("api/radio"))!;
}
