/*
 * Code-behind for a right-side menu view that wires its profile and logout controls. Profile taps
 * and clicks share one counter on the lazily created shared instance: the first press only
 * increments it, and later presses pop the navigation stack. Logout shows and then hides a loading
 * dialog on the main thread.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace MELVAVAN
{
    public partial class RightMenuView : ContentView
    {

        public static RightMenuView INSTANCE;
        /// <summary>
        /// Read through Instance, not this object; it stops changing at 1, so every press from the
        /// second on pops.
        /// </summary>
        int count = 0;

        public RightMenuView()
        {
            InitializeComponent();

            // Gán sự kiện cho Button
            btnLogOut.Clicked += BtnLogOut_Clicked;
            btnMyProfile.Clicked += BtnMyProfile_Clicked;

            stkMyProfile.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(()=> {
                    try
                    {
                        // Uses the same logic as BtnMyProfile_Clicked, so tapping the stack and
                        // clicking the button advance one counter.
                        if (RightMenuView.Instance.count == 1)
                        {
                            Navigation.PopAsync();
                        }
                        else
                        {
                            RightMenuView.Instance.count++;
                        }
                        
                    }
                    catch(Exception ex)
                    {
                        // Only exceptions thrown before PopAsync returns its task land here,
                        // because the task is not awaited.
                        UserDialogs.Instance.Alert(ex.Message);
                    }
                })
            });

        }

        private void BtnMyProfile_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (RightMenuView.Instance.count == 1)
                {
                    Navigation.PopAsync();
                }
                else
                {
                    RightMenuView.Instance.count++;
                }


            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert(ex.Message);
            }
        }




        private void BtnLogOut_Clicked(object sender, EventArgs e)
        {
            // Thao tác với UI cần luôn sử dụng BeginInvokeOnMainThread, nếu không khi Button click xong nó sẽ bị ngừng automatic
            Device.BeginInvokeOnMainThread(() => {
                UserDialogs.Instance.ShowLoading();
                UserDialogs.Instance.HideLoading();
            });
        }

        /// <summary>
        /// Creates the shared view on first access; INSTANCE is public, so other code can also
        /// replace it.
        /// </summary>
        public static RightMenuView Instance
        {
            get
            {
                if (INSTANCE == null)
                    INSTANCE = new RightMenuView();
                return INSTANCE;
            }
        }
    }
}
