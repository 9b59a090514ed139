/*
 * Tests favourites against the local storage key favourites, which holds ids as a JSON list of
 * strings in display order. The first test calls the service directly to add, remove and reorder.
 * The second drags items on the favourites page and reads the same key to see the new order.
 */
using System.Text.Json;
using IxleLix.App.Components.Components.Home;
using IxleLix.App.Components.Services;
using Microsoft.Extensions.DependencyInjection;

namespace IxleLix.Tests.Rules;

public class FavouritesRulesTests(ApiFixture api) : IxleLixTestContext(api)
{
    /// <summary>
    /// Fixed ids let stored strings be compared with Guid.ToString output.
    /// </summary>
    private static readonly Guid A = Guid.Parse("57a70000-0000-0000-0000-000000000001");
    private static readonly Guid B = Guid.Parse("57a70000-0000-0000-0000-000000000003");
    private static readonly Guid C = Guid.Parse("5e0e0000-0000-0000-0000-000000000002");

    /// <summary>
    /// Callers use this only after the key has been written.
    /// </summary>
    private List<string> Stored() => JsonSerializer.Deserialize<List<string>>(LocalStorage["favourites"])!;

    [Fact]
    public async Task AddRemoveAndUpdateKeepTheStoredOrder()
    {
        var favourites = Services.GetRequiredService<FavouritesService>();
        var removed = new List<Guid>();
        favourites.FavouriteRemoved += removed.Add;

        Assert.False(await favourites.IsContentIdFavouriteAsync(A));
        await favourites.AddContentIdToFavourites(A);
        await favourites.AddContentIdToFavourites(B);
        await favourites.AddContentIdToFavourites(C);
        Assert.True(await favourites.IsContentIdFavouriteAsync(B));

        await favourites.RemoveContentIdFromFavouritesAsync(B);
        // Removing B a second time leaves the list as it is and, as the single entry in removed
        // shows, raises FavouriteRemoved only once.
        await favourites.RemoveContentIdFromFavouritesAsync(B);
        Assert.Equal([A.ToString(), C.ToString()], Stored());
        Assert.Equal([B], removed);

        await favourites.UpdateFavouritesAsync([C, A]);
        Assert.Equal([C.ToString(), A.ToString()], Stored());
    }

    [Fact]
    public async Task DraggingMovesAFavouriteToTheDropPositionAndDroppingOnItselfChangesNothing()
    {
        LocalStorage["favourites"] = JsonSerializer.Serialize(new[] { A, B, C });
        var page = Open("/favourites");
        WaitFor(page, () => Assert.Equal(3, page.FindComponents<FavouriteBlock>().Count));
        await page.Find("button.e-btn").ClickAsync(new());

        await page.FindAll(".sortable-item")[1].DragStartAsync(new());
        // Dropping an item on its own position leaves A, B, C stored unchanged.
        await page.FindAll(".sortable-item")[1].DropAsync(new());
        Assert.Equal([A.ToString(), B.ToString(), C.ToString()], Stored());

        await page.FindAll(".sortable-item")[0].DragStartAsync(new());
        await page.FindAll(".sortable-item")[2].DropAsync(new());
        // Dragging A from index 0 onto index 2 moves it to the end and shifts B and C up one
        // place.
        Assert.Equal([B.ToString(), C.ToString(), A.ToString()], Stored());
        // The rendered blocks follow the new order too, so the second block is now C.
        Assert.Equal(C, page.FindComponents<FavouriteBlock>()[1].Instance.Favourite!.ContentId);
    }
}
