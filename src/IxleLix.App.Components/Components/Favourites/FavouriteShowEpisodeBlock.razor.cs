/*
 * Holds the episode that a favourites episode block renders; the block has no logic beyond this
 * parameter.
 */
using Microsoft.AspNetCore.Components;
using IxleLix.App.Components.Components.Home;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Favourites;

public partial class FavouriteShowEpisodeBlock : ComponentBase
{
    [Parameter]
    public EpisodeDto Episode { get; set; }
}
