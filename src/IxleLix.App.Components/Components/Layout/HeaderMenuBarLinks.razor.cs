/*
 * Renders the main navigation links Home, Channels, Radio and Shows, plus a More control that
 * reveals HeaderMenuBarMoreLinks. On md and wider screens the More panel exists only while
 * _showMoreLinks is true, and the More control toggles it. Below md the panel is always rendered
 * under the main links, and the More control is hidden. The child panel asks for closing through
 * OnShowMoreLinksUpdated, and each main link clears the flag on click, so any navigation from here
 * collapses the panel. HeaderMenuBar places this component both in the desktop bar and inside its
 * mobile panel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace IxleLix.App.Components.Components.Layout;

public class HeaderMenuBarLinks : ComponentBase
{
    /// <summary>
    /// Affects only the md-and-up copy of the More panel; the small-screen copy is rendered
    /// regardless of it.
    /// </summary>
    private bool _showMoreLinks;
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "links");
        __builder.AddAttribute(2, "b-19x4m7tltp");
        // NavLink passes class and onclick through to its anchor. When the current URL matches
        // href, it adds its active class to the given class.
        __builder.OpenComponent<NavLink>(3);
        __builder.AddComponentParameter(4, "class", "home");
        __builder.AddComponentParameter(5, "href", "/");
        // Match All makes Home active only on the exact root. With Prefix it would match every
        // page, since every path starts with "/".
        __builder.AddComponentParameter(6, "Match", NavLinkMatch.All);
        __builder.AddComponentParameter(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMoreLinks));
        __builder.AddAttribute(8, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(9, "<i class=\"fa fa-home\" b-19x4m7tltp></i>\r\n        Home\r\n    ");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(10, "\r\n    ");
        __builder.OpenComponent<NavLink>(11);
        __builder.AddComponentParameter(12, "class", "channels");
        __builder.AddComponentParameter(13, "href", "/channels");
        // Prefix keeps Channels active on nested paths such as /channels/news as well as on
        // /channels itself.
        __builder.AddComponentParameter(14, "Match", NavLinkMatch.Prefix);
        __builder.AddComponentParameter(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMoreLinks));
        __builder.AddAttribute(16, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(17, "<i class=\"fa-solid fa-tv\" b-19x4m7tltp></i>\r\n        Channels\r\n    ");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(18, "\r\n    ");
        __builder.OpenComponent<NavLink>(19);
        __builder.AddComponentParameter(20, "class", "radio");
        __builder.AddComponentParameter(21, "href", "/radio");
        __builder.AddComponentParameter(22, "Match", NavLinkMatch.Prefix);
        __builder.AddComponentParameter(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMoreLinks));
        __builder.AddAttribute(24, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(25, "<i class=\"fa fa-radio\" b-19x4m7tltp></i>\r\n        Radio\r\n    ");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(26, "\r\n    ");
        __builder.OpenComponent<NavLink>(27);
        __builder.AddComponentParameter(28, "class", "shows");
        __builder.AddComponentParameter(29, "href", "/shows");
        __builder.AddComponentParameter(30, "Match", NavLinkMatch.Prefix);
        __builder.AddComponentParameter(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMoreLinks));
        __builder.AddAttribute(32, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(33, "<i class=\"fa-solid fa-podcast\" b-19x4m7tltp></i>\r\n        Shows\r\n    ");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(34, "\r\n    \r\n    ");
        __builder.OpenElement(35, "div");
        // The More control is hidden below md, where the More panel is already shown in full.
        __builder.AddAttribute(36, "class", "d-none d-md-inline-block");
        __builder.AddAttribute(37, "b-19x4m7tltp");
        __builder.OpenElement(38, "div");
        __builder.AddAttribute(39, "class", "nav-non-link");
        // Each click flips the flag, so a second click on More closes the panel again.
        __builder.AddAttribute<MouseEventArgs>(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowMoreLinks));
        __builder.AddAttribute(41, "b-19x4m7tltp");
        __builder.AddMarkupContent(42, "<i class=\"fa-solid fa-ellipsis\" b-19x4m7tltp></i>\r\n            More\r\n        ");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(43, "\r\n\r\n");
        __builder.OpenElement(44, "div");
        __builder.AddAttribute(45, "class", "d-none d-md-block");
        __builder.AddAttribute(46, "b-19x4m7tltp");
    // Unlike the small-screen copy below, this panel is added to and removed from the render tree
    // instead of being hidden by CSS.
    if (_showMoreLinks)
    {
            __builder.OpenComponent<HeaderMenuBarMoreLinks>(47);
            // Bound to this component, so when the child invokes it with false, the flag is
            // cleared and this component re-renders without the panel.
            __builder.AddComponentParameter(48, "OnShowMoreLinksUpdated", EventCallback.Factory.Create<bool>(this, OnShowMoreLinksUpdated));
            __builder.CloseComponent();
    }
        __builder.CloseElement();
        __builder.AddMarkupContent(49, "\r\n");
        __builder.OpenElement(50, "div");
        __builder.AddAttribute(51, "class", "d-block d-md-none");
        __builder.AddAttribute(52, "b-19x4m7tltp");
        // Rendered unconditionally. Its links still call OnShowMoreLinksUpdated, which changes
        // _showMoreLinks but does not remove this copy.
        __builder.OpenComponent<HeaderMenuBarMoreLinks>(53);
        __builder.AddComponentParameter(54, "OnShowMoreLinksUpdated", EventCallback.Factory.Create<bool>(this, OnShowMoreLinksUpdated));
        __builder.CloseComponent();
        __builder.CloseElement();
    }
    private string _relativeUri=>NavigationManager.ToBaseRelativePath(NavigationManager.BaseUri);
    private string _homeCssClasses
    {
        get
        {
            return _relativeUri is ""or "/"?"home active":"home";
        }
    }
    private string _channelsCssClasses
    {
        get
        {
            return _relativeUri.StartsWith("channels")?"channels active":"channels";
        }
    }
    private void ShowMoreLinks()
    {
        _showMoreLinks=!_showMoreLinks;
    }
    private void HideMoreLinks()
    {
        _showMoreLinks=false;
    }
    private void OnShowMoreLinksUpdated(bool showMoreLinks)
    {
        // Takes the child's requested state as given; in the shown code HeaderMenuBarMoreLinks
        // only ever passes false.
        _showMoreLinks=showMoreLinks;
    }
    [Inject]
    private NavigationManager NavigationManager{get;set;}=default!;
}
