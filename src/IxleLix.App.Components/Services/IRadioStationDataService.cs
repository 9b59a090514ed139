/*
 * Async radio station contract that fetches one station by id, all stations, station image URL
 * strings, and a station's page data looked up by slug.
 */
using IxleLix.Shared.DataTransferObjects.RadioStations;

namespace IxleLix.App.Components.Services;

public interface IRadioStationDataService
{
    Task<RadioStationDto> GetRadioStationAsync(Guid stationId);
    Task<List<string>> GetRadioStationImageUrlsListAsync();
    Task<RadioStationPageDto> GetRadioStationPageDataAsync(string stationSlug);
    Task<List<RadioStationDto>> GetRadioStationsListAsync();
}
