/*
 * Picks one of four block components to show a single favourite, choosing by the favourite's
 * content type and by whether the favourites are being edited. Radio stations and episodes each
 * have an edit-mode block and a home-page block. The favourite's matching RadioStation or Episode
 * object is passed straight through as that block's parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Favourites;
using IxleLix.Shared;
using IxleLix.Shared.DataTransferObjects.Favourites;

namespace IxleLix.App.Components.Components.Home;

public class FavouriteBlock : ComponentBase
{
    /// <summary>
    /// Must be set before rendering, because the null-forgiving access in the switch throws if it
    /// is null.
    /// </summary>
    [Parameter] public FavouriteDto? Favourite { get; set; }
    [Parameter] public bool IsEditMode { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Content types other than RadioStation and Episode match no case, so nothing is rendered
        // for them.
        switch (Favourite!.ContentType)
        {
            case ContentType.RadioStation:
                if (IsEditMode)
                {
                    builder.OpenComponent<FavouriteRadioStationBlock>(0);
                    builder.AddComponentParameter(1, "RadioStation", Favourite.RadioStation);
                    builder.AddComponentParameter(2, "NoBottomPadding", true);
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenComponent<HomeRadioStationBlock>(3);
                    builder.AddComponentParameter(4, "RadioStation", Favourite.RadioStation);
                    builder.AddComponentParameter(5, "NoBottomPadding", true);
                    builder.CloseComponent();
                }
                break;

            case ContentType.Episode:
                if (IsEditMode)
                {
                    // Unlike the other three branches, the edit-mode episode block is given no
                    // NoBottomPadding parameter.
                    builder.OpenComponent<FavouriteShowEpisodeBlock>(6);
                    builder.AddComponentParameter(7, "Episode", Favourite.Episode);
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenComponent<HomeEpisodeBlock>(8);
                    builder.AddComponentParameter(9, "Episode", Favourite.Episode);
                    builder.AddComponentParameter(10, "NoBottomPadding", true);
                    builder.CloseComponent();
                }
                break;
        }
    }
}
