/*
 * Renders a password gate by building the render tree by hand: a page title, a branded box with a
 * password input and an Access button, and a second hidden copy of the same form. Both forms bind
 * to the one _password field, so text entered in either one is what CheckPassword compares. On a
 * match for the current host, the component raises OnAuthenticated and leaves any further action
 * to its parent. On a mismatch it clears the field.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace IxleLix.App.Components.Components.Auth;

public class EnterPassword : ComponentBase
{
    /// <summary>
    /// Invoked with true as its argument, though declared as a non-generic EventCallback; the
    /// parent decides what being authenticated means.
    /// </summary>
    [Parameter] public EventCallback OnAuthenticated { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }
    /// <summary>
    /// Shared by both rendered forms and reset to an empty string after a failed check.
    /// </summary>
    private string _password;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, "Enter Password")));
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "tp-container");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "tp-content-container");
        builder.AddMarkupContent(7, "<div class=\"d-flex align-items-center mt-2 mb-3\"><div class=\"me-3\"><img src=\"/_content/IxleLix.App.Components/images/logos/logo_only.webp\"></div></div>");
        // The visible form uses outer sequence 8 and gets a placeholder; the hidden copy below
        // uses 12 and has none.
        RenderPasswordForm(builder, 8, "enter-password-form mb-3", "Enter password...");
        builder.AddMarkupContent(9, "<div class=\"alert alert-warning fw-bold\">This service should only be accessed by authorised users. Any other use is strictly prohibited.</div>");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        // The d-none class hides this second form visually, but it is still rendered and bound to
        // the same field.
        builder.AddAttribute(11, "class", "enter-password d-none");
        RenderPasswordForm(builder, 12, "enter-password-form", null);
        builder.CloseElement();
    }

    /// <summary>
    /// Wraps the form in a region so its inner sequence numbers can restart at 0 without clashing
    /// with the caller's numbers, which lets this method be called twice in one render.
    /// </summary>
    private void RenderPasswordForm(RenderTreeBuilder builder, int sequence, string cssClass, string placeholder)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);

        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "password");
        // Skipping sequence 4 when there is no placeholder is allowed, because sequence numbers
        // only need to increase.
        if (placeholder is not null)
        {
            builder.AddAttribute(4, "placeholder", placeholder);
        }
        builder.AddAttribute(5, "value", BindConverter.FormatValue(_password));
        // Two-way binding in the form @bind produces: onchange writes the committed text into
        // _password, and SetUpdatesAttributeName tells the renderer that this event changes the
        // value attribute.
        builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => _password = value, _password));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();

        builder.AddMarkupContent(7, " ");

        builder.OpenElement(8, "button");
        builder.AddAttribute(9, "class", "btn btn-primary");
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CheckPassword));
        builder.AddContent(11, "Access");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Chooses which fixed values are accepted from the start of the current absolute URI.
    /// </summary>
    private async void CheckPassword()
    {
        // A match on this host pair returns at once; a wrong password falls through to the next
        // check and is then cleared below.
        if (NavigationManager.Uri.StartsWith("https://staging.webapp.example") ||
            NavigationManager.Uri.StartsWith("https://dev.webapp.example"))
        { 
            if (_password == "<staging-access-password>")
            {
                await OnAuthenticated.InvokeAsync(true);

                return;
            }
        }
        
        // The pattern reads as _password is (A or B), so either value passes, and the host test
        // runs first because && short-circuits.
        if (NavigationManager.Uri.StartsWith("https://preview.webapp.example") &&
            _password is "<preview-access-password-1>" or "<preview-access-password-2>")
        { 
            await OnAuthenticated.InvokeAsync(true);

            return;
        }

        // Reached on every failed check, including on hosts that match neither prefix; clearing
        // the field empties both inputs on the next render.
        _password = string.Empty;
    }
}
