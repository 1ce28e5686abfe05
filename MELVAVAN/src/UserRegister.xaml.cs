/*
 * Builds the registration page's XAML layout, then binds a view model to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELVAVAN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserRegister : ContentPage
    {
        public UserRegister()
        {
            InitializeComponent();

            // The view model receives this page's Navigation, so it can navigate from here.
            this.BindingContext = new RegisterUserViewModel(Navigation);
        }
    }
}
