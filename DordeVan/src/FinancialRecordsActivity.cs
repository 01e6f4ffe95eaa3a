/*
 * Fetches the signed-in user's financial history and shows it in a list. OnCreate first checks the
 * network. If it is up, it shows a progress dialog and starts a worker task. That task calls
 * GetHistoryTracking with the stored refresh token, copies the returned token into
 * SplashActivity's static fields, and deserializes the JSON into FinancialRecords. LoadCompleted
 * then runs on the UI thread. It closes the dialog and either binds FinancialRecordsAdapter or,
 * when no list arrived, acts on the status word left in result. The adapter alternates row colors
 * and formats each cost as a grouped rial amount.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CodeClient;
using DomainClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DordeVan
{
    /// <summary>
    /// NoHistory = true makes Android finish this activity once the user leaves it, so it is not
    /// kept on the back stack.
    /// </summary>
    [Activity(Label = "سوابق مالی", Theme = "@android:style/Theme.Black.NoTitleBar", Icon = "@drawable/icon", NoHistory = true)]
    public class FinancialRecordsActivity : Activity
    {
        ListView lvFinancialRecords;
        /// <summary>
        /// Stays null unless the web call succeeds; LoadCompleted uses that null to switch to the
        /// status-word branch.
        /// </summary>
        public List<HistoryTrackingViewModel> FinancialRecords;
        /// <summary>
        /// Static, so each online OnCreate replaces it and LoadCompleted cancels whichever dialog
        /// it currently holds.
        /// </summary>
        public static ProgressDialog Progress;
        LinearLayout llPreviousIcon_FinancialRecords;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FinancialRecordsLayout);
            llPreviousIcon_FinancialRecords = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_FinancialRecords);
            lvFinancialRecords = FindViewById<ListView>(Resource.Id.lvFinancialRecords);
            // With no connection the task never starts, so LoadCompleted never runs and the list
            // stays empty beneath the alert.
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("خطا در اتصال به اینترنت");
                alert.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert.Show();
            }
            else
            {
                Progress = ProgressDialog.Show(this, "سوابق مالی", "در حال بارگیری سوابق مالی. لطفا کمی صبر کنید...");
                // The continuation is scheduled on the UI thread's context because LoadCompleted
                // touches views; without options it runs whether the task succeeded or faulted.
                Task.Factory.StartNew(() =>
                {
                    #region GetHistoryTracking
                    // A new client is built for each load from the PortalName string resource.
                    ClientsCode ws = new ClientsCode(GetString(Resource.String.PortalName));
                    // result is filled through out with either the JSON body or a status word
                    // such as "login" or "no data", which the continuation reads.
                    if (ws.GetHistoryTracking(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                    {
                        // A successful call hands back a new refresh token; storing it as
                        // Refresh_TokenOld makes the next request anywhere in the app send the
                        // latest one.
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        // When the call returns false this line is skipped, FinancialRecords stays
                        // null, and LoadCompleted reads result instead.
                        FinancialRecords = JsonConvert.DeserializeObject<List<HistoryTrackingViewModel>>(result);
                    }
                    #endregion
                }).ContinueWith(LoadCompleted, TaskScheduler.FromCurrentSynchronizationContext());
            }
            // Wired outside the if/else, so the back icon also works after the offline alert.
            llPreviousIcon_FinancialRecords.Click += LlPreviousIcon_FinancialRecords_Click;
        }

        private void LlPreviousIcon_FinancialRecords_Click(object sender, EventArgs e)
        {
            // The layout's back icon behaves like the hardware back key.
            OnBackPressed();
        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            // Wraps the base context with the Calligraphy wrapper so its font handling applies to
            // views this activity inflates.
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }

        /// <summary>
        /// Filled through the out argument on the worker thread and read by LoadCompleted on the UI
        /// thread; it starts empty.
        /// </summary>
        public string result = "";
        private void LoadCompleted(Task task)
        {
            // Cancelled before any branch, so the dialog closes on success and failure alike.
            Progress.Cancel();
            if (FinancialRecords != null)
            {
                lvFinancialRecords.Adapter = new FinancialRecordsAdapter(this, FinancialRecords);
            }
            else
            {
                // "login" restarts the app at SplashActivity, "no data" shows an info dialog, and
                // any other value leaves the list empty with no message.
                switch (result)
                {
                    case "login":
                        Intent intent = new Intent(this, typeof(SplashActivity));
                        // NewTask | ClearTask empties the current task so SplashActivity becomes
                        // its only activity and back cannot return here.
                        intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                        StartActivity(intent);
                        Finish();
                        break;
                    case "no data":
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        builder.SetMessage("برای شما تا کنون سابقه ای ثبت نشده است.");
                        builder.Show();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Serves rows straight from the list passed in, indexed by position; the list is held by
    /// reference, so later changes to it show on the next redraw.
    /// </summary>
    class FinancialRecordsAdapter : BaseAdapter<HistoryTrackingViewModel>
    {
        Activity _context;
        List<HistoryTrackingViewModel> _list;
        public FinancialRecordsAdapter(Activity context, List<HistoryTrackingViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override HistoryTrackingViewModel this[int position]
        {
            get { return _list[position]; }
        }
        public override int Count
        {
            get { return _list.Count; }
        }
        public override long GetItemId(int position)
        {
            // The record's ID doubles as the ListView row id.
            return _list[position].ID;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses a recycled row when the ListView offers one and inflates a new one only when
            // convertView is null.
            View view = convertView;
            if (view == null)
                view = _context.LayoutInflater.Inflate(Resource.Layout.FinancialRecordsRow, null);

            // Even positions get one color and odd positions the other, so neighbouring rows
            // alternate. The color is set on every call because a recycled row keeps whatever
            // color it last had.
            if (position % 2 == 0)
            {
                Android.Graphics.Color LLcolor = new Android.Graphics.Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llFinancialRecordRow_Background).SetBackgroundColor(LLcolor);
            }
            else
            {
                Android.Graphics.Color LLcolor = new Android.Graphics.Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llFinancialRecordRow_Background).SetBackgroundColor(LLcolor);
            }
            var item = _list[position];
            view.FindViewById<TextView>(Resource.Id.tvFinancialRecordRow_DateFa).Text = item.DateFa;
            // Cost is turned into text, any ".0000" is removed, and the text is parsed back as a
            // decimal. Example: a cost printing as "1500000.0000" becomes 1500000 and is shown as
            // "1,500,000 ریال" through the "#,0" pattern.
            decimal decimalCost = decimal.Parse(item.Cost.ToString().Replace(".0000", ""));
            view.FindViewById<TextView>(Resource.Id.tvFinancialRecordRow_Cost).Text = decimalCost.ToString("#,0 ریال"); ;
            // An empty bank name is shown as "-" so the column has visible text.
            if (item.NameBank == "")
                view.FindViewById<TextView>(Resource.Id.tvFinancialRecordRow_NameBank).Text = "-";
            else
                view.FindViewById<TextView>(Resource.Id.tvFinancialRecordRow_NameBank).Text = item.NameBank;
            view.FindViewById<TextView>(Resource.Id.tvFinancialRecordRow_TypeCost).Text = item.TypeCost;
            return view;
        }
    }
}
