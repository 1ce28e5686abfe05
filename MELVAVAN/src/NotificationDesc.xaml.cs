/*
 * Xamarin.Forms page whose content is defined entirely by its compiled XAML.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace MELVAVAN
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotificationDesc : ContentPage
	{
        public NotificationDesc()
        {
            // Loads the XAML-declared layout; named elements exist only after this call.
            InitializeComponent();
        }

	}
}
