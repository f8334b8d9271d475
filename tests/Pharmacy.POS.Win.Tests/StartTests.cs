using System;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Properties;
using Pharmacy.POS.Win.View.UserManagement;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            Session.Start();
        }

        [Fact]
        public void ProgramStartIsRefusedWithoutLicence()
        {
            // Validate throws LicenseException when the licence provider grants Program no
            // licence.
            Assert.Throws<System.ComponentModel.LicenseException>(() => System.ComponentModel.LicenseManager.Validate(typeof(Program)));
        }

        [Fact]
        public void LicenceCheckRefusedByLicenceServer()
        {
            Exception refused = null;
            // The exception is stored from inside the lambda so it outlives Dialogs.Answer, which
            // returns what was shown meanwhile.
            var shown = Dialogs.Answer(() => refused = Record.Exception(() => AppLicenseManager.CheckLicense()));

            Assert.Equal(Resources.LicenseatLicenseManagerError, refused.Message);
            Assert.NotEmpty(shown);
            Assert.False(AppLicenseManager.IsLicensed);
        }

        [Fact]
        public void UpdateCheckFindsOnlyNewerVersion()
        {
            AppSettings.SilentUpdate = false;
            // With SilentUpdate off and no newer release published, the check returns false and
            // shows nothing.
            Assert.Empty(Dialogs.Answer(() => Assert.False(AppUpdateManager.CheckForUpdateGlobal())));

            string release = System.Configuration.ConfigurationManager.AppSettings["UpdateUrl"] + "/release";
            using (var client = new HttpClient())
            {
                client.PutAsync(release + "?version=99.0.0.0", null).Result.EnsureSuccessStatusCode();
                try
                {
                    // Answering No declines the update, so the check still returns false while the
                    // question text is recorded.
                    var asked = Dialogs.Answer(() => Assert.False(AppUpdateManager.CheckForUpdateGlobal()), DialogResult.No);
                    Assert.Equal(new[] { "Найдена новая версия программы. Обновить сейчас?" }, asked);
                }
                finally
                {
                    // Deleting in finally removes the published release even when an assertion
                    // fails, so later checks find none.
                    client.DeleteAsync(release).Result.EnsureSuccessStatusCode();
                }
            }
        }

        [Fact]
        public void LoginFormRefusesWrongPasswordThenLogsIn()
        {
            using (var form = new LoginForm())
            {
                var password = form.Controls.OfType<TextEdit>().Single();
                var login = form.Controls.OfType<SimpleButton>().Single(b => b.Text == "Войти");
                System.Collections.Generic.List<string> shown = null;
                // The clicks run in Shown because ShowDialog blocks until the form closes; the
                // wrong password must leave it open, the right one closes it with OK.
                form.Shown += (s, e) =>
                {
                    password.Text = "0000";
                    shown = Dialogs.Answer(login.PerformClick);
                    Assert.True(form.Visible);
                    password.Text = "1234";
                    login.PerformClick();
                };

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new[] { "Неверный пароль" }, shown);
                Assert.Equal("Karimova Dilnoza Rustamovna", SessionManager.CurrentUser.UserName);
                Assert.Equal("301234567", SessionManager.Organization.TaxNumberINN);
            }
        }
    }
}
