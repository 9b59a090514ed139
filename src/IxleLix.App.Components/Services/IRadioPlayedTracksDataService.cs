/*
 * Async contract listing a station's played tracks, either by record count or between two
 * DateTimeOffsets. Both overloads also take a UTC offset.
 */
using IxleLix.Shared.DataTransferObjects.PlayedTracks;

namespace IxleLix.App.Components.Services;

public interface IRadioPlayedTracksDataService
{
    Task<List<RadioPlayedTracksDto>> GetPlayedTracksList(Guid stationId, int noOfRecords, int utcOffset);
    Task<List<RadioPlayedTracksDto>> GetPlayedTracksList(Guid stationId, DateTimeOffset startDateTime, DateTimeOffset endDateTime, int utcOffset);
}
