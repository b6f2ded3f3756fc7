/*
 * Checks the main window just after it opens: its demo title and first step, the header picked
 * when a marker file sits beside the program, a refused product key, and the exit question that
 * comes before the run's state files are cleared. Each test starts from FreshStart and opens the
 * window with ShowMainForm.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LotusToCloud.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensInDemoVersionWithStepOne()
        {
            TestSupport.FreshStart();
            MainForm mainForm = TestSupport.ShowMainForm();

            // Without an accepted product key, the title is the application title plus " - Demo
            // Version".
            Assert.Equal(MessageClass.strAppTitle + " - Demo Version", mainForm.Text);
            Assert.IsType<OptionUsrControls>(mainForm.pnlMainBody.Controls[0]);
            Assert.Equal("Steps 1 and 2 : Source and mailboxes", TestSupport.Find<Label>(mainForm.cheatSheet, "lblTitle").Text);
            mainForm.m_bIsCompleted = true;
            mainForm.Close();
        }

        [Fact]
        public void TheOutlookMarkerGivesTheOutlookHeader()
        {
            TestSupport.FreshStart();
            // An empty file is enough, since only its presence is relied on here.
            string marker = Path.Combine(Application.StartupPath, MessageClass.MigrationOption);
            File.WriteAllText(marker, "");
            try
            {
                MainForm mainForm = TestSupport.ShowMainForm();
                // Widening the window makes it set the header image, whose top-left pixel is then
                // compared with the image file's.
                mainForm.Width += 10;
                using (Bitmap outlookHeader = new Bitmap(Path.Combine(Application.StartupPath, "Images", "OutlookMainFormHeader.png")))
                {
                    Assert.Equal(outlookHeader.GetPixel(0, 0), ((Bitmap)mainForm.picHeader.Image).GetPixel(0, 0));
                }
                // The header a resize replaces is disposed.
                Image replaced = mainForm.picHeader.Image;
                mainForm.Width += 10;
                // A disposed Bitmap throws ArgumentException when its size is read, so this proves
                // the second resize disposed the earlier image.
                Assert.Throws<ArgumentException>(() => replaced.Width);
                mainForm.m_bIsCompleted = true;
                mainForm.Close();
            }
            finally
            {
                // The marker is deleted in finally, so a failed assert does not leave it behind
                // for later tests.
                File.Delete(marker);
            }
        }

        [Fact]
        public void ActivateProductIsRefusedAndTheDemoVersionStays()
        {
            TestSupport.FreshStart();
            MainForm mainForm = TestSupport.ShowMainForm();
            using (Alerts alerts = new Alerts(DialogResult.OK))
            {
                // The product key window is modal, so OtherForm fills its first text box and
                // clicks its OK button.
                alerts.OtherForm = keyForm =>
                {
                    TestSupport.All(keyForm).OfType<TextBox>().First().Text = "ABCD-EFGH-IJKL-MNOP";
                    TestSupport.All(keyForm).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    return true;
                };
                // The menu item is a private field, reached by reflection.
                TestSupport.Field<ToolStripMenuItem>(mainForm, "activateProductToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "Activation failed : the licence server refused the product key." }, alerts.Texts);
            }
            Assert.False(PrinoVex.Gadgets.Util.IsFullVersion());
            Assert.EndsWith(" - Demo Version", mainForm.Text);
            mainForm.m_bIsCompleted = true;
            mainForm.Close();
        }

        [Fact]
        public void ClosingAsksFirstAndThenClearsTheRunsStateFiles()
        {
            TestSupport.FreshStart();
            // Empty copies of the three state files, which the final Close must remove.
            string[] stateFiles = new[] { "MaintainBulkData.lnf", "FilterData.lnf", "Migration.xml" }.Select(f => Path.Combine(Application.StartupPath, f)).ToArray();
            foreach (string file in stateFiles)
            {
                File.WriteAllText(file, "");
            }
            MainForm mainForm = TestSupport.ShowMainForm();
            using (Alerts alerts = new Alerts(DialogResult.No))
            {
                // Answering No to the exit question leaves the window and all three files in
                // place.
                TestSupport.Field<ToolStripMenuItem>(mainForm, "exitToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "Are you sure, you like to close this application ?" }, alerts.Texts);
            }
            Assert.False(mainForm.IsDisposed);
            Assert.All(stateFiles, file => Assert.True(File.Exists(file)));

            using (new Alerts(DialogResult.Yes))
            {
                mainForm.Close();
            }
            Assert.True(mainForm.IsDisposed);
            Assert.All(stateFiles, file => Assert.False(File.Exists(file)));
        }
    }
}
