/*
 * Drives a Phone through screen commands against the portal and checks app-side rules: a screen
 * opened with no session returns to the splash, a course ticked twice drops off the invoice, and
 * basket invoice lines and totals are right. Each test makes its own Phone in a using block, so no
 * state carries over between tests.
 */
using Xunit;

namespace DordeVan.Tests
{
    /// <summary>The rules and branches of the app's own code that the jobs rest on.</summary>
    public class AppRuleTests
    {
        [Fact]
        public void A_screen_whose_load_finds_no_session_returns_to_the_splash()
        {
            using var phone = new Phone();
            // No LogIn has run, so both screens find no session and fall back to SplashActivity.
            Assert.Contains("== SplashActivity ==", phone.Do("launch ServicesGroupActivity"));
            Assert.Contains("== SplashActivity ==", phone.Do("launch MessagesActivity"));
        }

        [Fact]
        public void A_course_ticked_twice_is_left_off_the_invoice_and_Back_from_the_gateway_goes_home()
        {
            using var phone = new Phone();
            phone.LogIn();
            // Row 0 is ticked, then row 2, then row 0 again; the second tick on row 0 clears it,
            // leaving only row 2 selected.
            var screen = phone.Do("click llCourseRegistration", "row lvCourseRegisteration 0 cbCourseRegisterationSelect",
                "row lvCourseRegisteration 2 cbCourseRegisterationSelect", "row lvCourseRegisteration 0 cbCourseRegisterationSelect");
            // Searching from the "[2]" marker onward makes the checked state belong to row 2 and
            // not to an earlier row.
            Assert.Contains("cbCourseRegisterationSelect CheckBox \"\" [checked]", screen.Substring(screen.IndexOf("[2]")));
            screen = phone.Do("click btnCourseRegisteration");
            Assert.DoesNotContain("فیزیک ۲", screen);
            Assert.Contains("txtFactor TextView \"1,500,000 ریال\"", screen);
            // A course invoice hides the Refuse button, while the basket invoice in J11 shows it.
            Assert.Contains("btnRefuse Button \"انصراف\" [gone]", screen);
            Assert.Contains("== MainActivity ==", phone.Do("click btnFinalPayment", "back"));
        }

        [Fact]
        public void A_basket_invoice_shows_each_line_less_its_discount_and_Refuse_empties_the_basket()
        {
            using var phone = new Phone();
            phone.LogIn();
            // Group 0's first product is tapped twice and group 1's first product once, so the
            // basket holds two lines.
            var screen = phone.Do("click llServices", "item lvServiceHistory 0", "item lvServiceInGroupHistory 0", "item lvServiceInGroupHistory 0",
                "back", "item lvServiceHistory 1", "item lvServiceInGroupHistory 0", "click btnShowBasket");
            Assert.Contains("lblBascketFinalPrice TextView \"قیمت نهایی: 800,000ریال\"", screen);
            screen = phone.Do("click btnBascketPayment");
            Assert.Contains("TxtFactorPrice TextView \"800,000 ریال\"", screen);
            Assert.Contains("TxtFactorPrice TextView \"1,000,000 ریال\"", screen);
            // The total is the sum of the two invoice lines: 800,000 + 1,000,000 = 1,800,000.
            Assert.Contains("txtFactor TextView \"1,800,000 ریال\"", screen);
            Assert.Contains("== MainActivity ==", phone.Do("click btnRefuse"));
            Assert.Empty(phone.Store.Baskets[ServiceInGroupActivity.GUID]);
        }
    }
}
