/*
 * Builds the navigation root, an empty page titled and coloured from the RaltaBex settings, and
 * shows a share code by pushing a page that displays it.
 */
using ElvaDex.Mobile.Patient.Cores;
using Xamarin.Forms;

namespace ElvaDex.Mobile.Patient
{
    public class App : Application
    {
        public App()
        {
            MainPage = new NavigationPage(new ContentPage { Title = RaltaBex.ApplicationName })
            {
                BarBackgroundColor = RaltaBex.NavigationBarColor,
                BarTextColor = RaltaBex.NavigationBarTextColor
            };
        }

        public void LoadShareCode(string code) => MainPage.Navigation.PushAsync(new ContentPage { Title = "Share code", Content = new Label { Text = code } });
    }
}
