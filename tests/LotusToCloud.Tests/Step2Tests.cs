/*
 * Drives Step 2 of the main window: adding mailbox files, requiring a password on each row,
 * signing each row in on Next, keeping only failed rows for re-entry, and restoring the rows when
 * the user goes back from Step 3 or Step 1. The helpers here are shared. OpenStepTwo moves on from
 * Step 1, AddFiles feeds Step 2's file dialog, and CopyExample, also used by RunTests, makes
 * per-user copies of the example mailbox.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace LotusToCloud.Tests
{
    public class Step2Tests
    {
        private const string Domain = "step2.test";

        /// <summary>
        /// Step 1 with its option picked, then Next: Step 2 in the main window.
        /// </summary>
        internal static BulkMigrationUsrCntrl OpenStepTwo(MainForm mainForm)
        {
            // The Next button is searched for at any depth under pnlMainBody. After Click pumps
            // events, Step 2 has replaced Step 1 as the panel's first control.
            TestSupport.Click(mainForm.pnlMainBody, "btnNext");
            return (BulkMigrationUsrCntrl)mainForm.pnlMainBody.Controls[0];
        }

        internal static void AddFiles(BulkMigrationUsrCntrl step2, params string[] files)
        {
            // OK answers any message box. The file dialog is modal, so OtherForm types the paths
            // into it and presses its open button while AddNsf_btn's click is still running.
            using (Alerts alerts = new Alerts(DialogResult.OK))
            {
                alerts.OtherForm = form =>
                {
                    TestSupport.PickFiles(TestSupport.Field<OpenFileDialog>(step2, "openNsfFileDialog"), files);
                    return true;
                };
                TestSupport.Click(step2, "AddNsf_btn");
            }
        }

        internal static string[] CopyExample(string folder, params string[] users)
        {
            Directory.CreateDirectory(folder);
            // Each copy is named after its user and overwrites any earlier one, and the paths come
            // back in the users' order. For example, ("step2", "ann", "bob") gives [.../ann.nsf,
            // .../bob.nsf].
            return users.Select(user =>
            {
                string path = Path.Combine(folder, user + ".nsf");
                File.Copy(TestSupport.Data("mailbox.nsf"), path, true);
                return path;
            }).ToArray();
        }

        [Fact]
        public void NextSignsEachRowInAndGoesToStepThree()
        {
            TestSupport.FreshStart();
            TestSupport.Account("ann@" + Domain, "pw-ann");
            TestSupport.Account("bob@" + Domain, "pw-bob");
            TestSupport.Account("cy@" + Domain, "pw-cy");
            // The saved domain is what Step 2 then shows in txtDomainName.
            TestSupport.SaveDomain(Domain);
            MainForm mainForm = TestSupport.ShowMainForm();
            BulkMigrationUsrCntrl step2 = OpenStepTwo(mainForm);
            Assert.Equal(Domain, step2.txtDomainName.Text);
            string[] files = CopyExample(Path.Combine(Path.GetTempPath(), "step2"), "ann", "bob", "cy");
            AddFiles(step2, files);
            // The user column holds each file's name without .nsf.
            Assert.Equal(new[] { "ann", "bob", "cy" }, step2.NSfGridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

            using (Alerts alerts = new Alerts(DialogResult.Yes))
            {
                TestSupport.Click(step2, "btn_Next");
                Assert.Equal(new[] { "Please enter the Password in the table corresponding to each User Name." }, alerts.Texts);

                step2.NSfGridView.Rows[0].Cells[2].Value = "pw-ann";
                // ann signs in, while bob and cy fail.
                step2.NSfGridView.Rows[1].Cells[2].Value = "wrong";
                step2.NSfGridView.Rows[2].Cells[2].Value = "wrong";
                TestSupport.Click(step2, "btn_Next");
                Assert.Equal("There are some file(s) with invalid credential do you want to re-enter ?", alerts.Texts.Last());
                // After the failed Next, only the failed rows remain, and bob's row shows an empty
                // password and "Invalid" in its fourth cell.
                Assert.Equal(new[] { files[1], files[2] }, step2.NSfGridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal(new object[] { files[1], "bob", "", "Invalid" }, step2.NSfGridView.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));

                // bob's invalid row is removed (ann's signed-in file stays), cy's is entered again.
                step2.NSfGridView.ClearSelection();
                step2.NSfGridView.Rows[0].Selected = true;
                TestSupport.Click(step2, "Remove_btn");
                // Exactly one row, cy's, is left after the removal.
                DataGridViewRow invalid = step2.NSfGridView.Rows.Cast<DataGridViewRow>().Single();
                invalid.Cells[2].Value = "pw-cy";
                TestSupport.Click(step2, "btn_Next");
            }

            Assert.IsType<FilterUsrCntrl>(mainForm.pnlMainBody.Controls[0]);
            XElement migration = XElement.Load(Path.Combine(Application.StartupPath, "Migration.xml"));
            // Migration.xml lists the files signed in over both Next clicks, ann's and cy's, but
            // not the removed bob's.
            Assert.Equal(new[] { files[0], files[2] }, migration.Elements("NSF").Select(e => (string)e.Attribute("Path")));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")));
            mainForm.m_bIsCompleted = true;
            mainForm.Close();
        }

        [Fact]
        public void StepTwoComesBackWithItsFilesFromStepThreeAndStepOne()
        {
            TestSupport.FreshStart();
            TestSupport.Account("cid@" + Domain, "pw-cid");
            TestSupport.SaveDomain(Domain);
            MainForm mainForm = TestSupport.ShowMainForm();
            BulkMigrationUsrCntrl step2 = OpenStepTwo(mainForm);
            string[] files = CopyExample(Path.Combine(Path.GetTempPath(), "step2back"), "cid");
            AddFiles(step2, files);
            step2.NSfGridView.Rows[0].Cells[2].Value = "pw-cid";
            TestSupport.Click(step2, "btn_Next");

            // Step 3's Previous shows Step 2 again with the same path, user name and domain.
            TestSupport.Click(mainForm.pnlMainBody, "btnPrevious");
            step2 = (BulkMigrationUsrCntrl)mainForm.pnlMainBody.Controls[0];
            Assert.Equal(new object[] { files[0], "cid" }, step2.NSfGridView.Rows[0].Cells.Cast<DataGridViewCell>().Take(2).Select(c => c.Value));
            Assert.Equal(Domain, step2.txtDomainName.Text);

            // Going back to Step 1 and forward again also keeps the file.
            TestSupport.Click(step2, "btnPrevious");
            step2 = OpenStepTwo(mainForm);
            Assert.Equal(files[0], step2.NSfGridView.Rows[0].Cells[0].Value);

            // A restored row's Validity cell is empty; Next while it is the current cell still goes on.
            step2.NSfGridView.Rows[0].Cells[2].Value = "pw-cid";
            step2.NSfGridView.CurrentCell = step2.NSfGridView.Rows[0].Cells[3];
            using (Alerts alerts = new Alerts(DialogResult.Yes))
            {
                TestSupport.Click(step2, "btn_Next");
                // No message box appears, even with the Validity cell empty and current.
                Assert.Empty(alerts.Texts);
            }
            Assert.IsType<FilterUsrCntrl>(mainForm.pnlMainBody.Controls[0]);
            mainForm.m_bIsCompleted = true;
            mainForm.Close();
        }
    }
}
