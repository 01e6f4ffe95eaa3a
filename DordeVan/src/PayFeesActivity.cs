/*
 * Opens an online payment page inside a WebView. OnCreate clears ServiceInGroupActivity.GUID and
 * loads the URL passed as the "URL" extra with JavaScript enabled. It also shows a progress dialog
 * that MyWebViewClient cancels when a page finishes. MyWebViewClient keeps every navigation inside
 * the WebView. The home button and back both start MainActivity with ClearTop whenever the intent
 * carries a "FactorType" extra.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using System.Security.Authentication;
using DomainClasses;


namespace DordeVan
{
    [Activity(Label = "پرداخت شهریه", Theme = "@android:style/Theme.Black.NoTitleBar", Icon = "@drawable/icon", NoHistory = true)]
    public class PayFeesActivity : Activity
    {
        WebView wvPayFees;
        public static ProgressDialog Progress;
        /// <summary>
        /// Stays empty when the intent has no "URL" extra.
        /// </summary>
        public String url = "";
        public Android.Widget.Button btnHome;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.PayFeesLayout);
            btnHome = FindViewById<Button>(Resource.Id.btnHome);
            btnHome.Click += BtnHome_Click;
            // Cleared before the payment page loads.
            ServiceInGroupActivity.GUID = null;
            if (Intent.HasExtra("URL"))
                url = Intent.GetStringExtra("URL");
            wvPayFees = FindViewById<WebView>(Resource.Id.wvPayFees);
            wvPayFees.Settings.JavaScriptEnabled = true;
            wvPayFees.SetWebViewClient(new MyWebViewClient());
            // Static so the nested MyWebViewClient, which holds no reference to the activity, can
            // cancel it.
            Progress = ProgressDialog.Show(this, "پرداخت اینترنتی", "در حال اتصال به درگاه پرداخت الکترونیکی ، لطفا کمی صبر کنید ...");
            wvPayFees.LoadUrl(url);
        }

        private void BtnHome_Click(object sender, EventArgs e)
        {
            // The button is recolored when pressed.
            Android.Graphics.Color light_blue_LL = new Android.Graphics.Color(175, 206, 255, 255);
            btnHome.SetBackgroundColor(light_blue_LL);
           if(Intent.HasExtra("FactorType"))
            {
                string FactorType = Intent.GetStringExtra("FactorType");
                // Both branches start MainActivity identically, so only the presence of FactorType
                // matters, not its value.
                if (FactorType == "FromCourse")
                {
                    Intent i = new Intent(this, typeof(MainActivity));
                    // ClearTop removes the activities above an existing MainActivity in the task
                    // and brings it to the front.
                    i.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(i);
                }
                else
                {
                    Intent i = new Intent(this, typeof(MainActivity));
                    i.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(i);
                }
            }
        }
        public class MyWebViewClient : WebViewClient
        {
            /// <summary>
            /// Every requested URL is loaded in this same view, and returning true tells the
            /// WebView the load was handled here rather than by another app.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, String url)
            {

                view.LoadUrl(url);
                return true;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
            }
            public override void OnPageFinished(WebView view, string url)
            {
                // Runs for every finished page, including redirects; the first call closes the
                // dialog.
                Progress.Cancel();
                base.OnPageFinished(view, url);
            }
            public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
            {
                base.OnReceivedError(view, errorCode, description, failingUrl);
            }
        }
        /// <summary>
        /// base.OnBackPressed finishes this activity first. When FactorType is present,
        /// MainActivity is then started with ClearTop; without it, back just closes the page.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (Intent.HasExtra("FactorType"))
            {
                Intent i = new Intent(this, typeof(MainActivity));
                string FactorType = Intent.GetStringExtra("FactorType");
                if (FactorType == "FromCourse")
                {
                    i.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(i);
                }
                else
                {
                    i.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(i);
                }
            }

        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            // Applies the Calligraphy context wrapper to this activity.
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }
}
