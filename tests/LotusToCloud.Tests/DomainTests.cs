/*
 * Checks the domain validation window. One test registers an account under the domain, validates
 * it and confirms with Ok, then checks three things: the main window opens, the domain is stored
 * encrypted under the "Releam" app setting, and step 2 shows it prefilled. The theory checks that
 * refused domains each raise their own alert, leave Ok disabled and store nothing. Both tests
 * start fresh, clear any saved domain and answer dialogs through Alerts.
 */
using System.Configuration;
using System.Windows.Forms;
using Xunit;

namespace LotusToCloud.Tests
{
    public class DomainTests
    {
        private const string Domain = "domain.test";

        [Fact]
        public void ValidatedDomainIsSavedAndOpensTheMainWindow()
        {
            TestSupport.FreshStart();
            // Registers an account under the tested domain before validating; the refusal theory
            // registers none.
            TestSupport.Account("admin@" + Domain, "pw1");
            // Clears any saved domain, so a value left by an earlier test cannot satisfy the
            // "Releam" checks below.
            TestSupport.SaveDomain(null);
            DomainNameValidationForm domainForm = new DomainNameValidationForm();
            domainForm.Show();
            domainForm.DomainNameTxtBox.Text = Domain;
            MainForm opened = null;
            using (Alerts alerts = new Alerts(DialogResult.OK))
            {
                // Ok opens the main window here; it is captured, marked completed and closed so
                // that the click returns.
                alerts.OtherForm = form =>
                {
                    opened = form as MainForm;
                    opened.m_bIsCompleted = true;
                    form.Close();
                    return true;
                };
                TestSupport.Click(domainForm, "btn_Validate");
                TestSupport.Click(domainForm, "btn_Ok");
                // Two identical alerts: one raised by Validate, one by Ok, each answered with OK.
                Assert.Equal(new[] { "Domain name validated.", "Domain name validated." }, alerts.Texts);
            }

            Assert.NotNull(opened);
            Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            // The setting holds the domain encrypted; Decrypt with true must give back the plain
            // name.
            Assert.Equal(Domain, BulkMigrationUsrCntrl.Decrypt(config.AppSettings.Settings["Releam"].Value, true));
            // A new step 2 built on the opened window must read the saved domain into its text
            // box.
            BulkMigrationUsrCntrl step2 = new BulkMigrationUsrCntrl(opened, true, "NsfToGoogleApps");
            Assert.Equal(Domain, step2.txtDomainName.Text);
        }

        [Theory]
        [InlineData("exa mple.test", "Domain name contain invalid characters.Please enter valid domain name.")]
        [InlineData("", "Please enter domain name.")]
        [InlineData("unknown.test", "Incorrect domain name, please enter the domain name again.")]
        public void ValidateRefusesADomainThatCannotBeUsed(string domain, string alert)
        {
            TestSupport.FreshStart();
            TestSupport.SaveDomain(null);
            DomainNameValidationForm domainForm = new DomainNameValidationForm();
            domainForm.Show();
            domainForm.DomainNameTxtBox.Text = domain;
            using (Alerts alerts = new Alerts(DialogResult.OK))
            {
                TestSupport.Click(domainForm, "btn_Validate");
                Assert.Equal(new[] { alert }, alerts.Texts);
            }
            Assert.False(TestSupport.Find<Button>(domainForm, "btn_Ok").Enabled);
            Assert.Null(ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath).AppSettings.Settings["Releam"]);
            // The window is never closed by the test, so it is disposed here.
            domainForm.Dispose();
        }
    }
}
