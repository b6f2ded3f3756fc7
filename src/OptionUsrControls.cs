/*
 * Holds the chosen option in a static shared with FilterUsrCntrl. The constructor presets the
 * radio buttons from an earlier choice. Next records the choice, builds the bulk-migration step
 * with one of two constructors and swaps it into the main form's body. Cancel closes the main
 * form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;

namespace LotusToCloud
{
    /// <summary>
    /// Step 1: the migration option, "Lotus Notes to Google Apps" (NsfToGoogleApps) or "Outlook
    /// to Google Apps" (OutlookToGoogleApps). Next opens Step 2 in the main window's body.
    /// </summary>
    public partial class OptionUsrControls : UserControl
    {
        #region Variables

        /// <summary>
        /// The option picked, read by Step 2 and by BulkNSFManager.
        /// </summary>
        public static string m_strOptionSelected;
        public static ILog m_objLogFile = LogManager.GetLogger("OptionUsrControls class");

        private MainForm m_objMainForm = null;
        private bool m_bIsDemoVersion = false;

        #endregion

        #region Constructor

        public OptionUsrControls(MainForm p_objMainForm, bool p_bIsDemo, string p_strOptionSelected)
        {
            InitializeComponent();
            m_objMainForm = p_objMainForm;
            m_bIsDemoVersion = p_bIsDemo;
            // Any value other than "OutlookToGoogleApps", null included, leaves the Notes option
            // checked.
            rdoOutlookToGoogleApps.Checked = (p_strOptionSelected == "OutlookToGoogleApps");
            rdoNsfToGoogleApps.Checked = !rdoOutlookToGoogleApps.Checked;
        }

        #endregion

        #region EVENT HANDLER

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                m_strOptionSelected = rdoOutlookToGoogleApps.Checked ? "OutlookToGoogleApps" : "NsfToGoogleApps";
                // FilterUsrCntrl keeps its own copy of the choice, so both statics are set
                // together here.
                FilterUsrCntrl.m_strOptionSelected = m_strOptionSelected;
                BulkMigrationUsrCntrl objBulkMigration;
                // When MaintainBulkData.lnf sits in the startup folder, the overload given true is
                // used instead of the one given the demo flag.
                if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                {
                    objBulkMigration = new BulkMigrationUsrCntrl(m_objMainForm, m_strOptionSelected, true);
                }
                else
                {
                    objBulkMigration = new BulkMigrationUsrCntrl(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
                }
                // Clearing first removes this control, so the body shows only the new step.
                m_objMainForm.pnlMainBody.Controls.Clear();
                objBulkMigration.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Add(objBulkMigration);
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the window stays on Step 1.
                m_objLogFile.Error("OptionUsrControls class -> btnNext_Click() : " + ex.Message);
                m_objLogFile.Error("OptionUsrControls class -> btnNext_Click() : " + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This runs MainForm's FormClosing handler.
            m_objMainForm.Close();
        }

        #endregion
    }
}
