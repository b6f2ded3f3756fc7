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

            Assert.Equal(MessageClass.strAppTitle + " - Demo Version", mainForm.Text);
            Assert.IsType<OptionUsrControls>(mainForm.pnlMainBody.Controls[0]);
            Assert.Equal("Steps 1 and 2 : Source and mailboxes", TestSupport.Find<Label>(mainForm.cheatSheet, "lblTitle").Text);
            mainForm.m_bIsCompleted = true;
            mainForm.Close();
        }
    }
}
