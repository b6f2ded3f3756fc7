/*
 * Runs the wizard step where the user sets a Google Apps domain, lists NSF or PST files in
 * NSfGridView with a mailbox name and password for each, and then continues. The three-argument
 * constructors either start empty and read an encrypted domain from the .config file, or restore
 * an earlier session from MaintainBulkData.lnf with BinaryFormatter. The Validate button checks
 * the domain by ping, falling back to an HTTP request, and then unlocks the grid. Add File(s) and
 * Add Folder put rows in the grid and paths in the static selectedNSF and selectedPST
 * dictionaries, which outlive any one instance. Next signs each row in to the Google contacts
 * service, splits the rows into m_objSelNsfDataTable and m_objInavalidDataTable, writes
 * Migration.xml and MaintainBulkData.lnf, and swaps a FilterUsrCntrl into the main form's panel.
 */
using System;
using System.IO;

using System.Data;
using System.Drawing;
using System.Collections;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;
using System.Collections.Specialized;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using log4net;


namespace LotusToCloud
{
    public partial class BulkMigrationUsrCntrl : UserControl
    {
        #region Variables
        /// <summary>
        /// Clears bit 0x02000000 from the window style the control is created with, so the
        /// control's own painting is not clipped out of the areas its child controls cover. The
        /// double-buffering styles set in the constructor go with this to keep the repaint from
        /// flickering.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters so every other style bit stays as the base class
                // sets it, and only the one bit below changes.
                CreateParams cp = base.CreateParams;
                cp.Style &= (~0x02000000);  // Turn off WS_CLIPCHILDREN
                return cp;
            }
        }
        public delegate void UpdateDataGridControlDel(DataTable NSFTable);
        public delegate void AddInitialRowDelegate(string AddInitialRow);

        /// <summary>
        /// Host form whose pnlMainBody is emptied and refilled when Next or Previous moves to
        /// another step, and which Cancel closes.
        /// </summary>
        private MainForm m_objMainForm = null;

        /// <summary>
        /// Number of grid rows that failed the Google sign-in in the last ValidateEachUser run.
        /// That method resets it to zero first, and the Next handler reads it to decide whether to
        /// offer re-entry.
        /// </summary>
        private int cnt_invalidRow = 0;
        private int m_iDemoPstCnt = 0;

        /// <summary>
        /// Passed on to FilterUsrCntrl and OptionUsrControls and written into the saved session, so
        /// a restored control gets it back from the file, not from a parameter.
        /// </summary>
        private bool m_bIsDemoVersion = false;

        bool m_bIsSpecialChar = false;
        private bool m_bIsDuplicate;
        bool IsInvalidChar = false;
        /// <summary>
        /// Set after the first time the select-all box copies the first row's password to the other
        /// rows. Later checked clicks take the second branch and copy again.
        /// </summary>
        bool IsPasswordSet = false;
        /// <summary>
        /// Second result of checkMailBoxNames: true when any row's password cell is empty or not a
        /// string. It is only meaningful right after that call.
        /// </summary>
        bool f_bIsPasswordEmpty = false;
        /// <summary>
        /// While true, Next clears m_objSelNsfDataTable before validating, so clicking Next again
        /// does not add the same rows twice. It becomes false once failed rows are offered for
        /// re-entry, so the rows that already signed in are kept and the re-entered ones are added
        /// to them.
        /// </summary>
        bool IsFirstTime = true;
        /// <summary>
        /// Set by the Validate button from CheckDomain, reset by the change-domain link, and forced
        /// true by Next when the domain text equals the one restored from the saved session.
        /// </summary>
        bool IsValidDomain = false;
        /// <summary>
        /// bool IsPreviousSelected added to check if bulkmigration input selection screen is selected with data in the session
        /// or after a fresh select
        /// </summary>
        private bool IsPreviousSelected = false;


        /// <summary>
        /// string to hold the option selected.
        /// </summary>
        string m_strOptionSelected;
        public static string m_FileName;
        /// <summary>
        /// Rows whose sign-in succeeded, with the columns NSF Name, Mailbox Name and Password in
        /// the same order as grid columns 0 to 2. It feeds Migration.xml, the saved session and
        /// FilterUsrCntrl.
        /// </summary>
        public DataTable m_objSelNsfDataTable;
        /// <summary>
        /// Rows whose sign-in failed in the last validation pass, with the same three columns. Next
        /// lists them again when the user chooses to re-enter.
        /// </summary>
        public DataTable m_objInavalidDataTable;
        /// <summary>
        /// Full address (mailbox@domain) of the last row that ValidateEachUser tried to sign in. It
        /// is static, so it is shared by every instance.
        /// </summary>
        public static string m_UserEmail;

        /// <summary>
        /// Counts calls to CheckDomain over the life of this instance.
        /// </summary>
        int checkcount;
        /// <summary> 
        /// To create the xml file
        /// </summary>
        private XmlTextWriter objManifestWriter;

        /// <summary>
        /// static lists of the selected NSF and PST files.
        /// </summary>
        public static ListDictionary selectedNSF = new ListDictionary();
        /// <summary>
        /// Key is the full file path and value is the file name without extension.
        /// ListDictionary.Add throws on a key that is already present, which is why the add
        /// handlers test Contains first. Because both dictionaries are static, selections survive
        /// moving to another step and back.
        /// </summary>
        public static ListDictionary selectedPST = new ListDictionary();

        ArrayList allPassword = new ArrayList();

        private string password = "";
        /// <summary>
        /// Domain read from the restored session. Next compares the current text with it to treat
        /// an unchanged domain as already validated.
        /// </summary>
        private string PreviousDomainValue = "";
        private bool IsPreviousButtonNotSelected = true;
        /// <summary>
        /// Value of the SpeedLog app setting, read on every Load into this static field.
        /// </summary>
        public static string m_SpeedLog;
        public ExportFilterOptions ExportFilter;
        /// <summary>
        /// Shared log4net logger. Every catch block in this class writes the message and stack
        /// trace through it as two entries.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("BulkMigrationCntrl");
        System.Windows.Forms.TextBox[] txtPassword = new System.Windows.Forms.TextBox[1000];
        /// <summary>
        /// Suggestion list for the domain textbox. Load fills it from the CachedDOMAIN file, and a
        /// successful validation adds the new domain to both the list and the file.
        /// </summary>
        private AutoCompleteStringCollection namesCollection;
        #endregion Variables

        #region Constructor

        /// <summary>
        /// Calls no InitializeComponent, so no designer control exists on an instance built this
        /// way. It only sets the first-time flag.
        /// </summary>
        public BulkMigrationUsrCntrl()
        {
            IsFirstTime = true;
        }

        /// <summary>
        /// Fresh-start constructor: builds the controls, creates the two empty tables and loads the
        /// saved domain from the application's .config file.
        /// </summary>
        public BulkMigrationUsrCntrl(MainForm p_objMainForm, bool p_bIsDemo, string p_strOptionSelected)
        {
            IsFirstTime = true;

            // Has to run before any line below touches a control, because every designer field is
            // null until it does.
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together make the control paint
            // everything in one buffered WM_PAINT pass. UpdateStyles applies the new styles to the
            // window that already exists.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            // The header keeps its designer text for any other option string.
            if (p_strOptionSelected == "NsfToGoogleApps")
            {
                this.lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Lotus Notes to Google Apps.";

            }
            this.m_objMainForm = p_objMainForm;

            m_bIsDemoVersion = p_bIsDemo;
            // Loads log4net settings from the application's configuration so the static logger
            // writes where that configuration says.
            log4net.Config.XmlConfigurator.Configure();
            Remove_btn.Enabled = false;

            m_strOptionSelected = p_strOptionSelected;
            // Both tables get the same three string columns in grid order. ValidateEachUser and
            // createMigrationXmlFile read them by position (0 path, 1 mailbox, 2 password), so the
            // order must stay as it is.
            m_objSelNsfDataTable = new DataTable();
            NSfGridView.Columns[4].Visible = false;
            lbl_DomainValidate.Visible = false;
            pic_domainValidatin.Visible = false;
            pic_domainValidated.Visible = false;
            lbl_ValidUserCount.Visible = false;
            m_objSelNsfDataTable.Columns.Add("NSF Name", typeof(string));
            m_objSelNsfDataTable.Columns.Add("Mailbox Name", typeof(string));
            m_objSelNsfDataTable.Columns.Add("Password", typeof(string));

            m_objInavalidDataTable = new DataTable();
            m_objInavalidDataTable.Columns.Add("NSF Name", typeof(string));
            m_objInavalidDataTable.Columns.Add("Mailbox Name", typeof(string));
            m_objInavalidDataTable.Columns.Add("Password", typeof(string));
            // Only this constructor attaches the masking formatter. The restoring constructor
            // masks through CellPainting instead.
            NSfGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.NSfGridView_CellFormatting);

            // Read from the .config file itself: Mono's RefreshSection does not reload the domain
            // that the domain form saved in this run.
            string domain = System.Configuration.ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath).AppSettings.Settings["Releam"]?.Value;
            // An empty setting stops the constructor after the alert, leaving the domain box
            // empty. The tables and the grid are already set up at this point.
            if (domain == "")
            {
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Missing Google Apps domain name. Plese reinstall the application.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                return;
            }
            else
            {
                if (domain != "")
                {
                    string EncString = domain.ToString();
                    // The setting holds Base64 of the encrypted domain. Decrypt returns null on
                    // any failure, and assigning null to TextBox.Text leaves the box empty.
                    string domainname = Decrypt(EncString, true);
                    this.txtDomainName.Text = domainname;
                }
            }

        }
        /// <summary>
        /// Reverses the stored encryption: Base64-decodes the input, builds a Triple DES key from
        /// DomainNameValidationForm.key, decrypts in ECB mode with PKCS7 padding and reads the
        /// bytes as UTF-8. Any exception, such as bad Base64, a wrong key or bad padding, is logged
        /// and turns into null, so callers must handle null.
        /// </summary>
        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            try
            {
                // Throws FormatException when the text is not valid Base64, which ends in the
                // catch and a null result.
                byte[] toEncryptArray = Convert.FromBase64String(cipherString);
                AppSettingsReader settingsReader = new AppSettingsReader();
                // The same key must be used where the value was encrypted, or TransformFinalBlock
                // fails on the padding check and null is returned.
                string key = DomainNameValidationForm.key;


                // With hashing, the key is the 16-byte MD5 of the key's UTF-8 bytes, which Triple
                // DES takes as a two-key key. Without hashing, the raw UTF-8 bytes must already be
                // 16 or 24 bytes long, or setting Key throws and null is returned.
                if (useHashing)
                {
                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                // ECB with PKCS7 must match the settings used to encrypt. A different mode or
                // padding would give a padding error or wrong text.
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateDecryptor();
                // Decrypts the whole buffer in one call and strips the PKCS7 padding, so
                // resultArray holds only the plain text bytes.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();

                // Turns the bytes into the domain text, for example the bytes of "example.com"
                // back into that string.
                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception ex)
            {
                // A failure is logged and null is returned instead of rethrowing, so the
                // constructor never fails on a bad setting.
                m_objLogFile.Error("BulkMigrationCntrl class -> Decrypt() : " + ex.Message);

                m_objLogFile.Error("BulkMigrationCntrl class -> Decrypt() : " + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// feed the strings stored in CacheURL file to AutoCompleteStringCollection() to list all user's url in drop-down
        /// </summary>
        /// <param name="namesCollection">object of AutoCompleteStringCollection which stores the cached urls</param>
        private void getCachedUrl(AutoCompleteStringCollection namesCollection)
        {
            // Adds every line of the CachedDOMAIN file next to the executable to the given
            // collection, skipping lines already present. A missing file adds nothing, and a read
            // error is logged while the lines read so far stay in the collection.
            try
            {
                // The file only exists after at least one domain has been validated and cached.
                if (File.Exists(Application.StartupPath + "\\CachedDOMAIN"))
                {
                    string Line;
                    using (StreamReader sr = new StreamReader(Application.StartupPath + "\\CachedDOMAIN", true))
                    {
                        // Peek returns -1 at the end of the stream, so the loop reads one line per
                        // pass until the file is used up.
                        while (sr.Peek() >= 0)
                        {
                            Line = sr.ReadLine();
                            // Avoids duplicate suggestions when the file holds the same domain
                            // more than once.
                            if (!namesCollection.Contains(Line))
                            {
                                namesCollection.Add(Line);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationCntrl class -> getCachedUrl() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationCntrl class -> getCachedUrl() : " + ex.StackTrace);
            }

        }
        /// <summary>
        /// Appends one domain as a new line to CachedDOMAIN. Append mode creates the file on first
        /// use. The caller only passes domains not yet in the suggestion list, so lines loaded this
        /// session are not written again.
        /// </summary>
        private void catchedValidUrl(string url)
        {
            try
            {
                // Opening or writing can fail, for example on a read-only install folder. The
                // catch only logs, so validation still succeeds without the cache entry.
                StreamWriter writer = new StreamWriter(Application.StartupPath + "\\CachedDOMAIN", true);
                writer.WriteLine(url);
                writer.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationCntrl class -> catchedValidUrl() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationCntrl class -> catchedValidUrl() : " + ex.StackTrace);
            }

        }

        #region NSfGridView_CellFormatting
        /*
         * <summary>In this event we mask the password column (gridRow.Cells[2]) with *;
         * the actual value is kept in the row's Tag.
         * </summary>
         * 
         */
        private void NSfGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Masks the password column for display: column 2 shows one asterisk per character,
            // while the cell keeps its real value. For example "pass12" is shown as "******". The
            // real text is also copied to the row's Tag every time the cell is formatted.
            try
            {
                // Column 2 is the Password column. Null values are skipped, so a row with no
                // password shows an empty cell.
                if ((e.ColumnIndex == 2) && (e.Value != null))
                {
                    //stores the password in row's tag for further actions
                    NSfGridView.Rows[e.RowIndex].Tag = e.Value;
                    // Only the displayed value changes. Cells[2].Value still holds the real
                    // password that ValidateEachUser and the select-all box read.
                    e.Value = new string('*', e.Value.ToString().Length);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationCntrl class -> NSfGridView_CellFormatting() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationCntrl class -> NSfGridView_CellFormatting() : " + ex.StackTrace);
            }
        }
        #endregion
        /// <summary>
        /// Restores an earlier session from MaintainBulkData.lnf: the demo flag, the valid and
        /// invalid tables and the domain. It then refills the grid from the valid table and puts
        /// each path back into selectedNSF. Any failure is logged and leaves the control as far as
        /// it got.
        /// </summary>
        public BulkMigrationUsrCntrl(MainForm p_objMainForm, string p_strOptionSelected, bool m_IsPreviousNotButtonSelected)
        {
            IsFirstTime = true;
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Load runs after this constructor and sets ActiveControl to AddNsf_btn, which takes
            // over from this line.
            this.ActiveControl = txtDomainName;
            this.IsPreviousButtonNotSelected = m_IsPreviousNotButtonSelected;

            this.lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Google Apps.";

            try
            {

                this.m_objMainForm = p_objMainForm;
                m_strOptionSelected = p_strOptionSelected;

                SerializeBulkMigrationClass objDeserClass = null;
                System.IO.Stream objFileStreamIn = null;
                // The session file sits in the executable's folder and is written by the Next
                // handler.
                if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                {
                    objFileStreamIn = System.IO.File.Open(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "MaintainBulkData.lnf"), System.IO.FileMode.Open);
                }
                BinaryFormatter objBinaryFormatter = new BinaryFormatter();
                // BinaryFormatter rebuilds the SerializeBulkMigrationClass object written by Next,
                // including its DataTables and ListDictionary.
                objDeserClass = ((SerializeBulkMigrationClass)objBinaryFormatter.Deserialize(objFileStreamIn));
                objFileStreamIn.Close();
                m_bIsDemoVersion = objDeserClass.b_isDemoVer;
                m_objSelNsfDataTable = null;

                m_objInavalidDataTable = null;

                // Remembered so Next can treat the same domain as already validated.
                PreviousDomainValue = objDeserClass.DomainName;

                // The deserialized tables replace the instance fields. No new DataTable objects
                // are built in this constructor.
                m_objSelNsfDataTable = objDeserClass.objSelNsfDataTable;

                m_objInavalidDataTable = objDeserClass.objInavalidDataTable;

                NSfGridView.Rows.Clear();

                // Every restored row goes back into the grid so the user sees the earlier
                // selection.
                foreach (DataRow dr in m_objSelNsfDataTable.Rows)
                {
                    // Three values fill the path, mailbox and password columns. Validity and
                    // status stay empty.
                    this.NSfGridView.Rows.Add(dr[0].ToString(), dr[1].ToString(), dr[2].ToString());
                    // selectedNSF is static and may still hold the path from before, and Add would
                    // throw on a key that is already present.
                    if (!selectedNSF.Contains(dr[0].ToString()))
                    {
                        selectedNSF.Add(dr[0].ToString(), System.IO.Path.GetFileNameWithoutExtension(dr[0].ToString()));

                    }
                    this.NSfGridView.CellPainting += new DataGridViewCellPaintingEventHandler(this.NSfGridView_CellPainting);
                }
                // Puts the saved domain back in the text box, so it equals PreviousDomainValue
                // until the user edits it.
                txtDomainName.Text = objDeserClass.DomainName;
            }
            catch (Exception ex)
            {
                // Any read or cast failure ends up here, logged under the Next_btn_Click tag.
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> BulkMigrationUsrCntrl() [Next_btn_Click]: " + ex.Message);

                m_objLogFile.Error("BulkMigrationUsrCntrl class -> BulkMigrationUsrCntrl() [Next_btn_Click]: " + ex.StackTrace);
            }
        }
        #endregion

        #region EVENT HANDLER
        #region Export to PST_btn_Click
        /// <summary>
        /// Handles Next. It runs the checks in order (connection, files selected, mailbox names,
        /// passwords, domain, file extensions), signs each row in, and then offers re-entry for
        /// failures or moves on. Every early return hides the connecting indicator and puts the
        /// cursor back.
        /// </summary>
        private void ExportToPst_btn_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor stays until one of the returns resets it, or until the step
                // hands over to FilterUsrCntrl.
                this.Cursor = Cursors.WaitCursor;
                if (!CheckInternetConnection())
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please check your Internet Connection.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Shows the connecting message and spinner while the sign-ins below block the UI
                // thread.
                lblConnectionStatus.Visible = true;
                pic_connecting.Visible = true;

                // An unchanged restored domain counts as valid without pressing Validate again.
                if (this.txtDomainName.Text == PreviousDomainValue)
                {
                    IsValidDomain = true;
                }

                
                #region Validation of NSF,mail names and password

                // The dictionaries are static, so their counts cover files added in earlier visits
                // to this step that are still listed.
                if (selectedNSF.Count == 0 && selectedPST.Count == 0)
                {
                    // atleast one nsf need to be selected.
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please select File(s) to proceed further. ", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    lblConnectionStatus.Visible = false;
                    pic_connecting.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }

                // checkMailBoxNames also sets f_bIsPasswordEmpty, so it must run before the
                // password check below reads that flag.
                bool bIsMailboxNameEmpty = checkMailBoxNames();

                if (bIsMailboxNameEmpty)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter the User Name and Password for each file.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    lblConnectionStatus.Visible = false;
                    pic_connecting.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Reached only when every mailbox name is present, so this message is about
                // passwords alone.
                if (f_bIsPasswordEmpty)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter the Password in the table corresponding to each User Name.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    lblConnectionStatus.Visible = false;
                    pic_connecting.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }



                // Checked after the file checks. An empty domain would give addresses like
                // "sales@" that cannot sign in.
                if (this.txtDomainName.Text == "")
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter Domain name.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    lblConnectionStatus.Visible = false;
                    pic_connecting.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }

                #endregion

                #region NSF File Extension Validation

                string sNsfFile = "";
                // Checks the rows already in the valid table, from the restored session or from an
                // earlier pass, against the option chosen on the options screen. The comparison is
                // lower-cased, so ".NSF" passes. The first wrong file stops the handler.
                foreach (DataRow dr in m_objSelNsfDataTable.Rows)
                {
                    sNsfFile = dr[0].ToString();
                    // Uses the static option on OptionUsrControls, not this instance's
                    // m_strOptionSelected. Any other option string skips the extension check.
                    if (OptionUsrControls.m_strOptionSelected == "NsfToGoogleApps")
                    {
                        if (Path.GetExtension(sNsfFile).ToLower() != ".nsf")
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Invalid NSF File " + Path.GetFileName(sNsfFile), PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                            lblConnectionStatus.Visible = false;
                            pic_connecting.Visible = false;
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                   else if (OptionUsrControls.m_strOptionSelected == "OutlookToGoogleApps")
                    {
                        if (Path.GetExtension(sNsfFile).ToLower() != ".pst")
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Invalid PST File " + Path.GetFileName(sNsfFile), PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                            lblConnectionStatus.Visible = false;
                            pic_connecting.Visible = false;
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }
                #endregion

                #region first time
                // On the first pass the table is rebuilt from the grid by ValidateEachUser. After
                // re-entry it keeps the rows that already passed. Example: 3 files with 1 failure
                // give 2 valid rows; after the user re-enters that one correctly, the next pass
                // adds it and the table holds 3.
                if (IsFirstTime)
                {
                    this.m_objSelNsfDataTable.Rows.Clear();
                }
                #endregion

                // Fills the valid and invalid tables from the grid and sets cnt_invalidRow. Each
                // row costs one or two network calls.
                ValidateEachUser();

                #region rebind nsf to valid nsf

                // Some rows failed. The user either re-enters those rows or goes on with the rows
                // that passed.
                if (cnt_invalidRow > 0)
                {
                    if (PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "There are some file(s) with invalid credential do you want to re-enter ?", PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.QUESTION) == DialogResult.Yes)
                    {
                        lblConnectionStatus.Visible = false;
                        pic_connecting.Visible = false;
                        IsFirstTime = false;
                        // Column 4 is the Status image column, hidden until failed rows are listed
                        // again.
                        NSfGridView.Columns[4].Visible = true;
                        NSfGridView.Rows.Clear();
                        foreach (DataRow dr in m_objInavalidDataTable.Rows)
                        {
                            // Failed rows come back with an empty password so it has to be typed
                            // again, "Invalid" in the Validity column and the error image.
                            this.NSfGridView.Rows.Add(dr[0].ToString(), dr[1].ToString(), "", "Invalid", Image.FromFile(Path.Combine(Application.StartupPath, "Images", "Error.png")));
                        }

                        // Cleared so the next pass lists only failures from that pass, not older
                        // ones again.
                        this.m_objInavalidDataTable.Rows.Clear();
                        if (OptionUsrControls.m_strOptionSelected == "NsfToGoogleApps")
                        {
                            // Counts the rows already signed in, for example "2  NSF Files has
                            // been added successfully."
                            lbl_ValidUserCount.Text = this.m_objSelNsfDataTable.Rows.Count.ToString() + "  NSF Files has been added successfully.";
                            lbl_ValidUserCount.Visible = true;
                        }
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    else
                    {
                        // Declining with no valid row leaves nothing to migrate, so the handler
                        // stays on this step. Declining with at least one valid row carries on
                        // with only those rows, and the invalid table is saved as it is.
                        if (m_objSelNsfDataTable.Rows.Count == 0)
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "None of user selected. Please validate atleast one user to proceed further.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                            m_objInavalidDataTable.Rows.Clear();
                            lblConnectionStatus.Visible = false;
                            pic_connecting.Visible = false;
                            this.Cursor = Cursors.Default;
                            return;
                        }

                    }
                }
                #endregion

                #region Updation of helper panel

                // Points the help panel at the filter step's help for the chosen option.
                if (m_strOptionSelected == "NsfToGoogleApps")
                {
                    ObjectHolder.obj_MainForm.cheatSheet.UpdateHelpPanel(Application.StartupPath + "\\XML\\ApplyFilters.xml");
                }
                else if (m_strOptionSelected == "OutlookToGoogleApps")
                {
                    ObjectHolder.obj_MainForm.cheatSheet.UpdateHelpPanel(Application.StartupPath + "\\XML\\ApplyFiltersForOutlook.xml");
                }


                #endregion

                #region Xml write

                // Writes Migration.xml from the valid table before the session is saved and the
                // next step is shown.
                createMigrationXmlFile();

                #endregion

                #region serialization


                // Saves what the restoring constructor reads back: the demo flag, the valid and
                // invalid tables, the domain and the file list of the chosen option.
                SerializeBulkMigrationClass objSerClass = new SerializeBulkMigrationClass();
                objSerClass.b_isDemoVer = m_bIsDemoVersion;
                objSerClass.objSelNsfDataTable = this.m_objSelNsfDataTable;
                // Reads the option from FilterUsrCntrl's static field. Any other value leaves
                // objLstOfNsf unset.
                if ("NsfToGoogleApps" == FilterUsrCntrl.m_strOptionSelected)
                {
                    objSerClass.objLstOfNsf = selectedNSF;
                }
                else if ("OutlookToGoogleApps" == FilterUsrCntrl.m_strOptionSelected)
                {
                    objSerClass.objLstOfNsf = selectedPST;
                }
                // Saved as typed, so the restoring constructor later sees it as
                // PreviousDomainValue.
                objSerClass.DomainName = this.txtDomainName.Text;
                objSerClass.objInavalidDataTable = this.m_objInavalidDataTable;

                // Any earlier session file is deleted so the new one holds only this run's data.
                if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                {
                    File.Delete(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf"));
                }
                System.IO.Stream objFileStreamOut = System.IO.File.Open(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "MaintainBulkData.lnf"), System.IO.FileMode.Create);
                    BinaryFormatter objBinaryFormatter = new BinaryFormatter();
                    objBinaryFormatter.Serialize(objFileStreamOut, objSerClass);
                    objFileStreamOut.Close();

                #endregion
                // Makes this control and the domain reachable through ObjectHolder once the panel
                // no longer shows them.
                ObjectHolder.obj_bulkMigrationUsrCntrl = this;
                ObjectHolder.DomainName = this.txtDomainName.Text;
                // The next step gets only the rows that signed in, together with the demo flag,
                // the option, the host form and the domain.
                FilterUsrCntrl filter = new FilterUsrCntrl(m_objSelNsfDataTable,
                                                                 m_bIsDemoVersion,
                                                                 m_strOptionSelected
                                                                ,m_objMainForm, txtDomainName.Text);
                
                this.Cursor = Cursors.Default;
                // Swaps this control out of the main panel and shows the filter step filling it.
                m_objMainForm.pnlMainBody.Controls.Clear();
                filter.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Add(filter);
                
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> ExportToPst_btn_Click() [Next_btn_Click]: " + ex.Message);

                m_objLogFile.Error("BulkMigrationUsrCntrl class -> ExportToPst_btn_Click() [Next_btn_Click]: " + ex.StackTrace);
            }
        }

        #region ValidateEachUser

        /// <summary>
        /// Tries a Google sign-in for every grid row as mailbox@domain, using the password in
        /// column 2. Rows that sign in and can read their contacts feed go to m_objSelNsfDataTable.
        /// Any exception in that attempt sends the row to m_objInavalidDataTable and adds one to
        /// cnt_invalidRow.
        /// </summary>
        private void ValidateEachUser()
        {
            try
            {
                // Reset first, so the count covers only this pass.
                cnt_invalidRow = 0;


                // Walks the grid, not the tables, so the values checked are whatever the user has
                // typed now.
                foreach (DataGridViewRow objGridViewRw in NSfGridView.Rows)
                {
                    // A null Validity cell becomes an empty string, so later reads of column 3 see
                    // text.
                    if (objGridViewRw.Cells[3].Value == null)
                    {
                        objGridViewRw.Cells[3].Value = "";
                    }

                    string UserCrdentials = null;

                    try
                    {
                        UserCrdentials = (objGridViewRw.Cells[1].Value.ToString().Trim() + "@" + txtDomainName.Text.Trim()).Trim();
                        m_UserEmail = UserCrdentials;
                        ContactsService service = new ContactsService("");
                        // The password is read from the cell value, not the masked display, and
                        // trimmed.
                        service.setUserCredentials(UserCrdentials, objGridViewRw.Cells[2].Value.ToString().Trim());
                        // Asks the service for an auth token. Wrong credentials or an unknown
                        // account throw here, which marks the row as invalid.
                        string token = service.QueryAuthenticationToken();
                        UserCrdentials = null;
                        ContactsService tokenService = new ContactsService("");

                        tokenService.SetAuthenticationToken(token);

                        // A second service that uses only the token queries the signed-in user's
                        // own contacts feed ("default"). The row counts as valid only if this read
                        // also works.
                        Uri contactsUri = ContactsQuery.CreateContactsUri("default");
                        tokenService.Query(new ContactsQuery(contactsUri));

                        // Stores trimmed path, mailbox and password in the valid table, in the
                        // column order the table was built with.
                        m_objSelNsfDataTable.Rows.Add(new object[] { objGridViewRw.Cells[0].Value.ToString().Trim(), objGridViewRw.Cells[1].Value.ToString().Trim(), objGridViewRw.Cells[2].Value.ToString().Trim() });

                    }
                    catch (Exception)
                    {
                        // The same three values go to the invalid table so Next can list them
                        // again for re-entry.
                        m_objInavalidDataTable.Rows.Add(objGridViewRw.Cells[0].Value.ToString().Trim(), objGridViewRw.Cells[1].Value.ToString().Trim(), objGridViewRw.Cells[2].Value.ToString().Trim());
                        cnt_invalidRow++;
                    }
                }
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationCntrl class -> ValidateEachUser() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationCntrl class -> ValidateEachUser() : " + ex.StackTrace);
            }
        }


        #endregion

        #endregion

        #region ValidateCellContents !!UnUsed Method

        private bool ValidateCellContents(DataGridViewRow objGridViewRw)
        {
            try
            {

                if (string.IsNullOrEmpty(objGridViewRw.Cells[1].Value.ToString()) || string.IsNullOrEmpty(objGridViewRw.Cells[2].Value.ToString()))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Field can't be empty . ", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return false;
                }
                bool bResult = CheckOtherInavlidCharacters(objGridViewRw.Cells[1].Value.ToString().Trim());
                bResult = CheckOtherInavlidCharacters(objGridViewRw.Cells[2].Value.ToString().Trim());
                if (bResult == false)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter only alphabets from {A to Z} or {a to z} .", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return bResult;
                }

                char[] invalidFileChars = System.IO.Path.GetInvalidFileNameChars();
                foreach (Char invalidChar in invalidFileChars)
                {
                    if (objGridViewRw.Cells[1].Value.ToString().Contains(invalidChar.ToString()) || objGridViewRw.Cells[2].Value.ToString().Contains(invalidChar.ToString()))
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter only alphabets from {A to Z} or {a to z}.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        return false;
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> ValidateCellContents() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> ValidateCellContents() : " + ex.StackTrace);
                return false;
            }
        }
        #endregion

        #region CheckOtherInavlidCharacters

        /// <summary>
        /// Returns false when the text contains any of the listed characters and true otherwise.
        /// For example "sales" gives true and "sales.team" gives false because of the dot. A null
        /// argument throws inside the try, is logged and gives false.
        /// </summary>
        private static bool CheckOtherInavlidCharacters(string EntryValue)
        {
            try
            {
                // Space, dot, hyphen, '@' and most punctuation are rejected. Letters, digits and
                // characters not in the list, such as '_' or '+', pass.
                if ((EntryValue.Contains(" ") || EntryValue.Contains("<") || EntryValue.Contains(">")
                || EntryValue.Contains("@") || EntryValue.Contains("#") || EntryValue.Contains("$")
                || EntryValue.Contains("%") || EntryValue.Contains("&") || EntryValue.Contains("*")
                || EntryValue.Contains("(") || EntryValue.Contains(")") || EntryValue.Contains("-")
                || EntryValue.Contains("^") || EntryValue.Contains("/") || EntryValue.Contains("\\")
                || EntryValue.Contains("`") || EntryValue.Contains("~") || EntryValue.Contains(",")
                || EntryValue.Contains(".") || EntryValue.Contains("[") || EntryValue.Contains("]")
                || EntryValue.Contains("{") || EntryValue.Contains("}") || EntryValue.Contains(";")))
                  
                {
                    return false;
                }
                // Also returned for an empty string, since it contains none of the characters.
                return true;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> CheckOtherInavlidCharacters() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> CheckOtherInavlidCharacters() : " + ex.StackTrace);
                return false;
            }

        }

        #endregion

        #region CheckInavlidCharactersInDomainName

        /// <summary>
        /// Checks a domain name: false when it contains any listed character or starts or ends with
        /// a hyphen, true otherwise. Dots and inner hyphens are allowed, so "example.com" and
        /// "my-site.com" pass while "my_site.com" and "-example.com" fail. An empty string passes
        /// here, so the caller checks for empty text on its own.
        /// </summary>
        private static bool CheckInavlidCharactersInDomainName(string EntryValue)
        {
            try
            {
                // Unlike the mailbox check, '_' is rejected here and '.' and '-' are allowed,
                // since domains use them.
                if ((EntryValue.Contains(" ") || EntryValue.Contains("<") || EntryValue.Contains(">")
                    || EntryValue.Contains("@") || EntryValue.Contains("#") || EntryValue.Contains("$")
                    || EntryValue.Contains("%") || EntryValue.Contains("&") || EntryValue.Contains("*")
                    || EntryValue.Contains("(") || EntryValue.Contains(")") || EntryValue.Contains("_")
                    || EntryValue.Contains("^") || EntryValue.Contains("/") || EntryValue.Contains("\\")
                    || EntryValue.Contains("`") || EntryValue.Contains("~") || EntryValue.Contains(",")
                    || EntryValue.Contains("[") || EntryValue.Contains("]") || EntryValue.Contains("{") || EntryValue.Contains("}") || EntryValue.Contains("+") || EntryValue.Contains("=") || EntryValue.Contains("!") || EntryValue.Contains("\"") || EntryValue.Contains("?") || EntryValue.Contains("£") || EntryValue.Contains("ç") || EntryValue.Contains("°") || EntryValue.Contains("§") || EntryValue.Contains(":") || EntryValue.Contains(";")))
                     {
                        return false;
                    }

                    // Checked only after the character scan passed.
                    if (EntryValue.StartsWith("-"))
                    {
                        return false;
                    }

                    if (EntryValue.EndsWith("-"))
                    {
                        return false;
                    }

                    // Reached for text made only of letters, digits, dots, inner hyphens or
                    // unlisted characters, including the empty string.
                    return true;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> CheckInavlidCharactersInDomainName() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> CheckInavlidCharactersInDomainName() : " + ex.StackTrace);
                return false;
            }

        }

        #endregion

        #region checkMailBoxNames

        /// <summary>
        /// Scans every grid row. It returns true when any mailbox cell is empty or not a string,
        /// and sets f_bIsPasswordEmpty when any password cell is. Both results are "any row" flags,
        /// so one empty cell is enough. An exception during the scan is logged and also returns
        /// true.
        /// </summary>
        private bool checkMailBoxNames()
        {
            bool bResult = false;
            try
            {
                string strMailboxName = null;
                string pwd = null;
                // Reset before the scan so a password emptiness found on an earlier call does not
                // carry over.
                f_bIsPasswordEmpty = false;
                foreach (DataGridViewRow objGridViewRw in NSfGridView.Rows)
                {

                    // The 'as' cast turns a non-string value into null, which then counts as
                    // empty.
                    strMailboxName = objGridViewRw.Cells[1].Value as string;
                    if (string.IsNullOrEmpty(strMailboxName))
                    {
                        bResult = true;
                    }

                    // Read from the cell value, not the masked display, so the asterisks are never
                    // mistaken for a password.
                    pwd = objGridViewRw.Cells[2].Value as string;
                    if (string.IsNullOrEmpty(pwd))
                    {
                        f_bIsPasswordEmpty = true;
                    }



                    // Calling ToString on a null mailbox cell throws. The catch then sets the
                    // result to true, which Next reports as a missing user name.
                    if (objGridViewRw.Cells[1].Value.ToString().Contains(" ") || objGridViewRw.Cells[1].Value.ToString().Contains("<") || objGridViewRw.Cells[1].Value.ToString().Contains(">")
                        || objGridViewRw.Cells[1].Value.ToString().Contains("@") || objGridViewRw.Cells[1].Value.ToString().Contains("#") || objGridViewRw.Cells[1].Value.ToString().Contains("$")
                        || objGridViewRw.Cells[1].Value.ToString().Contains("%") || objGridViewRw.Cells[1].Value.ToString().Contains("&") || objGridViewRw.Cells[1].Value.ToString().Contains("*")
                        || objGridViewRw.Cells[1].Value.ToString().Contains("(") || objGridViewRw.Cells[1].Value.ToString().Contains(")") || objGridViewRw.Cells[1].Value.ToString().Contains("-")
                        || objGridViewRw.Cells[1].Value.ToString().Contains("^") || objGridViewRw.Cells[1].Value.ToString().Contains("/") || objGridViewRw.Cells[1].Value.ToString().Contains("\\")
                        || objGridViewRw.Cells[1].Value.ToString().Contains("`") || objGridViewRw.Cells[1].Value.ToString().Contains("~") || objGridViewRw.Cells[1].Value.ToString().Contains(",")
                        || objGridViewRw.Cells[1].Value.ToString().Contains(".") || objGridViewRw.Cells[1].Value.ToString().Contains("[") || objGridViewRw.Cells[1].Value.ToString().Contains("]")
                        || objGridViewRw.Cells[1].Value.ToString().Contains("{") || objGridViewRw.Cells[1].Value.ToString().Contains("}") || objGridViewRw.Cells[1].Value.ToString().Contains(";"))
                    {
                        IsInvalidChar = true;
                    }

                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> checkMailBoxNames() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> checkMailBoxNames() : " + ex.StackTrace);
                // A failed scan is treated the same as a missing mailbox, so Next stops instead of
                // going on with unchecked rows.
                bResult = true;
            }
            return bResult;
        }
        #endregion

        #region AddNsf_btn_Click
        /// <summary>
        /// Opens the multi-select file dialog with the filter of the chosen option and adds every
        /// picked file not yet listed. Each new row gets the path, a mailbox name taken from the
        /// file name (for example C:\mail\sales.nsf becomes "sales"), an empty password and
        /// validity, and the error image in the hidden status column.
        /// </summary>
        private void AddNsf_btn_Click(object sender, EventArgs e)
        {
            try
            {
                openNsfFileDialog.Multiselect = true;
                #region DefaultSettings nsf file selection

                // Clears the name from the previous use so the dialog does not start with an old
                // selection.
                openNsfFileDialog.FileName = "";              

                #endregion

                // The option is read from OptionUsrControls' static field, which is set on the
                // options step.
                if (OptionUsrControls.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    openNsfFileDialog.DefaultExt = ".pst";
                    openNsfFileDialog.Filter = "PST Files (*.pst)|*.pst";
                    openNsfFileDialog.ShowDialog();
                    foreach (string SelFile in openNsfFileDialog.FileNames)
                    {
                        // The check uses the static PST dictionary, so a file added earlier is
                        // caught even after its row was restored from the session.
                        if (selectedPST.Contains(SelFile))
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Selected file is already added in the list.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        }
                        else
                        {
                            FileInfo fi = new FileInfo(SelFile);
                            // Five values fill columns 0 to 4: path, mailbox, password, validity
                            // and status image. The path is also the dictionary key added on the
                            // next line.
                            this.NSfGridView.Rows.Add(SelFile, System.IO.Path.GetFileNameWithoutExtension(SelFile), "", "", Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Error.png")));
                            selectedPST.Add(SelFile, System.IO.Path.GetFileNameWithoutExtension(SelFile));
                        }

                    }
                }
                else if (OptionUsrControls.m_strOptionSelected == "NsfToGoogleApps")
                {
                    openNsfFileDialog.DefaultExt = ".nsf";
                    openNsfFileDialog.Filter = "NSF Files (*.nsf)|*.nsf";
                    // For NSF a cancelled dialog returns at once without adding anything or
                    // enabling Remove.
                    if (openNsfFileDialog.ShowDialog(this) == DialogResult.Cancel)
                        {
                            return;
                        }
                    foreach (string SelFile in openNsfFileDialog.FileNames)
                    {
                        if (selectedNSF.Contains(SelFile))
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Selected file is already added in the list.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        }
                        else
                        {
                            FileInfo fi = new FileInfo(SelFile);
                            this.NSfGridView.Rows.Add(SelFile, System.IO.Path.GetFileNameWithoutExtension(SelFile), "", "", Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Error.png")));
                            selectedNSF.Add(SelFile, System.IO.Path.GetFileNameWithoutExtension(SelFile));
                        }

                    }
                }

                // After a pick there may be rows to remove.
                Remove_btn.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : AddNsf_btn_Click() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : AddNsf_btn_Click() : " + ex.StackTrace);
            }

        }
        #endregion

        #region AddFolder_btn_Click
        /// <summary>
        /// Adds every file with the chosen option's extension found in the picked folder and all of
        /// its subfolders. A file whose exact path is already in grid column 0 is skipped with an
        /// alert. New rows get the same defaults as in Add File(s) and are added to the matching
        /// static dictionary.
        /// </summary>
        private void AddFolder_btn_Click(object sender, EventArgs e)
        {
            try
            {
                NSFFolderBrowserDialog.ShowDialog();
                // An empty path means no folder was chosen, so nothing is added.
                if (NSFFolderBrowserDialog.SelectedPath == "")
                {
                    return;
                }

                string DirectoryName = NSFFolderBrowserDialog.SelectedPath;
                string[] arrFiles;                
                if (OptionUsrControls.m_strOptionSelected == "NsfToGoogleApps")
                {
                    // Any option other than NsfToGoogleApps searches for .pst files. The search is
                    // recursive, so a large tree can take a while on the UI thread.
                    arrFiles = Directory.GetFiles(DirectoryName, "*.nsf", SearchOption.AllDirectories);
                }
                else
                {
                    arrFiles = Directory.GetFiles(DirectoryName, "*.pst", SearchOption.AllDirectories);
                }
                bool IsItemAlreadyExists;
                foreach (string nsfItem in arrFiles)
                {
                    IsItemAlreadyExists = false;
                    // The duplicate test compares against the grid's path column, not the
                    // dictionaries, so it covers exactly what is listed now.
                    foreach (DataGridViewRow objGridViewRw in NSfGridView.Rows)
                    {
                        if (objGridViewRw.Cells[0].Value.ToString() == nsfItem)
                        {
                            IsItemAlreadyExists = true;
                        }
                    }
                    // Each duplicate raises its own alert, so a folder with many listed files
                    // shows many alerts.
                    if (IsItemAlreadyExists)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "File named \"" + nsfItem + "\" is already present in the list.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    }
                    else
                    {
                        FileInfo fi = new FileInfo(nsfItem);
                        // Adds the same five values as in Add File(s) and registers the path in
                        // the dictionary of the current option.
                        this.NSfGridView.Rows.Add(nsfItem, System.IO.Path.GetFileNameWithoutExtension(nsfItem), "", "", Image.FromFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "Error.png")));
                        if (OptionUsrControls.m_strOptionSelected == "NsfToGoogleApps")
                        {
                            selectedNSF.Add(nsfItem, System.IO.Path.GetFileNameWithoutExtension(nsfItem));
                        }
                        else
                        {
                            selectedPST.Add(nsfItem, System.IO.Path.GetFileNameWithoutExtension(nsfItem));
                        }
                    }
                }
                Remove_btn.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : AddFolder_btn_Click() :" + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : AddFolder_btn_Click() : " + ex.StackTrace);
            }
        }
        #endregion

        #region Remove_btn_Click
        /// <summary>
        /// Removes every selected grid row and takes its path out of both static dictionaries and
        /// the valid table. It disables Remove once the grid is empty and resets the demo counter
        /// in demo mode.
        /// </summary>
        private void Remove_btn_Click(object sender, EventArgs e)
        {
            try
            {
                ArrayList rowIndex = new ArrayList();
                #region Save the seleceted row in array list
                // Indexes are copied first because they shift as rows are removed below.
                DataGridViewSelectedRowCollection dataGridSelectedRow = NSfGridView.SelectedRows;
                for (int i = 0; i < dataGridSelectedRow.Count; i++)
                {
                    rowIndex.Add(dataGridSelectedRow[i].Index);
                }
                #endregion

                #region Remove Selected Row

                // Walks from the last row up so removing a row does not move rows still to be
                // checked. Example: with rows 1 and 3 selected out of 5, row 3 is removed first
                // and row 1 keeps its index.
                for (int rCnt = NSfGridView.Rows.Count - 1; rCnt >= 0; rCnt--)
                {
                    DataGridViewRow objGridViewRw = NSfGridView.Rows[rCnt];
                    if (rowIndex.Contains(rCnt))
                    {
                        string strFilePath = objGridViewRw.Cells[0].Value as string;
                        // The path is removed from both dictionaries. ListDictionary.Remove
                        // ignores a key it does not hold, so the option does not matter here.
                        selectedNSF.Remove(strFilePath);
                        selectedPST.Remove(strFilePath);

                        NSfGridView.Rows.RemoveAt(rCnt);
                        NSfGridView.Refresh();

                        // The signed-in row of the same file, if any: after invalid rows are offered
                        // for re-entry the grid shows only those, while the table keeps the valid ones.
                        foreach (DataRow objSelRow in m_objSelNsfDataTable.Select())
                        {
                            if (objSelRow[0].ToString() == strFilePath)
                            {
                                objSelRow.Delete();
                            }
                        }
                    }

                }

                #endregion
                NSfGridView.Refresh();
                // With no rows left there is nothing to remove.
                if (NSfGridView.Rows.Count == 0)
                {
                    Remove_btn.Enabled = false;
                    clearDataGrid();
                }

                // The demo counter is reset whenever a row is removed in demo mode.
                if (m_bIsDemoVersion)
                {
                    m_iDemoPstCnt = 0;
                }


            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : Remove_btn_Click() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : Remove_btn_Click() : " + ex.StackTrace);
            }
        }
        #endregion

        #region clearDataGrid
        public void clearDataGrid()
        {
            try
            {
                DataTable m_dDataTable = new System.Data.DataTable();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : clearDataGrid() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : clearDataGrid() : " + ex.StackTrace);
            }
        }
        #endregion

        #region panel_Click
        private void pnlBulkMigrationHeading_Click(object sender, EventArgs e)
        {
            Remove_btn.Enabled = true;
        }
        #endregion

        #region Previous_btn_Click
        // Previous Button Click Event
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes back to the options step: resets the help panel, drops the valid table
                // reference and swaps a new OptionUsrControls into the main panel. The static file
                // dictionaries are not cleared, so the selection is still there if the user comes
                // back.
                ObjectHolder.obj_MainForm.cheatSheet.UpdateHelpPanel(Application.StartupPath + "\\XML\\OptionControl.xml");                 
                // Drops this instance's reference to the valid table before leaving the step.
                m_objSelNsfDataTable = null;
                m_objMainForm.pnlMainBody.Controls.Clear();
                // The new options control gets the same host form, demo flag and option string
                // this step was built with.
                OptionUsrControls option_Usr_Control = new OptionUsrControls(m_objMainForm, m_bIsDemoVersion,m_strOptionSelected);               
                option_Usr_Control.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Add(option_Usr_Control);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : btnPrevious_Click() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : btnPrevious_Click() : " + ex.StackTrace);
            }
        }
        #endregion

        #region View Nsf Context menu click
        /// <summary>
        /// Starts the background worker for the selected NSF file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void View_NsfContextMenu_Click(object sender, EventArgs e)
        {
            try
            {
                string selectedFile = NSfGridView.SelectedRows[0].Cells[0].Value as string;
                loadNSFThread.ProgressChanged += new ProgressChangedEventHandler(this.loadNSFThread_ProgressChanged);
                loadNSFThread.RunWorkerAsync(selectedFile);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : View_NsfContextMenu_Click :  On " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : View_NsfContextMenu_Click :  On " + ex.StackTrace);
            }
        }

        private void loadNSFThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        #endregion

        #region cancel_btn_Click

        /// <summary>
        /// Closing the host form ends the wizard, whatever step this is.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_objMainForm.Close();
        }

        #endregion



        #endregion

        /// <summary>
        /// xml write
        /// </summary>
        #region createMigrationXmlFile
        private void createMigrationXmlFile()
        {
            // Writes Migration.xml next to the executable: a Migrator root, a Type attribute only
            // for the NSF option, and one NSF element per valid row with Path, UserName (the
            // mailbox name without the domain) and Status "Pending". Passwords are not written.
            // Errors are logged and the writer is closed in finally.
            try
            {
                // The file is created anew, or overwritten if present, in UTF-8.
                objManifestWriter = new XmlTextWriter(System.IO.Path.Combine(Application.StartupPath, "Migration.xml"), Encoding.UTF8);
                objManifestWriter.WriteStartDocument(true);

                // No WriteEndElement follows for this root. Close ends it, since XmlTextWriter
                // closes any open elements when closed.
                objManifestWriter.WriteStartElement("Migrator");

                // For other options the root element has no Type attribute.
                if (m_strOptionSelected == "NsfToGoogleApps")
                {
                    objManifestWriter.WriteAttributeString("Type", "NsfToGoogleApps");
                }

                string sFilePath;
                string sUserName;


                // One element per row of the valid table, in table order, so only files that
                // signed in are listed.
                foreach (DataRow dr in this.m_objSelNsfDataTable.Rows)
                {
                    sFilePath = dr[0].ToString();
                    sUserName = dr[1].ToString();

                    objManifestWriter.WriteStartElement("NSF");
                    objManifestWriter.WriteAttributeString("Path", sFilePath);
                    objManifestWriter.WriteAttributeString("UserName", sUserName);

                    // Every file starts as Pending.
                    objManifestWriter.WriteAttributeString("Status", "Pending");

                    objManifestWriter.WriteEndElement();
                }

                // Ends the open root element and writes the file to disk.
                objManifestWriter.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationCntrl class -> createMigrationXmlFile() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationCntrl class -> createMigrationXmlFile() : " + ex.StackTrace);
            }
            finally
            {
                // Also runs after a failure partway through, so the file handle is released either
                // way.
                if (objManifestWriter != null)
                {
                    objManifestWriter.Close();
                }
            }
        }

        #endregion


        /// <summary>
        /// on load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region BulkMigrationUsrCntrl_Load
        private void BulkMigrationUsrCntrl_Load(object sender, EventArgs e)
        {
            // Runs when the control is first shown. It sets up domain suggestions from the cache
            // file, hides the status and validation indicators, enables the grid and Next, reads
            // SpeedLog and enables Add Folder in the full version.
            this.ActiveControl = AddNsf_btn;

            // A new list each load, filled from CachedDOMAIN and then attached to the text box as
            // its custom suggestion source.
            namesCollection = new AutoCompleteStringCollection();
            getCachedUrl(namesCollection);

            txtDomainName.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtDomainName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtDomainName.AutoCompleteCustomSource = namesCollection;

            lblConnectionStatus.Visible = false;
            pic_connecting.Visible = false;
            
            // Column 4 is the Status image column, hidden until failed rows are listed again.
            NSfGridView.Columns[4].Visible = false;
            lbl_DomainValidate.Visible = false;
            pic_domainValidatin.Visible = false;
            pic_domainValidated.Visible = false;
            lbl_ValidUserCount.Visible = false;
            lbl_changedomain_Name.Visible = false;
            tableLayout_NsfGrid.Enabled = true;
            pnlSelectNsfFiles.Enabled = true;
            panel_SelectAll.Enabled = true;
            btn_Next.Enabled = true;
            // Reads the SpeedLog setting from the app config. ToString is called on the result, so
            // the key has to exist in the config for the rest of Load to run.
            m_SpeedLog = System.Configuration.ConfigurationManager.AppSettings.Get("SpeedLog").ToString();


            // Add Folder is disabled in the designer and only turned on here for the full version.
            if (PrinoVex.Gadgets.Util.IsFullVersion())
            {
                AddFolder_btn.Enabled = true;
            }
        }
        #endregion

        #region RetrieveFirstPassword
        /// <summary>
        /// get the first user password for slecting the chkbox.
        /// </summary>
        /// <returns>password if password exists else null</returns>
        private string RetrieveFirstPassword()
        {
            // Returns the password cell of the first grid row, or null when the grid has no rows
            // or that cell is not a string. The loop runs at most once because of the break.
            string pwd = null;
            try
            {
                // The loop stands in for taking Rows[0] and simply ends when there are no rows.
                foreach (DataGridViewRow objGridViewRw in NSfGridView.Rows)
                {
                    pwd = objGridViewRw.Cells[2].Value as string;
                    break;
                }
                return pwd;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : RetrieveFirstPassword() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : RetrieveFirstPassword() : " + ex.StackTrace);
                return null;
            }
        }
        #endregion



        /// <summary>
        /// if check box is ticked, take the password of the first user in the table 
        /// and copy it to the remaining rows.
        /// </summary>
        #region  chk_selectall_Click
        private void chk_selectall_Click(object sender, EventArgs e)
        {
            // Handles the "same password" box: after the click has toggled it, a checked box
            // copies the first row's password into every row. Unchecking leaves passwords as they
            // are. The box is unticked again when no file is listed or the first row has no
            // password.
            try
            {
                string password = RetrieveFirstPassword();
                // Both dictionaries are static, so files from either option count.
                if (selectedNSF.Count == 0 && selectedPST .Count == 0)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please select file(s) to proceed.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    chk_selectall.Checked = false;
                    return;
                }
                // Copying an empty password to all rows would wipe them, so the box is refused
                // instead.
                if (string.IsNullOrEmpty(password))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter atleast one password field. ", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    chk_selectall.Checked = false;
                    return;
                }
                // The first copy also sets IsPasswordSet. Later checked clicks go to the next
                // branch, which copies in the same way.
                if (!IsPasswordSet && chk_selectall.Checked)
                {
                    foreach (DataGridViewRow objGridViewRw in NSfGridView.Rows)
                    {
                        objGridViewRw.Cells[2].Value = password;
                    }
                    IsPasswordSet = true;
                }
                else if (!string.IsNullOrEmpty(password) && chk_selectall.Checked)
                {
                    // Writing Cell.Value triggers formatting again, so each row shows the new
                    // password masked.
                    foreach (DataGridViewRow objGridViewRw in NSfGridView.Rows)
                    {
                        objGridViewRw.Cells[2].Value = password;
                    }
                }
                else if (string.IsNullOrEmpty(password))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter atleast one password field. ", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    chk_selectall.Checked = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : chk_selectall_Click() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : chk_selectall_Click() : " + ex.StackTrace);

            }
        }
        #endregion

        private void btn_ValidateDomain_Click(object sender, EventArgs e)
        {
            try
            {
                // Validates the domain typed in the box: checks the connection, rejects bad
                // characters and empty text, then asks CheckDomain about the domain's Google Apps
                // page. Success locks the box, shows the tick and Change link, unlocks the grid
                // and Next, and caches the domain for suggestions. Failure shows a red message and
                // disables the grid, the select-all panel and Next.
                this.Cursor = Cursors.WaitCursor;
                if (!CheckInternetConnection())
                {

                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please check your Internet Connection.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    lbl_DomainValidate.Visible = false;
                    pic_domainValidatin.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Shown while the check below blocks the UI thread.
                lbl_DomainValidate.Text = "Validating Domain name.";
                lbl_DomainValidate.Visible = true;
                pic_domainValidatin.Visible = true;


                #region domain name Blank check


                // The character check runs before the empty check. It passes empty text, which the
                // next check then catches. Text with bad characters is cleared so the user starts
                // again.
                if (!CheckInavlidCharactersInDomainName(txtDomainName.Text))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Domain name contain invalid characters.Please enter valid domain name.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    this.txtDomainName.Text = "";
                    lbl_DomainValidate.Visible = false;
                    pic_domainValidatin.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Reached only with text that passed the character check.
                if (this.txtDomainName.Text == "")
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter domain name .", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);

                    lbl_DomainValidate.Visible = false;
                    pic_domainValidatin.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }
                #endregion


                #region Pinging domainName

                string strDomain = ("http://www.google.com/a/" + this.txtDomainName.Text + "/").Trim(); 

                // The result also sets the field that the change-domain link and Next work with.
                IsValidDomain = CheckDomain(strDomain);

                #endregion

                if (IsValidDomain)
                {

                    // Only new domains are added to the suggestion list and appended to the cache
                    // file, so neither gets the same entry twice from this session.
                    if(!namesCollection.Contains(txtDomainName.Text))
                     {
                        namesCollection.Add(txtDomainName.Text);
                        catchedValidUrl(txtDomainName.Text);
                    }
                     txtDomainName.AutoCompleteMode = AutoCompleteMode.Suggest;
                    txtDomainName.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtDomainName.AutoCompleteCustomSource = namesCollection;


                    lbl_DomainValidate.Text = "Domain name validated.";
                    lbl_DomainValidate.ForeColor = Color.MidnightBlue;                   
                    // The box is locked once validated. The Change domain link is the way to edit
                    // it again.
                    this.txtDomainName.Enabled = false;
                    lbl_DomainValidate.Visible = true;
                    pic_domainValidatin.Visible = false;
                    pic_domainValidatin.Visible = false;
                    pic_domainValidated.Visible = true;
                    tableLayout_NsfGrid.Enabled = true;
                    panel_SelectAll.Enabled = true;
                    btn_Next.Enabled = true;
                    // Validate stays disabled until the link resets the box.
                    btn_ValidateDomain.Enabled = false;
                    // Shows the link that unlocks and clears the domain box.
                    lbl_changedomain_Name.Visible = true;
                    if (PrinoVex.Gadgets.Util.IsFullVersion())
                    {
                       AddFolder_btn.Enabled = true;
                    }

                }
                else if (!IsValidDomain)
                {
                    // Red text marks the failure. Both status pictures end up hidden.
                    lbl_DomainValidate.ForeColor = Color.Red;

                    lbl_DomainValidate.Text = "Invalid domain name";
                    lbl_DomainValidate.Visible = true;
                    pic_domainValidatin.Visible = true;
                    pic_domainValidated.Visible = false;
                    pic_domainValidatin.Visible = false;
                    // The grid, the select-all panel and Next stay disabled until a domain passes.
                    tableLayout_NsfGrid.Enabled = false;
                    panel_SelectAll.Enabled = false;
                    btn_Next.Enabled = false;
                    btn_ValidateDomain.Enabled = true;
                    lbl_changedomain_Name.Visible = false;

                }
                this.Cursor = Cursors.Default;
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : btn_ValidateDomain_Click() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : btn_ValidateDomain_Click() : " + ex.StackTrace);

            }
        }


        #region CheckInternetConnection
        private bool CheckInternetConnection()
        {
            try
            {
                // The result is not used. Only whether the lookup throws matters.
                System.Net.IPHostEntry ipHostInfo = System.Net.Dns.GetHostEntry("www.google.com");

                return true;

            }
            catch (Exception)
            {

                return false;
            }

        }
        #endregion

        #region CheckDomain
        /// <summary>
        /// Checks a domain URL in two steps: first Ping.Send with a 2000 ms timeout, where a
        /// Success reply counts as valid. If the ping throws PingException or SocketException, it
        /// makes an HTTP GET and treats a response body that does not contain the configured
        /// ServerError text as valid. Other exceptions are logged and give false.
        /// </summary>
        private bool CheckDomain(string Domain)
        {
            try
            {
                // Counts every call, whatever the result.
                checkcount += 1;


                System.Net.NetworkInformation.Ping APing = new System.Net.NetworkInformation.Ping();

                System.Net.NetworkInformation.PingReply PReply;

                try
                {
                    // The whole URL is passed as the host, with 2000 ms as the timeout.
                    PReply = APing.Send(Domain, 2000);

                    if (PReply == null)
                    {
                        return false;
                    }
                    // Any reply status other than Success, such as TimedOut, counts as invalid.
                    return (PReply.Status == System.Net.NetworkInformation.IPStatus.Success);

                }
                catch (Exception pingEx) when (pingEx is System.Net.NetworkInformation.PingException || pingEx is System.Net.Sockets.SocketException)
                {
                    try
                    {
                        // Text from the config that appears in the page when the domain is not
                        // known. A missing setting makes Contains throw, and the inner catch turns
                        // that into false.
                        string serverErrorResponse = System.Configuration.ConfigurationManager.AppSettings.Get("ServerError");
                        string htmlString = null;
                        // GetResponse throws WebException for error statuses and network failures.
                        // The catch below turns both into false.
                        System.Net.HttpWebRequest webReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Domain);
                        System.Net.HttpWebResponse webRes = (System.Net.HttpWebResponse)webReq.GetResponse();

                        System.IO.Stream iStream = webRes.GetResponseStream();
                        System.IO.StreamReader sReader = new System.IO.StreamReader(iStream, System.Text.Encoding.UTF8);


                        htmlString = sReader.ReadToEnd();

                        // The page loaded but shows the error text, so the user is told and the
                        // domain counts as invalid.
                        if (htmlString.Contains(serverErrorResponse))
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Incorrect domain name,please enter the domain name again", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                            sReader.Close();
                            return false;
                        }

                        sReader.Close();

                        string strStatusCode = webRes.StatusCode.ToString();

                        webRes.Close();


                        // Any response without the error text counts as a valid domain.
                        return true;
                    }
                    catch (Exception)
                    {
                        // HTTP failures, such as an error status or a missing setting, simply mean
                        // the domain is invalid.
                        return false;
                    }




                }
            }

            catch (Exception ex)
            {
                // Reached by failures outside the ping-and-HTTP fallback, for example an exception
                // from Ping that is neither a PingException nor a SocketException.
                m_objLogFile.Error("BulkMigrationUsrCntrl class : CheckDomain() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : CheckDomain() : " + ex.StackTrace);
                return false;
            }
        }
        #endregion

        #region NSfGridView_CellContentClick
        private void NSfGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    object val = NSfGridView[e.ColumnIndex, e.RowIndex].Value;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellContentClick() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellContentClick() : " + ex.StackTrace);
            }
        }
        #endregion

        #region NSfGridView_CellPainting
        /// <summary>
        /// Draws the password column itself: it paints background, border, selection and focus but
        /// not the text, then draws one asterisk per character of the cell value. Setting Handled
        /// stops the grid from drawing the real text on top. Example: "pass12" is drawn as
        /// "******".
        /// </summary>
        private void NSfGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row, which keeps its normal painting.
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    // The parts list leaves out ContentForeground, which is the cell's text, so
                    // the password is never drawn.
                    e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
                    Graphics graphics = e.Graphics;
                    string strPassword = null;
                    try
                    {
                        // A value that is not a string throws InvalidCastException, which is
                        // logged before the method returns.
                        strPassword = (string)e.Value;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellPainting() : Inner : " + ex.Message);
                        m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellPainting() : Inner : " + ex.StackTrace);
                        return;
                    }
                    string strMask = "";
                    // Builds the mask one asterisk per character, for example six for a
                    // six-character password.
                    for (int i = 0; i < strPassword.Length; i++)
                    {
                        strMask += "*";
                    }

                    // Draws the mask with the control's font in black inside the cell bounds.
                    graphics.DrawString(strMask, this.Font, Brushes.Black, e.CellBounds);
                    // Tells the grid that this cell is fully painted.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellPainting() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellPainting() : " + ex.StackTrace);

            }
        }
        #endregion

        #region NSfGridView_CellEndEdit
        private void NSfGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion
       
        #region txtDomainName_Click
        private void txtDomainName_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region lbl_changedomain_Name_Click
        /// <summary>
        /// Lets the user pick another domain: unlocks and empties the box, enables Validate again,
        /// marks the domain as not valid and hides the validated message and tick.
        /// </summary>
        private void lbl_changedomain_Name_Click(object sender, EventArgs e)
        {
            this.txtDomainName.Enabled = true;
            // The old domain is removed so Validate must be pressed again for a new one.
            this.txtDomainName.Clear();
            this.btn_ValidateDomain.Enabled = true;
            // The domain now counts as not validated.
            this.IsValidDomain = false;
            this.lbl_DomainValidate.Visible = false;
            pic_domainValidated.Visible = false;
        }

        #endregion

        #region lbl_DomainValidate_Click
        private void lbl_DomainValidate_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region NSfGridView_EditingControlShowing
        /// <summary>
        /// The grid reuses one editing TextBox for every text cell, so the password-dot setting has
        /// to be set on for column 2 and back off for every other column. Otherwise editing a
        /// mailbox after a password would show dots.
        /// </summary>
        private void NSfGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var ColIndex = NSfGridView.CurrentCell.ColumnIndex;

            // Image cells and other non-text editors do not give a TextBox, so they are left as
            // they are.
            var tb = e.Control as TextBox;
            if (tb == null)
            {
                return;
            }

            // Column 2 is Password. Dots hide it while it is typed, just as the formatting and
            // painting handlers hide it in display.
            if (ColIndex == 2)
            {
                tb.UseSystemPasswordChar = true;
            }
            else
            {
                tb.UseSystemPasswordChar = false;
            }

        }
        #endregion
    }
}
