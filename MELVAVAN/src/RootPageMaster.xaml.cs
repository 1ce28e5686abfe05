/*
 * Builds the navigation menu pane of a root page and binds it to a nested view model. The
 * constructor loads the XAML, sets a new view model as the binding context, then exposes the XAML
 * list through the public ListView field. The view model reads the signed-in user's registration
 * number once and fills a fixed list of fifteen menu entries. It raises change notices only for
 * the registration number.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
namespace MELVAVAN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RootPageMaster : ContentPage
	{
		/// <summary>
		/// Null until the constructor runs; afterwards it holds the same list view the XAML names
		/// MenuItemsListView.
		/// </summary>
		public ListView ListView;

        public RootPageMaster()
		{
			// Must run first, because it creates MenuItemsListView; assigning ListView before it
			// would store null.
			InitializeComponent();

            BindingContext = new RootPageMasterViewModel();
			ListView = MenuItemsListView;
        }

        class RootPageMasterViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// The public setter raises no change notice, so replacing the collection would leave a
            /// bound list showing the old one.
            /// </summary>
            public ObservableCollection<RootPageMenuItem> MenuItems { get; set; }
            string jallatixRegistrationNo;
            public string JallatixRegistrationNo { get { return jallatixRegistrationNo; } set { jallatixRegistrationNo = value; OnPropertyChanged(); } }

            public RootPageMasterViewModel()
            {
				// The registration number is read once here, when the page is built; a later
				// sign-in shows in the header only if JallatixRegistrationNo is set again.
				var UserDetail = DatabaseBuilder.GetLogedinInfo();
				// No handler is attached yet during construction, so this notice reaches nobody;
				// the page reads the value when the view model becomes its BindingContext.
				JallatixRegistrationNo = UserDetail.JallatixRegistrationNo;
                // Each Id equals the entry's position (0 to 14), while several IconSource values
                // repeat, so only Id tells entries apart.
                MenuItems = new ObservableCollection<RootPageMenuItem>(new[]
                    {
						 new RootPageMenuItem { Id = 0, Title = "संदेश : संयोजक",IconSource="msg" },
                        new RootPageMenuItem { Id = 1, Title = "भारत : एक परिचय",IconSource="bharat" },
                        new RootPageMenuItem { Id = 2, Title = "भारत के सदन",IconSource="news" },
                        new RootPageMenuItem { Id = 3, Title = "शिक्षा",IconSource="scl" },
                        new RootPageMenuItem { Id = 4, Title = "पुस्तकालय",IconSource="libr" },
                        new RootPageMenuItem { Id = 5, Title = "लोकतंत्र : वैशाली गणराज्य",IconSource="loktantra" },
                        new RootPageMenuItem { Id = 6, Title = "राजनीतिक संयोजन",IconSource="scl" },
                        new RootPageMenuItem { Id = 7, Title = "भारत दर्शन",IconSource="bharat" },
                        new RootPageMenuItem { Id = 8, Title = "प्रकाशन",IconSource="pic" },
                        new RootPageMenuItem { Id = 9, Title = "सूचना का अधिकार",IconSource="news" },
                        new RootPageMenuItem { Id = 10, Title = "धर्म",IconSource="dvs" },
                        new RootPageMenuItem { Id = 11, Title = "गुरूकुल",IconSource="movie" },
                        new RootPageMenuItem { Id = 12, Title = "परम्परा",IconSource="jurm" },
                        new RootPageMenuItem { Id = 13, Title = "वैशाली डायरी",IconSource="homes" },
                        new RootPageMenuItem { Id = 14, Title = "वैशाली निर्माण",IconSource="homes" }
                });
            }

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// CallerMemberName supplies the calling property's name, so the JallatixRegistrationNo
            /// setter raises the change under that exact name.
            /// </summary>
            void OnPropertyChanged([CallerMemberName] string propertyName = "")
            {
                // The null-conditional call skips raising when no handler has subscribed.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
