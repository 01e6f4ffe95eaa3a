/*
 * Shows the launcher screen with login fields and signs a user in through ClientsCode.CheckLogin.
 * Sign-in happens either automatically, from credentials saved in Authentication.json in the
 * personal folder, or when the login button is clicked. Both paths run the check on a worker task
 * and store the refresh token in the static Refresh_TokenOld and Refresh_TokenNew fields, which
 * other activities read and update. On success the result is parsed as a list of student records;
 * the last record fills a six-slot array passed to MainActivity, and its user id is written with
 * the portal name to BroadCast.json. A continuation on the UI thread closes the progress dialog
 * and, for "invalid_grant" or a faulted task, clears the fields and shows an alert.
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
using System.Threading.Tasks;
using DomainClasses;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;
using Android.Net;
using UK.CO.Chrisjenx.Calligraphy;

namespace DordeVan
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack once another activity starts, so
    /// pressing back from MainActivity does not return to the login screen.
    /// </summary>
    [Activity(Label = "آموزشگاه نمونه", MainLauncher = true , NoHistory = true ,Theme = "@android:style/Theme.Black.NoTitleBar.Fullscreen")]
    public class SplashActivity : Activity
    {

        public LinearLayout LoginControls;
        EditText etUsername;
        EditText etPassword;
        Button btnLogin;
        /// <summary>
        /// Slots: 0 student code, 1 first and last name joined by a space, 2 Edu, 3 PicUrl, 4
        /// NameBranch, 5 PicLogo. They are overwritten for each parsed record, so the last record's
        /// values are the ones sent on.
        /// </summary>
        public string[] StudentInformationArray = new string[6];
        /// <summary>
        /// Static and shared by Login and BtnLogin_Click; each call replaces it with a new dialog,
        /// which both the task body and its continuation cancel.
        /// </summary>
        public static ProgressDialog Progress;
        /// <summary>
        /// Filled through CheckLogin's out parameter. On success it is parsed as JSON student
        /// records; otherwise the continuation compares it with the status text "invalid_grant".
        /// </summary>
        public string strLoginResult = "";
        public List<StudentInformationViewModel> checklogin;
        public bool LoginResult;
        /// <summary>
        /// Static so SurveyActivity and TestScoresActivity can pass Refresh_TokenOld to their
        /// client calls and receive the updated token into Refresh_TokenNew.
        /// </summary>
        public static string Refresh_TokenOld = "";
        public static string Refresh_TokenNew = "";
       
        /// <summary>
        /// Set in OnCreate before any login starts; both Authentication.json and BroadCast.json are
        /// read from and written to this folder.
        /// </summary>
        public string jsonPath;
        CheckBox chkRememberMe;
     
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SplashLayout);

            LoginControls = FindViewById<LinearLayout>(Resource.Id.loginControls);
            etUsername = FindViewById<EditText>(Resource.Id.txt_username);
            etPassword = FindViewById<EditText>(Resource.Id.txt_password);
            btnLogin = FindViewById<Button>(Resource.Id.btn_login);
            chkRememberMe = FindViewById<CheckBox>(Resource.Id.chk_remember_me);

          
            // When offline, NoNetworkActivity is started with this activity's name as an extra,
            // but OnCreate keeps running and still reads the saved credentials.
            if (!CheckNetwork.CheckNetworkConnection())
            {    
                var intent = new Intent(this, typeof(NoNetworkActivity));
                intent.PutExtra("ActivityName", "SplashActivity");
                StartActivity(intent);
            }

              jsonPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            List<Login> files = new List<Login>();

            // The search uses an exact file name, so the array holds zero entries or one.
            string[] jsonFiles = Directory.GetFiles(jsonPath, "Authentication.json");

            if (jsonFiles.Length != 0)
            {
                foreach (var item in jsonFiles)
                {
                    string json = File.ReadAllText(item);
                    Login file = JsonConvert.DeserializeObject<Login>(json);
                    files.Add(file);

                }

                // Only the first deserialized entry is used to fill the fields and log in.
                var strUsername = files[0].Username.ToString();
                var strPassword = files[0].Password.ToString();

                etPassword.Text = strPassword;
                etUsername.Text = strUsername;
                // Ticking the box means a successful auto-login writes the same credentials back
                // to Authentication.json.
                chkRememberMe.Checked = true;
                // The automatic login starts before the click handler below is attached.
                Login(strUsername, strPassword);
            }

            btnLogin.Click += BtnLogin_Click;


        }

        /// <summary>
        /// Runs the same login flow as Login, but reads the credentials from the text fields and
        /// first requires both to be non-empty.
        /// </summary>
        public void BtnLogin_Click(object sender, EventArgs e)
        {

            // If either field is empty, no request is made and the alert in the else branch is
            // shown.
            if ((!string.IsNullOrEmpty(etPassword.Text)) && (!string.IsNullOrEmpty(etUsername.Text)))
            {
                Progress = ProgressDialog.Show(this, "ورود به نرم افزار", "در حال بارگیری اطلاعات ورود به حساب کاربری، لطفا کمی صبر کنید...");
                Task.Factory.StartNew(() =>
                {

                    // The client is built from the PortalName string resource; the same value is
                    // later written into BroadCast.json.
                    ClientsCode client = new ClientsCode(GetString(Resource.String.PortalName));

                    // CheckLogin fills both out parameters. The token is then copied so both
                    // static token fields start equal for the next activity's call.
                    bool login = client.CheckLogin(etUsername.Text, etPassword.Text, out strLoginResult,out Refresh_TokenOld);
                    Refresh_TokenNew = Refresh_TokenOld;
                    if (login)
                    {

                        // With remember me checked, the credentials are serialized as a Login
                        // object and overwrite Authentication.json, which OnCreate reads on the
                        // next launch.
                        if (chkRememberMe.Checked == true)
                        {


                            Login _login = new Login();
                            _login.Username = etUsername.Text;
                            _login.Password = etPassword.Text;
                            string json = JsonConvert.SerializeObject(_login);

                            File.WriteAllText(Path.Combine(jsonPath, "Authentication.json"), json);


                        }
                        // Each record overwrites the array and BroadCast.json, so with several
                        // records the last one wins. With an empty list, the array keeps its
                        // earlier contents, which are nulls on first use.
                        checklogin = JsonConvert.DeserializeObject<List<StudentInformationViewModel>>(strLoginResult);
                        foreach (var StudentInformation in checklogin)
                        {
                            StudentInformationArray[0] = StudentInformation.StudentCode;
                            StudentInformationArray[1] = StudentInformation.FirstName + " " + StudentInformation.LastName;
                            StudentInformationArray[2] = StudentInformation.Edu;
                            StudentInformationArray[3] = StudentInformation.PicUrl;
                            StudentInformationArray[4] = StudentInformation.NameBranch;
                            StudentInformationArray[5] = StudentInformation.PicLogo;

                            BroadcastInitialize broadcast = new BroadcastInitialize();
                            broadcast.ProtalName = GetString(Resource.String.PortalName);
                            broadcast.UserId = StudentInformation.UserId;
                            string broadcastJson = JsonConvert.SerializeObject(broadcast);

                            File.WriteAllText(Path.Combine(jsonPath, "BroadCast.json"), broadcastJson);


                        }

                        Progress.Cancel();
                        // The student array travels under the extra key "StudendInformation",
                        // which the receiving activity has to read with the same spelling.
                        var intent = new Intent(this, typeof(MainActivity));
                        intent.PutExtra("StudendInformation", StudentInformationArray);
                        StartActivity(intent);

                    }
                }).ContinueWith(task =>
                {
                    // Runs on the UI thread because of FromCurrentSynchronizationContext, so it
                    // may touch views; it runs after success as well as failure.
                    Progress.Cancel();
                    // A fault in the task is shown as a failed login.
                    switch (task.IsFaulted ? "error" : strLoginResult)
                    {
                        // Only "invalid_grant" and "error" have cases. A successful JSON result,
                        // or any other status, matches nothing and leaves the screen as it is.
                        case "invalid_grant":
                            Progress.Cancel();
                            etPassword.Text = "";
                            etUsername.Text = "";

                            new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("نام کاربری یا کلمه عبور شما معتبر نمی باشد").Show();

                            break;
                        // "error" is produced only by the switch expression above, when the task
                        // threw.
                        case "error":
                            Progress.Cancel();
                            etPassword.Text = "";
                            etUsername.Text = "";

                            new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("نام کاربری یا کلمه عبور شما معتبر نمی باشد").Show();

                            break;

                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());


            }

            else
            {


                new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("لطفاٌ نام کاربری و کلمه عبور خود را وارد سازید").Show();

            }

        }

        /// <summary>
        /// Repeats the button's flow with the given credentials and no empty-field check; OnCreate
        /// calls it with the values loaded from Authentication.json.
        /// </summary>
        public void Login(string strUsername, string strPassword)
        {



            Progress = ProgressDialog.Show(this, "ورود به نرم افزار", "در حال بارگیری اطلاعات ورود به حساب کاربری، لطفا کمی صبر کنید...");
            Task.Factory.StartNew(() =>
            {

                ClientsCode client = new ClientsCode(GetString(Resource.String.PortalName));

                bool login = client.CheckLogin(strUsername, strPassword, out strLoginResult, out Refresh_TokenOld);
                Refresh_TokenNew = Refresh_TokenOld;
                if (login)
                {

                    int NumberOfUnreadMessages = client.GetNumberOfUnreadMessages(21229);

                    // Saves the text fields rather than the parameters; OnCreate has set the
                    // fields to the same values just before calling this.
                    if (chkRememberMe.Checked == true)
                    {


                        Login _login = new Login();
                        _login.Username = etUsername.Text;
                        _login.Password = etPassword.Text;
                        string json = JsonConvert.SerializeObject(_login);

                        File.WriteAllText(Path.Combine(jsonPath, "Authentication.json"), json);


                    }
                    checklogin = JsonConvert.DeserializeObject<List<StudentInformationViewModel>>(strLoginResult);
                    foreach (var StudentInformation in checklogin)
                    {
                        StudentInformationArray[0] = StudentInformation.StudentCode;
                        StudentInformationArray[1] = StudentInformation.FirstName + " " + StudentInformation.LastName;
                        StudentInformationArray[2] = StudentInformation.Edu;
                        StudentInformationArray[3] = StudentInformation.PicUrl;
                        StudentInformationArray[4] = StudentInformation.NameBranch;
                        StudentInformationArray[5] = StudentInformation.PicLogo;

                        BroadcastInitialize broadcast = new BroadcastInitialize();
                        broadcast.ProtalName = GetString(Resource.String.PortalName);
                        broadcast.UserId = StudentInformation.UserId;
                        string broadcastJson = JsonConvert.SerializeObject(broadcast);

                        File.WriteAllText(Path.Combine(jsonPath, "BroadCast.json"), broadcastJson);

                    }

                    Progress.Cancel();
                    // The same extra key as in BtnLogin_Click, so MainActivity receives identical
                    // data from either path.
                    var intent = new Intent(this, typeof(MainActivity));
                    intent.PutExtra("StudendInformation", StudentInformationArray);
                    StartActivity(intent);
                }
            }).ContinueWith(task =>
            {
                Progress.Cancel();
                // A faulted task maps to "error"; otherwise the status text returned by CheckLogin
                // picks the case.
                switch (task.IsFaulted ? "error" : strLoginResult)
                {
                    case "invalid_grant":
                        Progress.Cancel();
                        etPassword.Text = "";
                        etUsername.Text = "";

                        new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("نام کاربری یا کلمه عبور شما معتبر نمی باشد").Show();

                        break;
                    case "error":
                        Progress.Cancel();
                        etPassword.Text = "";
                        etUsername.Text = "";

                        new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("نام کاربری یا کلمه عبور شما معتبر نمی باشد").Show();

                        break;

                }

            }, TaskScheduler.FromCurrentSynchronizationContext());



        }

        /// <summary>
        /// Wraps the base context with Calligraphy so that library can apply its fonts to the views
        /// this activity inflates.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(CalligraphyContextWrapper.Wrap(@base));
            
        } 
    }
}
