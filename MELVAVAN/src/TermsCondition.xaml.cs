/*
 * Page that keeps the accept button disabled until its checkbox is checked, and binds to a view
 * model built from the page's navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELVAVAN
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TermsCondition : ContentPage
	{
		
		public TermsCondition ()
		{
			InitializeComponent ();
			BindingContext = new TermsConditionViewModel(Navigation);
			chkCheckbox.CheckedChanged += ChkCheckbox_CheckedChanged;

            // The handler runs only on a change, so the button starts disabled here.
            acceptBtn.IsEnabled = false;

		}
        void ChkCheckbox_CheckedChanged(object sender, bool e)
        {
            // Reads the checkbox's Checked state rather than the event argument.
            if (chkCheckbox.Checked)
            {
                acceptBtn.IsEnabled = true;
            }
            else
            {
                acceptBtn.IsEnabled = false;
            }
        }
	}
}
