/*
 * Renders the supporters page. Fixed HTML for the banner, the tiers, the one-off donation box and
 * the footnotes is inserted as raw markup fragments. Builder-opened wrapper elements surround
 * those fragments so that the one dynamic part, a list of supporter names, can sit inside the £5
 * tier. The names are fetched once during initialization. Every OpenElement must be matched by a
 * CloseElement in reverse order, and each frame keeps a fixed, unique sequence number so Blazor's
 * diffing can match frames between renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxleLix.App.Components.Services;

namespace IxleLix.App.Components.Components.Layout;

public class Support: ComponentBase
{
    [Inject] private ISupporterDataService SupporterDataService { get; set; } = default!;
    
    /// <summary>
    /// Starts empty so that the first render, which can happen before the fetch finishes, sees
    /// Count 0 and skips the names block.
    /// </summary>
    private List<string> _supporterNamesList = new List<string>();

    /// <summary>
    /// Runs once per component instance. When the awaited call completes, the list is replaced and
    /// the component renders again, this time with the names.
    /// </summary>
    protected override async Task OnInitializedAsync() 
    {
        _supporterNamesList = await SupporterDataService.GetSupporterNames();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The banner has no dynamic values, so it goes in as one raw HTML frame, a sibling placed
        // before the tiers section.
        builder.AddMarkupContent(0, """
            <div class="support-block-container">
                <div class="support-block-background support-background"></div>
                <div class="support-block-overlay"></div>
                <div class="support-block">
                    <div class="tp-container h-100">
                        <div class="tp-content-container h-100">
                            <div class="d-flex flex-column h-100">
                                <div class="text-center my-auto">
                                    <h1><strong>SUPPORT <span class="text-terra text-shadow">TERRA</span> PLAYER</strong></h1>
                                    <h4>
                                        Want to help support IxleLix?
                                    </h4>
                                    <h4>
                                        There's lots of ways you can help us grow and improve the services we offer to both listeners and our partners, plus get some perks for yourself too!
                                    </h4>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
            """);

        // A markup fragment is inserted as a complete unit, so any element that must contain the
        // builder-generated names list is opened here with OpenElement instead. These four
        // wrappers are closed at the very end.
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "support-tiers");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "tp-container");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "tp-content-container");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "row");

        // The free tier column is wholly static and is the first child of the outer row.
        builder.AddMarkupContent(9, """
            <div class="col-12 col-lg-4">
                <div class="support-tier-container">
                    <h1 class="text-center"><strong>FREE</strong></h1>
                    <p>The best price point! All our best features are available 100% free of charge, now and forever! Our free supporters get:</p>
                    <ul>
                        <li>Access to our selection of video game music radio stations and entertainment podcasts from the internet's greatest creators.</li>
                        <li>Listen on your mobile, tablet and computer via your web browser at ixlelix.com.</li>
                        <li>Listen to our selection of radio stations via the IxleLix app for iPhone, iPad, Android and Fire tablets.</li>
                        <li>Listen to our selection of radio stations via your Alexa-enabled smart speaker - just say "Open IxleLix".</li>
                        <li>Access to our Discord to chat with our community about all things video games and more, plus interact with our Terra LIVE shows.</li>
                        <li>Plus we've got many more features to come - many of which will also be available for free!</li>
                    </ul>
                    <p class="fw-bold">You can help support IxleLix by listening to our radio stations and shows, following us on our social channels, and by telling your favourite video game content providers that aren't yet on IxleLix why they should be!</p>
                </div>
            </div>
            """);

        // The wider column holds a nested row with the two paid tiers, followed by the one-off
        // donation box and the footnotes.
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "col-12 col-lg-8");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "row");

        // The £1 tier contains nothing dynamic, so its whole column, including the support links,
        // is a single fragment.
        builder.AddMarkupContent(14, """
            <div class="col-12 col-lg-6 h-100">
                <div class="support-tier-container one">
                    <div>
                        <h1 class="text-center"><strong>&pound1</strong> / month</h1>
                        <p>Help support the running costs of IxleLix for as little as &pound1 a month. You get everything our free supporters get, plus:</p>
                        <ul>
                            <li>An invite and access *<sup>1</sup> to our <a class="terra-social-link" href="https://community.example" target="_blank">community.example</a> Mastodon server, our exclusive part of the social media world dedicated to awesome video game content providers *<sup>2</sup> and fans like you!</li>
                            <li>A special <strong>Terra Supporter</strong> role in our Discord server.</li>
                        </ul>
                    </div>
                    <div class="support-links">
                        <a class="support-button" href="https://ko-fi.com/ixlelix" target="_blank">
                            <img class="icon-image" src="/_content/IxleLix.App.Components/images/icons/external/kofi.png">
                            <span>Support us on Ko-fi</span>
                        </a>
                        <div class="ms-1 mt-2">
                            <i class="fa-brands fa-patreon"></i>
                            <a class="text-white" href="https://patreon.com/ixlelix" target="_blank">
                                Or support us on Patreon
                            </a>
                        </div>
                    </div>
                </div>
            </div>
            """);

        // The £5 tier's column and container are opened manually because the names list is
        // appended inside the container after its markup.
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "col-12 col-lg-6 h-100");
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "support-tier-container five");

        // The tier description and its perks form one fragment. The support links follow as a
        // separate fragment, so the names block lands after both.
        builder.AddMarkupContent(19, """
            <div>
                <h1 class="text-center"><strong>&pound5</strong> / month</h1>
                <p>&pound5 a month doesn't just help us to cover the running costs of IxleLix - it helps us to improve and grow the service to make it more reliable and add even more features in the future. You'll get everything our &pound1 a month supporters get, plus:</p>
                <ul>
                    <li>Early access to new IxleLix features before anyone else! *<sup>3</sup></li>
                    <li>A special <strong>Terra Legend</strong> role in our Discord server.</li>
                    <li>Your name at the bottom of every page on the IxleLix website.</li>
                </ul>
            </div>
            """);

        builder.AddMarkupContent(20, """
            <div class="support-links">
                <a class="support-button" href="https://ko-fi.com/ixlelix" target="_blank">
                    <img class="icon-image" src="/_content/IxleLix.App.Components/images/icons/external/kofi.png">
                    <span>Support us on Ko-fi</span>
                </a>
                <div class="ms-1 mt-2">
                    <i class="fa-brands fa-patreon"></i>
                    <a class="text-white" href="https://patreon.com/ixlelix" target="_blank">
                        Or support us on Patreon
                    </a>
                </div>
            </div>
            """);

        // The heading, names and thank-you line render only when at least one name exists. An
        // empty list leaves the tier with just its description and links.
        if (_supporterNamesList.Count > 0)
        {
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "current-supporters");
            builder.AddMarkupContent(23, """
                <div class><h5><strong><i class="fa-solid fa-star me-1"></i>
                    Current Supporters
                </strong></h5></div>
                """);

            // Every name gets its own li. Sequence numbers 25 to 27 repeat on each loop pass,
            // which is allowed because they identify the code location and not the item.
            builder.OpenElement(24, "ul");
            foreach (var supporterName in _supporterNamesList)
            {
                builder.OpenElement(25, "li");
                builder.AddContent(26, "- ");
                // AddContent with a string creates a text frame, so the name is HTML-encoded. A
                // name like "<b>Sam</b>" shows its tags literally, unlike the markup fragments
                // above.
                builder.AddContent(27, supporterName);
                builder.CloseElement();
            }
            builder.CloseElement();

            // The thank-you line is still inside the current-supporters div, which the following
            // CloseElement ends.
            builder.AddMarkupContent(28, "<div class=\"mt-2\"><strong>Thank you!</strong></div>");
            builder.CloseElement();
        }

        builder.CloseElement(); // support-tier-container five
        builder.CloseElement(); // col-12 col-lg-6
        builder.CloseElement(); // row

        // This fragment comes after the nested row is closed, so the one-off box spans the full
        // width of the wider column beneath the two paid tiers.
        builder.AddMarkupContent(29, """
            <div class="one-off-donation-container">
                <div class="support-tier-container one-off">
                    <h1><strong>One Off Donation</strong></h1>
                    <div>If you'd rather make a one-off donation, that's cool too. Every penny helps!</div>
                    <div class="support-links">
                        <a class="support-button" href="https://ko-fi.com/ixlelix" target="_blank">
                            <img class="icon-image" src="/_content/IxleLix.App.Components/images/icons/external/kofi.png">
                            <span>Support us on Ko-fi</span>
                        </a>
                    </div>
                </div>
            </div>
            """);

        // The footnotes explain the numbered markers used in the paid tiers, and they follow the
        // one-off box inside the same column.
        builder.AddMarkupContent(30, """
            <div>
                <div class="text-center">
                    <h5><strong>Every penny we receive from your support will go towards covering the running costs of IxleLix and, if those are met, towards improvements and enhancements to the service.</strong></h5>
                </div>
                <div class="paid-supporter-notes">
                    <div>
                        *1 All paid supporters of IxleLix can request an invite to community.example for their own use only and they will retain access for as long as they continue to be a paid supporter. If their monthly support payment is cancelled, they will retain access to community.example for 90 days, after which we reserve the right to remove their account.
                    </div>
                    <div>
                        *2 All IxleLix partners will be able to access community.example, however we make no guarantees of who and/or how many of our partners will have accounts or be active on the server.
                    </div>
                    <div>
                        *3 While IxleLix is currently under near constant development, we cannot guarantee that there will always be new features available, nor can we guarantee how often new features will be available.
                    </div>
                </div>
            </div>
            """);

        // These five closes unwind the wider column and then the four wrappers opened at the top,
        // innermost first. Adding or removing any OpenElement above needs a matching change here.
        builder.CloseElement(); // col-12 col-lg-8
        builder.CloseElement(); // row
        builder.CloseElement(); // tp-content-container
        builder.CloseElement(); // tp-container
        builder.CloseElement(); // support-tiers
    }
}
