/*
 * Runs MainActivity through the Launcher helpers and checks the first screen, permission requests,
 * certificate check, share links, the notification channel by API level and the file-chooser
 * result. The constructor runs before each test and resets the static state the tests share: the
 * permissions recorder, the API level and the upload callback.
 */
using System.Linq;
using System.Net;
using System.Net.Security;
using Android.App;
using Android.OS;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using Xunit;
using Droid = ElvaDex.Mobile.Patient.Droid;

public class MainActivityTests
{
    const string ShareLink = "nsrpatientmobile://share?code=AB12";
    readonly Launcher.Upload upload = new();

    public MainActivityTests()
    {
        // A fresh recorder, so Asked holds only this test's requests.
        CrossPermissions.Current = new();
        // NoChannelBelowApi26 lowers this static field, so each test restores API 34.
        Build.VERSION.SdkInt = BuildVersionCodes.UpsideDownCake;
        Droid.RaltaBex.UploadMessage = upload;
    }

    [Fact]
    public void StartShowsTheAppAsksPermissionsOnceAndCreatesTheChannel()
    {
        Launcher.Start(null);
        // A second start must request nothing more, since the stub reports any requested
        // permission as granted.
        var activity = Launcher.Start(null);

        var navigation = (NavigationPage)activity.LoadedApplication.MainPage;
        Assert.Equal(new[] { "My OBDAREN" }, Launcher.Pages(activity));
        Assert.Equal(Color.FromHex("0D7DBB"), navigation.BarBackgroundColor);
        Assert.Equal(Color.White, navigation.BarTextColor);
        Assert.Equal(new[] { Permission.Storage, Permission.Camera }, CrossPermissions.Current.Asked);
        Assert.Equal("OBDAREN", Launcher.Notifications(activity).NotificationChannels.Single().Id);
        Assert.True(ServicePointManager.ServerCertificateValidationCallback(null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
    }

    [Fact]
    public void ShareLinkOpensTheSharePageUnlessTheCodeIsBlank()
    {
        Assert.Equal(new[] { "My OBDAREN", "Share code: AB12" }, Launcher.Pages(Launcher.Start(ShareLink)));
        // %20 decodes to a space, and a blank code must leave only the root page.
        Assert.Single(Launcher.Pages(Launcher.Start("nsrpatientmobile://share?code=%20")));
    }

    [Fact]
    public void ShareLinkWhileRunningLoadsANewApp()
    {
        var activity = Launcher.Start(null);
        var first = activity.LoadedApplication;

        activity.PerformNewIntent(Launcher.Link(ShareLink));

        // The new intent loads a fresh Application rather than pushing a page onto the old one.
        Assert.NotSame(first, activity.LoadedApplication);
        Assert.Equal(new[] { "My OBDAREN", "Share code: AB12" }, Launcher.Pages(activity));
    }

    [Fact]
    public void NoChannelBelowApi26()
    {
        Build.VERSION.SdkInt = BuildVersionCodes.N;

        Assert.Empty(Launcher.Notifications(Launcher.Start(null)).NotificationChannels);
    }

    [Fact]
    public void FileChooserHandsThePickedFileElseThePhotoElseNothing()
    {
        var activity = Launcher.Start(null);
        Droid.RaltaBex.mCapturedImageURI = Android.Net.Uri.Parse("file:///camera.jpg");

        activity.DispatchActivityResult(1, Result.Ok, Launcher.Link("content://media/1"));
        Assert.Equal("content://media/1", upload.Value.Array.Single().ToString());

        // A success with no data passes on the captured photo URI object itself.
        activity.DispatchActivityResult(1, Result.Ok, null);
        Assert.Same(Droid.RaltaBex.mCapturedImageURI, upload.Value.Array.Single());

        activity.DispatchActivityResult(1, Result.Canceled, null);
        // A cancel hands the callback null.
        Assert.Null(upload.Value);

        // With no callback set, the result must be handled without throwing.
        Droid.RaltaBex.UploadMessage = null;
        activity.DispatchActivityResult(1, Result.Ok, null);
    }
}
