using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DomainClasses;
using CodeClient;
using Newtonsoft.Json;
using Android.Graphics;

namespace DordeVan
{
    [Activity(Label = "فاکتور خرید", Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar", NoHistory = true)]
    public class FactorActivity : Activity
    {
        public TextView txtFactor;
        public ListView lvFactor;
        public string summary, factor;

        public List<FactorViewModel> Listfactor;
        public List<SummaryViewModel> ListSummary;
        public Button btnFinalPayment;
        public bool ServicePage = false;
        Button btnRefuse;
        LinearLayout llPrevious_Factor;

        public string result = "";
        public long TotalPrice, amount;
        /// <summary>
        /// Builds the invoice from the "Factor" and "Summary" JSON extras. A "Source" extra marks a
        /// service-basket invoice rather than a course one.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Factor);
            #region
            llPrevious_Factor = FindViewById<LinearLayout>(Resource.Id.llPrevious_Factor);
            txtFactor = FindViewById<TextView>(Resource.Id.txtFactor);
            lvFactor = FindViewById<ListView>(Resource.Id.lvFactor);
            btnFinalPayment = FindViewById<Button>(Resource.Id.btnFinalPayment);
            btnFinalPayment.Click += BtnFinalPayment_Click;
            btnRefuse = FindViewById<Button>(Resource.Id.btnRefuse);
            btnRefuse.Click += btnRefuse_Click;
            // Cancelling is hidden by default and shown only for basket invoices.
            btnRefuse.Visibility = ViewStates.Gone;
            Color d = new Color(29, 233, 182, 255);
            btnFinalPayment.SetBackgroundColor(d);
            #endregion;
            // Only the presence of "Source" matters, not its value. It switches both the payment
            // endpoint and the cancel option.
            if (Intent.HasExtra("Source"))
            {
                ServicePage = true;
                btnRefuse.Visibility = ViewStates.Visible;
            }
            // When either extra is missing, the lists stay null and the back link is never
            // attached.
            if (Intent.HasExtra("Factor") && Intent.HasExtra("Summary"))
            {
                factor = Intent.GetStringExtra("Factor");
                summary = Intent.GetStringExtra("Summary");
                #region
                ListSummary = JsonConvert.DeserializeObject
                              <List<SummaryViewModel>>
                                  (summary);
                Listfactor = JsonConvert.DeserializeObject
                              <List<FactorViewModel>>
                                  (factor);

                // Each pass overwrites the totals, so the last invoice row sets TotalPrice and the
                // text. For rows of 500 then 1200, TotalPrice ends up as 1200.
                foreach (var item in Listfactor)
                {
                    amount = item.Amount;
                    TotalPrice =item.Amount;
                    // The format gives grouped thousands plus the currency word, e.g. 1200000
                    // shows as "1,200,000 ریال".
                    txtFactor.Text = item.Amount.ToString("#,0 ریال");
                }
                lvFactor.Adapter = new FactorAdapter(this, ListSummary);
                #endregion
                llPrevious_Factor.Click += LlPrevious_Factor_Click;
            }


        }

        void LlPrevious_Factor_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }
        /// <summary>
        /// Removes every summary item from the basket identified by the shared GUID, then returns
        /// to MainActivity.
        /// </summary>
        void btnRefuse_Click(object sender, EventArgs e)
        {
            Color c = new Color(255, 0, 67, 255);
            btnRefuse.SetBackgroundColor(c);
            #region
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
                alert1.SetTitle("خطا در اتصال به اینترنت");
                alert1.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert1.Show();
                return;
            }
            #endregion


            ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
            string ids = "";
            // Builds a comma list with a trailing comma, e.g. Ids 3 and 7 give "3,7,".
            foreach (var item in ListSummary)
            {
                ids = ids + item.Ids + ",";
            }
            DeleteBasketViewModel delete = new DeleteBasketViewModel();
            delete.SpecialServiceID = ids;
            // Must be the same GUID used when items were added, or the server matches a different
            // basket.
            delete.Guid = ServiceInGroupActivity.GUID;
            bool deleted = false;
            ProgressDialog progress = ProgressDialog.Show(this, "فاکتور خرید", "در حال حذف سبد خرید، لطفا کمی صبر کنید...");
            #region
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                deleted = cls.SendAllDeleteBasket
                    (delete, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew);
            }).ContinueWith(task =>
            {
                progress.Cancel();
                if (deleted)
                {
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    Intent intent = new Intent(this, typeof(MainActivity));
                    intent.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(intent);
                    Finish();
                }
                else
                {
                    switch (result)
                    {
                        case "login":
                            Intent i = new Intent(this, typeof(SplashActivity));
                            i.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                            StartActivity(i);
                            Finish();
                            break;
                    }
                }
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            #endregion
        }
        /// <summary>
        /// Requests a payment URL for the listed ids and the total, then opens PayFeesActivity with
        /// it. The endpoint depends on ServicePage.
        /// </summary>
        void BtnFinalPayment_Click(object sender, EventArgs e)
        {
            Color c = new Color(175, 206, 255, 255);
            btnFinalPayment.SetBackgroundColor(c);
            #region
            if (CheckNetwork.CheckNetworkConnection() == false)
            {
                AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
                alert1.SetTitle("خطا در اتصال به اینترنت");
                alert1.SetMessage("لطقاً تنظیمات مربوط به شبکه خود را مجدداً بررسی نمایید.");
                alert1.Show();
                return;
            }
            #endregion

            ClientsCode cls = new ClientsCode(GetString(Resource.String.PortalName));
            string result = "";

            // Built the same way as the cancel list, with a trailing comma, e.g. "3,7,".
            string ids = "";
            foreach (var item in ListSummary)
            {
                ids = ids + item.Ids + ",";
            }
            Intent i = new Intent(this, typeof(PayFeesActivity));
            bool paid = false;
            ProgressDialog progress = ProgressDialog.Show(this, "پرداخت", "در حال اتصال به درگاه پرداخت، لطفا کمی صبر کنید...");
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                if (ServicePage)
                    paid = cls.SendFinalPaymentSpecialService
                        (ids, TotalPrice, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew);
                else
                    paid = cls.SendFinalPaymentCareer
                        (ids, TotalPrice, SplashActivity.Refresh_TokenOld, out result, out SplashActivity.Refresh_TokenNew);
            }).ContinueWith(task =>
            {
                progress.Cancel();
                if (ServicePage)
                {
                    if (paid)
                    {
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        // On success, result holds the payment URL rather than a status string.
                        i.PutExtra("URL", result);
                        // FactorType tells PayFeesActivity which flow the payment came from.
                        i.PutExtra("FactorType", "FromService");
                        StartActivity(i);
                    }
                    else
                    {
                        switch (result)
                        {
                            case "login":
                                Intent intent = new Intent(this, typeof(SplashActivity));
                                intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                                StartActivity(intent);
                                Finish();
                                break;
                            // Restores the normal button color so the user can try again.
                            case "no data":
                                Color cd = new Color(94, 177, 255, 255);
                                btnFinalPayment.SetBackgroundColor(cd);

                                var alert = new AlertDialog.Builder(this);
                                alert.SetMessage("مشکل در پرداخت.");
                                alert.Show();
                                break;
                        }
                    }
                }
                else
                {
                    if (paid)
                    {
                        SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                        i.PutExtra("URL", result);
                        i.PutExtra("FactorType", "FromCourse");
                        StartActivity(i);
                    }
                    else
                    {
                        switch (result)
                        {
                            case "login":
                                Intent intent = new Intent(this, typeof(SplashActivity));
                                intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                                StartActivity(intent);
                                Finish();
                                break;
                            case "no data":
                                Color cd = new Color(94, 177, 255, 255);
                                btnFinalPayment.SetBackgroundColor(cd);

                                var alert = new AlertDialog.Builder(this);
                                alert.SetMessage("مشکل در پرداخت.");
                                alert.Show();
                                break;
                        }
                    }
                }
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Resets the payment button color after returning from the payment screen.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            Color cd = new Color(94, 177, 255, 255);
            btnFinalPayment.SetBackgroundColor(cd);
        }

        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));
        }
    }
}
