/*
 * Shows a student's attendance for each course. On creation the course list is fetched on a worker
 * thread behind a progress dialog, deserialized from JSON into Courses and bound to the spinner on
 * the UI thread. Picking a spinner entry fetches that course's roll calls the same way and binds
 * them through AbsentAdapter. Both loads write the portal's reply into the shared result field,
 * which LoadFailed reads to choose its reaction. Both also advance the static refresh tokens on
 * SplashActivity after a successful call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CodeClient;
using DomainClasses;
using Newtonsoft.Json;
using Android.Graphics;

namespace DordeVan
{
    /// <summary>
    /// Roll call: the student's courses fill the chooser, and choosing one lists that course's
    /// attendance rows.
    /// </summary>
    [Activity(Label = "حضور و غیاب", Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar", NoHistory = true)]
    public class AbsentActivity : Activity
    {
        LinearLayout llPreviousIcon_Absent;
        Spinner spnChooseCourse;
        ListView lvAbsentHistory;
        /// <summary>
        /// Static, so it holds whichever load dialog was shown last; each continuation cancels the
        /// dialog stored here at the moment it runs.
        /// </summary>
        public static ProgressDialog Progress;
        /// <summary>
        /// Null until the course load succeeds; its order matches the spinner's items, so a spinner
        /// position indexes straight into it.
        /// </summary>
        public List<DrpGetCareerSelectedByStudentID> Courses;
        public List<RollCallForEachStudentViewModel> RollCalls;
        /// <summary>
        /// Out target of both portal calls: JSON on success, otherwise a failure word such as
        /// "login" or "no data".
        /// </summary>
        public string result = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AbsentLayout);
            llPreviousIcon_Absent = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_Absent);
            spnChooseCourse = FindViewById<Spinner>(Resource.Id.spnChooseCourse);
            lvAbsentHistory = FindViewById<ListView>(Resource.Id.lvAbsentHistory);
            // Offline, only the alert shows: the spinner gets no adapter, so no course can be
            // picked, but the handlers below are still attached.
            if (!CheckNetwork.CheckNetworkConnection())
                NetworkAlert();
            else
            {
                Progress = ProgressDialog.Show(this, "حضور و غیاب", "در حال بارگیری دوره ها، لطفا کمی صبر کنید...");
                Task.Factory.StartNew(() =>
                {
                    ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
                    // The new token is written straight into SplashActivity.Refresh_TokenNew and
                    // copied to Refresh_TokenOld only on success, so the next call sends the
                    // newest token.
                    if (cls.GetDrpCareer(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                    {
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        Courses = JsonConvert.DeserializeObject<List<DrpGetCareerSelectedByStudentID>>(result);
                    }
                }).ContinueWith(task =>
                {
                    // The scheduler was taken from OnCreate's synchronization context, so this
                    // runs on the UI thread and may touch views.
                    Progress.Cancel();
                    // Courses stays null when the call failed; an empty JSON array gives an empty
                    // spinner and no message.
                    if (Courses != null)
                        spnChooseCourse.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, Courses.Select(c => c.Name).ToList());
                    else
                        LoadFailed("برای شما تا کنون دوره ای ثبت نشده است.");
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            llPreviousIcon_Absent.Click += LlPreviousIcon_Absent_Click;
            spnChooseCourse.ItemSelected += SpnChooseCourse_ItemSelected;
        }

        /// <summary>
        /// Loads the attendance rows of the chosen course; a course without rows empties the list.
        /// </summary>
        private void SpnChooseCourse_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!CheckNetwork.CheckNetworkConnection())
            {
                NetworkAlert();
                return;
            }
            // For example, the third spinner entry (position 2) gives Courses[2].ID, read here
            // before the worker starts.
            int careerId = Courses[e.Position].ID;
            // Cleared first so a failed load cannot show the rows of the course chosen before.
            RollCalls = null;
            Progress = ProgressDialog.Show(this, "حضور و غیاب", "در حال بارگیری حضور و غیاب، لطفا کمی صبر کنید...");
            Task.Factory.StartNew(() =>
            {
                ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
                if (cls.GetRollCallForEachStudent(careerId, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                {
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    RollCalls = JsonConvert.DeserializeObject<List<RollCallForEachStudentViewModel>>(result);
                }
            }).ContinueWith(task =>
            {
                Progress.Cancel();
                // A null list becomes an empty adapter, so the previous course's rows disappear
                // before any failure message.
                lvAbsentHistory.Adapter = new AbsentAdapter(this, RollCalls ?? new List<RollCallForEachStudentViewModel>());
                if (RollCalls == null)
                    LoadFailed("برای این دوره تا کنون حضور و غیابی ثبت نشده است.");
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void NetworkAlert()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("خطا در اتصال به اینترنت");
            alert.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
            alert.Show();
        }

        /// <summary>
        /// Shows why a load failed: "login" returns to the splash screen, "no data" the message.
        /// </summary>
        private void LoadFailed(string noData)
        {
            // Any other value of result does nothing, so an unrecognised failure word gives no
            // feedback.
            switch (result)
            {
                case "login":
                    Intent intent = new Intent(this, typeof(SplashActivity));
                    // NewTask with ClearTask empties the back stack, so Back on the splash screen
                    // cannot return here.
                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                    StartActivity(intent);
                    Finish();
                    break;
                case "no data":
                    new AlertDialog.Builder(this).SetMessage(noData).Show();
                    break;
            }
        }

        private void LlPreviousIcon_Absent_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        protected override void AttachBaseContext(Context @base)
        {
            // Wraps the base context with Calligraphy so views inflated here get its font
            // handling.
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }

    /// <summary>
    /// Binds the date, course and status of each roll-call row.
    /// </summary>
    class AbsentAdapter : BaseAdapter<RollCallForEachStudentViewModel>
    {
        Activity _context;
        List<RollCallForEachStudentViewModel> _list;
        public AbsentAdapter(Activity context, List<RollCallForEachStudentViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override RollCallForEachStudentViewModel this[int position]
        {
            get { return _list[position]; }
        }
        public override int Count
        {
            get { return _list.Count; }
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // A recycled row view is reused, so every text and the background are set again below.
            if (view == null)
                view = _context.LayoutInflater.Inflate(Resource.Layout.AbsentListItemLayout, null);
            // Rows alternate between two opaque colours by position parity: positions 0 and 2 take
            // the first, 1 and 3 the second.
            Color color = position % 2 == 0 ? new Color(227, 242, 233, 255) : new Color(176, 213, 255, 255);
            view.FindViewById<LinearLayout>(Resource.Id.llAbsentListItem).SetBackgroundColor(color);
            var item = _list[position];
            view.FindViewById<TextView>(Resource.Id.txtAbsentDate).Text = item.Date + " " + item.RespectDay;
            view.FindViewById<TextView>(Resource.Id.txtAbsentClassName).Text = item.CourseName;
            view.FindViewById<TextView>(Resource.Id.txtAbsentStatus).Text = item.Status;
            return view;
        }
    }
}
