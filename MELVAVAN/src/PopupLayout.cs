using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace MELVAVAN
{
    /// <summary>
    /// Layout that keeps one content view filling its bounds, with at most one popup placed over
    /// it.
    /// </summary>
    public class PopupLayout : RelativeLayout
    {
        // Popup ở màn hình nào thì sử dụng với điều kiện add vào hệ thống thông qua lớp content
        View content;

        public View Content
        {
            get
            {
                return content;
            }

            set
            {
                if (content != null)
                {
                    Children.Remove(content);
                }
                content = value;
                // Content always takes the layout's own bounds. The old view is removed first, so
                // only one content child exists.
                Children.Add(content, () => Bounds);
            }
        }

        View popup;

        public bool IsPopupActive
        {
            get
            {
                return popup != null;
            }
        }

        /// <summary>
        /// Show the custom popup
        /// </summary>
        /// <param name="popupView"></param>
        /// <param name="horizontalDivisor"> Divisor for the horizontal free space </param>
        /// <param name="verticalDivisor"> Divisor for the vertical free space </param>
        public void ShowPopup(View popupView, double horizontalDivisor, int verticalDivisor)
        {
            // Hide and destroy the previous popup
            DismissPopup();

            // Initialize and add our new popup to the layout
            popup = popupView;
            // Content must be set before a popup is shown. It ignores taps while the popup is up.
            // Position is free space divided by the divisor: layout width 400, popup width 200,
            // divisor 2 gives x = (400 - 200) / 2 = 100, which centres it.
            content.InputTransparent = true;
            // Calculate the x/y position from the free space divided by the divisors
            Children.Add(popup,
                Constraint.RelativeToParent((p) => (Width - popup.WidthRequest) / horizontalDivisor),
                Constraint.RelativeToParent((p) => (Height - popup.HeightRequest) / verticalDivisor),
                Constraint.RelativeToParent((p) => (popup.WidthRequest)),
                Constraint.RelativeToParent((p) => (popup.HeightRequest)));

            // Let's tell our layout to go and get the new popup ready to calculate its position for the next frame
            UpdateChildrenLayout();
        }

        /// <summary>
        /// Destroy the popup
        /// </summary>
        public void DismissPopup()
        {
            if (popup != null)
            {
                // Remove the popup
                Children.Remove(popup);
                popup = null;
            }
            // Input is restored to the content even when no popup was showing.
            content.InputTransparent = false;
        }
    }
}
