/*
 * Shows the per-mailbox results of a migration in a grid and, when the user finishes or cancels,
 * closes itself and the MainForm passed to its constructor. OK appends every grid row to
 * Report.csv in the configured log folder, then tidies the working folders beside the executable.
 * When there are unmigrated mails, it moves each mailbox's _NSF folder into UnmigratedMails and
 * removes the _Attach folder inside it; otherwise it deletes the _NSF folders. Cancel, after a
 * confirmation, only sets the main form's cancel flag. Each handler logs and swallows its
 * exceptions through the static log4net logger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using log4net;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using PrinoVex.Gadgets;
namespace LotusToCloud
{
    public partial class StatusReport : Form
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.DataGridView grdvwCurrent;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        public System.Windows.Forms.Button btnOk;
        public System.Windows.Forms.DataGridView dataGridView1;
        public System.Windows.Forms.Label lblCurrectStatus;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserForSaveCSV;
        private System.Windows.Forms.SaveFileDialog saveReportFileDialog;
        public System.Windows.Forms.ProgressBar prgBarFinalStatus;
        public System.Windows.Forms.Label lblTotalProgress;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMailboxName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMails;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContacts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCalender;
        private System.Windows.Forms.DataGridViewTextBoxColumn Error;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblRate;
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override CreateParams CreateParams
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Starts from the styles the base Form computes; the mask clears just the
                // 0x02000000 bit and leaves every other bit as set, so the form's own painting is
                // no longer clipped around its child controls.
                CreateParams cp = base.CreateParams;
                cp.Style &= ~0x02000000;  // Turn off WS_CLIPCHILDREN
                return cp;
            }
        }
        #region Variable Declaration
        private MainForm m_objMainForm;
        /// <summary>
        /// Static logger shared by every instance and used by each catch block in this class.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("StatusReport class");
        #endregion


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StatusReport(MainForm p_objMainForm)
        {
            InitializeComponent();
            // The main form reference is kept to set its completion or cancel flag, re-enable it
            // and close it when this form finishes.
            m_objMainForm = p_objMainForm;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StatusReport_Load(object sender, EventArgs e)
        {
            // Resets the form on each load: OK starts disabled, Cancel visible, the grid empty and
            // the status bar showing the import message.
            try
            {
                this.Text = MessageClass.strAppTitle;
                btnOk.Enabled = false;
                btnCancel.Visible = true;
                grdvwCurrent.Rows.Clear();
                toolStripStatusLabel1.Text = "Importing Domino Server NSF file(s) ....";
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : StatusReport_Load() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The report is written before the working folders are removed, and m_bIsCompleted
                // is set before both forms close; the main form is re-enabled before its own
                // Close.
                exportToCSV();
                DeleteAllFolders();
                m_objMainForm.m_bIsCompleted = true;
                Close();
                m_objMainForm.Enabled = true;
                m_objMainForm.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : btnOk_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteAllFolders()
        {
            try
            {
                if (File.Exists(Path.Combine(Application.StartupPath, "dummy.eml")))
                {
                    File.Delete(Path.Combine(Application.StartupPath, "dummy.eml"));
                }
                // Each row's first cell names a mailbox file, and the text before its first dot
                // gives the folder stem, so mailbox.nsf yields mailbox_NSF and mailbox_Attach.
                DataTable countTable = ObjectHolder.obj_FilterUsrCntrl.CountTable;
                string foldername = null;
                string attachFolderName = null;
                // With unmigrated mails, the _NSF folders are kept under UnmigratedMails with
                // their attachment folders removed; otherwise they are deleted outright.
                if (ObjectHolder.TotalUnmigratedMails > 0)
                {
                    foreach (DataRow row in countTable.Rows)
                    {
                        foldername = (row[0].ToString().Split('.')[0] + "_NSF").Trim();
                        attachFolderName = (row[0].ToString().Split('.')[0] + "_Attach").Trim();
                        if (Directory.Exists(Path.Combine(Application.StartupPath, foldername)))
                        {
                            string unmigratedFolderPath = Path.Combine(Application.StartupPath, "UnmigratedMails\\" + row[0].ToString().Split('.')[0]);
                            // If UnmigratedMails already holds a folder for this stem, the target
                            // gains a suffix built from today's date text with slashes and colons
                            // replaced by hyphens, so the new name avoids the existing folder and
                            // adds no path separators.
                            if (Directory.Exists(unmigratedFolderPath))
                            {
                                unmigratedFolderPath = Path.Combine(Application.StartupPath, "UnmigratedMails\\" + row[0].ToString().Split('.')[0] + "_" + DateTime.Today.ToString().Replace("/", "-").Replace(":", "-"));
                                Directory.Move(Path.Combine(Application.StartupPath, foldername), unmigratedFolderPath);
                                // The _Attach folder is looked for inside the moved folder; if it
                                // is absent, Delete throws and the catch below stops processing of
                                // the remaining rows.
                                Directory.Delete(Path.Combine(unmigratedFolderPath, attachFolderName), true);
                            }
                            else
                            {
                                Directory.Move(Path.Combine(Application.StartupPath, foldername), unmigratedFolderPath);
                                Directory.Delete(Path.Combine(unmigratedFolderPath, attachFolderName), true);
                            }

                        }

                    }

                }
                else
                {
                    foreach (DataRow row in countTable.Rows)
                    {
                        foldername = (row[0].ToString().Split('.')[0] + "_NSF").Trim();
                        if (Directory.Exists(Path.Combine(Application.StartupPath, foldername)))
                        {
                            Directory.Delete(Path.Combine(Application.StartupPath, foldername), true);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : DeleteAllFolders() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Yes reaches the cancel flag; unlike OK, no report is written and no folders
                // are touched.
                DialogResult result = Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Are you sure, you like to cancel the migration process ?", PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.INFORMATION); if (result == DialogResult.No)
                    return;
                m_objMainForm.m_bIsCancel = true;
                Close();
                m_objMainForm.Enabled = true;
                m_objMainForm.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : btnCancel_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StatusReport_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExport_Click(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void exportToCSV()
        {
            try
            {
                // The folder comes from the LogFolderName appSetting, placed under the startup
                // path, and is created on first use.
                string logPath = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["LogFolderName"];
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                logPath = logPath + "\\Report.csv";
                TextWriter tw = null;

                // The header line is written only when the file is new; later runs append rows
                // beneath the existing header.
                if (!File.Exists(logPath))
                {
                    tw = new StreamWriter(logPath);
                    tw.WriteLine("UserName,Mailbox Path,DateTime,Mails,Contacts,Calender,Error");
                }
                else
                {
                    tw = new StreamWriter(logPath, true);
                }

                // The writer is closed also when a row cannot be written.
                using (tw)
                {
                    foreach (DataGridViewRow row in grdvwCurrent.Rows)
                    {
                        // Writes one line per grid row, with the current time as the third field;
                        // only the first two cells go through CSVReport.ToCsvField, and the count
                        // and error cells are written as they are. A cell whose Value is null
                        // throws here, the catch logs it, and the rows after it are not written.
                        tw.WriteLine(CSVReport.ToCsvField(row.Cells[0].Value.ToString()) + "," +
                                    CSVReport.ToCsvField(row.Cells[1].Value.ToString()) + "," +
                                    DateTime.Now.ToString() + "," +
                                    row.Cells[2].Value.ToString() + "," +
                                    row.Cells[3].Value.ToString() + "," +
                                    row.Cells[4].Value.ToString() + "," +
                                    row.Cells[5].Value.ToString() + "");
                    }

                    tw.Flush();
                    tw.Close();
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error("StatusReport class : exportToCSV() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdvwCurrent_CellContentClick(object sender, DataGridViewCellEventArgs e)
        { }
    }
}
