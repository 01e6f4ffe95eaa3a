/*
 * Runs each user job end to end on a Phone: it types, clicks and picks rows by view id, then
 * checks the rendered screen text, and it also checks phone.Store, the portal data the app wrote
 * to. Do runs commands in order and returns the screen after the last one; "back" dismisses a
 * dialog or leaves a screen. LogIn signs in (ali by default) and lands on home. StopPortal,
 * StartPortal, Restart and the network switch stage failures between steps. J17 runs with no
 * portal at all.
 */
using CodeClient;
using Xunit;

namespace DordeVan.Tests
{
    /// <summary>One test a job of JOBS.md, run on the device against the portal as a user runs it.</summary>
    public class JobTests
    {
        /// <summary>
        /// Dialog texts for a lost network and a failed server call; they are shared by the network
        /// and portal-down checks.
        /// </summary>
        const string NoConnection = "[dialog] خطا در اتصال به اینترنت";
        const string ServerError = "[dialog] اخطار: خطا در ارتباط با سرور. لطفاً دوباره تلاش کنید.";

        [Fact]
        public void J1_LogIn_opens_home_with_the_students_details_and_refuses_a_wrong_password()
        {
            using var phone = new Phone();
            // With only the username filled in, login warns that both fields are needed.
            var screen = phone.Do("launch", "type txt_username ali", "click btn_login");
            Assert.Contains("[dialog] اخطار: لطفاٌ نام کاربری و کلمه عبور خود را وارد سازید", screen);
            screen = phone.Do("back", "type txt_password wrong", "click btn_login");
            Assert.Contains("[dialog] اخطار: نام کاربری یا کلمه عبور شما معتبر نمی باشد", screen);
            // A refused login clears both fields.
            Assert.Contains("txt_username EditText \"\"", screen);
            Assert.Contains("txt_password EditText \"\"", screen);
            screen = phone.Do("back", "type txt_username sara", "type txt_password sara5678", "click btn_login");
            Assert.Contains("== MainActivity ==", screen);
            Assert.Contains("txtMainActivity_StudentLastName TextView \"نام: سارا احمدی\"", screen);
        }

        [Fact]
        public void J2_RememberMe_saves_the_login_and_the_next_start_logs_in_by_itself()
        {
            using var phone = new Phone();
            phone.Do("launch", "type txt_username ali", "type txt_password ali1234", "click chk_remember_me", "click btn_login");
            // Remember-me writes the username to Authentication.json and the user id to
            // BroadCast.json under the phone's Documents folder; after Restart, launch goes
            // straight to MainActivity.
            Assert.Contains("\"Username\":\"ali\"", File.ReadAllText(Path.Combine(phone.Documents, "Authentication.json")));
            Assert.Contains("\"UserId\":\"21229\"", File.ReadAllText(Path.Combine(phone.Documents, "BroadCast.json")));
            phone.Restart();
            var screen = phone.Do("launch");
            Assert.Contains("== MainActivity ==", screen);
            Assert.Contains("نام: علی رضایی", screen);
        }

        [Fact]
        public void J3_NoNetwork_opens_the_retry_screen_and_other_screens_alert()
        {
            using var phone = new Phone();
            // Launching offline opens the retry screen; Retry after the network returns goes to
            // the splash.
            Assert.Contains("== NoNetworkActivity ==", phone.Do("network off", "launch"));
            Assert.Contains("== SplashActivity ==", phone.Do("network on", "click btnRetry"));
            phone.LogIn();
            var screen = phone.Do("network off", "click llInstallment");
            Assert.Contains(NoConnection, screen);
            // Offline, the tile shows the connection dialog and its list has no rows.
            Assert.DoesNotContain("[0]", screen);
        }

        [Fact]
        public void J4_HomeMenu_shows_the_student_and_each_tile_opens_its_screen()
        {
            using var phone = new Phone();
            var screen = phone.LogIn();
            Assert.Contains("txtMainActivity_StudentFirstName TextView \"کد دانش آموزی: 1405112\"", screen);
            Assert.Contains("txtMainActivity_ClassName TextView \"پایه: دهم ریاضی\"", screen);
            Assert.Contains("imgMainActivity_StudentPicture ImageView [image", screen);
            Assert.Contains("txtMainActivity_InstituteName TextView \"آموزشگاه نمونه - شعبه مرکزی\"", screen);
            // Maps each home tile's view id to the screen it must open; after each tile, back must
            // return to MainActivity.
            var tiles = new Dictionary<string, string>
            {
                ["llMessages"] = "MessagesActivity", ["llInstallment"] = "InstallmentActivity",
                ["llEducationalExperience"] = "EducationalExperienceActivity", ["llCourseRegistration"] = "CourseRegistrationActivity",
                ["llTestScores"] = "TestScoresActivity", ["llSurvey"] = "SurveyActivity", ["llServices"] = "ServicesGroupActivity",
                ["llFinancialRecord"] = "FinancialRecordsActivity", ["llContactSurvey"] = "ContactManagementActivity", ["llAbsebt"] = "AbsentActivity",
            };
            foreach (var tile in tiles)
            {
                Assert.Contains($"== {tile.Value} ==", phone.Do("click " + tile.Key));
                Assert.Contains("== MainActivity ==", phone.Do("back"));
            }
        }

        [Fact]
        public void J5_Messages_are_listed_and_the_unread_ones_reported_read()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llMessages");
            Assert.Contains("tvMessageHistory_Date TextView \"1405/09/15\"", screen);
            Assert.Contains("tvMessageHistory_Title TextView \"یادآوری قسط\"", screen);
            // "[2]" is the third list row, so three messages are listed.
            Assert.Contains("  [2]", screen);
            // Opening the list reports ali's messages read, so his unread count is 0, while sara
            // (21230) still has an unread message.
            Assert.Equal(0, new ClientsCode("http://localhost:5080").GetNumberOfUnreadMessages(21229));
            Assert.Contains(phone.Store.StudentOf(21230).Messages, m => m.IsRead == false);
        }

        [Fact]
        public void J6_Installments_show_course_amount_date_and_whether_paid()
        {
            using var phone = new Phone();
            phone.LogIn("sara", "sara5678");
            var screen = phone.Do("click llInstallment");
            Assert.Contains("""
                    txtViewInstructorCoursesHistoryAdapterCoursName TextView "زیست شناسی ۱"
                    txtViewInstallmentPrice TextView "1,100,000 ریال"
                    txtViewInstallmentDate TextView "1405/10/15"
                    txtViewInstallmentNotyet TextView "پرداخت نشده"
                """, screen);
            Assert.Contains("txtViewInstallmentNotyet TextView \"پرداخت شده\"", screen);
        }

        [Fact]
        public void J7_EducationalExperience_lists_past_courses()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llEducationalExperience");
            Assert.Contains("""
                    txtCourseTitle_EducationalExperienceAdapter TextView "ریاضی ۱"
                    txtTeacherName_EducationalExperience TextView "کریمی"
                    txtBeginOfCourse_EducationalExperienceAdapter TextView "1405/01/20"
                    txtEndOfCourse_EducationalExperienceAdapter TextView "1405/04/30"
                """, screen);
            // Only past courses are listed here, so this course does not appear.
            Assert.DoesNotContain("زیست شناسی ۱", screen);
        }

        [Fact]
        public void J8_CourseRegistration_invoices_the_ticked_courses_and_opens_the_gateway()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llCourseRegistration");
            Assert.Contains("txtViewCourseRegisteraionAdaptorStartDate TextView \"1405/11/03\"", screen);
            Assert.Contains("txtViewCourseRegisterationAdaptorPrice TextView \"قیمت اصلی:  1,800,000 ریال\"", screen);
            // With nothing ticked, the button stays on the registration screen.
            Assert.Contains("== CourseRegistrationActivity ==", phone.Do("click btnCourseRegisteration"));
            screen = phone.Do("row lvCourseRegisteration 0 cbCourseRegisterationSelect", "row lvCourseRegisteration 1 cbCourseRegisterationSelect",
                "click btnCourseRegisteration");
            Assert.Contains("== FactorActivity ==", screen);
            Assert.Contains("TxtFactorServiceName TextView \"  شیمی ۱\"", screen);
            Assert.Contains("TxtFactorPrice TextView \"2,000,000 ریال\"", screen);
            // The ticked rows give ids 14 and 15; one line is 2,000,000, so the total 3,800,000
            // leaves 1,800,000 for the other, which matches row 0's listed price.
            Assert.Contains("txtFactor TextView \"3,800,000 ریال\"", screen);
            screen = phone.Do("click btnFinalPayment");
            var order = Assert.Single(phone.Store.Orders);
            // The payment creates exactly one career order with those ids and that amount, and the
            // gateway page carries its poID and cost.
            Assert.Equal(("idcareer", "14,15,", 3800000L), (order.Kind, order.Ids, order.Amount));
            Assert.Contains("== PayFeesActivity ==", screen);
            Assert.Contains($"/gateway?poID={order.PoID}&cost=3800000 \"درگاه پرداخت: سفارش {order.PoID}، مبلغ 3,800,000 ریال\"", screen);
            Assert.Contains("== MainActivity ==", phone.Do("click btnHome"));
        }

        [Fact]
        public void J9_TestScores_list_grades_and_a_row_opens_its_details()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llTestScores");
            Assert.Contains("txt_test_score_text_test_score_id TextView \"18.75\"", screen);
            // Tapping a score row opens a detail fragment, and back closes it.
            screen = phone.Do("item lv_test_score_history 0");
            Assert.Contains("""
                [fragment]
                  txtViewMyPersonalityTestExamResultScoreHistoryDialogType TextView "فیزیک ۱"
                  txtViewMyPersonalityTestExamResultScoreHistoryDialogHour TextView "17.5"
                  txtViewMyPersonalityTestExamResultScoreHistoryDialogCalendar TextView "18.5"
                  txtViewMyPersonalityTestExamResultScoreHistoryDialogScore TextView "19.5"
                  txtViewMyPersonalityTestExamResultScoreHistoryDialogTitle TextView "17.5"
                """, screen);
            Assert.DoesNotContain("[fragment]", phone.Do("back"));
        }

        [Fact]
        public void J10_Survey_takes_one_vote_then_shows_the_results()
        {
            using var phone = new Phone();
            phone.LogIn();
            // Voting with no option picked only shows a toast and records nothing.
            var screen = phone.Do("click llSurvey", "click btn_vote");
            Assert.Contains("[toast] لطفا ابتدا یکی از گزینه های موجود را انتخاب نمایید.", screen);
            screen = phone.Do("item rg_survey 1", "click btn_vote");
            Assert.Contains("[toast] نظر شما با موفقیت ثبت شد.", screen);
            // Option 1 has PollItemID 72, stored under the voter key "21229".
            Assert.Equal(72, phone.Store.ActivePoll.Votes["21229"]);
            screen = phone.Do("back", "click llSurvey");
            // Once the student has voted, the options are disabled and results are shown: option 1
            // has 3 votes, 60% of what is presumably 5 in total.
            Assert.Contains("RadioButton \"خوب\" [disabled]", screen);
            Assert.Contains("[1] \"خوب\" 3 60%", screen);
            Assert.Contains("[toast] خوب|60%", phone.Do("item Chart 1"));
            // With no active poll, the screen shows the no-question text and hides the vote
            // button.
            phone.Store.ActivePoll.IsActive = false;
            screen = phone.Do("back", "click llSurvey");
            Assert.Contains("txt_survey_question TextView \"سوالی جهت نظر سنجی موجود نمی باشد.\"", screen);
            Assert.Contains("btn_vote Button \"ثبت نظر\" [gone]", screen);
        }

        [Fact]
        public void J11_ServicesShop_fills_the_basket_and_pays_for_it()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llServices", "item lvServiceHistory 2");
            // Group 2 has no products, so opening it only shows a dialog.
            Assert.Contains("[dialog] اخطار: برای این گروه خدماتی محصولی وجود ندارد.", screen);
            screen = phone.Do("back", "item lvServiceHistory 0");
            Assert.Contains("txtFinalPrice TextView \"قیمت نهایی: 400,000ریال\"", screen);
            Assert.Contains("txtBasketCount TextView \"0\"", screen);
            // The basket count starts at 0 and reaches 2 after two products are tapped.
            Assert.Contains("txtBasketCount TextView \"2\"", phone.Do("item lvServiceInGroupHistory 0", "item lvServiceInGroupHistory 1"));
            // Deleting row 0 leaves only product 32 in the portal's basket under
            // ServiceInGroupActivity.GUID.
            screen = phone.Do("click btnShowBasket", "row lvBascketHistory 0 imgDeleteToBasket");
            Assert.Contains("lblServiceTitle TextView \"جزوه ریاضی ۱\"", screen);
            Assert.DoesNotContain("کتاب تست فیزیک دهم", screen);
            Assert.Equal(32, Assert.Single(phone.Store.Baskets[ServiceInGroupActivity.GUID]).SpecialServiceID);
            screen = phone.Do("click btnBascketPayment");
            // The newline right after the text shows the Refuse button has no "[gone]" flag, so it
            // stays visible on a basket invoice.
            Assert.Contains("btnRefuse Button \"انصراف\"\n", screen);
            Assert.Contains("txtFactor TextView \"200,000 ریال\"", screen);
            screen = phone.Do("click btnFinalPayment");
            Assert.Contains("== PayFeesActivity ==", screen);
            // Paying the basket records a store order for 200,000.
            Assert.Equal(("idstore", 200000L), (phone.Store.Orders[0].Kind, phone.Store.Orders[0].Amount));
            phone.Do("back", "click llServices");
            // With the portal stopped, opening a group shows the server-error dialog.
            phone.StopPortal();
            Assert.Contains(ServerError, phone.Do("item lvServiceHistory 1"));
        }

        [Fact]
        public void J12_FinancialRecords_list_the_payment_history()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llFinancialRecord");
            // A cash row shows "-" for its bank, and a later row names a bank.
            Assert.Contains("""
                    tvFinancialRecordRow_DateFa TextView "1405/07/01"
                    tvFinancialRecordRow_Cost TextView "1,000,000 ریال"
                    tvFinancialRecordRow_NameBank TextView "-"
                    tvFinancialRecordRow_TypeCost TextView "نقدی"
                """, screen);
            Assert.Contains("tvFinancialRecordRow_NameBank TextView \"ملت\"", screen);
        }

        [Fact]
        public void J13_ContactManagement_lists_questions_and_sends_a_new_one()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llContactSurvey");
            Assert.Contains("txtViewHistoryAnswerContactManagement TextView \"پنجشنبه‌ها ساعت ۱۰ صبح در کلاس ۳.\"", screen);
            // Sending with an empty message gives a warning dialog.
            Assert.Contains("[dialog] اخطار: لطفا عنوان و متن پیام را وارد سازید.", phone.Do("click btnContactmanageMent_SendMessage"));
            screen = phone.Do("back", "type txtMultiContextMessage کلاس شیمی کی شروع می‌شود؟", "click btnContactmanageMent_SendMessage");
            // The new question appears as row [2] with an empty answer, and in the portal its
            // Answer stays null.
            Assert.Contains("""
                    txtViewHistoryAskContactManagement TextView "کلاس شیمی کی شروع می‌شود؟"
                    ivHistoryImageAnswerContactManagement ImageView [image 170 bytes]
                    txtViewHistoryAnswerContactManagement TextView ""
                """, screen.Substring(screen.IndexOf("[2]")));
            Assert.Null(phone.Store.StudentOf(21229).Questions.Single(q => q.Text == "کلاس شیمی کی شروع می‌شود؟").Answer);
            // With the portal down, sending fails with a dialog and the typed text stays in the
            // box for a retry.
            phone.StopPortal();
            screen = phone.Do("type txtMultiContextMessage سلام", "click btnContactmanageMent_SendMessage");
            Assert.Contains("[dialog] اخطار: پیام شما ارسال نشد. لطفاً دوباره تلاش کنید.", screen);
            Assert.Contains("txtMultiContextMessage EditText \"سلام\"", screen);
        }

        [Fact]
        public void J14_RollCall_lists_the_attendance_of_the_chosen_course()
        {
            using var phone = new Phone();
            phone.LogIn();
            var screen = phone.Do("click llAbsebt");
            // The spinner starts on course 0 and shows its absence; picking course 1 replaces the
            // rows, so no absence remains.
            Assert.Contains("[0] \"ریاضی ۱\" [selected]", screen);
            Assert.Contains("txtAbsentStatus TextView \"غایب\"", screen);
            screen = phone.Do("item spnChooseCourse 1");
            Assert.Contains("txtAbsentDate TextView \"1405/07/12 یکشنبه\"", screen);
            Assert.Contains("txtAbsentStatus TextView \"تاخیر\"", screen);
            Assert.DoesNotContain("غایب", screen);
        }

        [Fact]
        public void J15_Logout_deletes_the_saved_login_tells_the_portal_and_ends_the_app()
        {
            using var phone = new Phone();
            phone.Do("launch", "type txt_username ali", "type txt_password ali1234", "click chk_remember_me", "click btn_login");
            // Logout ends the process and deletes the saved login. The portal then refuses the
            // refresh token the splash kept, answering "login".
            Assert.Equal("(process ended)\n", phone.Do("click llLogout"));
            Assert.False(File.Exists(Path.Combine(phone.Documents, "Authentication.json")));
            Assert.False(new ClientsCode("http://localhost:5080").GetMessage(SplashActivity.Refresh_TokenOld, out var result, out _));
            Assert.Equal("login", result);
        }

        [Fact]
        public void J16_ExpiredSession_refreshes_the_tokens_and_a_refused_refresh_returns_to_the_splash()
        {
            using var phone = new Phone();
            phone.LogIn();
            // A 1 s lifetime, counted from issue, has expired after 1.5 s, yet messages still load
            // because the app refreshes the token.
            phone.Store.AccessTokenSeconds = 1;
            Thread.Sleep(1500);
            Assert.Contains("tvMessageHistory_Title TextView \"یادآوری قسط\"", phone.Do("click llMessages"));
            phone.Do("back", "click llServices");
            // The restarted portal refuses the old refresh token, so the next load falls back to
            // the splash.
            phone.StopPortal();
            phone.StartPortal();
            Assert.Contains("== SplashActivity ==", phone.Do("item lvServiceHistory 0"));
        }

        [Fact]
        public void J17_CourseDetails_opens_with_its_fields_and_its_back_icon_works()
        {
            // This test needs no portal, since the details screen is launched directly and all its
            // fields are empty. Its back icon closes the app.
            using var phone = new Phone(portal: false);
            var screen = phone.Do("launch TestCourseDetailsActivity");
            foreach (var field in new[] { "txtTitle", "txtAboutCourses", "txtCourseOutline", "txtAdditionalHours", "txtWeeklyDate" })
                Assert.Contains(field + "_TestCourseDitails TextView \"\"", screen);
            Assert.Equal("(app closed)\n", phone.Do("click llPreviousIcon_TestCourseDetails"));
        }
    }
}
