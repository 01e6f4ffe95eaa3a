/*
 * Home screen that shows the student's header and routes to each feature. OnCreate fills the
 * header from a string array passed as the "StudendInformation" extra and keeps it in a static
 * field. The slots are read in order: first name, last name, class name, picture URL and institute
 * name in slots 0 to 4. Each tile's click handler opens one feature activity. Logout deletes the
 * stored credentials file, calls the server's Logout on a worker task, and then exits the process.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using System;
using System.Linq;
using System.IO;
using DomainClasses;
using Newtonsoft.Json;
using Koush;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Java.Lang;
using CodeClient;

namespace DordeVan
{
    /// <summary>
    /// MainLauncher = false means this is not the app's launcher entry; it has to be started by an
    /// intent.
    /// </summary>
    [Activity(Label = "DordeVan", MainLauncher = false, Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar")]
    public class MainActivity : Activity
    {
        /// <summary>
        /// One field per tile. llContactManagement is bound to the view with id llContactSurvey and
        /// opens ContactManagementActivity.
        /// </summary>
        LinearLayout llMessages, llInstallment, llEducationalExperience, llCourseRegistration, llTestScores
            , llSurvey, llServices, llFinancialRecord, llContactManagement, llAbsebt, llLogout;
        /// <summary>
        /// Assigned only during logout, where it holds the app's personal folder path.
        /// </summary>
        public string jsonPath;
        /// <summary>
        /// Static, so the last received array outlives this instance; before any extra arrives it
        /// holds five nulls. OnCreate reads indices 0 to 4, so an extra array needs at least five
        /// elements.
        /// </summary>
        public static string[] StudentInformationArray = new string[5];
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.MainLayout);
            // Without the extra the previous static values stay in place, so a recreated screen
            // shows the last student again.
            if (Intent.HasExtra("StudendInformation"))
                StudentInformationArray = Intent.GetStringArrayExtra("StudendInformation");
            llLogout = FindViewById<LinearLayout>(Resource.Id.llLogout);
            llMessages = FindViewById<LinearLayout>(Resource.Id.llMessages);
            llInstallment = FindViewById<LinearLayout>(Resource.Id.llInstallment);
            llEducationalExperience = FindViewById<LinearLayout>(Resource.Id.llEducationalExperience);
            llCourseRegistration = FindViewById<LinearLayout>(Resource.Id.llCourseRegistration);
            llTestScores = FindViewById<LinearLayout>(Resource.Id.llTestScores);
            llSurvey = FindViewById<LinearLayout>(Resource.Id.llSurvey);
            llServices = FindViewById<LinearLayout>(Resource.Id.llServices);
            llFinancialRecord = FindViewById<LinearLayout>(Resource.Id.llFinancialRecord);
            llContactManagement = FindViewById<LinearLayout>(Resource.Id.llContactSurvey);
            llAbsebt = FindViewById<LinearLayout>(Resource.Id.llAbsebt);
            TextView txtFirstName = FindViewById<TextView>(Resource.Id.txtMainActivity_StudentFirstName);
            // Appends to the label text from the layout rather than replacing it; a null slot
            // appends nothing.
            txtFirstName.Text += StudentInformationArray[0];
            TextView txtLastName = FindViewById<TextView>(Resource.Id.txtMainActivity_StudentLastName);
            // A space separates the appended value from the layout's label text; the same is done
            // for the class name below.
            txtLastName.Text += " " + StudentInformationArray[1];
            TextView txtClassName = FindViewById<TextView>(Resource.Id.txtMainActivity_ClassName);
            txtClassName.Text += " " + StudentInformationArray[2];
            ImageView imgMainActivity_StudentPicture = FindViewById<ImageView>(Resource.Id.imgMainActivity_StudentPicture);
            string url = StudentInformationArray[3];
            // UrlImageViewHelper loads the image at url into the picture view.
            Koush.UrlImageViewHelper.SetUrlDrawable(imgMainActivity_StudentPicture, url);
            TextView txtMainActivity_InstituteName = FindViewById<TextView>(Resource.Id.txtMainActivity_InstituteName);
            // Unlike the name fields, the institute name replaces the layout text.
            txtMainActivity_InstituteName.Text = StudentInformationArray[4];
            // Each handler below opens exactly one activity, and MainActivity stays underneath on
            // the back stack.
            llMessages.Click += LlMessages_Click;
            llInstallment.Click += LlInstallment_Click;
            llEducationalExperience.Click += LlEducationalExperience_Click;
            llCourseRegistration.Click += LlCourseRegistration_Click;
            llTestScores.Click += LlTestScores_Click;
            llSurvey.Click += LlSurvey_Click;
            llServices.Click += LlServices_Click;
            llFinancialRecord.Click += LlFinancialRecord_Click;
            llContactManagement.Click += LlContactManagement_Click;
            llAbsebt.Click += LlAbsebt_Click;
            llLogout.Click += LlLogout_Click;
        }

        /// <summary>
        /// Opens AbsentActivity.
        /// </summary>
        private void LlAbsebt_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(AbsentActivity));
        }

        /// <summary>
        /// Opens InstallmentActivity.
        /// </summary>
        private void LlInstallment_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(InstallmentActivity));
        }

        private void LlLogout_Click(object sender, EventArgs e)
        {
            #region DeleteVariables
            // Logout removes the stored Authentication.json from the app's personal folder and
            // notifies the server on a worker thread. It then ends the whole process, so no
            // activity or static state survives.
            jsonPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Path.Combine builds the file path in the personal folder; if the file is already
            // absent, File.Delete does nothing.
            File.Delete(Path.Combine(jsonPath, "Authentication.json"));
            ClientsCode ws = new ClientsCode(GetString(Resource.String.PortalName));
            // The dialog is neither stored nor cancelled; it disappears when the process exits.
            ProgressDialog.Show(this, "خروج", "در حال خروج، لطفا کمی صبر کنید...");
            // ContinueWith without options runs even when Logout throws, so JavaSystem.Exit(0) is
            // reached on the UI thread in every outcome.
            System.Threading.Tasks.Task.Factory.StartNew(() => ws.Logout())
                .ContinueWith(task => JavaSystem.Exit(0), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            #endregion
        }

        /// <summary>
        /// Opens ContactManagementActivity.
        /// </summary>
        private void LlContactManagement_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(ContactManagementActivity));
        }

        /// <summary>
        /// Opens ServicesGroupActivity.
        /// </summary>
        private void LlServices_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(ServicesGroupActivity));
        }

        /// <summary>
        /// Opens TestScoresActivity.
        /// </summary>
        private void LlTestScores_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(TestScoresActivity));
        }

        /// <summary>
        /// Opens CourseRegistrationActivity.
        /// </summary>
        private void LlCourseRegistration_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(CourseRegistrationActivity));
        }

        /// <summary>
        /// Opens EducationalExperienceActivity.
        /// </summary>
        private void LlEducationalExperience_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(EducationalExperienceActivity));
        }

        /// <summary>
        /// Opens FinancialRecordsActivity.
        /// </summary>
        private void LlFinancialRecord_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(FinancialRecordsActivity));
        }

        /// <summary>
        /// Opens SurveyActivity.
        /// </summary>
        private void LlSurvey_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(SurveyActivity));
        }

        /// <summary>
        /// Opens MessagesActivity.
        /// </summary>
        private void LlMessages_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(MessagesActivity));
        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            // Applies the Calligraphy context wrapper, as the other activities do.
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }
}
