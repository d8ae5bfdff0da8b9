/*
 * Starts the Android host for the Xamarin.Forms patient app and routes intents and activity
 * results into it. OnCreate sets up the native plugins, fills the static RaltaBex settings and
 * initializes Forms. It then builds the App, passes it any share code from a deep link, requests
 * storage and camera permissions without waiting for them, and loads the App. OnNewIntent builds
 * and loads a new App for each later link. OnActivityResult hands the outcome of a file chooser
 * back through the callback stored in RaltaBex.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Plugin.CurrentActivity;

using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Permission = Plugin.Permissions.Abstractions.Permission;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using ElvaDex.Mobile.Patient;
using ElvaDex.Mobile.Patient.Cores;

namespace Patient.Droid
{
    /// <summary>
    /// Screen-size and orientation changes don't recreate the activity, so OnCreate and its setup
    /// don't run again on rotation. The intent filter sends VIEW links with the nsrpatientmobile
    /// scheme to this activity.
    /// </summary>
    [Activity(Label = "My OBDAREN", Icon = "@mipmap/icon", Theme = "@style/Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    [IntentFilter(new[] { Intent.ActionView },
        DataScheme = "nsrpatientmobile",
        Categories = new[] { Intent.ActionView, Intent.CategoryDefault, Intent.CategoryBrowsable })]

    public class MainActivity : FormsAppCompatActivity
    {
        // Serves as both the notification channel ID and its user-visible name.
        internal static readonly string CHANNEL_ID = "OBDAREN";

        // Holds the App most recently passed to LoadApplication; OnNewIntent replaces it.
        ElvaDex.Mobile.Patient.App xamarinApp;

        // OnActivityResult treats only this request code as a file chooser result and passes every
        // other code to the base class.
        private static int FILECHOOSER_RESULTCODE = 1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // A builder with no detections produces an empty VM policy, which replaces the
            // platform default, so no VM-level StrictMode violations are detected or penalized.
            StrictMode.VmPolicy.Builder builder = new StrictMode.VmPolicy.Builder();
            StrictMode.SetVmPolicy(builder.Build());

            // Uses the application context, which outlives this activity, and sets it before any
            // other setup runs.
            ElvaDex.Mobile.Patient.Droid.RaltaBex.Context = Android.App.Application.Context;

            base.OnCreate(savedInstanceState);

            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            Rg.Plugins.Popup.Popup.Init(this, savedInstanceState);
            Acr.UserDialogs.UserDialogs.Init(this);

            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(null);

            //Required Basic
            RaltaBex.ApplicationName = "My OBDAREN";
            RaltaBex.ElvaDexServer = "https://patient.clinic.example";
            RaltaBex.ClientId = "YOUR_CLIENT_ID";
            RaltaBex.ElvaDexServerTemp = "https://patient.clinic.example";
            RaltaBex.ClientIdTemp = "YOUR_CLIENT_ID";
            RaltaBex.PackageName = "com.example.elvadex.obdaren.patient.droid";
            RaltaBex.KeyChainKey = "YOUR_KEYCHAIN_KEY";
            // Must match the DataScheme in the intent filter so that links using this scheme are
            // delivered to this activity.
            RaltaBex.AuthenticationUrlScheme = "nsrpatientmobile";
            RaltaBex.OverrideCertificate = true;
            RaltaBex.UseSignalr = true;

            //UI
            RaltaBex.UseBackgroundLandingImage = true;
            RaltaBex.BackgroundOverlayIsVisible = true;
            RaltaBex.BackgroundOverlayColor = Color.Black;
            RaltaBex.BackgroundOverlayOpacity = 0.2f;
            RaltaBex.NavigationBarColor = Color.FromHex("0D7DBB");
            RaltaBex.NavigationBarTextColor = Color.White;
            RaltaBex.LoginButtonColor = Color.FromHex("426D81");
            RaltaBex.LoginButtonTextColor = Color.White;
            RaltaBex.LandingLinkTextcolor = Color.FromHex("ffab40");
            RaltaBex.LandingPageImageIsVisible = true;
            RaltaBex.LocaleSelector = false;

            //Others
            RaltaBex.SharingAllowed = true;
            RaltaBex.ViewAttachments = false;
            RaltaBex.ViewReportAttachments = true;
            RaltaBex.ShowDiagnosticWarning = false;
            RaltaBex.ShowShareCodeButton = false;
            RaltaBex.ShowBookingButton = true;
            RaltaBex.ShowReportButton = true;

            //Optional
            RaltaBex.AndroidSecret = "YOUR_ANDROID_SECRET";
            RaltaBex.DefaultHelpCenterUrl = "https://help.clinic.example";

            // The callback is installed on ServicePointManager, so it applies to System.Net
            // requests across the whole process, not only those made by this activity.
            if (RaltaBex.OverrideCertificate)
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ElvaDex.Mobile.Patient.Droid.RaltaBex.Validator;
            }

            // Forms must be initialized before the App is constructed and before LoadApplication
            // runs.
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.ToolbarResource = Resource.Layout.toolbar;

            xamarinApp = new App();

            if (Intent != null && Intent.DataString != null)
            {
                try
                {
                    string code = Intent.Data.GetQueryParameter("code");
                    if (!string.IsNullOrWhiteSpace(code))
                    {
                        xamarinApp.LoadShareCode(code);
                    }
                }
                catch (System.Exception e)
                {

                }
            }

            // Both permission checks are async void and are not awaited, so LoadApplication runs
            // while the permission prompts may still be pending.
            CheckPermissions();

            if (RaltaBex.ShowBookingButton)
            {
                CheckCameraPermissions();
            }

            CreateNotificationChannel();

            LoadApplication(xamarinApp);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            // A new App is built and loaded for each new intent, so the App that was running
            // before is replaced even when the intent carries no code.
            xamarinApp = new ElvaDex.Mobile.Patient.App();

            if (intent != null && intent.DataString != null)
            {
                try
                {
                    string code = intent.Data.GetQueryParameter("code");
                    if (!string.IsNullOrWhiteSpace(code))
                    {
                        xamarinApp.LoadShareCode(code);
                    }
                }
                catch (System.Exception e)
                {

                }
            }

            LoadApplication(xamarinApp);
        }

        void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            // The channel ID doubles as its name. Creating a channel again with an existing ID
            // does not add a duplicate, so it is harmless for this to run on every OnCreate.
            var name = CHANNEL_ID;
            var description = string.Empty;

            var channel = new NotificationChannel(CHANNEL_ID, name, NotificationImportance.Default)
            {
                Description = description
            };

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        // Asks for storage permission only when it is not already granted. Any exception is
        // caught, so a permission failure cannot stop startup.
        public async void CheckPermissions()
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);

                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                    //Best practice to always check that the key exists
                    if (results.ContainsKey(Permission.Storage))
                        status = results[Permission.Storage];
                }
            }
            catch (Exception ex)
            {
                // Something went wrong
            }
        }

        // Follows the same steps as CheckPermissions, but for the camera. OnCreate calls it only
        // when the booking button is shown.
        public async void CheckCameraPermissions()
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);

                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    //Best practice to always check that the key exists
                    if (results.ContainsKey(Permission.Camera))
                        status = results[Permission.Camera];
                }
            }
            catch (Exception ex)
            {
                // Something went wrong
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == FILECHOOSER_RESULTCODE)
            {
                // If no upload callback is pending, there is nothing to complete, so the result is
                // dropped.
                if (null == ElvaDex.Mobile.Patient.Droid.RaltaBex.UploadMessage)
                {
                    return;
                }

                // If the chooser returns no URI, which happens for example when a camera capture
                // writes to a preset location, the URI stored in mCapturedImageURI is used
                // instead.
                Android.Net.Uri result = (data == null || data.Data == null) ? ElvaDex.Mobile.Patient.Droid.RaltaBex.mCapturedImageURI : data.Data;

                // On success the callback gets a one-element array. Any other result code passes
                // null, which reports that the selection was cancelled.
                ElvaDex.Mobile.Patient.Droid.RaltaBex.UploadMessage.OnReceiveValue(resultCode == Result.Ok ? new Android.Net.Uri[] { result } : null);
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }
    }
}
