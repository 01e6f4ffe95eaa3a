// Stand-in for Android (Mono.Android): contexts, intents, assets, Bundle, the designer's ResourceIdManager,
// the framework's Android.Resource and Java.Lang.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.Net;
using Android.Net.Wifi;
using Android.Views.InputMethods;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { ClearTask = 0x8000, ClearTop = 0x4000000, NewTask = 0x10000000 }

    public abstract class Context
    {
        public const string ConnectivityService = "connectivity", InputMethodService = "input_method", WifiService = "wifi";
        internal AndroidStub.Device Device;

        public AssetManager Assets => new AssetManager(Device.Apk);
        /// <summary>
        /// An unknown id throws InvalidOperationException in this stub, where Android throws
        /// Resources.NotFoundException.
        /// </summary>
        public string GetString(int resId) => Device.Apk.GetString(resId);
        /// <summary>Posted to the main thread, from any thread.</summary>
        public void StartActivity(Intent intent) => Device.Post(() => Device.Start(intent));
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        /// <summary>
        /// Only these three names give a service here; any other name, including services Android
        /// provides, gives null.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name switch
        {
            ConnectivityService => new ConnectivityManager(Device),
            WifiService => new WifiManager(),
            InputMethodService => new InputMethodManager(),
            _ => null,
        };
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper(Context @base) => Device = @base?.Device;
        protected virtual void AttachBaseContext(Context @base) { }
    }

    public class Intent
    {
        internal readonly Type Component;
        internal ActivityFlags Flags;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type) => Component = type;
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) => extras.GetValueOrDefault(name) as string;
        public string[] GetStringArrayExtra(string name) => extras.GetValueOrDefault(name) as string[];
        public bool HasExtra(string name) => extras.ContainsKey(name);
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's Assets/ folder, packed in its assembly.</summary>
    public class AssetManager
    {
        readonly AndroidStub.Apk apk;
        internal AssetManager(AndroidStub.Apk apk) => this.apk = apk;
        /// <summary>
        /// A missing asset gives null in this stub, and Open is internal; Android's public Open
        /// throws for a missing file.
        /// </summary>
        internal Stream Open(string fileName) => apk.Open("Assets/" + fileName);
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void PutStringArray(string key, string[] value) => values[key] = value;
        public string[] GetStringArray(string key) => values.GetValueOrDefault(key) as string[];
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Nothing to update: the stand-in's ids are the designer's constants.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    /// <summary>The framework's own resources.</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Java.Lang
{
    public class Object { }

    public static class JavaSystem
    {
        /// <summary>Ends the app's process: the device shows that it ended.</summary>
        public static void Exit(int status) => AndroidStub.Device.Current?.Exit();
    }
}
