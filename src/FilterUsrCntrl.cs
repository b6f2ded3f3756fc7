/*
 * Gathers the migration choices from the check boxes and date pickers and saves them to
 * FilterData.lnf next to the executable, which the constructor reads back to pre-fill the next
 * visit. Start builds an ExportFilterOptions from the controls, then creates the status window
 * and, for a Notes migration, a Notes session. It then passes each row of the selected-files table
 * to BulkNSFManager.ConvertToGoogleApps in turn. The status window and the selected option are
 * held in static fields so that other code can reach them while the migration runs.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Domino;
using log4net;

namespace LotusToCloud
{
    /// <summary>
    /// Step 3: what to migrate (mails, contacts, calendar), the mail and calendar filters and the
    /// shared contacts choice. Start saves the choices to FilterData.lnf, opens the status window
    /// and migrates the files of Step 2 one after another.
    /// </summary>
    public partial class FilterUsrCntrl : UserControl
    {
        #region Variables

        /// <summary>
        /// The option picked in Step 1, read by the readers and migrations.
        /// </summary>
        public static string m_strOptionSelected;
        /// <summary>
        /// True when the contacts go to the domain's shared contacts.
        /// </summary>
        public static bool m_SharedCheck;
        /// <summary>
        /// Replaced with a new window on each Start. It must exist before AskPstPassword runs,
        /// because that method activates it.
        /// </summary>
        public static StatusReport m_objStatusReport;
        public static ILog m_objLogFile = LogManager.GetLogger("FilterUsrCntrl class");

        /// <summary>
        /// One row per migrated file: file name, mails, contacts, calendar entries.
        /// </summary>
        public DataTable CountTable;

        /// <summary>
        /// Each row is one file chosen in Step 2. Column 0 holds the path shown in the status line,
        /// and columns 0, 1 and 2 are all passed to the migration.
        /// </summary>
        private DataTable m_objSelNsfDataTable;
        private bool m_bIsDemoVersion;
        private MainForm m_objMainForm;
        private string m_strDomainName;

        #endregion

        #region Constructor

        /// <summary>
        /// The option is stored in a static field, so each new instance overwrites the value that
        /// other code reads.
        /// </summary>
        public FilterUsrCntrl(DataTable p_objSelNsfDataTable, bool p_bIsDemo, string p_strOptionSelected, MainForm p_objMainForm, string p_strDomainName)
        {
            InitializeComponent();
            m_objSelNsfDataTable = p_objSelNsfDataTable;
            m_bIsDemoVersion = p_bIsDemo;
            m_strOptionSelected = p_strOptionSelected;
            m_objMainForm = p_objMainForm;
            m_strDomainName = p_strDomainName;
            // For the Outlook option the shared contacts box is hidden, but Start still reads its
            // Checked value into m_SharedCheck.
            if (m_strOptionSelected == "OutlookToGoogleApps")
            {
                lblFilterHeader.Text = "Step 3: Apply Filters for Outlook to Google Apps.";
                chkSharedContacts.Visible = false;
            }
            // Runs after the Outlook check, so saved choices replace the designer defaults
            // whenever FilterData.lnf exists.
            ReadFilterData();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the choices saved by an earlier Start.
        /// </summary>
        private void ReadFilterData()
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, "FilterData.lnf");
                // With no saved file, the controls keep their designer values.
                if (!File.Exists(strPath))
                {
                    return;
                }
                SerializeFilterObject objFilterData;
                using (Stream objFileStream = File.Open(strPath, FileMode.Open))
                {
                    objFilterData = (SerializeFilterObject)new BinaryFormatter().Deserialize(objFileStream);
                }
                // Only the sent and deleted exclusions and the mail date range are restored. The
                // mail, contacts, calendar and shared-contacts boxes and the calendar range keep
                // their defaults.
                chkExcludeSentItems.Checked = objFilterData.b_Email_SentItems;
                chkExcludeDeletedItems.Checked = objFilterData.b_Email_DeletedItems;
                chkMailDateRange.Checked = objFilterData.b_EmailDateFilter;
                // The saved dates are applied only when the range was on, so an unused range
                // leaves the pickers at their defaults.
                if (objFilterData.b_EmailDateFilter)
                {
                    dtpMailFrom.Value = objFilterData.dt_Email_ReceivedOn_From;
                    dtpMailTo.Value = objFilterData.dt_Email_ReceivedOn_To;
                }
            }
            catch (Exception ex)
            {
                // An unreadable or incompatible file is logged and ignored. Controls already set
                // before the failure keep their new values.
                m_objLogFile.Error("FilterUsrCntrl class -> ReadFilterData() : " + ex.Message);
                m_objLogFile.Error("FilterUsrCntrl class -> ReadFilterData() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Saves the choices of this run to FilterData.lnf.
        /// </summary>
        private void SaveFilterData(ExportFilterOptions p_objExportFilter)
        {
            try
            {
                SerializeFilterObject objFilterData = new SerializeFilterObject();
                objFilterData.b_isDemoVer = m_bIsDemoVersion;
                objFilterData.strMigrationOptionSel = m_strOptionSelected;
                // Records the number of files chosen along with the whole table and the domain,
                // not only the filter values.
                objFilterData.i_FileCounter = m_objSelNsfDataTable.Rows.Count;
                objFilterData.b_MailSelected = p_objExportFilter.MailSelected;
                objFilterData.b_Email_SentItems = p_objExportFilter.Email_SentItems;
                objFilterData.b_Email_DeletedItems = p_objExportFilter.Email_DeletedItems;
                objFilterData.b_EmailDateFilter = p_objExportFilter.EmailDateFilter;
                objFilterData.dt_Email_ReceivedOn_From = p_objExportFilter.Email_ReceivedOn_From;
                objFilterData.dt_Email_ReceivedOn_To = p_objExportFilter.Email_ReceivedOn_To;
                objFilterData.DomainName = m_strDomainName;
                objFilterData.NsfDataTable = m_objSelNsfDataTable;
                // FileMode.Create replaces any earlier file, so only the latest Start is
                // remembered.
                using (Stream objFileStream = File.Open(Path.Combine(Application.StartupPath, "FilterData.lnf"), FileMode.Create))
                {
                    new BinaryFormatter().Serialize(objFileStream, objFilterData);
                }
            }
            catch (Exception ex)
            {
                // A failed save is only logged. Start carries on with the migration regardless.
                m_objLogFile.Error("FilterUsrCntrl class -> SaveFilterData() : " + ex.Message);
                m_objLogFile.Error("FilterUsrCntrl class -> SaveFilterData() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Asks the password of a PST file; the form's OK shows the status window, which then
        /// comes before the main window that the closed form hands back to.
        /// </summary>
        private void AskPstPassword(string p_strPstPath)
        {
            // The dialog is modal, so this call returns only after the form closes.
            PasswordForm objPasswordForm = new PasswordForm();
            objPasswordForm.fileNameLbl.Text = p_strPstPath;
            objPasswordForm.ShowDialog();
            // Brings the status window back to the front once the dialog has closed.
            m_objStatusReport.Activate();
        }

        #endregion

        #region EVENT HANDLER

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                m_SharedCheck = chkSharedContacts.Checked;
                BulkNSFManager objBulkNSFManager = new BulkNSFManager();
                ExportFilterOptions objExportFilter = new ExportFilterOptions();
                // The assignments after this call set each listed property from the form, whatever
                // this call put there.
                objBulkNSFManager.AssignVaueToFilter(objExportFilter);
                objExportFilter.MailSelected = chkMail.Checked;
                objExportFilter.ContactSelected = chkContacts.Checked;
                objExportFilter.CalendarSelected = chkCalendar.Checked;
                objExportFilter.Email_SentItems = chkExcludeSentItems.Checked;
                objExportFilter.Email_DeletedItems = chkExcludeDeletedItems.Checked;
                objExportFilter.EmailDateFilter = chkMailDateRange.Checked;
                // Both pickers are read even when their range box is off. The EmailDateFilter and
                // CalendarDateFilter flags tell the migration whether to use the dates.
                objExportFilter.Email_ReceivedOn_From = dtpMailFrom.Value;
                objExportFilter.Email_ReceivedOn_To = dtpMailTo.Value;
                objExportFilter.CalendarDateFilter = chkCalendarDateRange.Checked;
                objExportFilter.Calendar_CreatedOn_From = dtpCalendarFrom.Value;
                objExportFilter.Calendar_CreatedOn_To = dtpCalendarTo.Value;
                // Saved before any file is touched, so the choices persist even if the migration
                // fails later.
                SaveFilterData(objExportFilter);

                ObjectHolder.obj_FilterUsrCntrl = this;
                ObjectHolder.TotalNsfFilesSelected = m_objSelNsfDataTable.Rows.Count;
                // Created empty on each Start with four string columns, so no rows from an earlier
                // run remain in it.
                CountTable = new DataTable();
                CountTable.Columns.Add("File Name", typeof(string));
                CountTable.Columns.Add("Mails", typeof(string));
                CountTable.Columns.Add("Contacts", typeof(string));
                CountTable.Columns.Add("Calendar", typeof(string));

                bool bIsOutlook = (m_strOptionSelected == "OutlookToGoogleApps");
                m_objStatusReport = new StatusReport(m_objMainForm);
                // Keeps the wizard from being used while the migration runs on this thread. This
                // method does not re-enable it.
                m_objMainForm.Enabled = false;
                if (bIsOutlook)
                {
                    // The first PST password is asked here, before the grid is filled; the loop
                    // asks for the others. Each file therefore gets one prompt.
                    AskPstPassword(m_objSelNsfDataTable.Rows[0][0].ToString());
                }
                else
                {
                    // Only the Notes path shows the status window here, then opens one Notes
                    // session with the configured password and shares it across every file.
                    m_objStatusReport.Show();
                    NotesSession objNotesSession = new NotesSessionClass();
                    objNotesSession.Initialize(m_objMainForm.m_objConfigureDtls.NotesPwd);
                    objBulkNSFManager._lotesNotesSession = objNotesSession;
                }
                foreach (DataRow dr in m_objSelNsfDataTable.Rows)
                {
                    // Adds one grid line per file, in table order, with four counters starting at
                    // zero.
                    m_objStatusReport.grdvwCurrent.Rows.Add(dr[1].ToString(), dr[0].ToString(), "0", "0", "0", "0");
                }
                // The work runs on the UI thread, so this lets the new grid rows paint before the
                // first file starts.
                Application.DoEvents();

                for (int iFile = 0; iFile < m_objSelNsfDataTable.Rows.Count; iFile++)
                {
                    DataRow dr = m_objSelNsfDataTable.Rows[iFile];
                    if (bIsOutlook && iFile > 0)
                    {
                        AskPstPassword(dr[0].ToString());
                    }
                    m_objStatusReport.lblCurrectStatus.Text = "Migrating " + Path.GetFileName(dr[0].ToString()) + " ....";
                    objBulkNSFManager.ConvertToGoogleApps(dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), Application.StartupPath, objExportFilter, m_objStatusReport, null, m_objMainForm.m_objConfigureDtls.IsUnicode, chkMail.Checked, chkContacts.Checked, chkCalendar.Checked);
                    // The only file could not be opened: the main window has been closed.
                    if (ObjectHolder.IsFileEncrypted)
                    {
                        // Returning here skips the completion text and leaves the OK button as it
                        // was.
                        return;
                    }
                    // Uses integer division after each file. With 3 files the bar reads 33, 66,
                    // then 100, so it reaches 100 only after the last file.
                    m_objStatusReport.prgBarFinalStatus.Value = (iFile + 1) * 100 / m_objSelNsfDataTable.Rows.Count;
                    Application.DoEvents();
                }
                m_objStatusReport.lblCurrectStatus.Text = "";
                m_objStatusReport.toolStripStatusLabel1.Text = "Migration completed.";
                m_objStatusReport.btnOk.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining files. It is only logged, and the status
                // window stays as it was.
                m_objLogFile.Error("FilterUsrCntrl class -> btnStart_Click() : " + ex.Message);
                m_objLogFile.Error("FilterUsrCntrl class -> btnStart_Click() : " + ex.StackTrace);
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // Points the help panel back at the option page's help before going back.
                ObjectHolder.obj_MainForm.cheatSheet.UpdateHelpPanel(Application.StartupPath + "\\XML\\OptionControl.xml");
                BulkMigrationUsrCntrl objBulkMigration = new BulkMigrationUsrCntrl(m_objMainForm, m_strOptionSelected, false);
                // Clearing the panel removes this control, and a new Step 2 control takes its
                // place, so the choices on this page are kept only in FilterData.lnf from an
                // earlier Start.
                m_objMainForm.pnlMainBody.Controls.Clear();
                objBulkMigration.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Add(objBulkMigration);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> btnPrevious_Click() : " + ex.Message);
                m_objLogFile.Error("FilterUsrCntrl class -> btnPrevious_Click() : " + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing the main window ends the wizard without saving the choices.
            m_objMainForm.Close();
        }

        private void chkMailDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers are editable only while the range is on. Their values are still read at
            // Start either way.
            dtpMailFrom.Enabled = chkMailDateRange.Checked;
            dtpMailTo.Enabled = chkMailDateRange.Checked;
        }

        private void chkCalendarDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // Works like the mail range: it only toggles whether the calendar pickers can be
            // edited.
            dtpCalendarFrom.Enabled = chkCalendarDateRange.Checked;
            dtpCalendarTo.Enabled = chkCalendarDateRange.Checked;
        }

        #endregion
    }
}
