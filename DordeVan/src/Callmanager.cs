/*
 * Contact, installment, course-registration, invoice and service screens, with their list adapters
 * and two dialog fragments. The two activities check the network first. They then call a
 * ClientsCode method on a worker thread and return to the UI thread through ContinueWith with a
 * scheduler taken from the current synchronization context. Each such call passes
 * SplashActivity.Refresh_TokenOld and gets a new token back in Refresh_TokenNew, so the static
 * token pair is shared state across these screens. The parsed JSON lists are bound to BaseAdapter
 * subclasses, which format prices with decimal.Parse and "#,0" grouping and alternate row colours
 * by position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CodeClient;
using DomainClasses;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Newtonsoft.Json;

namespace DordeVan
{
    /// <summary>
    /// Loads the user's contact history when it opens and lets them send a new message, which is
    /// followed by a reload of the history. NoHistory is false, so the activity stays on the back
    /// stack while other screens open over it.
    /// </summary>
    [Activity(Label = "ارتباط با مدیریت", Icon = "@drawable/icon", NoHistory =false, MainLauncher = false, Theme = "@android:style/Theme.Black.NoTitleBar")]
    public class ContactManagementActivity : Activity
    {
        public EditText txtSubject;
        public EditText txtMultiContextMessage;
        /// <summary>
        /// Starts as an empty list, so the Count check in the continuations works when no response
        /// was parsed. Both the first load and the reload after a send replace this list.
        /// </summary>
        public List<GetAllContactUsViewModel> getall = new List<GetAllContactUsViewModel>();
        private LinearLayout llPreviousIcon_ContactManageMent;
        /// <summary>
        /// Holds the raw reply of the first load and, later, of each send; the continuation in
        /// OnCreate switches on it when the list is empty.
        /// </summary>
        string result = "";
        /// <summary>
        /// Gets only the reload's reply, so a send followed by a reload does not overwrite result.
        /// </summary>
        string reloadResult = "";
        public Button btnSendMessage;
        ListView lvMessageHistory;
        /// <summary>
        /// Static and reassigned before every request, so each continuation cancels the dialog most
        /// recently shown by any instance.
        /// </summary>
        public static ProgressDialog Progress;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ContactManagement);
            llPreviousIcon_ContactManageMent = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_ContactManageMent);
            //set context in multilinear edittxt
            txtMultiContextMessage = FindViewById<EditText>(Resource.Id.txtMultiContextMessage);
            btnSendMessage = FindViewById<Button>(Resource.Id.btnContactmanageMent_SendMessage);
            // The handler is attached before the network check, so the button is wired even when
            // the first load is skipped.
            btnSendMessage.Click += BtnSendMessage_Click;
            //set history messages&headMessages in listview
            lvMessageHistory = FindViewById<ListView>(Resource.Id.lvHistoryMessagesContactManagement);
            // A divider height of 0 draws no line between history rows.
            lvMessageHistory.DividerHeight = 0;

            // When offline, only a dialog is shown; no request starts and the list stays without
            // an adapter.
            if (!CheckNetwork.CheckNetworkConnection())
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("خطا در اتصال به اینترنت");
                builder.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                builder.Show();
            }
            else
            {
                // The progress dialog is shown on the UI thread before the worker starts. The
                // continuation cancels it after any outcome, because ContinueWith without options
                // runs whether the task succeeded or threw.
                Progress = ProgressDialog.Show(this, "ارتباط با مدیریت", "در حال بارگیری رکوردهای ارتباط با مدیریت، لطفا کمی صبر کنید...");
                // The server call runs on a thread-pool thread. The continuation gets the
                // scheduler taken from the UI thread here, so it may touch views. Any exception
                // inside the worker leaves getall empty and reaches the switch below.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // Built with the portal name string resource; the ClientsCode methods used
                    // here take a token and return a bool, with the reply text and a new token
                    // coming back through out.
                    ClientsCode cc = new ClientsCode(GetString(Resource.String.PortalName));
                    // The new refresh token comes back through out and is copied into
                    // Refresh_TokenOld only on success, so the next call always sends the most
                    // recent token.
                    if (cc.GetAllContactUs(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                    {
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        // result is the raw response text; the same string is used below as a status
                        // word ("login" or "no data") when no list is parsed, so it must stay
                        // unparsed in that case.
                        getall = JsonConvert.DeserializeObject<List<GetAllContactUsViewModel>>(result);
                    }
                }).ContinueWith(task =>
                {
                    // Runs on the UI thread after the worker ends, so getall and result are
                    // already set or left as they were.
                    Progress.Cancel();
                    if (getall.Count > 0)
                    {
                        // With StackFromBottom the rows fill from the bottom of the list view, so
                        // the last entries of the response are the ones visible first.
                        lvMessageHistory.StackFromBottom = true;
                        lvMessageHistory.Adapter = new ContactManagementAdapter(this, getall);
                    }
                    else
                    {
                        // An empty list with result set to "login" means the session is no longer
                        // accepted; the splash screen is started as a new task with the back stack
                        // cleared, so Back cannot return here.
                        switch (result)
                        {
                            case "login":
                                Intent intent = new Intent(this, typeof(SplashActivity));
                                intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                StartActivity(intent);
                                // Finishing here closes this activity right after the splash
                                // screen is launched.
                                Finish();
                                break;
                            case "no data":
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetMessage("برای شما تا کنون رکوردی در قسمت ارتباط با مدیریت ثبت نشده است.");
                                builder.Show();
                                break;
                            // Any other text in result, including a failed request, leaves the list
                            // empty and shows nothing.
                            default:
                                break;
                        }

                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }

            // Registered after either branch, so the back icon works whether or not the history
            // was loaded.
            llPreviousIcon_ContactManageMent.Click += LlPreviousIcon_ContactManageMent_Click;
        }

        /// <summary>
        /// Sends the typed text as a new message and then reloads the whole history, each on a
        /// worker thread; a message that was not sent stays in the text box.
        /// </summary>
        private void BtnSendMessage_Click(object sender, EventArgs e)
        {

            if (!CheckNetwork.CheckNetworkConnection())
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("خطا در اتصال به اینترنت");
                builder.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                builder.Show();
            }
            else
            {
                // Only null or "" count as empty; text made of spaces passes this check and is
                // sent.
                if (!String.IsNullOrEmpty(txtMultiContextMessage.Text))
                {

                    // One client instance serves both the send and the reload that follows it.
                    ClientsCode cc = new ClientsCode(GetString(Resource.String.PortalName));
                    ContactUsViewModel cvm = new ContactUsViewModel();
                    // The subject is a fixed text. The message body is the only user input sent.
                    cvm.Subject = " نرم افزار موبایل نمونه همراه ";
                    cvm.Text = txtMultiContextMessage.Text;
                    // Local flag written by the worker and read by the continuation, which runs
                    // only after the worker has finished.
                    bool sent = false;
                    Progress = ProgressDialog.Show(this, "ارتباط با مدیریت", "در حال ارسال پیام، لطفا کمی صبر کنید...");
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        // The reply to the send lands in result, while the reload below uses reloadResult, so the two
                        // results are kept apart.
                        sent = cc.SendContactUs(cvm, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew);
                        // Unlike the loads, this copies the returned token whether or not the send
                        // succeeded.
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    }).ContinueWith(task =>
                    {
                        Progress.Cancel();
                        // On a failed send the typed text is left in place, a warning is shown,
                        // and no reload happens.
                        if (!sent)
                        {
                            new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("پیام شما ارسال نشد. لطفاً دوباره تلاش کنید.").Show();
                            return;
                        }
                        txtMultiContextMessage.Text = "";

                        //hide keybuard
                        Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(InputMethodService);
                        // Closes the soft keyboard using the window token of the currently focused
                        // view.
                        imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
                        // The network is checked again because the reload is a separate request
                        // made after the send.
                        if (!CheckNetwork.CheckNetworkConnection())
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle("خطا در اتصال به اینترنت");
                            builder.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                            builder.Show();
                        }
                        else
                        {
                            Progress = ProgressDialog.Show(this, "ارتباط با مدیریت", "در حال بارگیری رکوردهای ارتباط با مدیریت، لطفا کمی صبر کنید...");
                            System.Threading.Tasks.Task.Factory.StartNew(() =>
                            {
                                // The reload updates the token and getall only when
                                // GetAllContactUs returns true. Its reply goes to reloadResult,
                                // and "login" or "no data" is not handled here.
                                if (cc.GetAllContactUs(SplashActivity.Refresh_TokenOld, out reloadResult, out SplashActivity.Refresh_TokenNew))
                                {
                                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                                    getall = JsonConvert.DeserializeObject<List<GetAllContactUsViewModel>>(reloadResult);
                                }
                            }).ContinueWith(reloaded =>
                            {
                                Progress.Cancel();
                                // If the reload parsed nothing or failed, the adapter already on
                                // the list stays, showing the earlier history.
                                if (getall.Count > 0)
                                {
                                    lvMessageHistory.Adapter = new ContactManagementAdapter(this, getall);

                                }
                            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                        }
                    }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                }
                else
                {
                    // Shown when the message box is empty; nothing is sent.
                    new AlertDialog.Builder(this)
                          .SetTitle("اخطار")
                          .SetMessage("لطفا عنوان و متن پیام را وارد سازید.")
                          .Show();
                }
            }

        }

        /// <summary>
        /// The back icon acts the same as the hardware back key.
        /// </summary>
        private void LlPreviousIcon_ContactManageMent_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        /// <summary>
        /// Wraps the base context with the Calligraphy wrapper before the activity uses it, so the
        /// library's font settings apply to views inflated by this activity.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {

            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));

        }
    }

    /// <summary>
    /// Binds each contact record to a history row with the question, the answer and two images; the
    /// list is the one passed in, not a copy.
    /// </summary>
    class ContactManagementAdapter : BaseAdapter<GetAllContactUsViewModel>
    {

        Activity _context;
        List<GetAllContactUsViewModel> _list = new List<GetAllContactUsViewModel>();
        /// <summary>
        /// One field reused for both image views in each GetView call; it carries no state between
        /// rows.
        /// </summary>
        ImageView imgSender;
        public ContactManagementAdapter(Activity context, List<GetAllContactUsViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override GetAllContactUsViewModel this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            // The id is just the row position, not a value from the record.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            GetAllContactUsViewModel item = _list[position];
            // A recycled row view is reused as it is; every field is set again below, so nothing
            // from the earlier row remains visible.
            if (view == null) // no view to re-use, create new
                view = _context.LayoutInflater.Inflate(Resource.Layout.ContactManagementHistoryLayout, null);

            // A question not answered yet has a null Answer and shows no answer.
            view.FindViewById<TextView>(Resource.Id.txtViewHistoryAnswerContactManagement).Text =item.Answer;
            imgSender = view.FindViewById<ImageView>(Resource.Id.ivHistoryImageAnswerContactManagement);
            // The answer-side image is loaded from the URL in element 5 of
            // MainActivity.StudentInformationArray, and the ask-side image from element 3, for
            // every row alike.
            Koush.UrlImageViewHelper.SetUrlDrawable(imgSender, MainActivity.StudentInformationArray[5]);

            imgSender = view.FindViewById<ImageView>(Resource.Id.ivHistoryImageAskContactManagement);
            Koush.UrlImageViewHelper.SetUrlDrawable(imgSender, MainActivity.StudentInformationArray[3]);
             // Question is turned into text with ToString, so a null Question throws here, unlike
             // a null Answer.
             view.FindViewById<TextView>(Resource.Id.txtViewHistoryAskContactManagement).Text = item.Question.ToString();
           
            return view;



        }
    }


    /// <summary>
    /// Shows selectable courses with a checkbox each. Checked course ids are kept in static
    /// members, so the selection outlives the adapter and is shared by every instance in the
    /// process.
    /// </summary>
    class CourseRegisterationAdapter : BaseAdapter<CareerSelectViewModel>
    {
        Activity _context;
        List<CareerSelectViewModel> _list;
        /// <summary>
        /// Ids, as strings, of the checked courses; each id is added on the first click and removed
        /// on the next.
        /// </summary>
        public static List<string> IDS = new List<string>();
        /// <summary>
        /// Comma-joined copy of IDS, rebuilt after every click, with a trailing comma after each
        /// id.
        /// </summary>
        public static string CRIDS="";

        public CourseRegisterationAdapter(Activity context, List<CareerSelectViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override CareerSelectViewModel this[int position]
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
            //interface element
            View view = convertView;//re-use exitsting one
            if (view == null) // no view to re-use, create new
                view = _context.LayoutInflater.Inflate(Resource.Layout.CourseRegisterationLayout, null);
            // Even positions get one fixed colour and odd positions the other, so adjacent rows
            // always differ.
            if (position % 2 == 0)
            {
                Color color = new Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llCourseRegisterAdaptor).SetBackgroundColor(color);
            }
            else
            {
                Color color = new Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llCourseRegisterAdaptor).SetBackgroundColor(color);
            }


            CareerSelectViewModel item = _list[position];

            CheckBox cb = view.FindViewById<CheckBox>(Resource.Id.cbCourseRegisterationSelect);

            
            // The course id is stored on the checkbox itself, so the click listener knows which id
            // to toggle without a position.
            cb.Tag = item.Id.ToString();
            // The checked state is set from IDS on every bind, because a recycled row may still
            // show the previous course's state.
            if (IDS.Contains(cb.Tag.ToString()))
            {
                cb.Checked = true;
            }
            else
            {
                cb.Checked = false;
            }
            // A new listener is attached on every bind, replacing the one the recycled view
            // carried.
            cb.SetOnClickListener(new CheckClick(_context));

            view.FindViewById<TextView>(Resource.Id.txtViewCourseRegistertionAdaptorNameCourse).Text = item.CourseName;
            DateTime seldate = item.StartDate;
            PersianCalendar pc = new PersianCalendar();
            // The start date is converted to the Persian calendar and zero-padded, so year 1402,
            // month 7 and day 3 give "1402/07/03".
            String seldatestring = (pc.GetYear(seldate).ToString("0000")) + "/" + (pc.GetMonth(seldate).ToString("00")) + "/" + (pc.GetDayOfMonth(seldate).ToString("00"));

            view.FindViewById<TextView>(Resource.Id.txtViewCourseRegisteraionAdaptorStartDate).Text = seldatestring;
            view.FindViewById<TextView>(Resource.Id.txtViewCourseRegisterationAdaptoreEducationCenter).Text = item.Family;

            // The text form of Tuition loses a ".0000" suffix before parsing, so "2500000.0000"
            // becomes 2500000; a value with other decimals is parsed with them.
            decimal Tuition = decimal.Parse(item.Tuition.ToString().Replace(".0000", ""));
            // "#,0" groups the digits and the currency word follows as literal text, so 2500000
            // shows as "2,500,000 ریال" where the culture groups with commas.
            view.FindViewById<TextView>(Resource.Id.txtViewCourseRegisterationAdaptorPrice).Text = "قیمت اصلی:  " + Tuition.ToString("#,0 ریال");
            // The discount line is always a fixed zero, so the final price shown equals the
            // tuition.
            view.FindViewById<TextView>(Resource.Id.txtViewCourseRegisterationAdaptorDiscount).Text = "تخفیف: 0" + " ریال ";
            view.FindViewById<TextView>(Resource.Id.txtViewCourseRegisterationAdaptorFinalPrice).Text = "قیمت نهایی:  " + Tuition.ToString("#,0 ریال");
            return view;
        }
        /// <summary>
        /// Click listener for the course checkboxes; it reads the id from the clicked view's Tag
        /// and updates the static selection.
        /// </summary>
        private class CheckClick : Java.Lang.Object, View.IOnClickListener
        {
            Activity _context;
            public CheckClick(Activity _context)
            {
                this._context = _context;
            }
            public void OnClick(View v)
            {
                // Toggles the id: present means unchecking, absent means checking, matching the
                // state the checkbox has just switched to.
                if (IDS.Contains(v.Tag.ToString()))
                {
                    IDS.Remove(v.Tag.ToString());
                }
                else
                {
                    IDS.Add(v.Tag.ToString());
                }
                // Rebuilt from scratch, so IDS of "12" and "7" gives "12,7," and an empty IDS
                // gives "".
                CRIDS = "";
                foreach (string id in IDS)
                {
                    CRIDS += id + ",";
                }
            }
        }
    }

    /// <summary>
    /// Dialog with a list view and an exit button; it fills nothing itself, and the public fields
    /// give code holding the dialog access to the list after the view is created.
    /// </summary>
    class DialogServiceGroup : DialogFragment
    {

        public ListView lvDialogServiceGroup;
        public Button btnDialogExit;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the view returned is the one inflated below.
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated with attachToRoot false, because the fragment framework adds the returned
            // view to the dialog itself.
            var view = inflater.Inflate(Resource.Layout.DialogServiceGroup, container, false);
            lvDialogServiceGroup = view.FindViewById<ListView>(Resource.Id.lvDialogServiceGroup);
            btnDialogExit = view.FindViewById<Button>(Resource.Id.btnDialogServiceGroupExit);
            btnDialogExit.Click += BtnDialogExit_Click;
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // The no-title feature is requested before the base call, which puts the view into the
            // dialog, because window features must be requested before content is added.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
        }

        private void BtnDialogExit_Click(object sender, EventArgs e)
        {
            // Dismiss closes the dialog and removes the fragment.
            Dismiss();
        }
    }
    class DialogServiceGroupAdapter
    {
        public DialogServiceGroupAdapter()
        {

        }
    }
    /// <summary>
    /// Dialog that shows five strings from a score-history entry in five text views, in a fixed
    /// order.
    /// </summary>
    class DialogTestScoreDetais : DialogFragment
    {

        LinearLayout llPreviousIcon_TestCourseDetails;

        public string IInput = "";
        public string[] DetailsInformation = new string[5];
        /// <summary>
        /// Used when the system recreates the dialog; the details come back from its arguments.
        /// </summary>
        public DialogTestScoreDetais()
        {
        }
        /// <summary>
        /// The array is also put into Arguments, which the fragment framework keeps, so a dialog
        /// recreated through the empty constructor still has its details.
        /// </summary>
        public DialogTestScoreDetais(string[] Information)
        {
            DetailsInformation = Information;
            Arguments = new Bundle();
            Arguments.PutStringArray("DetailsInformation", Information);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Always read back from Arguments, so the array set in the constructor is replaced by
            // the stored copy; it must have at least five entries.
            DetailsInformation = Arguments.GetStringArray("DetailsInformation");

            var view = inflater.Inflate(Resource.Layout.MyPersonalityTestExamResultScoreHistoryDialog, container, false);


            #region
            TextView txtviewMyPersonalityTestExamResultScoreHistoryDialogType= view.FindViewById<TextView>(Resource.Id.txtViewMyPersonalityTestExamResultScoreHistoryDialogType);
            // Entries 0 to 4 go, in order, to the type, hour, calendar, score and title text
            // views.
            txtviewMyPersonalityTestExamResultScoreHistoryDialogType.Text = DetailsInformation[0];

            TextView txtviewMyPersonalityTestExamResultScoreHistoryDialogHour = view.FindViewById<TextView>(Resource.Id.txtViewMyPersonalityTestExamResultScoreHistoryDialogHour);
            txtviewMyPersonalityTestExamResultScoreHistoryDialogHour.Text = DetailsInformation[1];

            TextView txtviewMyPersonalityTestExamResultScoreHistoryDialogCalendar = view.FindViewById<TextView>(Resource.Id.txtViewMyPersonalityTestExamResultScoreHistoryDialogCalendar);
            txtviewMyPersonalityTestExamResultScoreHistoryDialogCalendar.Text= DetailsInformation[2];

            TextView txtviewMyPersonalityTestExamResultScoreHistoryDialogScore = view.FindViewById<TextView>(Resource.Id.txtViewMyPersonalityTestExamResultScoreHistoryDialogScore);
            txtviewMyPersonalityTestExamResultScoreHistoryDialogScore.Text = DetailsInformation[3];

            TextView txtviewMyPersonalityTestExamResultScoreHistoryDialogTitle = view.FindViewById<TextView>(Resource.Id.txtViewMyPersonalityTestExamResultScoreHistoryDialogTitle);
            txtviewMyPersonalityTestExamResultScoreHistoryDialogTitle.Text = DetailsInformation[4];

            #endregion



            return view;
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // As in DialogServiceGroup, the title bar is removed before the base call adds
            // content.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
        }
    }

    /// <summary>
    /// Invoice rows with a running number, a service name and the price after discount.
    /// </summary>
    class FactorAdapter : BaseAdapter<SummaryViewModel>
    {
        Activity _context;
        List<SummaryViewModel> _list = new List<SummaryViewModel>();
        public FactorAdapter(Activity context, List<SummaryViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override SummaryViewModel this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            // Unlike the contact and course adapters, the item id comes from the record's Id, not
            // the row position.
            return _list[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            SummaryViewModel item = _list[position];
            if (view == null) // no view to re-use, create new
                view = _context.LayoutInflater.Inflate(Resource.Layout.FactorHistory, null);

            if (position % 2 == 0)
            {
                Color color = new Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llFactorHistory).SetBackgroundColor(color);
            }
            else
            {
                Color color = new Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llFactorHistory).SetBackgroundColor(color);
            }

            // The row number starts at 1, so position 0 shows "1".
            view.FindViewById<TextView>(Resource.Id.TxtFactorNumber).Text = (position + 1).ToString();
            // Two leading spaces pad the name on screen.
            view.FindViewById<TextView>(Resource.Id.TxtFactorServiceName).Text = "  " + item.Name;
            // The displayed price is tuition minus discount, so a tuition of 2000000.0000 with a
            // discount of 500000.0000 shows "1,500,000 ریال".
            decimal price = decimal.Parse(item.Tuition.ToString().Replace(".0000", "")) - decimal.Parse(item.DisCount.ToString().Replace(".0000", ""));
            view.FindViewById<TextView>(Resource.Id.TxtFactorPrice).Text = price.ToString("#,0 ریال");
            return view;

        }

    }

    /// <summary>
    /// Lists the user's instalments. NoHistory is true, so the activity is not kept on the back
    /// stack once the user leaves it.
    /// </summary>
    [Activity(Label = "اقساط", Icon = "@drawable/icon", NoHistory = true, Theme = "@android:style/Theme.Black.NoTitleBar")]
    public class InstallmentActivity : Activity
    {
        public string result = "";
        private LinearLayout llPreviousIcon_InstallmentLayout;
        private ListView lvInstallmentHistory;
        /// <summary>
        /// Starts as null rather than empty, so the continuation tests for null to learn whether a
        /// response was parsed.
        /// </summary>
        public List<InstallmentSelectViewModel> listInstallment;
        public static ProgressDialog Progress;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.InstallmentLayout);
            llPreviousIcon_InstallmentLayout = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_InstallmentLayout);
            lvInstallmentHistory = FindViewById<ListView>(Resource.Id.lvInstallment);

            if (!CheckNetwork.CheckNetworkConnection())
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("خطا در اتصال به اینترنت");
                builder.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                builder.Show();
            }
            else
            {
                Progress = ProgressDialog.Show(this, "اقساط", "در حال بارگیری اقساط، لطفا کمی صبر کنید...");
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    ClientsCode cc = new ClientsCode(GetString(Resource.String.PortalName));
                    if (cc.GetInstallmentSelect(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                    {
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;

                        // Any list the server returns, including an empty one, is bound below.
                        listInstallment = JsonConvert.DeserializeObject<List<InstallmentSelectViewModel>>(result);

                    }
                }).ContinueWith(task =>
                {
                    Progress.Cancel();
                    // A parsed list, even an empty one, gets an adapter; only a missing list leads
                    // to the switch on result.
                    if (listInstallment != null)
                    {
                        lvInstallmentHistory.Adapter = new InstallmentAdapter(this, listInstallment);
                    }
                    else
                    {
                        // Same handling as the contact history: "login" restarts at the splash
                        // screen with a cleared task, "no data" shows a message, and anything else
                        // shows nothing.
                        switch (result)
                        {
                            case "login":
                                Intent intent = new Intent(this, typeof(SplashActivity));
                                intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                StartActivity(intent);
                                Finish();
                                break;
                            case "no data":
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetMessage("برای شما تا کنون تقسیطی ثبت نشده است.");
                                builder.Show();
                                break;
                            default:
                                break;
                        }
                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
            llPreviousIcon_InstallmentLayout.Click += LlPreviousIcon_InstallmentLayout_Click;
        }

        private void LlPreviousIcon_InstallmentLayout_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        protected override void AttachBaseContext(Context @base)
        {

            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));

        }
    }
    /// <summary>
    /// One instalment per row: course name, amount, Persian-date text as sent, and paid state.
    /// </summary>
    class InstallmentAdapter : BaseAdapter<InstallmentSelectViewModel>
    {
        Activity _context;
        List<InstallmentSelectViewModel> _list;


        public InstallmentAdapter(Activity context, List<InstallmentSelectViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override InstallmentSelectViewModel this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            // The item id is the record's ID field.
            return _list[position].ID;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            InstallmentSelectViewModel item = _list[position];
            if (view == null) // no view to re-use, create new
                view = _context.LayoutInflater.Inflate(Resource.Layout.InstallmentAdapter, null);

            if (position % 2 == 0)
            {
                Color color = new Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llInstallmentAdapter).SetBackgroundColor(color);
            }
            else
            {
                Color color = new Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llInstallmentAdapter).SetBackgroundColor(color);
            }

            view.FindViewById<TextView>(Resource.Id.txtViewInstructorCoursesHistoryAdapterCoursName).Text = item.EduName;

            // Same ".0000" stripping as the other adapters, so "1200000.0000" shows as "1,200,000
            // ریال".
            decimal Cost = decimal.Parse(item.Cost.ToString().Replace(".0000", ""));
            view.FindViewById<TextView>(Resource.Id.txtViewInstallmentPrice).Text = Cost.ToString("#,0 ریال");
            view.FindViewById<TextView>(Resource.Id.txtViewInstallmentDate).Text = item.Datefa;
            // Only the exact text "خیر" gives the unpaid label; any other value, null included,
            // gives the paid label.
            if (item.Pas == "خیر")
            {
                view.FindViewById<TextView>(Resource.Id.txtViewInstallmentNotyet).Text = "پرداخت نشده";
            }
            else
            {
                view.FindViewById<TextView>(Resource.Id.txtViewInstallmentNotyet).Text = "پرداخت شده";
            }

            return view;

        }

    }

    class Login
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
    /// <summary>
    /// Written to BroadCast.json at login: the portal's address and the student's user id.
    /// </summary>
    class BroadcastInitialize
    {
        public string ProtalName { get; set; }
        public string UserId { get; set; }
    }
    /// <summary>
    /// Services of a group, with an image, original price, discount, final price and description
    /// per row.
    /// </summary>
    class ServiceInGroupAdapter : BaseAdapter<StoreGetByServiceIdViewModel>
    {

        Activity _context;
        List<StoreGetByServiceIdViewModel> _list;
        ImageView imageView;


        public ServiceInGroupAdapter(Activity context, List<StoreGetByServiceIdViewModel> list)
        {
            _context = context;
            _list = list;
        }

        public override StoreGetByServiceIdViewModel this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            return _list[position].ID;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            StoreGetByServiceIdViewModel item = _list[position];
            if (view == null) // no view to re-use, create new
                view = _context.LayoutInflater.Inflate(Resource.Layout.ServiceInGroupAdapter, null);

            if (position % 2 == 0)
            {
                Color color = new Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llServiceInGroupAdapter).SetBackgroundColor(color);
            }
            else
            {
                Color color = new Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llServiceInGroupAdapter).SetBackgroundColor(color);
            }
            imageView = view.FindViewById<ImageView>(Resource.Id.ivServiceImageServiceInGroupAdapter);
            // Pic1ID is used directly as the image URL for this row's image view.
            Koush.UrlImageViewHelper.SetUrlDrawable(imageView, item.Pic1ID);



            view.FindViewById<TextView>(Resource.Id.txtViewNameServiceServiceInGroupAdapter).Text = item.Name;
            // This format has no space before the currency word, unlike the other adapters, so
            // 300000 shows as "300,000ریال".
            view.FindViewById<TextView>(Resource.Id.txtViewPrice).Text = "قیمت اصلی: " + decimal.Parse(item.Tuition.ToString().Replace(".0000", "")).ToString("#,0ریال");
            view.FindViewById<TextView>(Resource.Id.txtDiscountPrice).Text = "تخفیف: " + decimal.Parse(item.DiscountCost.ToString().Replace(".0000", "")).ToString("#,0ریال");
            // Final price is tuition minus discount, so "900000.0000" and "100000.0000" give
            // 800000, shown as "800,000ریال".
            decimal finalp = decimal.Parse(item.Tuition.ToString().Replace(".0000", "")) - decimal.Parse(item.DiscountCost.ToString().Replace(".0000", ""));
            view.FindViewById<TextView>(Resource.Id.txtFinalPrice).Text = "قیمت نهایی: " + finalp.ToString("#,0ریال");
            // The description is shown after a fixed label; a null MetaDescription leaves just the
            // label.
            view.FindViewById<TextView>(Resource.Id.txtDetailsServiceServiceInGroupAdapter).Text = "توضیحات: " + item.MetaDescription;
            return view;

        }

    }
}
