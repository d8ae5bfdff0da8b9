// Stand-in for the Android host (Mono.Android): the members the app and launcher call.
using System;

namespace Java.Lang
{
    public class Object
    {
        public Object[] Array;
        public static implicit operator Object(Object[] array) => array == null ? null : new() { Array = array };
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        string text;
        public static Uri Parse(string text) => new() { text = text };
        public string GetQueryParameter(string name) => System.Web.HttpUtility.ParseQueryString(new System.Uri(text).Query)[name];
        public override string ToString() => text;
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        readonly App.NotificationManager notifications = new();
        /// <summary>
        /// Only the notification name is answered here; any other name gives null, while Android
        /// returns its other system services.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name == NotificationService ? notifications : null;
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW", CategoryDefault = "android.intent.category.DEFAULT", CategoryBrowsable = "android.intent.category.BROWSABLE";
        public Net.Uri Data;
        public string DataString => Data?.ToString();
    }
}

namespace Android.Content.PM
{
    [Flags] public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.OS
{
    public class Bundle { }
    public enum BuildVersionCodes { N = 24, O = 26, UpsideDownCake = 34 }

    public static class Build
    {
        /// <summary>
        /// Settable here and starting at API 34; on a device SdkInt is read-only and reports the
        /// running API level.
        /// </summary>
        public static class VERSION { public static BuildVersionCodes SdkInt = BuildVersionCodes.UpsideDownCake; }
    }

    public static class StrictMode
    {
        public class VmPolicy { public class Builder { public VmPolicy Build() => new(); } }
        /// <summary>
        /// Does nothing here, while Android installs the policy for the process.
        /// </summary>
        public static void SetVmPolicy(VmPolicy policy) { }
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.OS;

    public class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher;
        public Content.PM.ConfigChanges ConfigurationChanges;
    }

    public class IntentFilterAttribute : Attribute
    {
        public string DataScheme;
        public string[] Categories;
        public IntentFilterAttribute(string[] actions) { }
    }

    public enum Result { Canceled, Ok = -1 }

    public static class Application
    {
        public static Context Context = new();
    }

    public class Activity : Context
    {
        public Intent Intent;
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        public void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
    }

    public enum NotificationImportance { Default = 3 }

    public class NotificationChannel
    {
        public string Id, Description;
        /// <summary>
        /// Drops the name and importance, which Android's channel keeps.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) => Id = id;
    }

    public class NotificationManager : Java.Lang.Object
    {
        public readonly System.Collections.Generic.List<NotificationChannel> NotificationChannels = new();
        public void CreateNotificationChannel(NotificationChannel channel) => NotificationChannels.Add(channel);
    }
}

namespace Android.Webkit
{
    public interface IValueCallback { void OnReceiveValue(Java.Lang.Object value); }
}

namespace Android.Runtime
{
    public class GeneratedEnumAttribute : Attribute { }
}

namespace Android.Provider { }
namespace Android.Support.V4.Content { }
namespace Android.Views { }
namespace Android.Widget { }
