/*
 * Holds app-wide settings as static fields: server and client names, landing-screen and
 * navigation-bar looks, and feature switches. None has an initializer, so each keeps its type's
 * default until other code assigns it.
 */
using Xamarin.Forms;

namespace ElvaDex.Mobile.Patient.Cores
{
    public static class RaltaBex
    {
        //Required Basic
        public static string ApplicationName, ElvaDexServer, ClientId, ElvaDexServerTemp, ClientIdTemp, PackageName, KeyChainKey, AuthenticationUrlScheme;
        /// <summary>
        /// When true, Droid.RaltaBex.Validator accepts any server certificate, whatever its errors.
        /// </summary>
        public static bool OverrideCertificate, UseSignalr;

        //UI
        public static bool UseBackgroundLandingImage, BackgroundOverlayIsVisible, LandingPageImageIsVisible, LocaleSelector;
        public static Color BackgroundOverlayColor, NavigationBarColor, NavigationBarTextColor, LoginButtonColor, LoginButtonTextColor, LandingLinkTextcolor;
        public static float BackgroundOverlayOpacity;

        //Others
        public static bool SharingAllowed, ViewAttachments, ViewReportAttachments, ShowDiagnosticWarning, ShowShareCodeButton, ShowBookingButton, ShowReportButton;

        //Optional
        public static string AndroidSecret, DefaultHelpCenterUrl;
    }
}
