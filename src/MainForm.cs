/*
 * Builds the program's main window and decides what happens when it closes. The constructor shows
 * one of two splash screens for five seconds and sets a full or demo title from the licence check.
 * It then fills the body panel with an option control and the side panel with a help sheet read
 * from an XML file. A marker file beside the executable chooses the splash and the header image.
 * The public flags m_bIsCompleted, m_bIsCancel and m_bIsExeption, which this class only reads,
 * decide whether closing deletes working files, kills matching processes or shows a warning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using PrinoVex;
using log4net;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using System.Net.Security;
using PrinoVex.Gadgets;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace LotusToCloud
{
    public partial class MainForm : System.Windows.Forms.Form
    {        
        #region Objects

        private ArrayList arrMailBoxes = new ArrayList();

        /// <summary>
        /// One static logger shared by every instance; each catch block in this class writes the
        /// exception message and then its stack trace through it.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("MainForm class");

        public global::LotusToCloud.ConfigureDetails m_objConfigureDtls;

        /// <summary>
        /// Static, so it holds the result of the most recent constructor's licence check; the
        /// constructor passes it to the option control as the demo flag.
        /// </summary>
        public static bool m_bIsDemoVersion = false;
        /// <summary>
        /// FormClosing tests these three flags in declaration order, so if more than one is true
        /// only the first true one has any effect.
        /// </summary>
        public bool m_bIsCompleted = false;
        public bool m_bIsCancel = false;
        public bool m_bIsExeption = false;

        public bool m_bIsEncrypted = false;
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateProductToolStripMenuItem;
        public System.Windows.Forms.MenuStrip mainMenu;
        public System.Windows.Forms.Panel pnlMainBody;
        private System.Windows.Forms.Panel pnl_cheatsheet;
        public System.Windows.Forms.PictureBox picHeader;

        #endregion

        #region Delegates

        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate void EnableForm();
        public delegate void ClearDataGridView();
        public delegate void EnableOkBtn();
        public delegate int CheckDataGridStatus();

        #endregion

        #region variables

        /// <summary>
        /// Created in the constructor and docked to fill pnl_cheatsheet, where it shows help topics
        /// from XML\OptionControl.xml under the startup folder.
        /// </summary>
        public PrinoVex.Gadgets.CheatSheetHelp cheatSheet;

        #endregion

        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Turn on WS_EX_COMPOSITED and WS_EX_LAYERED style bits
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and all its children bottom to top
                // through one off-screen buffer, which reduces child-control flicker during
                // resizing.
                cp.ExStyle |= 0x2000000;
                cp.ExStyle |= 0x80000;
                return cp;
            }
        }        

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void checkPrerequisite(bool checkOnce)
        {
            // The requirement object asks for three checks: file-system access and the two
            // mail-client components named by the flags.
            PrinoVex.Gadgets.Requisite objReq = new
                PrinoVex.Gadgets.Requisite();
            objReq.AccessToFileSystem = true;
            objReq.LotusNotes = true;
            objReq.NLSXBE = true;

            // The flag passed in is forwarded unchanged; the Pre-Requisite menu handler passes
            // false.
            PrinoVex.Gadgets.Util.CheckPrerequisite(objReq, checkOnce);
        }   

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainForm()
        {
            try
            {
                
                // Reads the log4net settings from the application's configuration file before any
                // logging happens, so the "Start" entry and every later error go to the configured
                // appenders.
                log4net.Config.XmlConfigurator.Configure();
                string path = Application.StartupPath + "\\" + MessageClass.MigrationOption;
                
                // The existence of the file named by MessageClass.MigrationOption chooses the
                // splash here, and the same test in MainForm_SizeChanged chooses the header image.
                if (File.Exists(path))
                {
                    SplashOutlook objSplash = new SplashOutlook();
                    objSplash.Show();
                    // The splash is shown modelessly and its pending messages are handled so that it
                    // paints; the thread then blocks, so the constructor always takes at least five
                    // seconds before the form is built.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5000);
                    objSplash.Close();
                }
                else
                {                   
                    SplashLotus objSplash = new SplashLotus();
                    objSplash.Show();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5000);
                    objSplash.Close();
                }

                m_objLogFile.Error("Start");

                InitializeComponent();
                // A full licence also disables the activation menu item, because there is nothing
                // left to activate; a demo keeps it enabled.
                if (PrinoVex.Gadgets.Util.IsFullVersion())
                {
                    m_bIsDemoVersion = false;
                    this.Text = MessageClass.strAppTitle + " - Full Version";
                    this.activateProductToolStripMenuItem.Enabled = false;
                }
                else
                {
                    m_bIsDemoVersion = true;
                    this.Text = MessageClass.strAppTitle + " - Demo Version";
                }

                cheatSheet = new PrinoVex.Gadgets.CheatSheetHelp();
                cheatSheet.ContentsXMLPath = Application.StartupPath + "\\XML\\OptionControl.xml";
                cheatSheet.Dock = DockStyle.Fill;
                this.pnl_cheatsheet.Controls.Add(cheatSheet);

                // Publishes this form through ObjectHolder so other controls can reach it; the
                // option control created below also receives the form directly.
                ObjectHolder.obj_MainForm = this;
                this.SizeChanged += new EventHandler(MainForm_SizeChanged);

                // These styles add double-buffered user painting on top of the composited extended
                // style set in CreateParams.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                UpdateStyles();

                string migrationXmlPath = System.IO.Path.Combine(Application.StartupPath,"Migration.xml");

                if(File.Exists(migrationXmlPath))
                {
                    // The option control receives the form, the demo flag and a fixed mode string.
                    OptionUsrControls objOptionUsrCtrl = new OptionUsrControls(this, m_bIsDemoVersion, "NsfToGoogleApps");
                    objOptionUsrCtrl.Dock = DockStyle.Fill;
                    this.pnlMainBody.Controls.Add(objOptionUsrCtrl);
                }
                else
                {
                     OptionUsrControls objOptionUsrCtrl = new OptionUsrControls(this, m_bIsDemoVersion, "NsfToGoogleApps");
                     objOptionUsrCtrl.Dock = DockStyle.Fill;
                     this.pnlMainBody.Controls.Add(objOptionUsrCtrl);
                }

            }
            catch (Exception exp)
            {
                // Any exception is logged and swallowed, so the form still opens, possibly with
                // the steps after the failing line not done, such as a missing cheat sheet or
                // option control.
                m_objLogFile.Error("MainForm Class -> MainForm()[Constructor] :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // This runs on every size change and loads the header from disk each time with
            // Image.FromFile, which keeps the file open while the image lives; the image that was
            // replaced is disposed at the end.
            Image objOldImage = picHeader.Image;
            // Same marker-file test as the constructor, so the header matches the splash that was
            // shown; for example, with the marker present the header comes from
            // Images\OutlookMainFormHeader.png.
            string checkPath = Application.StartupPath + "\\" + MessageClass.MigrationOption;

            if (File.Exists(checkPath))
            {
                string path = Path.Combine(Application.StartupPath, "Images", "OutlookMainFormHeader.png");
                Image objImage = Image.FromFile(path);
                picHeader.Image = objImage;
                SetImage(picHeader);
            }
            else
            {
                string path = Path.Combine(Application.StartupPath, "Images", "LotusNotesMainFormHeader.png");
                Image objImage = Image.FromFile(path);
                picHeader.Image = objImage;
                SetImage(picHeader);
            }
            // The old image is disposed only after the new one has been assigned, so the
            // PictureBox never paints a disposed image; null on the first resize is skipped.
            if (objOldImage != null)
            {
                objOldImage.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetImage(PictureBox pb)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Registration runs before ConfigureDetails is created; because RegisterChilkatAPI
                // catches its own exceptions, a failed registration still lets the configuration
                // object be built.
                RegisterChilkatAPI();               
                m_objConfigureDtls = new LotusToCloud.ConfigureDetails();                
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> MainForm_Load() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterChilkatAPI()
        {
            try
            {
                string server = Path.Combine(Application.StartupPath, "ChilkatMail_v7_9.dll");
                // /s tells regsvr32 to register without showing message boxes, and the quotes keep
                // an install path that contains spaces as one argument.
                string strArgs = "/s \"" + server + "\"";

                Process prs = new Process();
                prs.StartInfo.FileName = "regsvr32.exe";
                prs.StartInfo.Arguments = strArgs;
                prs.StartInfo.UseShellExecute = false;
                prs.StartInfo.CreateNoWindow = true;
                prs.StartInfo.RedirectStandardOutput = true;
                prs.Start();
                // Blocks the UI thread during Load until regsvr32 ends, so the form only appears
                // after registration finishes; this repeats on every start.
                prs.WaitForExit();
                prs.Close();
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> RegisterChilkatAPI() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrinoVex.Gadgets.Util.ShowAboutUs(MessageClass.CompanyName, MessageClass.ProductName, MessageClass.ProductVersion, MessageClass.ProductWebsite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // After a completed run the three .lnf working files beside the executable are
                // deleted, and closing goes ahead without a prompt.
                if (this.m_bIsCompleted == true)
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                    {
                        File.Delete(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf"));
                    }

                    if (File.Exists(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf")))
                    {
                        File.Delete(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf"));
                    }

                    if (File.Exists(Path.Combine(Application.StartupPath, "FilterData.lnf")))
                    {
                        File.Delete(Path.Combine(Application.StartupPath, "FilterData.lnf"));
                    }
                }

                else if (this.m_bIsCancel == true)
                {
                    // On cancel, every process the system lists whose name starts with the given
                    // prefix is killed; the match uses the name only, so any instance with that
                    // prefix is stopped.
                    Process[] processes = System.Diagnostics.Process.GetProcesses();
                    
                    foreach (Process prs in processes)
                    {
                        if (prs.ProcessName.StartsWith("OutlookToCloud"))                            
                        {
                            prs.Kill();
                        }
                    }
                }

                else if (this.m_bIsExeption == true)
                {
                    // The alert only informs the user; the return leaves e.Cancel false, so the
                    // form still closes, and it also skips the homepage redirect at the end.
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName,
                    MessageClass.Caption, "Your application is closing.",
                    PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    return;
                }

                else
                {
                    if (this.m_bIsCompleted == false)
                    {
                        // Answering No sets e.Cancel so the form stays open, and the return skips
                        // the file cleanup and the redirect.
                        if (PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName,
                            MessageClass.ProductName, "Are you sure, you like to close this application ?",
                            PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.QUESTION) == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            // On Yes the same three .lnf files are deleted, and so is
                            // Migration.xml, the file the constructor checks for at the next
                            // start.
                            if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                            {
                                File.Delete(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf"));
                            }
                            if (File.Exists(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf")))
                            {
                                File.Delete(Path.Combine(Application.StartupPath, "MaintainDominoData.lnf"));
                            }

                            if (File.Exists(Path.Combine(Application.StartupPath, "FilterData.lnf")))
                            {
                                File.Delete(Path.Combine(Application.StartupPath, "FilterData.lnf"));
                            }
                            if (File.Exists(Path.Combine(Application.StartupPath, "Migration.xml")))
                            {
                                File.Delete(Path.Combine(Application.StartupPath, "Migration.xml"));
                            }

                        }
                    }
                    else
                    {
                        return;
                    }
                }

            }
            catch (Exception exp)
            {
                m_objLogFile.Error("MainForm Class -> MainForm_FormClosing() :: " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
            // Demo copies open the vendor homepage after any close that was not stopped by an
            // earlier return, including when the cleanup above threw and was logged.
            if (!Util.IsFullVersion())
            {
                Util.RedirectToQuarenorHomepage("http://www.quarenor.com/");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file beside the program, whatever the working directory.
            System.Windows.Forms.Help.ShowHelp(this, Path.Combine(Application.StartupPath, "Help.chm"), System.Windows.Forms.HelpNavigator.Index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void activateProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrinoVex.Gadgets.Util.ActivateProduct(MessageClass.CompanyName, MessageClass.ProductName);
            // The bulk-migration control may not exist yet, so it is only touched when
            // ObjectHolder holds one.
            if (ObjectHolder.obj_bulkMigrationUsrCntrl != null)
            {
                if (PrinoVex.Gadgets.Util.IsFullVersion())
                {
                    // Add Folder is re-enabled only when activation succeeded and the grid area is
                    // already enabled, so activating does not unlock a grid that is disabled.
                    if (ObjectHolder.obj_bulkMigrationUsrCntrl.tableLayout_NsfGrid.Enabled == true)
                    {
                        ObjectHolder.obj_bulkMigrationUsrCntrl.AddFolder_btn.Enabled = true;
                    }
                }
            }

            // The title changes to the full-version text only if the licence check passes after
            // activation; after a failed attempt the demo title stays.
            if (PrinoVex.Gadgets.Util.IsFullVersion())
            {
                this.Text = MessageClass.strAppTitle + " - Full Version";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void preRequisiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the prerequisite check on demand from the menu, with false as the checkOnce
            // argument.
            checkPrerequisite(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void picHeader_Click(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pnlMainBody_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Standard designer disposal: the components container is disposed only on an explicit
        /// Dispose, not from the finalizer path, before the base Form releases its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    ///  Used for thread parameter passing
    /// </summary>
    class ThreadData
    {
        #region Data Members

        public String NSFPath;
        public String NSFPassword;
        /// <summary>
        /// Carries the index of the worker that receives this object, alongside the NSF file path,
        /// its password and the mailbox name.
        /// </summary>
        public int ThreadIndex;
        public string MailboxName;
        #endregion
    }

    /// <summary>
    /// A new FilterClass has all four item categories switched on and every interval and exclusion
    /// flag off, since bool fields default to false.
    /// </summary>
    class FilterClass
    {
        public bool MailCategory = true;
        public bool ContactsCategory = true;
        public bool CalenderCategory = true;
        public bool ToDoCategory = true;
        public bool MailInterval;
        public bool CalenderInterval;
        public bool ToDoInterval;
        public bool ExcludeSentItems;
        public bool ExcludeDeletedItems;
    }
}
