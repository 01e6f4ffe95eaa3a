// Stand-in for Android (Mono.Android): the phone's network services, Android.Text.Format and Android.Webkit.
using System;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Net
{
    /// <summary>Answers from the device's network switch.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        readonly AndroidStub.Device device;
        internal ConnectivityManager(AndroidStub.Device device) => this.device = device;
        /// <summary>
        /// Always returns an object whose IsConnected follows the device's network switch. Android
        /// instead returns null for ActiveNetworkInfo when there is no active network.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo => new NetworkInfo { IsConnected = device.Network };
    }

    public class NetworkInfo
    {
        internal NetworkInfo() { }
        public bool IsConnected { get; internal set; }
    }
}

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        internal WifiManager() { }
        public WifiInfo ConnectionInfo => new WifiInfo();
    }

    public class WifiInfo
    {
        internal WifiInfo() { }
        /// <summary>127.0.0.1, little-endian as on Android.</summary>
        public int IpAddress => 0x0100007F;
    }
}

namespace Android.Text.Format
{
    public static class Formatter
    {
        public static string FormatIpAddress(int ipv4Address) =>
            $"{ipv4Address & 255}.{ipv4Address >> 8 & 255}.{ipv4Address >> 16 & 255}.{ipv4Address >> 24 & 255}";
    }
}

namespace Android.Webkit
{
    public enum ClientError { Connect = -6 }

    public class WebSettings
    {
        internal WebSettings() { }
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
    }

    /// <summary>Fetches the page over HTTP and keeps its title; runs no script.</summary>
    public class WebView : View
    {
        WebViewClient client = new WebViewClient();
        internal string Url, Title;

        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void LoadUrl(string url)
        {
            var device = AndroidStub.Device.Current;
            Url = url;
            Title = null;
            device.Post(() => client.OnPageStarted(this, url, null));
            device.Background(async () =>
            {
                try
                {
                    var html = await (await AndroidStub.Device.Http.GetAsync(url)).Content.ReadAsStringAsync();
                    var title = Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value;
                    return () => { Title = WebUtility.HtmlDecode(title).Trim(); client.OnPageFinished(this, url); };
                }
                catch (Exception e)
                {
                    // Every failure is reported as ClientError.Connect, whatever its cause,
                    // whereas Android picks a code such as host lookup or timeout. An HTTP error
                    // status raises nothing here, because HttpClient.GetAsync does not throw on a
                    // status code.
                    return () => { client.OnReceivedError(this, ClientError.Connect, e.Message, url); client.OnPageFinished(this, url); };
                }
            });
        }
    }
}
