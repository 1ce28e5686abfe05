/*
 * Binds the page to a UsersOpinionsViewModel, submits opinions through it and keeps the opinion
 * list scrolled to its last entry. Tapping the content dismisses a popup when the content is a
 * PopupLayout, and the menu button opens the settings popup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELVAVAN
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UsersOpinions : ContentPage
	{
		UsersOpinionsViewModel viewModel;
		PopupLayout PopupView;

		public UsersOpinions()
		{
			InitializeComponent();
			viewModel = new UsersOpinionsViewModel(Navigation);
			BindingContext = viewModel;
			imgMenu.Clicked += ImgMenu_Clicked;
			// Casting with as gives null when Content is not a PopupLayout, so the tap then does
			// nothing.
			Content.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						PopupView = Content as PopupLayout;
						if (PopupView != null)
						{
							PopupView.DismissPopup();
						}
					});
				})});
			
			btnOpinion.Clicked += BtnOpinion_Clicked;
		}

		void BtnOpinion_Clicked(object sender, EventArgs e)
		{
			Device.BeginInvokeOnMainThread(() =>
				{
					viewModel.ExecutesubmitOpinion();
					// The handler is removed first so that repeated sends keep only one.
					lstOpinions.ItemAppearing -= LstOpinions_ItemAppearing;
					lstOpinions.ItemAppearing += LstOpinions_ItemAppearing;
				});
		}

		void LstOpinions_ItemAppearing(object sender, ItemVisibilityEventArgs e)
		{
			// This runs for every item that appears, not only new ones; the count check avoids
			// indexing at Count - 1 on an empty list.
			if (viewModel.LstCommon != null && viewModel.LstCommon.Count > 0)
			{
				lstOpinions.ScrollTo(viewModel.LstCommon[viewModel.LstCommon.Count - 1], ScrollToPosition.MakeVisible, true);
			}
		}
		void ImgMenu_Clicked(object sender, EventArgs e)
		{
			Utils.ShowSettingPopUp(Content as PopupLayout);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			if (viewModel.LstCommon != null && viewModel.LstCommon.Count > 0)
			{
				Device.BeginInvokeOnMainThread(() =>
					{
						// End places the newest opinion at the bottom when the page is shown
						// again.
						lstOpinions.ScrollTo(viewModel.LstCommon[viewModel.LstCommon.Count - 1], ScrollToPosition.End, true);
					});
			}
		}
	}
}
