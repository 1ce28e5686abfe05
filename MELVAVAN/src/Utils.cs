namespace MELVAVAN
{
	public static class Utils
	{
		/// <summary>
		/// Shows the settings menu at the right under the toolbar; while it shows, closes it.
		/// </summary>
		public static void ShowSettingPopUp(PopupLayout popupLayout)
		{
			if (popupLayout.IsPopupActive)
			{
				popupLayout.DismissPopup();
				return;
			}
			var rightMenuView = new RightMenuView { WidthRequest = 150, HeightRequest = 120 };
			popupLayout.ShowPopup(rightMenuView, 1, int.MaxValue);
		}
	}
}
