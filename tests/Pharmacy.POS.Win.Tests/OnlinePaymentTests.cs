/*
 * Pays a sample cheque through each online payment form, then checks the result both in the local
 * database and at the payment service. The checks cover the receipt, the fiscal link, the payer
 * and the payment state the service kept. The constructor saves active settings for the three
 * providers before every test. SampleCheque records every cheque it makes so Dispose can delete it
 * afterwards. Pay shows a form modally, confirms it and returns every message box text. Other
 * tests save wrong or inactive settings through the settings forms and expect the refusal
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ClickLibrary;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.ClickPassPayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGOPayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGoPayment;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// Payme Go, Click Pass and Uzum Bank payments of a sample cheque through their forms, as the
    /// cheque tab opens them, against the stand-ins (stubs/Services: Payme.cs, Click.cs, Uzum.cs and
    /// GrandCash.cs name the test merchants, codes and customers). The receipt printer's WPF view
    /// does not run under Mono, so each paid cheque ends with the forms' own handling of a print
    /// failure: the provider's payment is cancelled.
    /// </summary>
    public class OnlinePaymentTests : IDisposable
    {
        /// <summary>
        /// Filled by SampleCheque in creation order and emptied by nothing; xUnit builds a new
        /// instance, and so a new list, for each test.
        /// </summary>
        private readonly List<Guid> cheques = new List<Guid>();

        /// <summary>
        /// Saving the right settings before every test undoes the wrong key or inactive flag an
        /// earlier test saved through a settings form.
        /// </summary>
        public OnlinePaymentTests()
        {
            Session.Start();
            new LoginViewModel().Login("1234");
            // Mono with MONO_IOMAP maps the backslashes of a file's path but not of a new folder's,
            // so the folders the settings are kept in (C:\\PPOSMobile/...) are made mapped here.
            foreach (string folder in new[] { "PaymeGoPayment", "ClickPassPayment", "UzumBankPayment" })
                System.IO.Directory.CreateDirectory("C:/PPOSMobile/" + folder + "-Settings");
            var payme = new PaymeSettingsViewModel();
            payme.Settings = new PaymeGoSettings { IsActive = true, merchant_id = "5e2925c378e421bc5fdbc43d", secret_key = "PaymeTestKey", TIN = "301234567" };
            payme.SaveSettings();
            var click = new ClickPassSettingsViewModel();
            click.Settings = new ClickPassSettings { IsActive = true, merchant_id = "1", merchant_user_id = "31337", secret_key = "ClickTestSecret", service_id = 54321 };
            click.SaveSettings();
            var uzum = new UzumBankSettingsViewModel();
            uzum.Settings = new UzumBankSettings { IsActive = true, MerchandId = "1", MerchantServiceUserId = "uzum-test-user", MerchanrServiceId = 700100, MerchantSecretKey = "UzumTestSecret", TIN = "301234567" };
            uzum.SaveSettings();
        }

        // Two packs of paracetamol (10 000 sum), added as the cheque tab adds them.
        private Guid SampleCheque()
        {
            // AddNew(false) opens a new cheque. Its Guid is recorded before the item goes in, so
            // Dispose removes the cheque even if AddItem throws.
            var cheque = new ChequeDetailViewModel();
            cheque.AddNew(false);
            cheques.Add(cheque.Model.DocumentCheckGuid);
            // Quantity 2 of the sample batch; the Payme test expects a count of 2 on the service's
            // receipt.
            cheque.AddItem(new Guid("d0000000-0000-0000-0000-000000000001"), new Guid("e0000000-0000-0000-0000-000000000001"), 2, null);
            return cheque.Model.DocumentCheckGuid;
        }

        // The sample cheques go, with the stock they took, as the cheque tab deletes a cheque.
        public void Dispose()
        {
            // xUnit calls Dispose after each test, failed or not, and each recorded cheque is
            // deleted by its own call.
            foreach (Guid cheque in cheques)
                Session.Sql("EXEC DeleteCheck @DocumentCheckGuid = @cheque", new { cheque });
        }

        private static string QRCodeURL(Guid cheque) =>
            Session.Scalar<string>("select QRCodeURL from DocumentCheck where DocumentCheckGuid = @cheque", new { cheque });

        // The payment types recorded for the cheque once it is closed; none while it is open.
        private static string ClosedWith(Guid cheque) =>
            Session.Scalar<string>("select string_agg(p.PaymentType::text, ',' order by p.PaymentType) from DocumentCheckPayment p join DocumentCheck c on c.DocumentCheckGuid = p.DocumentCheckGuid " +
                "where c.DocumentCheckGuid = @cheque and c.EndTime is not null", new { cheque });

        // Shows a payment form, confirms the payment, scans the code when asked for it and, unless
        // the form closed itself, leaves by its cancel button; gives the messages shown.
        private static List<string> Pay(Form form, string code, Action<Form> fill = null)
        {
            // A WinForms timer ticks on the UI thread only while messages are pumped, so it can
            // reach the Uzum code reader that the confirm click opens modally. Every 100 ms, each
            // visible reader still without an OTP date gets the code and Enter.
            var scanner = new Timer { Interval = 100 };
            scanner.Tick += (s, e) =>
            {
                // ToList copies the matches first, since typing Enter may close a reader and
                // change OpenForms during the loop.
                foreach (var reader in Application.OpenForms.OfType<UzumBankPaymentProccessForm>().Where(f => f.Visible && f.otp_date == null).ToList())
                    Dialogs.Type(reader, code + "\r");
            };
            EventHandler shown = null;
            shown = (s, e) =>
            {
                // Detached on the first call so the payment is made only once. fill then sets
                // editors before the confirm click.
                form.Shown -= shown;
                fill?.Invoke(form);
                scanner.Start();
                // The timer runs only while the confirm click is blocking, so it types nothing
                // after the payment ends.
                form.AcceptButton.PerformClick();
                scanner.Stop();
                // DialogResult.None means the form did not close itself, as happens on a refused
                // payment, so Cancel is pressed to end ShowDialog.
                if (form.DialogResult == DialogResult.None)
                    form.CancelButton.PerformClick();
            };
            form.Shown += shown;
            // Dialogs.Answer collects every message box shown while the dialog runs. Form and
            // timer are disposed once it returns.
            using (scanner)
            using (form)
                return Dialogs.Answer(() => form.ShowDialog());
        }

        /// <summary>
        /// Each pair names a private editor field and the value put into it before OK. The dialog
        /// must end with OK, so a refused save fails the test.
        /// </summary>
        private static void Save(Form settingsForm, params (string editor, object value)[] values)
        {
            settingsForm.Shown += (s, e) =>
            {
                foreach (var (editor, value) in values)
                    Dialogs.Field<BaseEdit>(settingsForm, editor).EditValue = value;
                settingsForm.AcceptButton.PerformClick();
            };
            using (settingsForm)
                Assert.Equal(DialogResult.OK, settingsForm.ShowDialog());
        }

        [Fact]
        public void PaymeGoPaysChequeAndGetsItsFiscalData()
        {
            Guid cheque = SampleCheque();

            // The last constructor flag, when true, is refused as a return cheque (see the Payme
            // refusal test). The token ending in 1 is paid, while the one ending in 2 is declined
            // elsewhere.
            var shown = Pay(new PaymeGoPaymentForm(cheque, true, false, false), "PAYME0000000000001");

            // The cheque's stored fiscal link is the key for finding the same receipt at the
            // service. If it is missing, the shown messages become the failure text.
            string qrCodeUrl = QRCodeURL(cheque);
            Assert.False(string.IsNullOrEmpty(qrCodeUrl), string.Join("\n", shown));
            using (var client = new HttpClient())
            {
                // The header is the merchant id and secret key saved by the constructor, joined by
                // a colon.
                client.DefaultRequestHeaders.Add("X-Auth", "5e2925c378e421bc5fdbc43d:PaymeTestKey");
                // receipts.get_all returns all receipts. Single picks the one carrying this
                // cheque's fiscal link and fails on none or on duplicates.
                var answer = client.PostAsync(ConfigurationManager.AppSettings["PaymeUrl"], new StringContent("{\"id\":1,\"method\":\"receipts.get_all\",\"params\":{}}")).Result;
                JObject receipt = JObject.Parse(answer.Content.ReadAsStringAsync().Result)["result"].Children<JObject>()
                    .Single(r => (string)r.SelectToken("fiscal_data.qr_code_url") == qrCodeUrl);
                Assert.Equal(1000000, (long)receipt["amount"]);
                Assert.Equal(2, (int)receipt.SelectToken("detail.items[0].count"));
                Assert.Equal("998901234567", (string)receipt["payer"]["phone"]);
                Assert.True((long)receipt["pay_time"] > 0);
                Assert.Equal(50, (int)receipt["state"]);
            }
            // The closed cheque must have exactly one payment row.
            Assert.Equal("4010", ClosedWith(cheque));
            Assert.Contains(shown, text => text.StartsWith("Ошибка печати чека") && text.Contains("Оплата отменена, средства возвращены"));
        }

        [Fact]
        public void ClickPassPaysChequeAndGetsItsFiscalLink()
        {
            Guid cheque = SampleCheque();
            // With the service's confirmation mode on, a payment is only taken once confirmed; the
            // fiscal link is kept only for a taken payment.
            var click = new ClickManager("1", "31337", "ClickTestSecret", 54321);
            // Confirmation mode is switched on at the service itself, so the finally switches it
            // off again whatever Pay does.
            Assert.Equal(0, click.EnablingConfirmationMode().Result.error_code);
            List<string> shown;
            try
            {
                shown = Pay(new ClickPassChequePaymentForm(cheque, true, false, false), "880000000000000001");
            }
            finally
            {
                click.DisablingConfirmationMode().Wait();
            }

            string qrCodeUrl = QRCodeURL(cheque);
            Assert.False(string.IsNullOrEmpty(qrCodeUrl), string.Join("\n", shown));
            // The stand-in's payments from the first on, by their fiscal links.
            long payment = 1000000000;
            // The loop asks for each payment id in turn until its link matches this cheque's. A
            // paymentId of 0 means there is no such payment, so the loop stops and the next
            // assertion reports the miss.
            ClickLibrary.Models.FiscalDataLink link;
            do link = click.GettingFiscalDataLinks(++payment).Result;
            while (link.paymentId != 0 && link.qrCodeURL != qrCodeUrl);
            Assert.Equal(qrCodeUrl, link.qrCodeURL);
            Assert.Equal(-99, click.CheckPaymentStatus(payment).Result.payment_status);
            Assert.Equal("4000", ClosedWith(cheque));
            Assert.Contains(shown, text => text.StartsWith("Ошибка печати чека") && text.Contains("Платёж отменён"));
        }

        [Fact]
        public void UzumBankPaysChequeAndGetsItsFiscalLink()
        {
            Guid cheque = SampleCheque();

            var shown = Pay(new UzumBankPaymentForm(cheque, true, false, false), "UZUM00000000000001");

            string qrCodeUrl = QRCodeURL(cheque);
            Assert.False(string.IsNullOrEmpty(qrCodeUrl), string.Join("\n", shown));
            // The stand-in's payments from the first on, read by its signed status call.
            using (var client = new HttpClient())
                for (long id = 5000000001; ; id++)
                {
                    // Payment ids are walked upward from 5000000001 until a fiscal_url matches,
                    // and any error code fails the test. Each request is signed anew: the
                    // lowercase hex SHA-1 of the millisecond Unix time followed by the secret,
                    // sent as user:hash:time.
                    string time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
                    string hash = string.Concat(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(time + "UzumTestSecret")).Select(b => b.ToString("x2")));
                    var request = new HttpRequestMessage(HttpMethod.Post, ConfigurationManager.AppSettings["Bank"] + "/v3/payment/getstatus")
                    {
                        Content = new StringContent("{\"service_id\":700100,\"payment_id\":\"" + id + "\"}")
                    };
                    request.Headers.TryAddWithoutValidation("authorization", "uzum-test-user:" + hash + ":" + time);
                    JObject payment = JObject.Parse(client.SendAsync(request).Result.Content.ReadAsStringAsync().Result);
                    Assert.Equal(0, (int)payment["error_code"]);
                    // Payments from other cheques, such as those of earlier tests, are skipped.
                    if ((string)payment["fiscal_url"] != qrCodeUrl)
                        continue;
                    Assert.Equal("998931234567", (string)payment["client_phone_number"]);
                    Assert.Equal("CANCELLED", (string)payment["payment_status"]);
                    break;
                }
            Assert.Equal("4020", ClosedWith(cheque));
            Assert.Contains(shown, text => text.StartsWith("Ошибка печати чека") && text.Contains("Платёж отменён"));
        }

        [Fact]
        public void DeclinedTokenAndWrongKeysSavedInSettingsAreRefused()
        {
            // One cheque serves both Payme attempts: the declined token leaves it unpaid, so it
            // can be tried again after the key changes.
            Guid payme = SampleCheque();
            Assert.Contains(Pay(new PaymeGoPaymentForm(payme, true, false, false), "PAYME0000000000002"), text => text == "Ошибка в оплате чека: Недостаточно средств");
            // The wrong key is saved through the form, so the payment form reads it; the next
            // test's constructor restores the right one.
            Save(new PaymeGoSettingsForm(), ("secretKeyTextEdit", "WrongSecret"));
            Assert.Contains(Pay(new PaymeGoPaymentForm(payme, true, false, false), "PAYME0000000000001"), text => text == "Ошибка в создание чека: Недостаточно привилегий для выполнения метода");

            Save(new ClickPassSettingsForm(), ("secretKeyTextEdit", "WrongSecret"));
            Guid click = SampleCheque();
            Assert.Contains(Pay(new ClickPassChequePaymentForm(click, true, false, false), "880000000000000001"), text => text == "Ошибка в оплате чека: Ошибка авторизации: неверная подпись Auth");

            Save(new UzumBankSettingsForm(), ("secretKeyTextEdit", "WrongSecret"));
            Guid uzum = SampleCheque();
            Assert.Contains(Pay(new UzumBankPaymentForm(uzum, true, false, false), "UZUM00000000000001"), text => text == "Ошибка в оплате чека: Неверная подпись authorization");

            // None of the three refused cheques got a fiscal link or was closed.
            Assert.All(new[] { payme, click, uzum }, cheque => Assert.Null(QRCodeURL(cheque)));
            Assert.All(new[] { payme, click, uzum }, cheque => Assert.Null(ClosedWith(cheque)));
        }

        [Fact]
        public void LoyaltyCustomersCashbackPaysPartAndTheSaleIsReported()
        {
            Guid cheque = SampleCheque();
            // The balance is read before paying so the expected balance afterwards can be computed
            // from it. For example, 1000 becomes 1000 − 50 + 99.50 = 1049.50.
            var customer = new GrandCashManager().CheckUserCode("GC0000000001", cheque);
            decimal balance = customer.Cashback.Value;

            // The form gets the cashback that ChequePaymentViewModel finds for the cheque; the
            // reader is answered with the same Uzum code as a card payment.
            var form = new UzumBankPaymentCashBackForm(cheque, new ChequePaymentViewModel(cheque).GetCashBack(cheque), true, false, false);
            string customerShown = null;
            // The card pays all but 50 sum, which the customer pays from the cashback.
            var shown = Pay(form, "UZUM00000000000001", f =>
            {
                customerShown = form.customerTextEdit.Text;
                // The two parts add up to the cheque's 10 000 sum: 9 950 + 50.
                form.cardCalcEdit.EditValue = 9950m;
                form.cashBackCalcEdit.EditValue = 50m;
            });

            // The "0.##" format drops trailing zeros, so a balance of 1049.50 shows as "1049.5".
            Assert.Equal("Алишер Каримов, 998901112233: " + balance.ToString("0.##") + " сум", customerShown);
            Assert.False(string.IsNullOrEmpty(QRCodeURL(cheque)), string.Join("\n", shown));
            Assert.Equal("4020,6010", ClosedWith(cheque));
            // GrandCash took the 50 sum and added 1% of the 9 950 paid otherwise.
            Assert.Equal(balance - 50m + 99.50m, new GrandCashManager().CheckUserCode("GC0000000001", cheque).Cashback);
        }

        [Fact]
        public void PaymeRefusesIncompleteSettingsInactiveSubscriptionAndReturns()
        {
            // The TIN is emptied inside the shown dialog. OK must refuse with one message and
            // leave the dialog open, so Cancel ends it and ShowDialog returns Cancel.
            var incomplete = new PaymeGoSettingsForm();
            incomplete.Shown += (s, e) =>
            {
                // Read through reflection because the editor is a private field.
                var tin = (TextEdit)incomplete.GetType().GetField("tinTextEdit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(incomplete);
                tin.EditValue = "";
                Assert.Equal(new[] { "Настройки не полные" }, Dialogs.Answer(() => incomplete.AcceptButton.PerformClick()));
                incomplete.CancelButton.PerformClick();
            };
            using (incomplete)
                Assert.Equal(DialogResult.Cancel, incomplete.ShowDialog());

            // A true last flag is refused in the constructor, before any form is shown. The cheque
            // made for it is still deleted in Dispose.
            Assert.Equal("Возвратный чек не предусмотрен. Используйте классическую операцию",
                Assert.Throws<Exception>(() => new PaymeGoPaymentForm(SampleCheque(), true, false, true)).Message);

            // With the subscription saved as inactive, even a sale cheque is refused in the
            // constructor.
            Save(new PaymeGoSettingsForm(), ("isActiveCheckEdit", false));
            Assert.Equal("Бухгалтерский учет - абонемент 'Payme' неактивен",
                Assert.Throws<Exception>(() => new PaymeGoPaymentForm(SampleCheque(), true, false, false)).Message);
        }
    }
}
