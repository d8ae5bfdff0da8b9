// Stand-in for the Android parts of Xamarin.Forms, Xamarin.Essentials and the plug-ins: the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        // The platform's answers to the Forms core; other calls get their type's default.
        public class Platform : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
            {
                "get_RuntimePlatform" => Device.Android,
                "GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
                "BeginInvokeOnMainThread" => ((Action)args[0]).DynamicInvoke(),
                "GetSystemResources" => new ResourceDictionary(),
                _ => method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null
            };
        }

        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = DispatchProxy.Create<IPlatformServices, Platform>();
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISystemResourcesProvider, Platform>());
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public static int ToolbarResource;
        public Application LoadedApplication { get; private set; }
        protected void LoadApplication(Application application) => LoadedApplication = application;
    }
}

namespace Xamarin.Essentials
{
    /// <summary>
    /// Empty here; Xamarin.Essentials keeps the activity and hooks into its lifecycle.
    /// </summary>
    public static class Platform { public static void Init(Activity activity, Bundle bundle) { } }
}

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current = new();
        public void Init(Activity activity, Bundle bundle) { }
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Camera, Storage }
    public enum PermissionStatus { Denied, Granted }
}

namespace Plugin.Permissions
{
    // A request stands in for the user tapping Allow.
    public class CrossPermissions
    {
        public static CrossPermissions Current = new();
        public readonly List<Permission> Asked = new();

        /// <summary>
        /// Status comes only from earlier requests to this object, not from the system's record of
        /// grants.
        /// </summary>
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) =>
            Task.FromResult(Asked.Contains(permission) ? PermissionStatus.Granted : PermissionStatus.Denied);

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            Asked.AddRange(permissions);
            return Task.FromResult(permissions.ToDictionary(permission => permission, permission => PermissionStatus.Granted));
        }
    }
}

namespace Rg.Plugins.Popup
{
    public static class Popup { public static void Init(Context context, Bundle bundle) { } }
}

namespace Acr.UserDialogs
{
    public static class UserDialogs { public static void Init(Activity activity) { } }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer { public static void Init(bool? enableFastRenderer) { } }
}
