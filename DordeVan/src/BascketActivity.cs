/*
 * Lists the shopping basket that ServiceInGroupActivity.GUID names, deletes lines from it and
 * turns it into an invoice. Every portal call here goes through OnWorker, which runs the call on a
 * worker thread behind a progress dialog. OnWorker then passes the bool result to a callback on
 * the UI thread. That callback advances SplashActivity's refresh token on success, or returns to
 * the splash screen when the failure word is "login". Each row's delete icon calls back into
 * DeleteFromBasket, which reloads the basket after a successful delete. The payment button builds
 * its id list from BasketList.
 */
using System;
using System.Collections.Generic;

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
    /// The basket of ServiceInGroupActivity.GUID: its lines, each deletable, and the button that
    /// turns them into an invoice.
    /// </summary>
    [Activity(Label = "سبد خرید", Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar", NoHistory = true)]
    public class BascketActivity : Activity
    {
        ListView lvBascketHistory;
        LinearLayout llPreviousIcon_Basket;
        Button btnBascketPayment;
        /// <summary>
        /// Replaced, not edited, by each load; it starts empty so the adapter and the payment click
        /// have a list before the first load returns.
        /// </summary>
        public List<StoreGetBasketViewModel> BasketList = new List<StoreGetBasketViewModel>();
        /// <summary>
        /// Out target of GetBasket and SendDeleteBasket; on failure it carries the word checked for
        /// "login".
        /// </summary>
        public string result = "";
        /// <summary>
        /// Out targets of SendBeforeSpecialService, handed to FactorActivity; on failure, factor
        /// carries the failure word.
        /// </summary>
        public string summary, factor;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.BasketLayout);
            lvBascketHistory = FindViewById<ListView>(Resource.Id.lvBascketHistory);
            llPreviousIcon_Basket = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_Basket);
            btnBascketPayment = FindViewById<Button>(Resource.Id.btnBascketPayment);
            LoadBasket();
            llPreviousIcon_Basket.Click += LlPreviousIcon_Basket_Click;
            btnBascketPayment.Click += BtnBascketPayment_Click;
        }

        /// <summary>
        /// Fetches the basket on a worker thread and lists it; an empty basket disables the invoice
        /// button.
        /// </summary>
        public void LoadBasket()
        {
            if (!NetworkConnected())
                return;
            ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
            // The out arguments are fields, so the worker writes them and the UI-thread callback
            // reads them after the task ends.
            OnWorker(() => cls.GetBasket(ServiceInGroupActivity.GUID, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew), found =>
            {
                // Reset before the outcome is checked, so a failed load lists nothing and disables
                // the button instead of keeping stale lines.
                BasketList = new List<StoreGetBasketViewModel>();
                if (found)
                {
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    BasketList = JsonConvert.DeserializeObject<List<StoreGetBasketViewModel>>(result);
                }
                else if (result == "login")
                    GoToLogin();
                lvBascketHistory.Adapter = new BascketAdapter(this, BasketList);
                // For example, an empty basket disables the invoice button; one or more lines
                // enable it.
                btnBascketPayment.Enabled = BasketList.Count > 0;
            });
        }

        /// <summary>
        /// Deletes one line (its SpecialServiceID) from the basket and lists the basket again.
        /// </summary>
        public void DeleteFromBasket(string id)
        {
            if (!NetworkConnected())
                return;
            ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
            // The request names the basket by its GUID and the line by the id taken from the row's
            // delete icon.
            DeleteBasketViewModel delete = new DeleteBasketViewModel();
            delete.Guid = ServiceInGroupActivity.GUID;
            delete.SpecialServiceID = id;
            OnWorker(() => cls.SendDeleteBasket(delete, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew), deleted =>
            {
                if (deleted)
                {
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    // Reloads only after a successful delete; LoadBasket shows its own progress
                    // dialog and rebinds the list.
                    LoadBasket();
                }
                else if (result == "login")
                    GoToLogin();
            });
        }

        /// <summary>
        /// Sends the basket lines, each id followed by a comma, and opens the invoice with the
        /// returned invoice and summary; "Source" marks it as a basket invoice.
        /// </summary>
        void BtnBascketPayment_Click(object sender, EventArgs e)
        {
            if (!NetworkConnected())
                return;
            ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
            // Lines with IDs 5 and 9 build "5,9,"; an empty BasketList sends an empty string.
            string ids = "";
            foreach (var item in BasketList)
            {
                ids = ids + item.ID + ",";
            }
            OnWorker(() => cls.SendBeforeSpecialService(ids, SplashActivity.Refresh_TokenOld, out summary, out factor, out SplashActivity.Refresh_TokenNew), sent =>
            {
                // Unlike the other calls here, a failure reports its word through factor, not
                // result.
                if (sent)
                {
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    Intent i = new Intent(this, typeof(FactorActivity));
                    i.PutExtra("Factor", factor);
                    i.PutExtra("Summary", summary);
                    i.PutExtra("Source", "Basket");
                    StartActivity(i);
                }
                else if (factor == "login")
                    GoToLogin();
            });
        }

        /// <summary>
        /// Runs a portal call on a worker thread behind a progress dialog and hands its result to
        /// done on the UI thread.
        /// </summary>
        private void OnWorker(Func<bool> call, Action<bool> done)
        {
            // Written by the worker and read in the continuation, which runs only after the worker
            // task ends. If call throws, the task faults, the continuation still runs and done
            // gets false.
            bool ok = false;
            // Every call shows this same basket-loading text, including deletes and the payment
            // request.
            ProgressDialog progress = ProgressDialog.Show(this, "سبد خرید", "در حال بارگیری سبد خرید، لطفا کمی صبر کنید...");
            // FromCurrentSynchronizationContext is taken here, so OnWorker must be called on the
            // UI thread for done to run there.
            System.Threading.Tasks.Task.Factory.StartNew(() => ok = call()).ContinueWith(task =>
            {
                // Cancelled before done runs, so the reload that DeleteFromBasket starts shows
                // only its own dialog.
                progress.Cancel();
                done(ok);
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        private bool NetworkConnected()
        {
            // Offline, the alert is shown and false stops the caller before any portal call.
            if (CheckNetwork.CheckNetworkConnection())
                return true;
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("خطا در اتصال به اینترنت");
            alert.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
            alert.Show();
            return false;
        }

        private void GoToLogin()
        {
            Intent intent = new Intent(this, typeof(SplashActivity));
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            StartActivity(intent);
            Finish();
        }

        void LlPreviousIcon_Basket_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }

    /// <summary>
    /// Binds each basket line: picture, name, price, discount, final price and its delete icon.
    /// </summary>
    class BascketAdapter : BaseAdapter<StoreGetBasketViewModel>
    {
        BascketActivity _context;
        List<StoreGetBasketViewModel> _list;
        public BascketAdapter(BascketActivity context, List<StoreGetBasketViewModel> list)
        {
            _context = context;
            _list = list;
        }
        public override StoreGetBasketViewModel this[int position]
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
            if (view == null)
                view = _context.LayoutInflater.Inflate(Resource.Layout.BasketListItemLayout, null);
            var item = _list[position];
            // Loads the picture from the URL in item.Src into the row's image view.
            Koush.UrlImageViewHelper.SetUrlDrawable(view.FindViewById<ImageView>(Resource.Id.imgServicePhoto), item.Src);
            view.FindViewById<TextView>(Resource.Id.lblServiceTitle).Text = item.Name;
            // Prices arrive as text with four zero decimals: "150000.0000" loses ".0000", parses
            // as 150000 and prints as 150,000ریال.
            view.FindViewById<TextView>(Resource.Id.lblBascketMainPrice).Text = "قیمت اصلی: " + decimal.Parse(item.Tuition.Replace(".0000", "")).ToString("#,0ریال");
            view.FindViewById<TextView>(Resource.Id.lblBascketDiscount).Text = "تخفیف: " + decimal.Parse(item.Discount.Replace(".0000", "")).ToString("#,0ریال");
            view.FindViewById<TextView>(Resource.Id.lblBascketFinalPrice).Text = "قیمت نهایی: " + decimal.Parse(item.FinalTuition.Replace(".0000", "")).ToString("#,0ریال");
            // The line's id rides on the icon's tag, so the listener knows which line to delete.
            ImageView imgDelete = view.FindViewById<ImageView>(Resource.Id.imgDeleteToBasket);
            imgDelete.Tag = item.ID;
            // A new listener is made on each bind and holds only the activity. The id is read from
            // the tag at click time, so a reused view deletes the line it currently shows.
            imgDelete.SetOnClickListener(new DeleteClick(_context));
            return view;
        }
        /// <summary>
        /// Derives from Java.Lang.Object because an Android listener interface must be implemented
        /// by a Java-bridged object.
        /// </summary>
        private class DeleteClick : Java.Lang.Object, View.IOnClickListener
        {
            BascketActivity _context;
            public DeleteClick(BascketActivity context)
            {
                _context = context;
            }
            public void OnClick(View v)
            {
                _context.DeleteFromBasket(v.Tag.ToString());
            }
        }
    }
}
