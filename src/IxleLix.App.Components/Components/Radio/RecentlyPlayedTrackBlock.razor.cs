/*
 * Holds the parameters for one recently played track and derives the CSS classes for its date and
 * time, adding text-center only when an image URL is present.
 */
using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.Radio;

public partial class RecentlyPlayedTrackBlock
{
    [Parameter]
    public string? Album { get; set; }

    [Parameter]
    public string? Artist { get; set; }

    [Parameter]
    public DateTime DateTimeParsedLocal { get; set; }

    [Parameter]
    public string? ImageUrl { get; set; }

    [Parameter]
    public string? RequestedBy { get; set; }

    [Parameter]
    public bool ShowDate { get; set; }

    /// <summary>
    /// Unlike ShowDate, this is true when the parent leaves it unset.
    /// </summary>
    [Parameter]
    public bool ShowDateTimeColumn { get; set; } = true;

    [Parameter]
    public string Title { get; set; } = null!;

    [Parameter]
    public string? TrackTitle { get; set; }

    private DateTimeOffset _dateTimeParsedLocal;

    private string RecentlyPlayedDateTimeCssClass
    {
        get
        {
            // For example, a null or empty ImageUrl yields "recently-played-datetime
            // text-secondary".
            if (!string.IsNullOrEmpty(ImageUrl))
                return "recently-played-datetime text-center text-secondary";
            else
                return "recently-played-datetime text-secondary";
        }
    }
}
