/*
 * Passes requests to show or hide the page background to components subscribed to OnShow and
 * OnHide. Both Show overloads wrap their arguments in a PageBackgroundProperties, and the shorter
 * one leaves the overlay colour unset.
 */
using IxleLix.App.Components.Models;

namespace IxleLix.App.Components.Services
{
    public class PageBackgroundService
    {
        public event Action<PageBackgroundProperties>? OnShow;
        public event Action? OnHide;

        public void Show(string backgroundImageUrl)
        {
            // OnShow is invoked with the null-forgiving operator, so a subscriber must be attached
            // before Show is called, otherwise a NullReferenceException is thrown; the same holds
            // for Hide.
            OnShow!.Invoke(new PageBackgroundProperties()
            {
                BackgroundImageUrl = backgroundImageUrl,
            });
        }

        public void Show(string backgroundImageUrl, string overlayColour)
        {
            OnShow!.Invoke(new PageBackgroundProperties()
            {
                BackgroundImageUrl = backgroundImageUrl,
                OverlayColour = overlayColour
            });
        }

        public void Hide()
        {
            OnHide!.Invoke();
        }
    }
}
