/*
 * Fetches the student's grades on a worker task with GetGradeByStudent, using the shared refresh
 * token. On the UI thread it either lists them through TestScoreAdapter or reacts to the returned
 * status text: "login" restarts SplashActivity in a cleared task, while "no data" and a faulted
 * task show messages. Tapping a row copies that grade's course name and four grade figures into a
 * five-slot array and opens DialogTestScoreDetais with it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using CodeClient;
using DomainClasses;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace DordeVan
{
    /// <summary>
    /// NoHistory is false here, so this activity stays on the back stack while the detail dialog or
    /// another screen is shown.
    /// </summary>
    [Activity(Label = "نمرات آزمون", Icon = "@drawable/icon", NoHistory = false, Theme = "@android:style/Theme.Black.NoTitleBar")]
    public class TestScoresActivity : Activity
    {

        LinearLayout llPreviousIcon_TestScores;
        ListView lvTestScoreHistory;
        public List<GradeGetByStudentViewModel> TestScores;
        public static ProgressDialog Progress;
        /// <summary>
        /// Holds the grade JSON on success, or a status text such as "login" or "no data" that the
        /// continuation switches on.
        /// </summary>
        public string result = "";
        /// <summary>
        /// Slots: 0 course name, 1 grade, 2 average, 3 maximum, 4 minimum, all as strings; the
        /// array is refilled on every tap.
        /// </summary>
        public string[] CourseDetailsInformation = new string[5];
        protected override void OnCreate(Bundle savedInstanceState)
        {
            //**** this class for presenting TestScores 
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TestScoresLayout);
            llPreviousIcon_TestScores = FindViewById<LinearLayout>(Resource.Id.ll_previous_icon_test_scores);
            lvTestScoreHistory = FindViewById<ListView>(Resource.Id.lv_test_score_history);
            // When offline, only an alert is shown and no request is made; the click handlers
            // below are still attached.
            if (!CheckNetwork.CheckNetworkConnection())
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("خطا در اتصال به اینترنت");
                alert.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert.Show();
            }
            else
            {
                Progress = ProgressDialog.Show(this, "نمرات آزمون", "در حال بارگیری نمرات آزمون. لطفا کمی صبر کنید...");
                Task.Factory.StartNew(() =>
                {

                    ClientsCode client = new ClientsCode(GetString(Resource.String.PortalName));

                    // TestScores is set only when this call reports success, so a null list
                    // afterwards means the status text in result decides what happens.
                    if (client.GetGradeByStudent(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                    {
                        TestScores = JsonConvert.DeserializeObject<List<GradeGetByStudentViewModel>>(result);

                    }

                }).ContinueWith(task =>
                {
                    Progress.Cancel();
                    if ((TestScores != null))
                    {
                        lvTestScoreHistory.Adapter = new TestScoreAdapter(this, TestScores);
                    }
                    else
                    {
                        // A faulted task maps to "error"; a status with no matching case leaves
                        // the list empty and shows nothing.
                        switch (task.IsFaulted ? "error" : result)
                        {
                            case "login":
                                Intent intent = new Intent(this, typeof(SplashActivity));
                                // NewTask with ClearTask empties the back stack, so the user
                                // cannot return to screens from the expired session.
                                intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                StartActivity(intent);
                                Finish();
                                break;
                            case "no data":
                                new AlertDialog.Builder(this).SetMessage("برای شما نمره ای تا کنون ثبت نگردیده است.").Show();
                                break;
                            case "error":
                                new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("خطا در ارتباط با سرور. لطفاً دوباره تلاش کنید.").Show();
                                break;
                        }

                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            llPreviousIcon_TestScores.Click += LlPreviousIcon_TestScores_Click;
            lvTestScoreHistory.ItemClick += LvTestScoreHistory_ItemClick;
        }
        /// <summary>
        /// e.Position indexes TestScores directly because the adapter was built over that same list
        /// in the same order.
        /// </summary>
        private void LvTestScoreHistory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var courseDetails = TestScores[e.Position];
            CourseDetailsInformation[0] = courseDetails.CourseName;
            CourseDetailsInformation[1] = courseDetails.Grade.ToString();
            CourseDetailsInformation[2] = courseDetails.AvgGrade.ToString();
            CourseDetailsInformation[3] = courseDetails.MaxGrade.ToString();
            CourseDetailsInformation[4] = courseDetails.MinGrade.ToString();

            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            DialogTestScoreDetais dialogTestScoreDetais = new DialogTestScoreDetais(CourseDetailsInformation);
            dialogTestScoreDetais.Show(transaction, "Dialog");
        }

        private void LlPreviousIcon_TestScores_Click(object sender, EventArgs e)
        {


            OnBackPressed();



        }

        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));

        }

    }
    /// <summary>
    /// Backs the grade ListView with the list given at construction; each row's id is the record's
    /// ID.
    /// </summary>
    class TestScoreAdapter : BaseAdapter<GradeGetByStudentViewModel>
    {
        //**** this class for filling TestScores Custom ListView
        Activity _context;
        List<GradeGetByStudentViewModel> _list;
        public TestScoreAdapter(Activity context, List<GradeGetByStudentViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override GradeGetByStudentViewModel this[int position]
        {
            get
            {
                return _list[position];
            }
        }
        public override int Count
        {
            get
            {
                return _list.Count;
            }
        }
        public override long GetItemId(int position)
        {
            return _list[position].ID;
        }

        /// <summary>
        /// Reuses convertView when the ListView offers one and inflates the row layout only when it
        /// is null.
        /// </summary>
        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            var view = convertView;
            if (view == null)
            {


                view = this._context.LayoutInflater.Inflate(Resource.Layout.TestScoreHistoryCustomListLayout, null);





            }

            // Even and odd rows get different backgrounds. The color is set on every call because
            // a recycled view still carries the color of the row it last showed.
            if ((position % 2 == 0))
            {
                Color color = new Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.ll_back_test_score_history).SetBackgroundColor(color);
            }
            else
            {
                Color color = new Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.ll_back_test_score_history).SetBackgroundColor(color);
            }
            var TestScoresItem = _list[position];


            view.FindViewById<TextView>(Resource.Id.txt_test_score_text_subject).Text = TestScoresItem.CourseName;
            view.FindViewById<TextView>(Resource.Id.txt_test_score_date).Text = TestScoresItem.Name;
            // The grade is shown through its ToString form; the average, maximum and minimum
            // appear only in the detail dialog.
            view.FindViewById<TextView>(Resource.Id.txt_test_score_text_test_score_id).Text = TestScoresItem.Grade.ToString();

            return view;
        }
    }
}
