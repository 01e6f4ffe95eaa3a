using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DomainClasses;
using Newtonsoft.Json;
using Android.Graphics;
using CodeClient;

namespace DordeVan
{
    [Activity(Label = "خدمات موجود در گروه", Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar", NoHistory = false)]
    public class ServiceInGroupActivity : Activity
    {
        Button btnShowBasket;
        string ServiceInGroup;
        List<StoreGetByServiceIdViewModel> ServiceInGroupList = new List<StoreGetByServiceIdViewModel>();
        public static ListView lvServiceInGroupHistory;
        public TextView txtBasketCount;

        public static string GUID;

        LinearLayout llPreviousIcon_Products;

        public List<string> BasketCounter = new List<string>();
        public static ProgressDialog Progress;

        /// <summary>
        /// Reads the basket JSON passed in the intent, shows it in the list and fetches the current
        /// basket count; a missing extra leaves the list empty.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ServiceInGroup);
            #region
            lvServiceInGroupHistory = FindViewById<ListView>(Resource.Id.lvServiceInGroupHistory);
            btnShowBasket = FindViewById<Button>(Resource.Id.btnShowBasket);
            llPreviousIcon_Products = FindViewById<LinearLayout>(Resource.Id.llPreviousIcon_Products);

            txtBasketCount = FindViewById<TextView>(Resource.Id.txtBasketCount);

            #endregion
            // Without this extra the list stays empty and item clicks have nothing to index.
            if (Intent.HasExtra("ServiceInGroup"))
            {
                ServiceInGroup = Intent.GetStringExtra("ServiceInGroup");
                #region
                ServiceInGroupList = JsonConvert.DeserializeObject
                    <List<StoreGetByServiceIdViewModel>>
                        (ServiceInGroup);
                lvServiceInGroupHistory.Adapter = new ServiceInGroupAdapter(this, ServiceInGroupList);
                #endregion
            }
            // The count is fetched on a worker thread; the handlers are attached meanwhile.
            ProductCount();
            #region
            lvServiceInGroupHistory.ItemClick += LvServiceInGroupHistory_ItemClick;
            btnShowBasket.Click += BtnShowBasket_Click;
            llPreviousIcon_Products.Click += LlPreviousIcon_Products_Click;

            #endregion
        }

        void LlPreviousIcon_Products_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }
        void BtnShowBasket_Click(object sender, EventArgs e)
        {
            Color c = new Color(175, 206, 255, 255);
            btnShowBasket.SetBackgroundColor(c);
            StartActivity(typeof(BascketActivity));
        }
        /// <summary>
        /// Adds the tapped service to the basket with quantity "1" on a worker thread, then
        /// reports a failed add and refreshes the count.
        /// </summary>
        void LvServiceInGroupHistory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            // The position maps straight into ServiceInGroupList, so the adapter must show that
            // list in the same order.
            StoreGetByServiceIdViewModel storeget = ServiceInGroupList[e.Position];
            ///////////////////Check Network Before Send Data
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
                alert1.SetTitle("خطا در اتصال به اینترنت");
                alert1.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert1.Show();
            }
            else
            {
                //////Holding By Progress
                Progress = ProgressDialog.Show(this, "سبد خرید", "در حال بارگیری ذخیره سازی سبد خرید، لطفا کمی صبر کنید...");
                bool saved = false;
                string result = "";
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    //////توليد كد جديد
                    ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
                    // One GUID per process identifies the basket for every add, count and delete.
                    // The first add creates it and later screens reuse it, so it must not be reset
                    // here.
                    if (GUID == null)
                    {
                        GUID = Guid.NewGuid().ToString("D");
                    }

                    // The service returns a new refresh token through an out parameter. The old
                    // one is replaced so the next call sends the current token.
                    saved = cls.SendSaveBasket(GUID, storeget.SpecialServiceID.ToString(), "1", SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew);
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;


                }).ContinueWith(task =>
                {
                    Progress.Cancel();
                    // A "login" reply is handled by ProductCount, which returns to the splash.
                    if (task.IsFaulted || !saved && result != "login")
                        new AlertDialog.Builder(this).SetTitle("اخطار").SetMessage("خطا در ارتباط با سرور. لطفاً دوباره تلاش کنید.").Show();
                    ProductCount();

                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            }

        }
        /// <summary>
        /// Fetches the basket for GUID on a worker thread and shows its item count. On failure the
        /// count is shown as 0 and the basket button is disabled.
        /// </summary>
        public void ProductCount()
        {
            ///////////////////Check Network Before Send Data
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
                alert1.SetTitle("خطا در اتصال به اینترنت");
                alert1.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert1.Show();
            }
            else
            {
                List<StoreGetBasketViewModel> BasketCountList = new List<StoreGetBasketViewModel>();
                ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
                string result = "";
                bool found = false;
                ProgressDialog progress = ProgressDialog.Show(this, "سبد خرید", "در حال بارگیری سبد خرید، لطفا کمی صبر کنید...");
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // Before any item is added, GUID is still null here.
                    found = cls.GetBasket
                        (GUID, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew);
                }).ContinueWith(task =>
                {
                    progress.Cancel();
                    if (found)
                    {
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        btnShowBasket.Enabled = true;
                        #region
                        BasketCountList = JsonConvert.DeserializeObject
                        <List<StoreGetBasketViewModel>>
                            (result);
                        txtBasketCount.Text = BasketCountList.Count.ToString();
                        Color c = new Color(94, 206, 255, 255);
                        btnShowBasket.SetBackgroundColor(c);
                        #endregion
                    }
                    else
                    {

                        txtBasketCount.Text = "0";
                        Color c = new Color(192, 192, 192, 255);
                        btnShowBasket.SetBackgroundColor(c);
                        btnShowBasket.Enabled = false;
                        // "login" means the session is no longer valid. The task is cleared and the
                        // app restarts at SplashActivity.
                        if (result == "login")
                        {
                            Intent i = new Intent(this, typeof(SplashActivity));
                            i.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                            StartActivity(i);
                            Finish();
                        }

                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            }
        }
        /// <summary>
        /// Refreshes the count when returning from the basket or invoice screens, where items may
        /// have been removed.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            ProductCount();
        }
        /// <summary>
        /// Wraps the context so Calligraphy can apply its fonts to this activity's views.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }
}
