/*
 * Builds the home page header in a fixed order: the site logo in its own relatively positioned
 * container, then the menu bar, then the hero image strip.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Components.Layout;

namespace IxleLix.App.Components.Components.Home;

public class HomeHeader: ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "header");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "header-logo");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "tp-container");
        builder.AddAttribute(6, "style", "position: relative");
        builder.OpenComponent<HeaderLogo>(7);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<HeaderMenuBar>(8);
        // d-none is a utility class that hides an element. It is passed as the menu bar's default
        // logo class, while this header draws its own logo in the block above.
        builder.AddComponentParameter(9, "DefaultHeaderMenuLogoClass", "d-none");
        builder.CloseComponent();

        builder.OpenComponent<Hero>(10);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
