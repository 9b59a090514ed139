using IxleLix.Shared.DataTransferObjects.PlayedTracks;

namespace IxleLix.App.Components.Services;

public interface IRadioPlayedTracksDataService
{
    Task<List<RadioPlayedTracksDto>> GetPlayedTracksList(Guid stationId, int count, int utcOffset);
    Task<List<RadioPlayedTracksDto>> GetPlayedTracksList(Guid stationId, DateTimeOffset dateTimeFrom, DateTimeOffset dateTimeTo, int utcOffset);
}
