/*
 * Code-behind for a page whose view model receives this page's Navigation. It wires three taps:
 * the img element opens an external web page, the menu button passes the page content to
 * Utils.ShowSettingPopUp, and any tap on the content dismisses the popup when the content is a
 * PopupLayout.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;


namespace MELVAVAN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpOpinion : ContentPage
    {
        PopupLayout PopupView;

        public HelpOpinion()
        {
            InitializeComponent();

            this.BindingContext = new HelpOpinionViewModel(this.Navigation);

            var tgr = new TapGestureRecognizer();
            tgr.Tapped += (sender, e) =>
            {
                Device.OpenUri(new Uri("http://news-portal.example/"));
            };
            img.GestureRecognizers.Add(tgr);

            imgMenu.Clicked += ImgMenu_Clicked;

            this.Content.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The as cast yields null for any other content type, so the tap then does
                        // nothing.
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
