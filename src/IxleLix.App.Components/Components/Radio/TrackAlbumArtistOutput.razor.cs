/*
 * Carries a track's optional artist and album into the component's markup.
 */
using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.Radio;

public partial class TrackAlbumArtistOutput
{
    [Parameter]
    public string? Artist { get; set; }

    [Parameter]
    public string? Album { get; set; }
}
