/*
 * Routes taps on the master menu's list: an item with Id 0 through 12 opens a fixed web address
 * through the device, and any other Id replaces the detail pane with a new home page wrapped in a
 * navigation stack. After a handled tap, the menu is hidden and the list selection is cleared so
 * the same entry can be tapped again. Any exception raised while handling a tap is swallowed.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELVAVAN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RootPage : MasterDetailPage
    {
        public RootPage()
        {
            InitializeComponent();

            // Subscribing after InitializeComponent matters because MasterPage is only assigned
            // when the XAML is loaded.
            MasterPage.ListView.ItemSelected += ListView_ItemSelected;
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                RootPageMenuItem item = e.SelectedItem as RootPageMenuItem;

                // Clearing SelectedItem below raises ItemSelected again with a null item, so this
                // early return ends that second call without doing anything.
                if (item == null)
                    return;
                // Each Id gets its own branch; for example, Id 13 or -1 matches none of them and
                // reaches the final else.
                if(item.Id == 0)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/"));
                }
                else if(item.Id == 1)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/Home/India_1st_JALLATIX_INDIAN_SANSAD/"));
                }
                else if (item.Id == 2)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/"));

                }
                else if(item.Id == 3)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/"));

                }
                else if (item.Id == 4)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/Home/Jallatix_Pustkalya"));
                }
                else if (item.Id == 5)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/Home/Jallatix_Vaishali_Nirman_Ek_Kadam"));
                }
                else if (item.Id == 6)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/Home/JALLATIX_Rajneeti_Sanyogan"));
                }
                else if (item.Id == 7)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/Home/Jallatix_Dartion"));
                }
                else if (item.Id == 8)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/Home/Jallatix_Prakasan"));
                }
                else if (item.Id == 9)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/Home/Jallatix_Suchana_ka_Adikar"));
                }
                else if (item.Id == 10)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/"));
                }
                else if (item.Id == 11)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/"));
                }
                else if (item.Id == 12)
                {
                    Device.OpenUri(new System.Uri("http://portal.example/"));
                }
                else
                {
                    Detail = new NavigationPage(new JALLATIXHomePage());
                }


                // Hides the master menu so the result of the tap is visible.
                IsPresented = false;

                MasterPage.ListView.SelectedItem = null;

            }
            catch (Exception)
            {

            }
            // This also runs after a swallowed exception, so the selection is cleared even when
            // handling fails.
            MasterPage.ListView.SelectedItem = null;
        }
    }
}
