/*
 * Provides a Web Forms template whose InstantiateIn creates a Windows Forms TextBox that masks
 * typed characters with asterisks.
 */
namespace LotusToCloud
{
    using System.Windows.Forms;
    using System.Web.UI;
using System;

    internal class PasswordTextTemplate : ITemplate
    {
        public void InstantiateIn(System.Web.UI.Control container)
        {
            TextBox box = new TextBox();
            box.PasswordChar = '*';
        }

        private void BindTextBox(object sender, EventArgs e)
        {
            TextBox txtSender = (TextBox) sender;
        }
    }
}
