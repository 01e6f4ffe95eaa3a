/*
 * Retry screen shown for a lost connection. The Retry button restarts SplashActivity when the
 * starting intent carries "ActivityName" equal to "SplashActivity". With no such extra it goes
 * back. Any other ActivityName value makes the button do nothing.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace DordeVan
{
    /// <summary>
    /// NoHistory = true finishes this screen once the user leaves it, so retrying does not leave it
    /// on the back stack.
    /// </summary>
    [Activity(Label = "خطا در اتصال به اینترنت", Theme = "@android:style/Theme.Black.NoTitleBar", Icon = "@drawable/icon",NoHistory=true)]
    public class NoNetworkActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.NoNetworkActivity);
            Button btnRetry = FindViewById<Button>(Resource.Id.btnRetry);
            btnRetry.Click += BtnRetry_Click;
        }

        private void BtnRetry_Click(object sender, EventArgs e)
        {
            // Only the extra's presence and exact value decide the path; back is used only when
            // the extra is missing.
            if(Intent.HasExtra("ActivityName"))
            {
                string ActivityName = Intent.GetStringExtra("ActivityName");
                if(ActivityName=="SplashActivity")
                    StartActivity(typeof(SplashActivity));
            }
            else
            {
                OnBackPressed();
            }
        }
        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            // Applies the Calligraphy context wrapper to this activity.
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }
}
