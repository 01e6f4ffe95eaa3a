using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CodeClient;
using Newtonsoft.Json;
using DomainClasses;
using Android.Graphics;

namespace DordeVan
{
    [Activity(Label = "سوابق آموزشی", Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar", NoHistory = true)]
    public class EducationalExperienceActivity : Activity
    {
        LinearLayout llPreviousIcon_EducationalExperience;

        public static ProgressDialog Progress;
        public List<SelectStudentCareerViewModel> EducationalExperiences;

        ListView lvEducationalExperienceHistory;
        public string result = "";

        /// <summary>
        /// Loads the student's past courses on a worker thread. Network failure only shows an alert
        /// and loads nothing.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.EducationalExperience);
            #region
            llPreviousIcon_EducationalExperience = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_EducationalExperience);
            lvEducationalExperienceHistory = FindViewById<ListView>(Resource.Id.lvEducationalExperienceHistory);
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
                alert1.SetTitle("خطا در اتصال به اینترنت");
                alert1.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert1.Show();
            }
            else
            {
                Progress = ProgressDialog.Show(this, "سوابق آموزشی", "در حال بارگیری سوابق آموزشی، لطفا کمی صبر کنید...");
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {

                    ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));

                    // EducationalExperiences stays null unless this call succeeds. The
                    // continuation uses that null to choose which message to show.
                    if (cls.GetStudentCareer(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                    {
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        EducationalExperiences = JsonConvert.DeserializeObject<List<SelectStudentCareerViewModel>>(result);
                    }
                }).ContinueWith(task =>
                  {
                      Progress.Cancel();
                      if (EducationalExperiences != null)
                          lvEducationalExperienceHistory.Adapter = new EducationalExperienceAdapter(this, EducationalExperiences);
                      else if (result == "login")
                      {
                          Intent i = new Intent(this, typeof(SplashActivity));
                          i.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                          StartActivity(i);
                          Finish();
                      }
                      else if (result == "no data")
                      {
                          // "no data" means the call worked but the student has no recorded
                          // courses.
                          var alert = new AlertDialog.Builder(this);
                          alert.SetMessage("برای شما تاکنون سابقه ای  ثبت نشده است.");
                          alert.Show();
                      }
                  }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
            #endregion
            llPreviousIcon_EducationalExperience.Click += LlPreviousIcon_EducationalExperience_Click;
            lvEducationalExperienceHistory.ItemClick += LvEducationalExperienceHistory_ItemClick;
        }
        void LvEducationalExperienceHistory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {


        }

        void LlPreviousIcon_EducationalExperience_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }

    }

    /// <summary>
    /// Binds past courses to rows and alternates the row background by position.
    /// </summary>
    class EducationalExperienceAdapter : BaseAdapter<SelectStudentCareerViewModel>
    {
        Activity _context;
        List<SelectStudentCareerViewModel> _list;
        public EducationalExperienceAdapter(Activity context, List<SelectStudentCareerViewModel> list)
        {
            _context = context;
            _list = list;

        }
        public override SelectStudentCareerViewModel this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            // The server ID is used as the row id, so IDs are expected to be unique within the
            // list.
            return _list[position].ID;
        }


        /// <summary>
        /// Recycled views are reused, so both branches must set the background. Otherwise a reused
        /// row keeps its old color.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            if (view == null)
            {
                view = _context.LayoutInflater.Inflate(Resource.Layout.EducationalExperienceAdapter, null);

            }

            // Even positions get the green shade, odd positions get the blue shade.
            if (position % 2 == 0)
            {
                Color even = new Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llEducationalExperienceAdapter).SetBackgroundColor(even);
            }
            else
            {
                Color odd = new Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llEducationalExperienceAdapter).SetBackgroundColor(odd);
            }

            SelectStudentCareerViewModel item = _list[position];

            view.FindViewById<TextView>(Resource.Id.txtCourseTitle_EducationalExperienceAdapter).Text = item.CourseName;
            view.FindViewById<TextView>(Resource.Id.txtTeacherName_EducationalExperience).Text = item.Family;
            view.FindViewById<TextView>(Resource.Id.txtBeginOfCourse_EducationalExperienceAdapter).Text = item.StartDate;
            view.FindViewById<TextView>(Resource.Id.txtEndOfCourse_EducationalExperienceAdapter).Text = item.EndDate;
            return view;
        }

    }

}
