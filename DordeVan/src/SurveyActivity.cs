/*
 * Loads the active poll from the server on a worker task, then builds one radio button per answer
 * on the UI thread. If the poll is already answered, the buttons are disabled and, when vote
 * results came back, a CrossPie chart is filled with each item's vote count. If it is not
 * answered, the user picks an answer and sends it with SendPollVote. Each server call passes
 * SplashActivity.Refresh_TokenOld and receives a new token into SplashActivity.Refresh_TokenNew.
 * The chosen answer id comes from the radio button's Tag, which holds the answer dictionary's
 * value.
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
using Cross.Pie.Droid;
using DomainClasses;
using System.Collections.Generic;
using Newtonsoft.Json;
using Android.Net.Wifi;

namespace DordeVan
{
    /// <summary>
    /// NoHistory removes the survey from the back stack as soon as the user leaves it.
    /// </summary>
    [Activity(Label = "نظرسنجی", Icon = "@drawable/icon", NoHistory = true, Theme = "@android:style/Theme.Black.NoTitleBar")]
    public class SurveyActivity : Activity
    {

        CrossPie Pie { get; set; }
        RadioGroup rgSurvey;
        LinearLayout llPieChart;
        LinearLayout llbtnVote;
        public List<VoteResultViewModel> m;
        /// <summary>
        /// Starts as an empty model so it exists before the load finishes; it is replaced only when
        /// an active poll is returned.
        /// </summary>
        ListActivePollViewModel model = new ListActivePollViewModel();
        LinearLayout llPreviousIcon_Survey;
        TextView txtQuestion;
        public ClientsCode c;
        /// <summary>
        /// Zero means no answer is selected yet, and BtnVote_Click refuses to send while it stays
        /// zero.
        /// </summary>
        public long ItemSelected;
        Button btnVote;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SurveyLayout);
            // The BZar asset font is applied to every radio button created for the answers.
            Typeface fontRegular = Typeface.CreateFromAsset(Assets, "Fonts/BZar.ttf");
            c = new ClientsCode(GetString(Resource.String.PortalName));
            txtQuestion = FindViewById<TextView>(Resource.Id.txt_survey_question);
            rgSurvey = FindViewById<RadioGroup>(Resource.Id.rg_survey);
            llbtnVote = FindViewById<LinearLayout>(Resource.Id.ll_skip_survey_result);
            btnVote = FindViewById<Button>(Resource.Id.btn_vote);
            WifiManager wifiManager = (WifiManager)GetSystemService(Context.WifiService);
            int ipAddress = wifiManager.ConnectionInfo.IpAddress;
            string strJson = "";
            // The device's Wi-Fi IPv4 address, formatted as a dotted string, is sent along with
            // the active-poll request.
            string Ip = Android.Text.Format.Formatter.FormatIpAddress(ipAddress);
            Pie = FindViewById<CrossPie>(Resource.Id.Chart);
            // The chart stays hidden unless an answered poll's results are drawn.
            Pie.Visibility = ViewStates.Gone;
            llPieChart = FindViewById<LinearLayout>(Resource.Id.ll_skip_survey_result);
            llPreviousIcon_Survey = FindViewById<LinearLayout>(Resource.Id.ll_previous_icon_survey);

            // The poll and its results are fetched on a worker thread and shown on the UI thread.
            bool active = false, voted = false;
            ProgressDialog progress = ProgressDialog.Show(this, "نظرسنجی", "در حال بارگیری نظرسنجی، لطفا کمی صبر کنید...");
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // strJson is shared: it first receives the poll JSON, then is overwritten by the
                // vote-result JSON.
                active = c.GetListActivePoll(SplashActivity.Refresh_TokenOld, Ip, out strJson, out SplashActivity.Refresh_TokenNew);
                if (active)
                {
                    // Moves the new token into Refresh_TokenOld so the vote-result request that
                    // follows uses it.
                    SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew;
                    model = JsonConvert.DeserializeObject<ListActivePollViewModel>(strJson);
                    voted = c.GetListVoteResult(SplashActivity.Refresh_TokenOld, out strJson, out SplashActivity.Refresh_TokenNew);
                }
            }).ContinueWith(task =>
            {
                // Everything below runs on the UI thread, after the worker task has set active,
                // voted, model and strJson.
                progress.Cancel();
                if (active)
                {
                    txtQuestion.Text = model.QuestionText;
                    btnVote.Visibility = ViewStates.Visible;
                    // For an answered poll, the answers are shown as disabled white-text buttons
                    // and voting is turned off.
                    if (model.IsAnswered)
                    {


                        foreach (KeyValuePair<string, string> item in model.Answers)
                        {
                            string Key = item.Key;
                            string Value = item.Value;
                            RadioButton radioButton = new RadioButton(this);

                            // The answer's key becomes the visible text and its value becomes the
                            // Tag, which RgSurvey_CheckedChange parses as the poll item id.
                            radioButton.Text = Key;
                            radioButton.Tag = Value;
                            radioButton.Typeface = fontRegular;
                            radioButton.TextSize = (float)14;
                            Color textcolor = new Color(255, 255, 255);
                            radioButton.SetTextColor(textcolor);
                            radioButton.Enabled = false;

                            rgSurvey.AddView(radioButton);
                        }
                        btnVote.Enabled = false;



                        // The results are drawn only when they came back.
                        if (voted)
                        {
                            m = new List<VoteResultViewModel>();




                            // strJson now holds the result JSON from GetListVoteResult, not the
                            // poll JSON parsed earlier.
                            m = JsonConvert.DeserializeObject<List<VoteResultViewModel>>(strJson);





                            Pie = FindViewById<CrossPie>(Resource.Id.Chart);
                            Pie.Font.Size = 25;
                            Pie.Visibility = ViewStates.Visible;


                            // Init reads m, so it has to run after m is filled here.
                            Init();
                        }

                    }
                    else
                    {

                        // For an open poll, the buttons are enabled and the chart stays hidden
                        // until the user votes.
                        foreach (KeyValuePair<string, string> item in model.Answers)
                        {
                            string Key = item.Key;
                            string Value = item.Value;
                            RadioButton radioButton = new RadioButton(this);

                            radioButton.Text = Key;
                            radioButton.Tag = Value;
                            radioButton.Typeface = fontRegular;
                            radioButton.TextSize = (float)14;
                            radioButton.Enabled = true;

                            rgSurvey.AddView(radioButton);



                        }

                        Pie = FindViewById<CrossPie>(Resource.Id.Chart);
                        Pie.Visibility = ViewStates.Gone;
                        btnVote.Enabled = true;

                    }
                }
                else
                {
                    // Reached when GetListActivePoll returned false or the task threw before
                    // setting active; the vote button is hidden.
                    txtQuestion.Text = "سوالی جهت نظر سنجی موجود نمی باشد.";
                    btnVote.Visibility = ViewStates.Gone;

                }
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            // The handlers are attached at once, while the poll is still loading.
            rgSurvey.CheckedChange += RgSurvey_CheckedChange;
            llPreviousIcon_Survey.Click += LlPreviousIcon_Survey_Click;
            btnVote.Click += BtnVote_Click;

        }

        /// <summary>
        /// Sends the selected poll item id as an AddPollVoteViewModel on a worker task. On success
        /// the vote button is disabled and a toast is shown; on failure nothing is shown and the
        /// button stays enabled.
        /// </summary>
        private void BtnVote_Click(object sender, EventArgs e)
        {

            AddPollVoteViewModel vote = new AddPollVoteViewModel();
            string result;

            if (ItemSelected != 0)
            {
                vote.PollItemID = ItemSelected;
                bool Send = false;
                ProgressDialog progress = ProgressDialog.Show(this, "نظرسنجی", "در حال ثبت نظر، لطفا کمی صبر کنید...");
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // The vote is sent with Refresh_TokenOld, and the server's returned token
                    // lands in Refresh_TokenNew.
                    Send = c.SendPollVote(SplashActivity.Refresh_TokenOld, vote, out result, out SplashActivity.Refresh_TokenNew);
                }).ContinueWith(task =>
                {
                    progress.Cancel();
                    if (Send)
                    {
                        btnVote.Enabled = false;
                        Toast.MakeText(this, "نظر شما با موفقیت ثبت شد.", ToastLength.Short).Show();

                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            }
            else
                Toast.MakeText(this, "لطفا ابتدا یکی از گزینه های موجود را انتخاب نمایید.", ToastLength.Short).Show();
        }

        private void LlPreviousIcon_Survey_Click(object sender, EventArgs e)
        {



            // The previous icon behaves like the system back button.
            OnBackPressed();




        }

        /// <summary>
        /// Adds one PieItem per vote result in list order, then rebuilds the chart image. The item
        /// at index 4 (the fifth result) starts pulled out; with fewer than five results, no item
        /// starts pulled.
        /// </summary>
        private void Init()
        {
            //Create all PieItem (e.g. Chart sectors)
            for (int i = 0; i < m.Count; i++)
            {
                Pie.Add(new PieItem
                {
                    Value = m[i].NumVote,
                    IsPull = i == 4,
                    IsBold = true,
                    Title = m[i].ItemText
                });
            }

           

            //Update the chart (i.e. rebuild image)
            Pie.Update();


            //On Chart Item selected
            Pie.ItemSelected += (sender, e) =>
            {
                // e.Percent is a fraction, so 0.237 is shown as "Title|24%" after multiplying by
                // 100 and rounding.
                Toast.MakeText(this, e.Title + "|" + Math.Round(e.Percent * 100) + "%", ToastLength.Short).Show();

                //Toggle the IsPull property (highlight selected item)
                e.IsPull = !e.IsPull;
                // Bold follows the pull state, so only pulled-out sectors are bold after a tap.
                e.IsBold = e.IsPull;
                Pie.Update();
            };

        }

        /// <summary>
        /// Records the checked button's Tag, parsed as a long, as the item to vote for.
        /// Convert.ToInt64 throws if the Tag text is not a whole number.
        /// </summary>
        private void RgSurvey_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {

            RadioButton radioButton = FindViewById<RadioButton>(e.CheckedId);

            if (radioButton.Checked == true)
            {
                var Value = radioButton.Tag.ToString();
                ItemSelected = Convert.ToInt64(Value);



            }

        }

        /// <summary>
        /// Same Calligraphy wrapping as the other activities, so the library's fonts apply here
        /// too.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(UK.CO.Chrisjenx.Calligraphy.CalligraphyContextWrapper.Wrap(@base));

        } 
    }


}
