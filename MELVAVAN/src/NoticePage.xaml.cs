/*
 * Code-behind that binds a NoticePageViewModel built with this page's Navigation. The menu button
 * hands the page content to the settings popup helper, and a tap on the content dismisses the
 * popup.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace MELVAVAN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NoticePage : ContentPage
    {
        PopupLayout PopupView;

        public NoticePage ()
		{
            InitializeComponent ();

            this.BindingContext = new NoticePageViewModel(this.Navigation);

            imgMenu.Clicked += ImgMenu_Clicked;
            this.Content.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The content is cast again on every tap, and the result is kept in
                        // PopupView. If the content is not a PopupLayout, the cast yields null and
                        // nothing is dismissed.
                        PopupView = this.Content as PopupLayout;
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
            Utils.ShowSettingPopUp(this.Content as PopupLayout);
        }


    }
}
