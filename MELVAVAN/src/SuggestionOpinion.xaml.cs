/*
 * Builds a page bound to a HelpOpinionViewModel that gets the page's Navigation. Tapping the image
 * opens a web page and the menu button shows a settings popup, while tapping the page content
 * dismisses any popup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;




namespace MELVAVAN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuggestionOpinion : ContentPage
    {
        PopupLayout PopupView;
        public SuggestionOpinion()
        {
            InitializeComponent();
            BindingContext = new HelpOpinionViewModel(Navigation);

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (sender, e) => {
                Device.OpenUri(new System.Uri("http://www.devstudio.example/"));
            };
            img.GestureRecognizers.Add(tapGestureRecognizer);

            imgMenu.Clicked += ImgMenu_Clicked;
            Content.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // Dismissal is queued onto the main thread instead of running inside the tap
                    // command.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Content is re-cast on each tap, so a non-PopupLayout gives null and
                        // nothing is dismissed.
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
            // The `as` cast passes null here when Content is not a PopupLayout.
            Utils.ShowSettingPopUp(Content as PopupLayout);
        }
    }
}
