/*
 * Lists the portal's service groups and, when one is tapped, loads that group's products and opens
 * the product screen. OnCreate checks the network, shows a progress dialog and calls
 * GetSpecialService on a background task. A continuation on the UI thread then binds the parsed
 * list to ServiceGroupAdapter, or handles a "login" or "no data" reply. The item click handler
 * follows the same pattern with GetByServiceId and passes the raw reply on to
 * ServiceInGroupActivity. Both calls send SplashActivity.Refresh_TokenOld and store the returned
 * token back into it, so each request uses the token from the previous one.
 */
using System;

using Android.Content;
using Android.App;
using Android.Graphics;
using Android.OS;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Widget;
using Android.Views;
using DomainClasses;
using CodeClient;
using Newtonsoft.Json;

namespace DordeVan
{
    /// <summary>
    /// Binds GetSpecialServiceViewModel items to ServiceGroupListItem rows, showing each item's
    /// Name on a background color that alternates by position.
    /// </summary>
    class ServiceGroupAdapter : BaseAdapter<GetSpecialServiceViewModel>
    {
        public View view;
        private Activity _context;
        private List<GetSpecialServiceViewModel> _list;
        public ServiceGroupAdapter(Activity context, List<GetSpecialServiceViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override GetSpecialServiceViewModel this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            // int.Parse throws FormatException or OverflowException if an item's ID is not a
            // number that fits in an int.
            return int.Parse(_list[position].ID);
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The adapter keeps the last row in its own field, which goes with the list and its
            // activity when the screen closes.
            view = convertView;

            if (view == null)
            {
                // A new row is inflated only when no recycled row is supplied.
                view = _context.LayoutInflater.Inflate(Resource.Layout.ServiceGroupListItem, null);
            }

            GetSpecialServiceViewModel item = _list[position];

            // Even positions (0, 2, …) get opaque RGB 227,242,233 and odd ones get 176,213,255.
            // Every row is recolored on each call, so a recycled row never keeps the color of its
            // previous position.
            if (position % 2 == 0)
            {
                Android.Graphics.Color CustomColor = new Android.Graphics.Color(227, 242, 233, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llServiceGroupItemContainer).SetBackgroundColor(CustomColor);
            }
            else
            {
                Android.Graphics.Color CustomColor = new Android.Graphics.Color(176, 213, 255, 255);
                view.FindViewById<LinearLayout>(Resource.Id.llServiceGroupItemContainer).SetBackgroundColor(CustomColor);
            }
            view.FindViewById<TextView>(Resource.Id.lblServiceGroupTitle).Text = item.Name;

            return view;
        }
    }

    [Activity(Label = "گروه های خدماتی", Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar", NoHistory = false)]
    public class ServicesGroupActivity : Activity
    {
        LinearLayout llPreviousIcon_Services;
        /// <summary>
        /// Stays null until the background load succeeds. The click handler indexes it by the
        /// tapped position, which matches the adapter because both use the same list.
        /// </summary>
        public List<GetSpecialServiceViewModel> ServicesGroup;

        /// <summary>
        /// Out value of GetSpecialService. After a successful call it is deserialized as the JSON
        /// list; otherwise the switch below reads it as a status word.
        /// </summary>
        public string result = "";

        /// <summary>
        /// Static, so it is shared by all instances. Each load replaces it, and its continuation
        /// cancels whichever dialog the field holds at that time.
        /// </summary>
        public static ProgressDialog Progress;
        ListView lvServiceHistory;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ServicesGroupLayout);
            llPreviousIcon_Services = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_Services);
            lvServiceHistory = FindViewById<ListView>(Resource.Id.lvServiceHistory);

            // When offline, only the alert is shown and no load starts, but the click handlers
            // below are still attached.
            if (!CheckNetwork.CheckNetworkConnection())
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("خطا در اتصال به اینترنت");
                builder.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                builder.Show();
            }
            else
            {
                Progress = ProgressDialog.Show(this, "گروه های خدماتی", "در حال بارگیری گروه های خدماتی، لطفا کمی صبر کنید...");

                Task.Factory.StartNew(() =>
    {

        ClientsCode service = new ClientsCode(GetString(Resource.String.PortalName));

        // The new token is written straight into SplashActivity's static field and then copied to
        // Refresh_TokenOld, so the next request sends it.
        var loaded = service.GetSpecialService(SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew);

        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;

        if (loaded)
        {
            // Parsed only when the call reports success; otherwise ServicesGroup stays null.
            ServicesGroup = JsonConvert.DeserializeObject<List<GetSpecialServiceViewModel>>(result);
        }

    }).ContinueWith(task =>
    {
        // Update UI
        // We are on the UI thread here
        Progress.Cancel();

        // ServicesGroup is null after a failed call, so the "login" and "no data" cases below run.
        if (ServicesGroup != null)
        {
            // The adapter receives the same list instance, so ServicesGroup positions and row
            // positions stay aligned.
            lvServiceHistory.Adapter = new ServiceGroupAdapter(this, ServicesGroup);
        }
        else
        {
            // Any other value falls into default: no message is shown and the list stays empty.
            switch (result)
            {
                case "login":
                    Intent intent = new Intent(this, typeof(SplashActivity));
                    // NewTask with ClearTask removes the existing back stack, so the splash screen
                    // becomes the only activity left.
                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                    this.StartActivity(intent);
                    Finish();
                    break;
                case "no data":
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    builder.SetTitle("اخطار");
                    builder.SetMessage("برای شما تا کنون پیامی ثبت نشده است.");
                    builder.Show();
                    break;
                default:
                    break;
            }
        }


    }, TaskScheduler.FromCurrentSynchronizationContext());

            }

            llPreviousIcon_Services.Click += LlPreviousIcon_Services_Click;
            lvServiceHistory.ItemClick += LvServiceHistory_ItemClick;
        }

        private void LvServiceHistory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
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
                string ID = ServicesGroup[e.Position].ID;

                string reply = "";
                bool found = false;
                // found and reply are captured by both lambdas. The continuation reads them only
                // after the background task has finished.
                Progress = ProgressDialog.Show(this, "محصولات", "در حال بارگیری محصولات، لطفا کمی صبر کنید...");

                Task.Factory.StartNew(() =>
                {

                    ClientsCode service = new ClientsCode(GetString(Resource.String.PortalName));

                    // On success reply holds the products; otherwise it holds a status word.
                    found = service.GetByServiceId(ID, SplashActivity.Refresh_TokenOld, out reply, out SplashActivity.Refresh_TokenNew);

                    // Same token rotation as in OnCreate. Concurrent loads would share these
                    // static fields.
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;

                }).ContinueWith(task =>
                {
                    // Update UI
                    // We are on the UI thread here
                    Progress.Cancel();

                    // A "login" reply returns to the splash screen; only the products are passed to
                    // the product screen.
                    if (reply == "login")
                    {
                        Intent open = new Intent(this, typeof(SplashActivity));
                        open.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                        this.StartActivity(open);
                        Finish();
                    }
                    else if (found)
                    {
                        Intent intent = new Intent(this, typeof(ServiceInGroupActivity));
                        // The product screen gets the unparsed reply string under the
                        // "ServiceInGroup" key.
                        intent.PutExtra("ServiceInGroup", reply);
                        this.StartActivity(intent);
                    }
                    else if (reply == "no data")
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        builder.SetTitle("اخطار");
                        builder.SetMessage("برای این گروه خدماتی محصولی وجود ندارد.");
                        builder.Show();
                    }
                    else
                        new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("خطا در ارتباط با سرور. لطفاً دوباره تلاش کنید.").Show();

                }, TaskScheduler.FromCurrentSynchronizationContext());

            }
        }
        private void LlPreviousIcon_Services_Click(object sender, EventArgs e)
        {
            // The back icon behaves the same as the hardware back button.
            OnBackPressed();
        }
        protected override void AttachBaseContext(Context @base)
        {
            // Wrapping the base context with CalligraphyContextWrapper lets the Calligraphy
            // library apply its custom fonts to views inflated by this activity.
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }
}
