// Stand-in for Android's launcher, the start (README.md).
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Patient.Droid;
using Plugin.Permissions;
using Xamarin.Forms;
using Droid = ElvaDex.Mobile.Patient.Droid;

public static class Launcher
{
    public class Upload : Java.Lang.Object, Android.Webkit.IValueCallback
    {
        public Java.Lang.Object Value;

        public void OnReceiveValue(Java.Lang.Object value)
        {
            Value = value;
            Console.WriteLine("upload got: " + string.Join<Java.Lang.Object>(", ", value?.Array ?? []));
        }
    }

    public static Intent Link(string link) => new() { Data = string.IsNullOrEmpty(link) ? null : Android.Net.Uri.Parse(link) };

    public static MainActivity Start(string link)
    {
        var activity = new MainActivity { Intent = Link(link) };
        // Only OnCreate runs here, whereas Android goes on to call OnStart and OnResume.
        activity.PerformCreate(null);
        return activity;
    }

    public static string[] Pages(MainActivity activity) => activity.LoadedApplication.MainPage.Navigation.NavigationStack
        .Select(page => page.Title + (((ContentPage)page).Content is Label label ? ": " + label.Text : "")).ToArray();

    public static NotificationManager Notifications(MainActivity activity) => (NotificationManager)activity.GetSystemService(Context.NotificationService);

    static void Main(string[] args)
    {
        var activity = Start(args.FirstOrDefault());
        foreach (var arg in args.Skip(1))
            if (arg.StartsWith("upload:"))
            {
                Droid.RaltaBex.UploadMessage = new Upload();
                Droid.RaltaBex.mCapturedImageURI = Android.Net.Uri.Parse("file:///sdcard/camera.jpg");
                activity.DispatchActivityResult(1, Result.Ok, Link(arg[7..]));
            }
            else
                activity.PerformNewIntent(Link(arg));
        Console.WriteLine("pages: " + string.Join(" > ", Pages(activity)));
        Console.WriteLine("channels: " + string.Join(", ", Notifications(activity).NotificationChannels.Select(channel => channel.Id)));
        Console.WriteLine("permissions asked: " + string.Join(", ", CrossPermissions.Current.Asked));
    }
}
