/*
 * Sets up a page whose view model gets this page's Navigation. Tapping the image opens a web
 * address in the browser, the menu button shows a settings popup over the content, and any tap on
 * the content dismisses that popup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELVAVAN
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ComplainOpinion : ContentPage
	{

		PopupLayout PopupView;
		public ComplainOpinion()
		{
			InitializeComponent();
			BindingContext = new HelpOpinionViewModel(Navigation);
			var tapGestureRecognizer = new TapGestureRecognizer();

			tapGestureRecognizer.Tapped += (sender, e) =>
			{
				Device.OpenUri(new Uri("http://portal.example/"));
			};
			img.GestureRecognizers.Add(tapGestureRecognizer);
			imgMenu.Clicked += ImgMenu_Clicked;
			Content.GestureRecognizers.Add(new TapGestureRecognizer()
			{
				Command = new Command(() =>
				{
					// Dismissal changes the UI, so it is queued onto the main thread.
					Device.BeginInvokeOnMainThread(() =>
					{
						// When Content is not a PopupLayout, the cast gives null and the tap does
						// nothing.
						PopupView = Content as PopupLayout;
						if (PopupView != null)
						{
							PopupView.DismissPopup();
						}
					});
				})
			});
		}
		void ImgMenu_Clicked(object sender, EventArgs e)
		{
			Utils.ShowSettingPopUp(Content as PopupLayout);
		}
	}
}
