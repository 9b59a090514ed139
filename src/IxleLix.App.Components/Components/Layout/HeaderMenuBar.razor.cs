/*
 * Renders the top menu bar and, on small screens, a mobile navigation panel. At the md breakpoint
 * and above, HeaderMenuBarLinks is shown inline in the bar; below it, only a hamburger icon shows.
 * Clicking that icon sets _showMobileNav, so the next render appends the mobile-nav panel after
 * the bar. The panel's own hamburger, or any click inside its copy of HeaderMenuBarLinks, clears
 * the flag again. Each handler is wrapped in an EventCallback bound to this component, so Blazor
 * re-renders it after the handler returns without a StateHasChanged call.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace IxleLix.App.Components.Components.Layout;

public class HeaderMenuBar : ComponentBase
{
    /// <summary>
    /// False on first render, so the mobile panel starts closed; only ShowMobileNav sets it true.
    /// </summary>
    private bool _showMobileNav;
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "header-menubar");
        __builder.AddAttribute(2, "b-0i94ghssca");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "tp-container");
        __builder.AddAttribute(5, "b-0i94ghssca");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "tp-content-container");
        __builder.AddAttribute(8, "b-0i94ghssca");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "header-menu");
        __builder.AddAttribute(11, "b-0i94ghssca");
        __builder.OpenElement(12, "div");
        // The caller's class is appended after a space, so "compact" yields "header-menu-logo
        // compact". A null value concatenates as empty and leaves "header-menu-logo " with a
        // trailing space.
        __builder.AddAttribute(13, "class", "header-menu-logo " + DefaultHeaderMenuLogoClass);
        __builder.AddAttribute(14, "b-0i94ghssca");
        __builder.AddMarkupContent(15, "<a href=\"/\" b-0i94ghssca><img src=\"/_content/IxleLix.App.Components/images/logos/horizontal_logo.webp\" b-0i94ghssca></a>");
        __builder.CloseElement();
        __builder.AddMarkupContent(16, "\r\n                \r\n                ");
        __builder.OpenElement(17, "div");
        __builder.AddAttribute(18, "class", "header-menu-links");
        __builder.AddAttribute(19, "b-0i94ghssca");
        __builder.OpenElement(20, "div");
        // Shown only below md, while the sibling with d-none d-md-block is shown only from md up,
        // so at any width just one of hamburger and inline links is visible.
        __builder.AddAttribute(21, "class", "d-block d-md-none");
        __builder.AddAttribute(22, "b-0i94ghssca");
        __builder.OpenElement(23, "span");
        __builder.AddAttribute(24, "class", "hamburger");
        __builder.AddAttribute<MouseEventArgs>(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowMobileNav));
        __builder.AddAttribute(26, "b-0i94ghssca");
        __builder.AddMarkupContent(27, "<i class=\"fa-solid fa-bars me-0\" b-0i94ghssca></i>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(28, "\r\n                    ");
        __builder.OpenElement(29, "div");
        __builder.AddAttribute(30, "class", "d-none d-md-block");
        __builder.AddAttribute(31, "b-0i94ghssca");
        __builder.OpenComponent<HeaderMenuBarLinks>(32);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
// The panel sits after the closed header div, outside the bar's containers, and its sequence
// numbers continue from 33. When the flag turns false the whole block leaves the render tree
// instead of being hidden by CSS.
if (_showMobileNav)
{
            __builder.OpenElement(33, "div");
            __builder.AddAttribute(34, "id", "mobile-nav");
            __builder.AddAttribute(35, "b-0i94ghssca");
            __builder.OpenElement(36, "div");
            __builder.AddAttribute(37, "id", "mobile-nav-header");
            __builder.AddAttribute(38, "b-0i94ghssca");
            __builder.AddMarkupContent(39, "<div class=\"header-menu-logo\" b-0i94ghssca><img src=\"/_content/IxleLix.App.Components/images/logos/logo_only.webp\" b-0i94ghssca></div>\r\n            ");
            __builder.OpenElement(40, "div");
            __builder.AddAttribute(41, "class", "ms-auto");
            __builder.AddAttribute(42, "b-0i94ghssca");
            __builder.OpenElement(43, "span");
            __builder.AddAttribute(44, "class", "hamburger");
            __builder.AddAttribute<MouseEventArgs>(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMobileNav));
            __builder.AddAttribute(46, "b-0i94ghssca");
            __builder.AddMarkupContent(47, "<i class=\"fa-solid fa-bars me-0\" b-0i94ghssca></i>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(48, "\r\n        ");
            __builder.OpenElement(49, "div");
            // Clicks on a link bubble up to this wrapper, so choosing any link in the mobile panel
            // also closes the panel while navigation goes ahead.
            __builder.AddAttribute<MouseEventArgs>(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideMobileNav));
            __builder.AddAttribute(51, "b-0i94ghssca");
            __builder.OpenComponent<HeaderMenuBarLinks>(52);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
}
    }
    /// <summary>
    /// EditorRequired only makes tooling warn when a parent omits the parameter; at runtime the
    /// value can still be unset.
    /// </summary>
    [Parameter]
    [EditorRequired]
    public string DefaultHeaderMenuLogoClass {get;set;}=default!;
    /// <summary>
    /// Used by both the panel's hamburger and the link wrapper. Clearing the flag is enough,
    /// because the EventCallback triggers the re-render.
    /// </summary>
    private void HideMobileNav()
    {
        _showMobileNav=false;
    }
    private void ShowMobileNav()
    {
        _showMobileNav=true;
    }
    [Inject]
    private NavigationManager NavigationManager{get;set;}=default!;
}
