/*
 * Runs Step 3 of the main window end to end. Each test builds Step 3 directly with
 * TestSupport.StepThree from rows of file path, user name and password for accounts registered in
 * the store. Each test starts with FreshStart, so state files, logs and static fields left by an
 * earlier test cannot change its outcome. Start is clicked inside an Alerts block, which answers
 * and records every message box it raises.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace LotusToCloud.Tests
{
    public class RunTests
    {
        private const string Domain = "run.test";

        /// <summary>
        /// One Step 3 row for a user: a fresh copy of the example mailbox under temp/run, the user
        /// name, and the password Account was given. For example, Row("dan") yields
        /// {.../run/dan.nsf, "dan", "pw-dan"}.
        /// </summary>
        private static string[] Row(string user)
        {
            return new[] { Step2Tests.CopyExample(Path.Combine(Path.GetTempPath(), "run"), user)[0], user, "pw-" + user };
        }

        [Fact]
        public void StartRunsStepThreesChoicesAndOkReports()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account("dan@" + Domain, "pw-dan");
            MainForm mainForm = TestSupport.ShowMainForm();
            FilterUsrCntrl step3 = TestSupport.StepThree(mainForm, "NsfToGoogleApps", Domain, Row("dan"));
            // Contacts and calendar are left out and deleted items are excluded. The asserts below
            // check each choice both in the saved filter file and in what the account receives.
            TestSupport.Find<CheckBox>(step3, "chkContacts").Checked = false;
            TestSupport.Find<CheckBox>(step3, "chkCalendar").Checked = false;
            TestSupport.Find<CheckBox>(step3, "chkExcludeDeletedItems").Checked = true;
            using (new Alerts(DialogResult.Yes))
            {
                TestSupport.Click(step3, "btnStart");

                // The file is read before Ok is clicked, because after Ok it no longer exists.
                SerializeFilterObject saved;
                using (Stream stream = File.OpenRead(Path.Combine(Application.StartupPath, "FilterData.lnf")))
                {
                    saved = (SerializeFilterObject)new BinaryFormatter().Deserialize(stream);
                }
                Assert.True(saved.b_Email_DeletedItems);
                Assert.False(saved.b_Email_SentItems);
                Assert.Empty(TestSupport.Held(account, "contacts", ".xml"));
                Assert.Empty(TestSupport.Held(account, "calendar", ".xml"));
                Assert.Empty(TestSupport.Held(account, "mail", ".properties").Values.Where(p => p.Contains("IS_TRASH")));
                Assert.Contains(TestSupport.Held(account, "mail", ".properties").Values, p => p.Contains("IS_SENT"));

                StatusReport status = FilterUsrCntrl.m_objStatusReport;
                Assert.Equal("Migration completed.", status.toolStripStatusLabel1.Text);
                DataGridViewRow row = status.grdvwCurrent.Rows[0];
                // Mails whose text holds "Subject: Dummy Mail of" are not counted. The status
                // grid's third cell must equal the count of the rest, compared as text.
                int mails = TestSupport.Held(account, "mail", ".eml").Values.Count(m => !m.Contains("Subject: Dummy Mail of"));
                Assert.Equal(mails.ToString(), row.Cells[2].Value);
                TestSupport.Click(status, "btnOk");
            }

            // FreshStart removed any earlier report, so row 1 belongs to this run.
            string[] report = File.ReadAllLines(Path.Combine(Application.StartupPath, "Logs", "Report.csv"));
            Assert.Equal("UserName,Mailbox Path,DateTime,Mails,Contacts,Calender,Error", report[0]);
            string[] cells = report[1].Split(',');
            // Columns 0, 1, 4, 5 and 6 are compared: user, path, and the contacts, calendar and
            // error counts, all zero. DateTime and Mails are not compared.
            Assert.Equal(new[] { "dan", Path.Combine(Path.GetTempPath(), "run", "dan.nsf"), "0", "0", "0" }, new[] { cells[0], cells[1], cells[4], cells[5], cells[6] });
            Assert.True(mainForm.IsDisposed);
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "FilterData.lnf")));
        }

        [Fact]
        public void OneUnreadableFileEndsTheProgram()
        {
            TestSupport.FreshStart();
            TestSupport.Account("eve@" + Domain, "pw-eve");
            MainForm mainForm = TestSupport.ShowMainForm();
            FilterUsrCntrl step3 = TestSupport.StepThree(mainForm, "NsfToGoogleApps", Domain, new[] { TestSupport.Data("damaged.nsf"), "eve", "pw-eve" });
            using (Alerts alerts = new Alerts(DialogResult.Yes))
            {
                TestSupport.Click(step3, "btnStart");
                // After this message the main window is disposed.
                Assert.Equal("Selected Nsf file is either encrypted or damaged.", alerts.Texts.First());
            }
            Assert.True(mainForm.IsDisposed);
        }

        [Fact]
        public void AnUnreadableFileAmongSeveralIsSkipped()
        {
            TestSupport.FreshStart();
            TestSupport.Account("fay@" + Domain, "pw-fay");
            string account = TestSupport.Account("gus@" + Domain, "pw-gus");
            MainForm mainForm = TestSupport.ShowMainForm();
            // The damaged file comes first and gus's copy second. Here no message is shown, the
            // window stays open, and only gus.nsf reaches CountTable.
            FilterUsrCntrl step3 = TestSupport.StepThree(mainForm, "NsfToGoogleApps", Domain, new[] { TestSupport.Data("damaged.nsf"), "fay", "pw-fay" }, Row("gus"));
            using (Alerts alerts = new Alerts(DialogResult.Yes))
            {
                TestSupport.Click(step3, "btnStart");
                Assert.Empty(alerts.Texts);
            }
            Assert.False(mainForm.IsDisposed);
            Assert.NotEmpty(TestSupport.Held(account, "mail", ".eml"));
            Assert.Equal(new[] { "gus.nsf" }, step3.CountTable.Rows.Cast<DataRow>().Select(r => r[0]));
            // The flag is set before Close, as in every test that closes the window outside an
            // Alerts block.
            mainForm.m_bIsCompleted = true;
            mainForm.Close();
        }
    }
}
