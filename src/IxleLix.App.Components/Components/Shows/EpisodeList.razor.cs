/*
 * Renders a show's or hub's episode section: an optional block of future episodes with the
 * viewer's UTC offset, then a year dropdown and the episodes for the selected year. On
 * initialization it gets the UTC offset, picks a starting year and loads that year's episodes.
 * Picking a year stores it and rewrites the browser URL, while the dropdown's ValueChange event
 * reloads the list. The data service used depends on which of ShowId or HubId is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Syncfusion.Blazor.DropDowns;
using IxleLix.App.Components.Components.Layout;
using IxleLix.App.Components.Services;
using IxleLix.Shared.DataTransferObjects.Episodes;

namespace IxleLix.App.Components.Components.Shows;

public class EpisodeList : ComponentBase
{
    [Inject] private TimeZoneService TimeZoneService { get; set; }
    [Inject] private IShowDataService ShowDataService { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private IHubDataService HubDataService { get; set; }

    [Parameter] public string DefaultYear { get; set; }
    [Parameter] [EditorRequired] public List<string> Years { get; set; }
    [Parameter] public List<FutureEpisodeDto> FutureEpisodes { get; set; }
    [Parameter] public System.Guid ShowId { get; set; }
    [Parameter] public System.Guid HubId { get; set; }

    private List<EpisodeDto> _episodesList;
    private bool _isLoading;
    private string _selectedYear;
    private int _utcOffset;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The future-episodes block is drawn only when the list is non-null and has at least one
        // item.
        if (FutureEpisodes?.Any() == true)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "future-episodes");
            builder.AddMarkupContent(2, "<div class=\"d-flex\"><h2><i class=\"fa fa-clock-rotate-left me-3\"></i> <span>Future Episodes</span></h2></div>");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "mt-2 mb-3");
            builder.OpenComponent<DisplayTimeZone>(5);
            builder.AddComponentParameter(6, "UtcOffset", _utcOffset);
            builder.CloseComponent();
            builder.CloseElement();
            foreach (var futureEpisode in FutureEpisodes)
            {
                builder.OpenComponent<FutureEpisodeListBlock>(7);
                builder.AddComponentParameter(8, "FutureEpisode", futureEpisode);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        // Years must be non-null. When it is empty, rendering stops after the future-episodes
        // block, so no dropdown or episode list appears.
        if (Years.Count == 0)
        {
            return;
        }

        builder.AddMarkupContent(9, "<div class=\"d-flex\"><h2><i class=\"fa fa-list me-3\"></i> <span>Episodes</span></h2></div>");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "year-selector-container");
        builder.AddMarkupContent(12, "<div class=\"year-selector-title\">Episodes from</div>");
        builder.OpenElement(13, "div");
        builder.OpenComponent<SfDropDownList<string, string>>(14);
        builder.AddComponentParameter(15, "DataSource", Years);
        builder.AddComponentParameter(16, "Value", _selectedYear);
        // This callback only stores the year and updates the URL. Loading the episodes for that
        // year is done by the ValueChange handler below.
        builder.AddComponentParameter(17, "ValueChanged", EventCallback.Factory.Create<string>(this, async value =>
        {
            _selectedYear = value;
            await UpdateShowPageUrl();
        }));
        // ValueExpression is passed together with Value and ValueChanged, the same three
        // parameters that two-way binding supplies.
        builder.AddComponentParameter(18, "ValueExpression", (Expression<Func<string>>)(() => _selectedYear));
        builder.AddComponentParameter(19, "ChildContent", (RenderFragment)(eventsBuilder =>
        {
            eventsBuilder.OpenComponent<DropDownListEvents<string, string>>(0);
            eventsBuilder.AddComponentParameter(1, "ValueChange",
                EventCallback.Factory.Create<ChangeEventArgs<string, string>>(this, GetEpisodesForSelectedYear));
            eventsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(20, "<hr>");

        // While a load is running, a skeleton takes the place of the list, and the early return
        // keeps any older episodes from being shown.
        if (_isLoading)
        {
            builder.OpenComponent<EpisodeListBlockSkeleton>(21);
            builder.CloseComponent();

            return;
        }

        if (_episodesList?.Any() == true)
        {
            foreach (var episode in _episodesList)
            {
                builder.OpenComponent<EpisodeListBlock>(22);
                builder.AddComponentParameter(23, "Episode", episode);
                builder.AddComponentParameter(24, "HubId", HubId);
                builder.CloseComponent();
            }
        }
    }

    protected override async Task OnInitializedAsync()
    {
        _utcOffset = await TimeZoneService.GetUtcOffset();

        if (Years.Count == 0)
        {
            return;
        }

        // The ternary binds looser than ??. So "unknown" becomes "Unknown", null falls back to the
        // first entry in Years, and any other value is used as given.
        _selectedYear = DefaultYear == "unknown" ? "Unknown" : DefaultYear ?? Years.First();
        await GetEpisodesForSelectedYear();
    }

    private async Task GetEpisodesForSelectedYear()
    {
        // The flag is set before the await, so a render that happens while the request is pending
        // shows the skeleton.
        _isLoading = true;

        // ShowId takes precedence over HubId. If both are default, the list keeps its previous
        // contents. The year is lowercased for the request.
        if (ShowId != default)
        {
            _episodesList = await ShowDataService.GetShowEpisodesListAsync(ShowId,
                _selectedYear.ToLower());
        }
        else if (HubId != default)
        { 
            _episodesList = await HubDataService.GetHubEpisodesListAsync(HubId, _selectedYear.ToLower());
        }

        _isLoading = false;
    }

    private async Task UpdateShowPageUrl()
    {
        string currentPageUri = NavigationManager.Uri;
        
        // Removing a trailing slash makes the last split segment the final path part, not an empty
        // string.
        if (currentPageUri.EndsWith("/"))
        {
            currentPageUri = currentPageUri.TrimEnd('/');
        }
        
        string[] splitCurrentPageUri = currentPageUri.Split('/');
        
        string uri = currentPageUri;

        // Example: ".../abc/2023" ends in "2023", which is in Years, so that segment is cut off,
        // leaving ".../abc/". Choosing "2022" then gives ".../abc/2022". If the last segment is
        // not a year, the year is appended to it instead.
        if (Years.Any(p => p.ToString().ToLower() == splitCurrentPageUri[^1].ToLower()))
        {
            uri = currentPageUri.Remove(currentPageUri.Length - splitCurrentPageUri[^1].Length);
        }

        if (uri.EndsWith("/"))
        {
            uri = uri.TrimEnd('/');
        }

        uri = $"{uri}/{_selectedYear.ToLower()}";

        // history.pushState changes the address bar and adds a history entry without a
        // NavigationManager navigation.
        await JsRuntime.InvokeVoidAsync("history.pushState", null, "", uri);
    }
}
