/*
 * Works out from the current base-relative path whether to show the single-channel header or the
 * channels-list header, on first initialisation and again after every navigation.
 */
using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.Pages;

public class PageHeaderBar : ComponentBase
{
    private bool _showChannelHeader;
    private bool _showChannelsHeader;

    [Inject]
    private NavigationManager NavigationManager {  get; set; }

    protected override void OnInitialized()
    {
        NavigationManager.LocationChanged += (_, _) =>
        {
            SetPageHeader();
        };
        
        SetPageHeader();
    }

    private void SetPageHeader()
    {
        var path = NavigationManager.ToBaseRelativePath(NavigationManager.Uri);

        // For example "channels/abc" sets only the channel flag, while "channels" and "channels/"
        // set only the list flag, so no path sets both.
        _showChannelHeader = path.StartsWith("channels/") && path != "channels/";
        _showChannelsHeader = path is "channels" or "channels/";
        StateHasChanged();
    }
}
