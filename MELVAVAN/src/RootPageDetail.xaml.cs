/*
 * Code-behind for a page whose menu button opens a settings popup and whose content, when tapped,
 * closes it. Both handlers treat the page Content as a PopupLayout, and the tap handler does
 * nothing when it isn't one.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELVAVAN
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class RootPageDetail : ContentPage
    {
        PopupLayout PopupView = null;
        public RootPageDetail()
        {
            InitializeComponent();
            BindingContext = new RootPageDetailViewModel(Navigation);

            imgMenu.Clicked += ImgMenu_Clicked;
            Content.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // Dismissal is posted to the main thread so the layout is changed from the UI
                    // thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Content is re-read on every tap, so the check follows the page's current
                        // content.
                        PopupView = Content as PopupLayout;
                        if (PopupView != null)
                        {
                            PopupView.DismissPopup();
                        }
                    });
                })
            });
        }

        private void ImgMenu_Clicked(object sender, EventArgs e)
        {
            Utils.ShowSettingPopUp(Content as PopupLayout);
        }
    }
}
