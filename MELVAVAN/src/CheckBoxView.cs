/*
 * Lays out a Xamarin.Forms CheckBox and a Label in one horizontal row, and passes Text, TextColor
 * and Checked straight through to them.
 */
using System;
using Xamarin.Forms;

namespace MELVAVAN
{
	/// <summary>
	/// A check box with its text beside it; CheckedChanged gives the new Checked value.
	/// </summary>
	public class CheckBoxView : StackLayout
	{
		CheckBox checkBox = new CheckBox();
		Label label = new Label { VerticalOptions = LayoutOptions.Center };

		public event EventHandler<bool> CheckedChanged;

		public CheckBoxView()
		{
			Orientation = StackOrientation.Horizontal;
			Children.Add(checkBox);
			Children.Add(label);
			// Re-raises the inner box's event with this view as sender, so handlers get the
			// CheckBoxView; setting Checked to a new value fires it too.
			checkBox.CheckedChanged += (sender, e) => CheckedChanged?.Invoke(this, e.Value);
		}

		public string Text
		{
			get { return label.Text; }
			set { label.Text = value; }
		}

		public Color TextColor
		{
			get { return label.TextColor; }
			set { label.TextColor = value; }
		}

		public bool Checked
		{
			get { return checkBox.IsChecked; }
			set { checkBox.IsChecked = value; }
		}
	}
}
