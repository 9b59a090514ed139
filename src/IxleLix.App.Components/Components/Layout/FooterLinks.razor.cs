/*
 * Renders the site footer: a logo column, the channel name and tagline, an optional supporter
 * line, and fixed disclaimer, release and policy-link markup. The supporter line depends on
 * _supporterNames, which OnInitializedAsync fills from the injected ISupporterDataService. Blazor
 * renders once before that await finishes and again after it, so the line can appear only on the
 * later render, and only when the service returns a non-empty string. Everything else is static
 * markup that never changes between renders.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Player;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Layout;

public class FooterLinks : ComponentBase
{
    /// <summary>
    /// Null until the supporter service answers. It stays null or empty when the service returns
    /// either, and in both cases the supporter block is left out of the output.
    /// </summary>
    private string? _supporterNames;
    /// <summary>
    /// The integer passed to each builder call marks a fixed source position for Blazor's diff, and
    /// these must stay constant and ascending. The b-0ji9pd59uw attribute on every element is what
    /// the component's scoped stylesheet selects on, so any added element needs it too if it is to
    /// get those styles.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "footer");
        __builder.AddAttribute(2, "b-0ji9pd59uw");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "tp-container");
        __builder.AddAttribute(5, "b-0ji9pd59uw");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "tp-content-container");
        __builder.AddAttribute(8, "b-0ji9pd59uw");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "row");
        __builder.AddAttribute(11, "b-0ji9pd59uw");
        __builder.OpenElement(12, "div");
        __builder.AddAttribute(13, "class", "col-12 col-sm-4 col-md-3 col-lg-2");
        __builder.AddAttribute(14, "b-0ji9pd59uw");
        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "footer-logo");
        __builder.AddAttribute(17, "b-0ji9pd59uw");
        // ContentImage receives the logo path and alt text as parameters; its own markup decides
        // how the image is drawn.
        __builder.OpenComponent<ContentImage>(18);
        __builder.AddComponentParameter(19, "ImageUrl", "/_content/IxleLix.App.Components/images/logos/channel_logo.webp");
        __builder.AddComponentParameter(20, "AlternativeText", "IxleLix");
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(21, "\r\n                ");
        __builder.OpenElement(22, "div");
        __builder.AddAttribute(23, "class", "col-12 col-sm-8 col-md-9 col-lg-10");
        __builder.AddAttribute(24, "b-0ji9pd59uw");
        __builder.AddMarkupContent(25, "<h2 b-0ji9pd59uw>IxleLix</h2>\r\n                    ");
        __builder.AddMarkupContent(26, "<div b-0ji9pd59uw>Music and Podcasts for Gamers, by Gamers</div>");
        // IsNullOrEmpty covers both the first render, before the service call finishes, and a
        // service answer of null or empty. In either case no "Supported by" line and no support
        // link are drawn.
        if (!string.IsNullOrEmpty(_supporterNames))
        {
            __builder.OpenElement(27, "div");
            __builder.AddAttribute(28, "class", "mt-1");
            __builder.AddAttribute(29, "b-0ji9pd59uw");
            __builder.OpenElement(30, "span");
            __builder.AddAttribute(31, "b-0ji9pd59uw");
            __builder.AddContent(32, "Supported by ");
            __builder.OpenElement(33, "strong");
            __builder.AddAttribute(34, "b-0ji9pd59uw");
            // AddContent writes the names as a text node, so any markup characters in the service
            // data show as literal text instead of being parsed as HTML.
            __builder.AddContent(35, _supporterNames);
            __builder.CloseElement();
            __builder.AddContent(36, " - thank you!");
            __builder.CloseElement();
            __builder.AddContent(37, " ");
            // AddMarkupContent inserts its string as raw HTML, unlike AddContent, so this literal
            // must stay well-formed markup.
            __builder.AddMarkupContent(38, "<a href=\"/support\" b-0ji9pd59uw>Get your name here</a>");
            __builder.CloseElement();
        }
        __builder.AddMarkupContent(39, "<hr b-0ji9pd59uw>\r\n                    ");
        __builder.AddMarkupContent(40, "<div class=\"disclaimers\" b-0ji9pd59uw><div b-0ji9pd59uw>\r\n                            The IxleLix app, Terra LIVE and IxleLix Original podcasts are a product of Example Media.<br b-0ji9pd59uw>\r\n                            Partner content is kindly provided by our trusted partners but IxleLix does not accept responsibility for their content.<br b-0ji9pd59uw>\r\n                            Music played on the radio stations and podcasts available on IxleLix may not be owned by us or our partners and are thus copyrighted by their original owners.\r\n                        </div>\r\n                        <div class=\"my-2\" b-0ji9pd59uw><strong b-0ji9pd59uw>IxleLix 3.2.0 \"Crash Bandicoot\" Feature Release 2 </strong> - Build Date: 15/05/2024\r\n                        </div>\r\n                        <div b-0ji9pd59uw><a href=\"/about/privacy-policy\" b-0ji9pd59uw>Privacy Policy</a> - <a href=\"/about/terms-of-use\" b-0ji9pd59uw>Terms of Use</a></div></div>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
    protected override async Task OnInitializedAsync()
    {
        // Awaiting here lets the first render run with _supporterNames still null. When the task
        // completes, ComponentBase re-renders and the supporter condition is checked again with
        // the result.
        _supporterNames = await SupporterDataService.GetFooterSupporterNames();
    }
    /// <summary>
    /// Filled by dependency injection before OnInitializedAsync runs; the default! initializer only
    /// silences nullable warnings.
    /// </summary>
    [Inject]
    private ISupporterDataService SupporterDataService{get;set;}=default!;
}
