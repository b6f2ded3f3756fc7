/*
 * Asks the user for a domain name, checks it, and on success stores an encrypted copy in the
 * executable's appSettings before handing control to the main window. Validate and OK run the same
 * chain: a DNS lookup to test internet access, a character filter, an empty-text check, then
 * DomainCheck on a Google Apps URL built from the text. DomainCheck pings first and falls back to
 * an HTTP GET. Validate only locks the text box and enables OK. OK repeats the checks, encrypts
 * the name with EncodePasswordWithKey under the static key, saves it, hides this form and shows
 * the MainForm created in the constructor as a modal dialog. Results and counters live in public
 * static fields, so every instance and other classes see the same values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using System.Net;
using System.Net.NetworkInformation;
using PrinoVex.Gadgets;

namespace LotusToCloud
{
    public partial class DomainNameValidationForm : Form
    {
        #region Variable Declaration
        /// <summary>
        /// Last result of DomainCheck, set by either button handler; being static, it keeps its
        /// value after this form closes.
        /// </summary>
        public static bool isDomainNameValid;
        /// <summary>
        /// Counts DomainCheck calls across all instances; Validate followed by a successful OK
        /// gives 2, because OK runs the check again.
        /// </summary>
        public static int checkcount = 0;
        /// <summary>
        /// Plain domain text, set only by the OK handler after a successful check.
        /// </summary>
        public static string domainName = null;
        public static string EncryptedKey = null;
        /// <summary>
        /// Base64 TripleDES ciphertext of domainName, written to appSettings under the key Releam;
        /// null if encryption failed.
        /// </summary>
        public static string encyDomainName = null;
        public static string DecryptedPlainText;
        /// <summary>
        /// Text from which EncodePasswordWithKey derives its cipher key on each call, so values
        /// produced under one key text differ from those produced under another.
        /// </summary>
        public static string key = "ENCRYPTION-KEY-PLACEHOLDER";
        private string isFirst;
        /// <summary>
        /// Built in the constructor and shown modally by the OK handler once the domain has been
        /// saved.
        /// </summary>
        private MainForm m_MainForm; 
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel FirstPanel;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Help;
        private System.Windows.Forms.Label lbl_DomainName;
        private System.Windows.Forms.Panel SecondPanel;
        public System.Windows.Forms.TextBox DomainNameTxtBox;
        /// <summary>
        /// Busy indicator, shown when validation starts and hidden on each early return and on the
        /// success path of the Validate handler.
        /// </summary>
        public System.Windows.Forms.PictureBox ValidatingPictureBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btn_Validate;
        private System.Windows.Forms.Label label2;
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DomainNameValidationForm()
        {
            // The main window is constructed up front, even if the user later exits without saving
            // a domain.
            m_MainForm = new MainForm();
            InitializeComponent();
            // UserPaint makes the form paint itself rather than leaving it to the operating
            // system; UpdateStyles applies the changed style bits to the existing window.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        } 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lbl_DomainValidate_Click(object sender, EventArgs e)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DomainNameValidationForm_Load(object sender, EventArgs e)
        {
            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btn_Validate_Click(object sender, EventArgs e)
        {
            // Any exception from the chain is logged through BulkMigrationUsrCntrl's log and
            // swallowed, leaving the form as it was at the point of failure, picture box included.
            try
            {
                ValidatingPictureBox.Visible = true;
                // DoEvents lets the picture box repaint before the blocking DNS and network calls
                // below tie up the UI thread.
                Application.DoEvents();
                
                //check internet connection
                if (InternetConnectionCheck() == false)
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please check your Internet Connection.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    ValidatingPictureBox.Visible = false;
                    return;
                }
                //check invalid characters in domain name
                if (InavlidCharactersIndomainNameCheck(DomainNameTxtBox.Text) == false)
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Domain name contain invalid characters.Please enter valid domain name.",  PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    // The rejected text is cleared so the user starts over.
                    DomainNameTxtBox.Text = "";
                    ValidatingPictureBox.Visible = false;
                    return;
                }
                //check user entrt domain name
                if (DomainNameTxtBox.Text == "")
                {
                    // The character filter passes an empty string, so emptiness is tested
                    // separately; because the filter runs first, input made only of spaces is
                    // reported as invalid characters rather than as empty.
                    ValidatingPictureBox.Visible = false;
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter domain name.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return;
                }
                //check web URL domain connection
                string strDomainUrl = "http://www.google.com/a/" + DomainNameTxtBox.Text + "/";
                strDomainUrl = strDomainUrl.Trim();
                // DomainCheck raises its own alert when the HTTP fallback fails, so this handler
                // only reacts to success.
                isDomainNameValid = DomainCheck(strDomainUrl);

                if (isDomainNameValid == true)
                {
                    
                    // Locking the text and disabling Validate pins the now-enabled OK button to
                    // the name that passed; OK still re-runs every check before saving.
                    DomainNameTxtBox.ReadOnly = true;
                    btn_Validate.Enabled = false;
                    ValidatingPictureBox.Visible = false;
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Domain name validated.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    btn_Ok.Enabled = true;
                    // Focus moves to OK, the next step in the flow.
                    this.ActiveControl=btn_Ok;
                }
                
            }
            catch (Exception ex)
            {
                BulkMigrationUsrCntrl.m_objLogFile.Error("DomainNameValidationForm class : btn_Validate_Click() : " + ex.Message);
                BulkMigrationUsrCntrl.m_objLogFile.Error("DomainNameValidationForm class : btn_Validate_Click() : " + ex.StackTrace);
            }
        }

        #region Domain URL connection function
        /// <summary>
        /// This function is used to check user's entered web domain
        /// </summary>
        /// <param name="domainUrl">address of the domain page</param>
        /// <returns>true or false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool DomainCheck(string domainUrl)
        {
            // Validity is decided in two stages: a ping with a 2000 ms timeout, then an HTTP GET
            // of the same string only when the ping throws PingException or SocketException. Any
            // other exception is logged by the outer catch and yields false.
            try
            {
                checkcount = checkcount + 1;
                Ping ping = new Ping();
                PingReply pingreply;
                try
                {
                    // A reply counts only when its status is Success; a timeout or unreachable
                    // status returns false here without an alert.
                    pingreply=ping.Send(domainUrl,2000);
                    if(pingreply==null)
                        return false;
                    else
                        return pingreply.Status==IPStatus.Success;
                }
                catch (Exception pingEx) when (pingEx is PingException || pingEx is System.Net.Sockets.SocketException)
                {
                    try
                    {
                        // ServerError is an appSettings text whose presence in the response body
                        // rejects the domain; if the key is absent, Contains below throws
                        // ArgumentNullException and the inner catch reports the name as incorrect.
                        String errorCheck = ConfigurationManager.AppSettings.Get("ServerError");
                        String strResponse = null;
                        // Get the URL.
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(domainUrl);
                        // GetResponse throws WebException for non-success status codes and for
                        // resolution or connection failures, and all of these land in the inner
                        // catch below.
                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                        Stream streamResponse = response.GetResponseStream();
                        StreamReader streamRead = new StreamReader(streamResponse, Encoding.UTF8);
                        strResponse = streamRead.ReadToEnd();
                        // A successful status alone is not enough: the body is also searched for
                        // the ServerError text.
                        if (strResponse.Contains(errorCheck))
                        {
                            ValidatingPictureBox.Visible = false;
                            Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Incorrect domain name, please enter the domain name again.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                            streamRead.Close();
                            return false;
                        }
                        else
                        {
                            streamRead.Close();
                        }
                        String statusCode = response.StatusCode.ToString();
                        // Reaching this point means the body lacked the ServerError text, so the
                        // name is accepted.
                        response.Close();
                        return true;
                    }
                    catch (Exception webEx)
                    {
                        // Any failure in the fallback, including an unreadable body, hides the
                        // indicator and shows an alert before returning false.
                        ValidatingPictureBox.Visible = false;
                        Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Incorrect domain name,please enter the domain name again", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        return false;
                    }
                } 
            }
            catch (Exception ex)
            {
                // Logged and treated as invalid, so callers do not see an exception from this
                // method.
                BulkMigrationUsrCntrl.m_objLogFile.Error("BulkMigrationUsrCntrl class : CheckDomain() : " + ex.Message);
                BulkMigrationUsrCntrl.m_objLogFile.Error("BulkMigrationUsrCntrl class : CheckDomain() : " + ex.StackTrace);
                return false;
            }
        }  
        #endregion

        #region Internet connection function
        /// <summary>
        /// This function is used to check internet connaction.
        /// </summary>
        /// <returns>true or false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool InternetConnectionCheck()
        {
            try
            {
                // Pumps pending UI messages before the lookup blocks.
                Application.DoEvents();
                System.Net.IPHostEntry myEntry = System.Net.Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool InavlidCharactersIndomainNameCheck(String EntryValue)
        {
            // Rejects text that contains any listed character or that starts or ends with a
            // hyphen; letters, digits, dots, inner hyphens and unlisted characters pass. For
            // example, my_site.com fails on the underscore, -site.com fails on the hyphen, and
            // my-site.com passes. An empty string returns true; a null string throws, is logged
            // and returns false.
            try
            {
                if (EntryValue.Contains(" ")
                    || EntryValue.Contains("<")
                    || EntryValue.Contains(">")
                    || EntryValue.Contains("@")
                    || EntryValue.Contains("#")
                    || EntryValue.Contains("$")
                    || EntryValue.Contains("%")
                    || EntryValue.Contains("&")
                    || EntryValue.Contains("*")
                    || EntryValue.Contains("(")
                    || EntryValue.Contains(")")
                    || EntryValue.Contains("_")
                    || EntryValue.Contains("^")
                    || EntryValue.Contains("/")
                    || EntryValue.Contains("\\")
                    || EntryValue.Contains("`")
                    || EntryValue.Contains("~")
                    || EntryValue.Contains(",")
                    || EntryValue.Contains("[")
                    || EntryValue.Contains("]")
                    || EntryValue.Contains("{")
                    || EntryValue.Contains("}")
                    || EntryValue.Contains("+")
                    || EntryValue.Contains("=")
                    || EntryValue.Contains("!")
                    || EntryValue.Contains("\"")
                    || EntryValue.Contains("?")
                    || EntryValue.Contains("£")
                    || EntryValue.Contains("ç")
                    || EntryValue.Contains("°")
                    || EntryValue.Contains("§")
                    || EntryValue.Contains(":")
                    || EntryValue.Contains(";")
                    
                    )
                {
                    return false;
                }
                if (EntryValue.StartsWith("-"))
                {
                    return false;
                }
                if (EntryValue.EndsWith("-"))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                BulkMigrationUsrCntrl.m_objLogFile.Error("BulkMigrationUsrCntrl class -> InavlidCharactersIndomainNameCheck() : " + ex.Message);
                BulkMigrationUsrCntrl.m_objLogFile.Error("BulkMigrationUsrCntrl class -> InavlidCharactersIndomainNameCheck() : " + ex.StackTrace);
                return false;
            }
        }
        #region Function of password encription
        /// <summary>
        /// This function is used to encrypt the password.
        /// </summary>
        /// <param name="originalPassword">plain password</param>
        /// <param name="useHashing">must be TRUE</param>
        /// <returns>encrypted password</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static String EncodePasswordWithKey(String originalPassword, Boolean useHashing)
        {
            // Encrypts the UTF-8 bytes of the text with TripleDES and returns Base64. Any
            // exception, such as a null input or a key of unusable length, is logged and gives
            // null.
            try
            {
                byte[] keyArray;
                byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(originalPassword);

                AppSettingsReader settingsReader = new AppSettingsReader();
                string key = DomainNameValidationForm.key;

                // With hashing, the key text is reduced to its 16-byte MD5 digest, a length
                // TripleDES accepts as a key whatever the length of the text. Without hashing, the
                // raw UTF-8 bytes must be 16 or 24 bytes long, or setting Key throws.
                if (useHashing)
                {
                    System.Security.Cryptography.MD5CryptoServiceProvider hashmd5;

                    hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

                    keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));

                    hashmd5.Clear();
                }
                else
                    keyArray = System.Text.Encoding.UTF8.GetBytes(key);

                System.Security.Cryptography.TripleDESCryptoServiceProvider tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

                tdes.Key = keyArray;

                // ECB uses no IV, so the same name under the same key always yields the same
                // Base64 string.
                tdes.Mode = System.Security.Cryptography.CipherMode.ECB;

                // PKCS7 pads to the next multiple of 8 bytes and always adds at least one byte: an
                // 11-byte name gives 16 bytes of ciphertext and 24 Base64 characters, and an
                // 8-byte name also gives 16 bytes.
                tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

                System.Security.Cryptography.ICryptoTransform cTransform = tdes.CreateEncryptor();

                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                // Clear releases the algorithm's resources, key included, once the single
                // TransformFinalBlock call is done.
                tdes.Clear();
                return Convert.ToBase64String(resultArray, 0,
                resultArray.Length);
            }
            catch (Exception er)
            {
                BulkMigrationUsrCntrl.m_objLogFile.Error("BulkMigrationUsrCntrl class -> EncodePasswordWithKey() : " + er.Message);
                BulkMigrationUsrCntrl.m_objLogFile.Error("BulkMigrationUsrCntrl class -> EncodePasswordWithKey() : " + er.StackTrace);
                return null;
            }
        }
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Repeats the Validate chain in full, so DomainCheck runs again and checkcount rises,
            // then saves the name and hands control to the main window. Exceptions are logged and
            // leave the form in whatever state it had reached.
            try
            {
                Application.DoEvents();
                
                //checking internet connection
                if (InternetConnectionCheck() == false)
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please check your Internet Connection.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    return;
                }
                //checking invalid characters in domain name
                if (InavlidCharactersIndomainNameCheck(DomainNameTxtBox.Text) == false)
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Domain name contain invalid characters.Please enter valid domain name.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    DomainNameTxtBox.Text = "";
                    return;
                }
                //checking user entered domain name
                if (DomainNameTxtBox.Text == "")
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please enter domain name.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return;
                }
                //checking web URL domain connection
                string strDomainUrl = "http://www.google.com/a/" + DomainNameTxtBox.Text + "/";
                strDomainUrl = strDomainUrl.Trim();
                isDomainNameValid = DomainCheck(strDomainUrl);
                
                if (isDomainNameValid == true)
                {
                    
                    DomainNameTxtBox.ReadOnly = true;
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Domain name validated.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    // Both statics are set before the config write, so they hold the name even if
                    // saving fails.
                    domainName=DomainNameTxtBox.Text;
                    encyDomainName = EncodePasswordWithKey(domainName, true);

                    //store the encrypted domain name in appSettings
                    string strExePath = Path.Combine(Application.StartupPath, Application.ExecutablePath);
                    // ExecutablePath is already absolute, so Path.Combine returns it unchanged and
                    // the configuration opened belongs to the running executable.
                    System.Configuration.Configuration objConfig = ConfigurationManager.OpenExeConfiguration(strExePath);
                    objConfig.AppSettings.Settings.Add("Releam", encyDomainName);
                    objConfig.Save(ConfigurationSaveMode.Modified);
                    // RefreshSection drops the cached appSettings, so later
                    // ConfigurationManager.AppSettings reads in this process see the Releam entry.
                    ConfigurationManager.RefreshSection("appSettings");
                    // ShowDialog blocks until the main window closes, and only then is this hidden
                    // form closed.
                    this.Hide();
                    m_MainForm.ShowDialog();
                    Close();
                }
            }
            catch (Exception ex)
            {
                BulkMigrationUsrCntrl.m_objLogFile.Error("DomainNameValidationForm class : btn_Validate_Click() : " + ex.Message);
                BulkMigrationUsrCntrl.m_objLogFile.Error("DomainNameValidationForm class : btn_Validate_Click() : " + ex.StackTrace);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an explicit No cancels the exit; any other result ends the whole
                // application through Application.Exit, not just this form.
                DialogResult result = Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Are you sure,you want to exit ?", PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.INFORMATION); if (result == DialogResult.No)
                    return;
                Application.Exit();
                
            }
            catch (Exception ex)
            {
                BulkMigrationUsrCntrl.m_objLogFile.Error("StatusReport class : btnCancel_Click() : " + ex.Message);
                BulkMigrationUsrCntrl.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DomainNameValidationForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btn_Help_Click(object sender, EventArgs e)
        {
            Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "This is a domain name validation form. Please enter the domain name and validate it.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btn_Cancel_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Same confirm-then-exit behavior as btn_Cancel_Click.
                DialogResult result = Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Are you sure,you want to exit ?", PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.INFORMATION); if (result == DialogResult.No)
                    return;
                Application.Exit();

            }
            catch (Exception ex)
            {
                BulkMigrationUsrCntrl.m_objLogFile.Error("StatusReport class : btnCancel_Click() : " + ex.Message);
                BulkMigrationUsrCntrl.m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources and stays null when the designer added
            // none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
