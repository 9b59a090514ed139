/*
 * Reads a station's played tracks, either the last few by count or those in a time range, always
 * with a utcOffset query value.
 */
using System.Net.Http.Json;
using IxleLix.Shared.DataTransferObjects.PlayedTracks;

namespace IxleLix.App.Components.Services;

public class RadioPlayedTracksDataService(HttpClient httpClient) : IRadioPlayedTracksDataService
{
    public async Task<List<RadioPlayedTracksDto>> GetPlayedTracksList(Guid stationId, int noOfRecords, int utcOffset) =>
        (await httpClient.GetFromJsonAsync<List<RadioPlayedTracksDto>>(
            FormattableString.Invariant($"api/radio/{stationId}/played?count={noOfRecords}&utcOffset={utcOffset}")))!;

    /// <summary>
    /// Round-trip "o" text contains '+' and ':' in an offset such as +01:00. Escaping turns these
    /// into %2B and %3A, so the '+' is not read back as a space in the query.
    /// </summary>
    public async Task<List<RadioPlayedTracksDto>> GetPlayedTracksList(Guid stationId, DateTimeOffset startDateTime, DateTimeOffset endDateTime, int utcOffset) =>
        (await httpClient.GetFromJsonAsync<List<RadioPlayedTracksDto>>(FormattableString.Invariant(
            $"api/radio/{stationId}/played?from={Uri.EscapeDataString(startDateTime.ToString("o"))}&to={Uri.EscapeDataString(endDateTime.ToString("o"))}&utcOffset={utcOffset}")))!;
}
