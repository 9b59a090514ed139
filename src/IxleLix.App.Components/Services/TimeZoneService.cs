/*
 * Converts UTC times to the user's offset, read once from the browser through JavaScript and
 * cached for both methods.
 */
using Microsoft.JSInterop;

namespace IxleLix.App.Components.Services;

public class TimeZoneService(IJSRuntime jsRuntime)
{
    private readonly IJSRuntime _jsRuntime = jsRuntime;
    /// <summary>
    /// Null until either method first runs; later calls reuse it and skip the browser call.
    /// </summary>
    private TimeSpan? _userOffset;

    public async ValueTask<DateTimeOffset> GetLocalDateTime(DateTime dateTimeUtc)
    {
        if (!_userOffset.HasValue)
        {
            var offsetMinutes = await _jsRuntime.InvokeAsync<int>("getTimezoneOffset");
            // Negated, so a returned -120 becomes +2 hours.
            _userOffset = TimeSpan.FromMinutes(-offsetMinutes);
        }

        // Utc kind makes the DateTimeOffset constructor use offset zero rather than the server's
        // local zone.
        dateTimeUtc = DateTime.SpecifyKind(dateTimeUtc, DateTimeKind.Utc);
        return new DateTimeOffset(dateTimeUtc).ToOffset(_userOffset.Value);
    }

    public async ValueTask<int> GetUtcOffset()
    {
        if (!_userOffset.HasValue)
        {
            var offsetMinutes = await _jsRuntime.InvokeAsync<int>("getTimezoneOffset");
            _userOffset = TimeSpan.FromMinutes(-offsetMinutes);
        }

        return _userOffset is null
            ? 0
            : (int)(_userOffset.Value.TotalMinutes);
    }
}
