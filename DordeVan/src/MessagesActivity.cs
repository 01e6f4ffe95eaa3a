/*
 * Fetches the user's messages, reports the unread ones back to the server, and lists them all.
 * OnCreate checks the network and, if it is up, starts a worker task. That task calls GetMessage
 * with the refresh token and deserializes the result into listMessages. It then joins the IDs of
 * messages with IsRead false into a comma-separated string and passes it to SendMessage. The
 * refresh token is rotated after each successful call. LoadCompleted runs on the UI thread; it
 * cancels the progress dialog and binds MessagesAdapter when a list arrived. Otherwise it reacts
 * to a faulted task or to the status word in result.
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
    /// NoHistory = true finishes this activity once the user leaves it, so back from a later screen
    /// skips it.
    /// </summary>
    [Activity(Label = "پیام ها", Theme = "@android:style/Theme.Black.NoTitleBar", Icon = "@drawable/icon",NoHistory = true)]
    public class MessagesActivity : Activity
    {
        /// <summary>
        /// The list of message rows.
        /// </summary>
        ListView lvMessageHistory;
        LinearLayout llPreviousIcon_MessagesLayout;
        /// <summary>
        /// Static; replaced on each online load and cancelled by LoadCompleted.
        /// </summary>
        public static ProgressDialog Progress;
        /// <summary>
        /// Null until GetMessage succeeds; LoadCompleted uses that to decide between showing rows
        /// and handling result.
        /// </summary>
        public List<MessagesViewModel> listMessages;
        /// <summary>
        /// Gathers "id," for each unread message, starting from null. Example: unread IDs 7 and 12
        /// give "7,12," with a trailing comma.
        /// </summary>
        public string msgNotRead;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.MessagesLayout);
            llPreviousIcon_MessagesLayout = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_MessagesLayout);
            lvMessageHistory = FindViewById<ListView>(Resource.Id.lvMessageHistory);
            // A divider height of zero draws rows with no separator lines.
            lvMessageHistory.DividerHeight = 0;
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("خطا در اتصال به اینترنت");
                alert.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert.Show();
            }
            else
            {
                Progress = ProgressDialog.Show(this, "پیام ها", "در حال بارگیری پیام ها، لطفا کمی صبر کنید...");
                Task.Factory.StartNew(() =>
                {
                    #region GetMessages
                    // A new client is built from the PortalName string resource.
                    ClientsCode ws = new ClientsCode(GetString(Resource.String.PortalName));
                    // When this returns false, listMessages stays null and result keeps the status
                    // word that LoadCompleted switches on.
                    if (ws.GetMessage(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                    {
                        // The returned token replaces the old one before the second call, so
                        // SendMessage sends the fresh token.
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        listMessages = JsonConvert.DeserializeObject<List<MessagesViewModel>>(result);
                        foreach (var item in listMessages)
                        {
                            if (item.IsRead == false)
                            {
                                msgNotRead += item.ID.ToString()+",";
                            }
                        }
                        // The follow-up call is made only if at least one message is unread;
                        // otherwise msgNotRead stays null.
                        if (!String.IsNullOrEmpty(msgNotRead))
                        {
                            SendMessageViewModel msgnt = new SendMessageViewModel();
                            msgnt.Ids = msgNotRead;
                            // This call overwrites result, but listMessages is already set, so
                            // LoadCompleted shows the list whatever this call returns.
                            if (ws.SendMessage(msgnt, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew))
                            {
                                SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                                // Ends only the task's lambda; the continuation still runs
                                // LoadCompleted.
                                return;
                            }
                            else
                            {
                                switch (result)
                                {
                                    // A "login" reply to SendMessage restarts at SplashActivity
                                    // with a cleared task, the same way LoadCompleted does.
                                    case "login":
                                        Intent intent = new Intent(this, typeof(SplashActivity));
                                        intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                                        StartActivity(intent);
                                        Finish();
                                        break;
                                }
                            }
                        }
                    }
                    #endregion
                }).ContinueWith(LoadCompleted, TaskScheduler.FromCurrentSynchronizationContext());
            }
            // Wired outside the if/else, so both handlers are attached even when offline.
            llPreviousIcon_MessagesLayout.Click += LlPreviousIcon_MessagesLayout_Click;
            lvMessageHistory.ItemClick += LvMessageHistory_ItemClick;
        }

        private void LvMessageHistory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
               
        }

        private void LlPreviousIcon_MessagesLayout_Click(object sender, EventArgs e)
        {
            // The layout's back icon behaves like the hardware back key.
            OnBackPressed();
        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            // Applies the Calligraphy context wrapper to this activity.
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
        /// <summary>
        /// Filled through out arguments on the worker thread and read on the UI thread; it starts
        /// empty.
        /// </summary>
        public string result = "";
        private void LoadCompleted(Task task)
        {
            // Cancelled first, so the dialog closes in every branch.
            Progress.Cancel();
            if (listMessages != null)
            {
                // A successful load always binds the list, even when it has no items.
                lvMessageHistory.Adapter = new MessagesAdapter(this, listMessages);
            }
            else
            {
                // A fault in the task, or a failed request, is reported as an error.
                switch (task.IsFaulted ? "error" : result)
                {
                    // NewTask | ClearTask leaves SplashActivity as the only activity, so back
                    // cannot return here.
                    case "login":
                        Intent intent = new Intent(this, typeof(SplashActivity));
                        intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                        StartActivity(intent);
                        Finish();
                        break;
                    case "no data":
                        // Shown when the server reports that there are no messages.
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        builder.SetMessage("برای شما تا کنون پیامی ثبت نشده است.");
                        builder.Show();
                        break;
                    case "error":
                        new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("خطا در ارتباط با سرور. لطفاً دوباره تلاش کنید.").Show();
                        break;
                    // Any other value leaves the screen empty without a message.
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Serves message rows from the list passed in, held by reference and indexed by position.
    /// </summary>
    class MessagesAdapter : BaseAdapter<MessagesViewModel>
    {
        Activity _context;
        List<MessagesViewModel> _list;
        public MessagesAdapter(Activity context, List<MessagesViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override MessagesViewModel this[int position]
        {
            get { return _list[position]; }
        }
        public override int Count
        {
            get { return _list.Count; }
        }
        public override long GetItemId(int position)
        {
            // The message ID doubles as the ListView row id.
            return _list[position].ID;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses a recycled row when one is offered; all three text fields are set on every
            // call, so no stale text carries over.
            View view = convertView;
            if (view == null)
                view = _context.LayoutInflater.Inflate(Resource.Layout.MessagesRow, null);
            var item = _list[position];
            view.FindViewById<TextView>(Resource.Id.tvMessageHistory_Date).Text = item.Date;
            view.FindViewById<TextView>(Resource.Id.tvMessageHistory_Title).Text = item.Title;
            view.FindViewById<TextView>(Resource.Id.tvMessageHistory_Text).Text = item.Text;
            return view;
        }
    }
}
