/*
 * Shows WinForms dialogs modally and acts from inside their Shown handlers, so that ShowDialog
 * returns once the handler closes or completes the form. One test checks that the Uzum payment
 * form keeps collecting typed characters until a carriage return. The others check that
 * BaseForm.LoadData opens a LoadingForm panel while its actions run and removes it afterwards.
 * Panels are counted in Application.OpenForms against a count taken first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// The assembly-level CollectionBehavior above runs every test in this assembly one at a time.
    /// These tests share static settings, database rows and the fiscal module.
    /// </summary>
    public class FormsTests
    {
        [Fact]
        public void UzumPaymentFormTakesScannedCodeUntilEnter()
        {
            using (var form = new UzumBankPaymentProccessForm())
            {
                // After the first eight characters the form must still be open. Only the trailing
                // carriage return ends it with OK, leaving the whole twelve-character code in
                // otp_date.
                form.Shown += (s, e) =>
                {
                    Dialogs.Type(form, "UZUM0000");
                    Assert.True(form.Visible);
                    Dialogs.Type(form, "0001\r");
                };

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal("UZUM00000001", form.otp_date);
            }
        }

        [Fact]
        public void PanelOfAModalFormThatLoadsWhenShownCloses()
        {
            int others = Application.OpenForms.OfType<LoadingForm>().Count();
            using (var dialog = new BaseForm())
            {
                dialog.Shown += (s, e) =>
                {
                    // LoadData runs while the dialog is modal, and the dialog closes right after.
                    // The count below checks that no LoadingForm it opened survives the dialog.
                    dialog.LoadData(() => { });
                    dialog.Close();
                };
                dialog.ShowDialog();
            }
            Assert.Equal(others, Application.OpenForms.OfType<LoadingForm>().Count());
        }

        [Fact]
        public void LoadDataRunsActionsWithPanelShownAndReportsError()
        {
            using (var form = new BaseForm())
            {
                var panelShown = new List<bool>();
                // Panels of other tests' forms that were disposed unclosed are not this form's.
                int others = Application.OpenForms.OfType<LoadingForm>().Count();
                Func<bool> panelOpen = () => Application.OpenForms.OfType<LoadingForm>().Count() > others;

                // Both actions run while the panel is up, so each records true. After LoadData
                // returns, the panel must be gone.
                form.LoadData(new List<Action> { () => panelShown.Add(panelOpen()), () => panelShown.Add(panelOpen()) });
                Assert.Equal(new[] { true, true }, panelShown);
                Assert.False(panelOpen());

                bool afterError = false;
                // Dialogs.Answer gives the texts of the message boxes raised. The thrown message
                // must appear, the action after the failing one must not run, and the panel must
                // still close.
                List<string> shown = Dialogs.Answer(() => form.LoadData(new List<Action>
                {
                    () => throw new InvalidOperationException("Склад недоступен"),
                    () => afterError = true
                }));
                Assert.Contains(shown, text => text.Contains("Склад недоступен"));
                Assert.False(afterError);
                Assert.False(panelOpen());
            }
        }
    }
}
