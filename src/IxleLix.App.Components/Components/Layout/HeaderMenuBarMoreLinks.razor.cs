/*
 * Renders the secondary navigation panel opened from HeaderMenuBarLinks: About, App and Support
 * links, followed by a static row of external follow links. The component keeps no open or closed
 * state of its own. Clicking any of its three links calls HideMoreLinks, which asks the parent
 * through OnShowMoreLinksUpdated to close the panel. The parent alone decides whether anything
 * disappears.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace IxleLix.App.Components.Components.Layout;

public class HeaderMenuBarMoreLinks : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "more-links");
        __builder.AddAttribute(2, "b-ehplhu5b14");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "more-links-content");
        __builder.AddAttribute(5, "b-ehplhu5b14");
        __builder.OpenComponent<NavLink>(6);
        // All three links share the about class and so get the same styling; only href and match
        // mode differ.
        __builder.AddComponentParameter(7, "class", "about");
        __builder.AddComponentParameter(8, "href", "/about");
        // Match All makes About active only on /about exactly, so on /about/app only the App link
        // below is highlighted.
        __builder.AddComponentParameter(9, "Match", NavLinkMatch.All);
        __builder.AddComponentParameter(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMoreLinks));
        __builder.AddAttribute(11, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(12, "<i class=\"fa-solid fa-circle-info\" b-ehplhu5b14></i>\r\n            About\r\n        ");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(13, "\r\n        ");
        __builder.OpenComponent<NavLink>(14);
        __builder.AddComponentParameter(15, "class", "about");
        __builder.AddComponentParameter(16, "href", "/about/app");
        __builder.AddComponentParameter(17, "Match", NavLinkMatch.All);
        __builder.AddComponentParameter(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMoreLinks));
        __builder.AddAttribute(19, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(20, "<i class=\"fa-solid fa-mobile\" b-ehplhu5b14></i>\r\n            App\r\n        ");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(21, "\r\n        ");
        __builder.OpenComponent<NavLink>(22);
        __builder.AddComponentParameter(23, "class", "about");
        __builder.AddComponentParameter(24, "href", "/support");
        // Prefix keeps Support active on any path under /support, not just on /support itself.
        __builder.AddComponentParameter(25, "Match", NavLinkMatch.Prefix);
        __builder.AddComponentParameter(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMoreLinks));
        __builder.AddAttribute(27, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(28, "<i class=\"fa-solid fa-handshake\" b-ehplhu5b14></i>\r\n            Support\r\n        ");
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(29, "\r\n    ");
        // Static markup in which every link has target="_blank" and opens in a new tab; the
        // "Follow us:" label is shown only from md up.
        __builder.AddMarkupContent(30, "<div class=\"follow-links\" b-ehplhu5b14><div class=\"d-none d-md-block me-3\" b-ehplhu5b14><strong b-ehplhu5b14>Follow us:</strong></div>\r\n        <a href=\"/discord\" target=\"_blank\" b-ehplhu5b14><i class=\"fa-brands fa-discord\" b-ehplhu5b14></i></a>\r\n        <a href=\"https://x.com/samplestation\" target=\"_blank\" b-ehplhu5b14><i class=\"fa-brands fa-x-twitter\" b-ehplhu5b14></i></a>\r\n        <a href=\"https://instagram.com/samplestation\" target=\"_blank\" b-ehplhu5b14><i class=\"fa-brands fa-instagram\" b-ehplhu5b14></i></a>\r\n        <a href=\"https://bsky.app/profile/samplestation.social.example\" target=\"_blank\" b-ehplhu5b14><img class=\"follow-bluesky\" src=\"/_content/IxleLix.App.Components/images/icons/external/bluesky.png\" b-ehplhu5b14></a>\r\n        <a href=\"https://social.example/@samplestation\" target=\"_blank\" b-ehplhu5b14><i class=\"fa-brands fa-mastodon\" b-ehplhu5b14></i></a>\r\n        <a href=\"https://threads.net/@samplestation\" target=\"_blank\" b-ehplhu5b14><i class=\"fa-brands fa-threads\" b-ehplhu5b14></i></a></div>");
        __builder.CloseElement();
    }
    /// <summary>
    /// Left unset when the parent passes nothing. Invoking a default EventCallback then does
    /// nothing, and the links still navigate.
    /// </summary>
    [Parameter]
    public EventCallback<bool> OnShowMoreLinksUpdated{get;set;}
    private void HideMoreLinks()
    {
        // The returned task is discarded. The parent's handler sets its flag and re-renders, while
        // the NavLink's navigation goes ahead on its own.
        OnShowMoreLinksUpdated.InvokeAsync(false);
    }
}
