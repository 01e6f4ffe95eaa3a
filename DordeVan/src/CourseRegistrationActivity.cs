using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DomainClasses;
using CodeClient;
using Newtonsoft.Json;
using Android.Graphics;

namespace DordeVan
{
    [Activity(Label = "ثبت نام دوره", Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar", NoHistory = false)]
    public class CourseRegistrationActivity : Activity
    {
        ListView lvCourseRegisteration;
        LinearLayout llPreviousIcon_CourseRegisteration, llCourseRegisterationHistory;
        List<CareerSelectViewModel> CourseRegisterations;
        Button btnCourseRegisteration;
        public static ProgressDialog Progress;

        public List<CheckBox> ChkChecked = new List<CheckBox>();
        
        public string result = "";

        /// <summary>
        /// Loads the list of courses open for registration on a worker thread and binds it on the
        /// UI thread.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CourseRegisteration);
            #region
            ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
            llPreviousIcon_CourseRegisteration = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_CourseRegisteration);
            btnCourseRegisteration = FindViewById<Button>(Resource.Id.btnCourseRegisteration);
            Color c = new Color(94, 177, 255, 255);
            btnCourseRegisteration.SetBackgroundColor(c);
            #endregion
            lvCourseRegisteration = FindViewById<ListView>(Resource.Id.lvCourseRegisteration);
            #region
            // Only shows a warning. The load below still starts even when there is no connection.
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
                alert1.SetTitle("خطا در اتصال به اینترنت");
                alert1.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert1.Show();
            }
            #endregion
            Progress = ProgressDialog.Show(this, "ثبت نام دوره", "در حال بارگیری دوره ها. لطفا کمی صبر کنید...");
            #region
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {


                // The token pair is updated only on success. On failure, result holds a status
                // such as "login" or "no data".
                if (cls.GetCareerSelect(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                {
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    CourseRegisterations = JsonConvert.DeserializeObject<List<CareerSelectViewModel>>(result);
                }

            }).ContinueWith(task =>
            {
                Progress.Cancel();
                if (CourseRegisterations != null)
                    lvCourseRegisteration.Adapter = new CourseRegisterationAdapter(this, CourseRegisterations);
                else if (result == "login")
                {
                    Intent i = new Intent(this, typeof(SplashActivity));
                    i.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                    StartActivity(i);
                    Finish();
                }
                else if (result == "no data")
                {
                    var alert = new AlertDialog.Builder(this);
                    alert.SetMessage("دوره ای جهت ثبت نام لحاظ نگردیده است.");
                    alert.Show();
                }
                // A fault in the task, or a failed request, is reported as an error.
                else if (task.IsFaulted || result == "error")
                    new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("خطا در ارتباط با سرور. لطفاً دوباره تلاش کنید.").Show();

            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());



            #endregion

            llPreviousIcon_CourseRegisteration.Click += LlPreviousIcon_CourseRegisteration_Click;
            btnCourseRegisteration.Click+=BtnCourseRegisteration_Click;

        }

        /// <summary>
        /// Sends the courses the adapter has collected in CRIDS on a worker thread and opens the
        /// invoice with the returned invoice and summary JSON.
        /// </summary>
        void BtnCourseRegisteration_Click(object sender, EventArgs e)
        {
            Color c = new Color(177, 206, 255, 255);
            btnCourseRegisteration.SetBackgroundColor(c);
            #region
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("خطا در اتصال به اینترنت");
                alert.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert.Show();
                return;
            }
            #endregion
            ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
            Intent i;
            bool registered = false;
            Progress = ProgressDialog.Show(this, "ثبت نام دوره", "در حال ثبت نام دوره ها. لطفا کمی صبر کنید...");
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // On success, summary and factor receive the invoice. On failure, factor carries the
                // status string checked below.
                registered = cls.SendBeforePaymentCareer(CourseRegisterationAdapter.CRIDS, SplashActivity.Refresh_TokenOld, out summary, out factor, out SplashActivity.Refresh_TokenNew);
            }).ContinueWith(task =>
            {
                Progress.Cancel();
                if (registered)
                {
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    i = new Intent(this, typeof(FactorActivity));
                    // FactorActivity expects both extras. No "Source" extra is sent, so it treats this
                    // as a course invoice.
                    i.PutExtra("Factor", factor);
                    i.PutExtra("Summary", summary);
                    StartActivity(i);
                }
                else
                {
                    // Only "login" is handled. Any other failure leaves the user on this screen
                    // without a message.
                    switch (factor)
                    {
                        case "login":
                            Intent intent = new Intent(this, typeof(SplashActivity));
                            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                            StartActivity(intent);
                            Finish();
                            break;
                    }
                }
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }
        public string summary;
        public string factor;
        void LlPreviousIcon_CourseRegisteration_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }
        /// <summary>
        /// Restores the normal button color after the pressed color set in the click handler.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            Color c = new Color(94, 177, 255, 255);
            btnCourseRegisteration.SetBackgroundColor(c);
        }

        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }

    }

}
