/*
 * Turns a help XML file into a scrolling list of labels: setting ContentsXMLPath, directly or
 * through UpdateHelpPanel, stores the path and at once calls LoadContents, which rebuilds the
 * title and every item label from scratch. Nothing is cached, so each assignment rereads the file,
 * even when the path is unchanged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// The help side panel. It shows the help file named by ContentsXMLPath:
    /// &lt;CheatSheet Title="..."&gt;&lt;Item Title="..."&gt;text&lt;/Item&gt;...&lt;/CheatSheet&gt;,
    /// a title and one headed paragraph per item. UpdateHelpPanel shows another file.
    /// </summary>
    public partial class CheatSheetHelp : UserControl
    {
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("CheatSheetHelp class");

        private string m_strContentsXMLPath;

        public CheatSheetHelp()
        {
            InitializeComponent();
        }

        public string ContentsXMLPath
        {
            get { return m_strContentsXMLPath; }
            set
            {
                m_strContentsXMLPath = value;
                // The reload runs on every set, and a null or unreadable path ends in the logged
                // catch of LoadContents.
                LoadContents();
            }
        }

        public void UpdateHelpPanel(string p_strXMLPath)
        {
            ContentsXMLPath = p_strXMLPath;
        }

        private void LoadContents()
        {
            try
            {
                pnlItems.SuspendLayout();
                // Old items are removed first so a reload never stacks two sheets; because this
                // happens before the file is read, a file that fails to load leaves the panel
                // empty while the title keeps its earlier text.
                pnlItems.Controls.Clear();
                XmlDocument objXml = new XmlDocument();
                objXml.LoadXml(File.ReadAllText(m_strContentsXMLPath));
                lblTitle.Text = objXml.DocumentElement.GetAttribute("Title");
                // Only direct Item children of the root are taken, in file order, and each becomes
                // a bold heading followed by its text, which the top-down panel stacks.
                foreach (XmlElement objItem in objXml.DocumentElement.SelectNodes("Item"))
                {
                    Label lblHeading = new Label();
                    lblHeading.AutoSize = true;
                    lblHeading.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
                    lblHeading.Text = objItem.GetAttribute("Title");
                    Label lblText = new Label();
                    lblText.AutoSize = true;
                    // A height of 0 means no height limit, so the text wraps within the panel
                    // width minus 10; at the designer width of 260 that is 250 pixels.
                    lblText.MaximumSize = new System.Drawing.Size(pnlItems.Width - 10, 0);
                    lblText.Margin = new Padding(3, 0, 3, 12);
                    lblText.Text = objItem.InnerText.Trim();
                    pnlItems.Controls.Add(lblHeading);
                    pnlItems.Controls.Add(lblText);
                }
                pnlItems.ResumeLayout();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CheatSheetHelp class -> LoadContents() : " + ex.Message);
                m_objLogFile.Error("CheatSheetHelp class -> LoadContents() : " + ex.StackTrace);
            }
        }
    }
}
