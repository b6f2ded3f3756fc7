using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CHILKATMAILLib2;
using Google.GData.Apps.Migration;
using Google.GData.Calendar;
using Google.GData.Contacts;
using log4net;
using Redemption;

namespace LotusToCloud
{
    /// <summary>
    /// Migrates one Outlook .pst file per call to convertPSTToEml, as NsfToEml does for one .nsf:
    /// the mail of each mail folder becomes .eml files handed to EmlToGoogleApps, contacts and
    /// distribution lists become rows for ContactMigration and ContactGroupMigrataion, and
    /// appointments become rows for CalendarMigration. The file is opened through Redemption with
    /// the password asked in PasswordForm. The statics are read by the Outlook branches of
    /// NsfToEml, CalendarMigration and CalendarCreater, so only one file is migrated at a time.
    /// </summary>
    class OutlookToGoogleApps
    {
        #region Data Member

        public static ILog m_objLogFile = LogManager.GetLogger("OutlookToGoogleApps class");
        /// <summary>UserName@domain of the Google account the current file goes to.</summary>
        public static string UserEmail = null;
        /// <summary>The account's user name, without the domain.</summary>
        public static string UserNameCopy = null;
        /// <summary>The account's Google password (not the PST password).</summary>
        public static string PasswordCopy = null;
        public static ContactsService obj_ContactServiceForOutlook = null;
        public static CalendarService obj_CalendarServiceForOutlook = null;
        /// <summary>
        /// End of the appointment being migrated. CalendarMigration.CreateNonRecurranceItem takes
        /// the end time of day of each single repeat date from it.
        /// </summary>
        public static DateTime m_dtAppointmentEnd = DateTime.MinValue;

        // Outlook's values for RDOFolder.DefaultItemType, RDOMail.FlagStatus, RDORecipient.Type,
        // RDOMail.Sensitivity and RDORecurrencePattern.RecurrenceType.
        private const int OL_MAIL_ITEM = 0;
        private const int OL_APPOINTMENT_ITEM = 1;
        private const int OL_CONTACT_ITEM = 2;
        private const int OL_FLAG_MARKED = 2;
        private const int OL_TO = 1;
        private const int OL_CC = 2;
        private const int OL_BCC = 3;
        private const int OL_PRIVATE = 2;
        private const int OL_RECURS_DAILY = 0;
        private const int OL_RECURS_WEEKLY = 1;
        private const int OL_RECURS_MONTHLY = 2;
        private const int OL_RECURS_MONTH_NTH = 3;
        private const int OL_RECURS_YEARLY = 5;
        private const int OL_RECURS_YEAR_NTH = 6;
        // Single dates written for one weekly pattern with an interval above 1 (see GetRepeatDates).
        private const int MAX_REPEAT_DATES = 500;
        private static readonly char[] m_arrInvalidNameChars = { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };

        private ExportFilterOptions m_ExportFilter;
        private MailItemService m_objMailItemService;
        private EmlToGoogleApps m_objNsfToGoogle;
        /// <summary>Outlook folder path (RDOFolder.FolderPath) to the local folder of its .eml files.</summary>
        private Dictionary<string, string> m_FolderDictionary;
        private string m_strPstPath;
        private string m_strPstName;
        /// <summary>StartupPath\&lt;pst name&gt;_PST: one subfolder per Outlook mail folder.</summary>
        private string m_strPstFolderPath;
        /// <summary>StartupPath\&lt;pst name&gt;_Attach: attachments and contact photos, deleted at the end.</summary>
        private string m_strAttachmentPath;
        private int m_iAttachCnt;
        private int m_iContactCnt;
        private int m_iCalendarCnt;

        #endregion Data Member

        #region Constructor

        public OutlookToGoogleApps(ExportFilterOptions p_objExportFilter)
        {
            m_ExportFilter = p_objExportFilter;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Migrates the mail, contacts and calendar of one .pst file to the Google Apps account
        /// p_UserName@domain. A file that cannot be opened (damaged, or a wrong password) is
        /// logged and left unmigrated.
        /// </summary>
        public void convertPSTToEml(string p_strSourcePstPath, StatusReport p_objStatusReport, string p_UserName, string p_Password, bool mailCheck, bool contactCheck, bool calendarCheck)
        {
            RDOSession objSession = null;
            try
            {
                NsfToEml.MailCnt = 0;
                m_iContactCnt = 0;
                m_iCalendarCnt = 0;
                m_iAttachCnt = 0;
                m_strPstPath = p_strSourcePstPath;
                m_strPstName = Path.GetFileNameWithoutExtension(p_strSourcePstPath);
                // The update* statics of NsfToEml write to this window.
                NsfToEml.m_objStatusReport = p_objStatusReport;

                // Throws for a damaged file or a wrong password; the catch below logs it.
                objSession = new RDOSessionClass();
                RDOPstStore objStore = objSession.LogonPstStore(p_strSourcePstPath, 1, "", PasswordForm.str_PSTPassword, 0);
                RDOFolder objRootFolder = objStore.IPMRootFolder;

                UserNameCopy = p_UserName;
                PasswordCopy = p_Password;
                UserEmail = (p_UserName + "@" + ObjectHolder.DomainName).Trim();
                string domain = ObjectHolder.DomainName.Trim();
                m_objMailItemService = new MailItemService(domain, "");
                m_objMailItemService.setUserCredentials(UserEmail, PasswordCopy);
                obj_ContactServiceForOutlook = new ContactsService(ConfigurationSettings.AppSettings["ApplicationName"]);
                obj_ContactServiceForOutlook.setUserCredentials(UserEmail, PasswordCopy);
                obj_CalendarServiceForOutlook = new CalendarService(ConfigurationSettings.AppSettings["ApplicationName"]);
                obj_CalendarServiceForOutlook.setUserCredentials(UserEmail, PasswordCopy);

                // EmlToGoogleApps.CreateEmptyFolder writes its placeholder mail through this reader.
                ObjectHolder.obj_NsfReader = new NSFReader();
                m_objNsfToGoogle = new EmlToGoogleApps();
                m_objNsfToGoogle.GetCountEvent += new EmlToGoogleApps.OnGetCount(NsfToEml.objNsfToGoogle_GetCountEvent);
                m_objNsfToGoogle.GetErrorCountEvent += new EmlToGoogleApps.OnGetErrorCount(NsfToEml.objNsfToGoogle_GetErrorCountEvent);
                NsfToEml.m_objNsfToGoogle = m_objNsfToGoogle;

                // Fresh working folders: .eml files of an earlier, broken run are not sent again.
                m_strPstFolderPath = Path.Combine(Application.StartupPath, m_strPstName + "_PST");
                m_strAttachmentPath = Path.Combine(Application.StartupPath, m_strPstName + "_Attach");
                if (Directory.Exists(m_strPstFolderPath))
                {
                    Directory.Delete(m_strPstFolderPath, true);
                }
                if (Directory.Exists(m_strAttachmentPath))
                {
                    Directory.Delete(m_strAttachmentPath, true);
                }
                Directory.CreateDirectory(m_strPstFolderPath);
                Directory.CreateDirectory(m_strAttachmentPath);

                List<RDOFolder> lstMailFolders = new List<RDOFolder>();
                List<RDOFolder> lstContactFolders = new List<RDOFolder>();
                List<RDOFolder> lstCalendarFolders = new List<RDOFolder>();
                CollectFolders(objRootFolder, true, lstMailFolders, lstContactFolders, lstCalendarFolders);

                Application.DoEvents(); Application.DoEvents();
                if (mailCheck)
                {
                    MigrateMailData(lstMailFolders);
                }
                Application.DoEvents(); Application.DoEvents();
                if (contactCheck)
                {
                    MigrateContactData(lstContactFolders);
                }
                Application.DoEvents(); Application.DoEvents();
                if (calendarCheck)
                {
                    MigrateCalendarData(lstCalendarFolders);
                }
                Application.DoEvents(); Application.DoEvents();

                // One summary row per file, as for an .nsf file.
                if (ObjectHolder.obj_FilterUsrCntrl != null && ObjectHolder.obj_FilterUsrCntrl.CountTable != null)
                {
                    ObjectHolder.obj_FilterUsrCntrl.CountTable.Rows.Add(new object[] { Path.GetFileName(p_strSourcePstPath), NsfToEml.MailCnt.ToString(), m_iContactCnt.ToString(), m_iCalendarCnt.ToString() });
                }
                RemoveTemporaryFolders();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + p_strSourcePstPath + "---------------");
                m_objLogFile.Error("OutlookToGoogleApps class -> convertPSTToEml() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> convertPSTToEml() : " + ex.StackTrace);
            }
            finally
            {
                if (objSession != null)
                {
                    objSession.Logoff();
                }
            }
        }

        /// <summary>
        /// Sorts the folders below p_objParent by their kind of item, leaving out the Sent Items
        /// and Deleted Items folders (with their subfolders) when the filter excludes them.
        /// </summary>
        private void CollectFolders(RDOFolder p_objParent, bool p_bIsRoot, List<RDOFolder> p_lstMailFolders, List<RDOFolder> p_lstContactFolders, List<RDOFolder> p_lstCalendarFolders)
        {
            try
            {
                RDOFolders objFolders = p_objParent.Folders;
                for (int i = 1; i <= objFolders.Count; i++)
                {
                    RDOFolder objFolder = objFolders.Item(i);
                    if (p_bIsRoot && m_ExportFilter != null)
                    {
                        if (m_ExportFilter.Email_SentItems && objFolder.Name.ToUpper() == "SENT ITEMS")
                        {
                            continue;
                        }
                        if (m_ExportFilter.Email_DeletedItems && objFolder.Name.ToUpper() == "DELETED ITEMS")
                        {
                            continue;
                        }
                    }
                    if (objFolder.DefaultItemType == OL_CONTACT_ITEM)
                    {
                        p_lstContactFolders.Add(objFolder);
                    }
                    else if (objFolder.DefaultItemType == OL_APPOINTMENT_ITEM)
                    {
                        p_lstCalendarFolders.Add(objFolder);
                    }
                    else if (objFolder.DefaultItemType == OL_MAIL_ITEM)
                    {
                        p_lstMailFolders.Add(objFolder);
                    }
                    CollectFolders(objFolder, false, p_lstMailFolders, p_lstContactFolders, p_lstCalendarFolders);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> CollectFolders() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> CollectFolders() : " + ex.StackTrace);
            }
        }

        #region Mail

        /// <summary>
        /// Gives every mail folder its local folder in FolderDictionary, then turns the mail of
        /// each folder into .eml files; a folder without mail is created empty in the account.
        /// </summary>
        private void MigrateMailData(List<RDOFolder> p_lstMailFolders)
        {
            try
            {
                // Mails that cannot be uploaded are kept here, as NSFReader.Convert does.
                string strUnmigratedPath = Path.Combine(Application.StartupPath, "UnmigratedMails");
                strUnmigratedPath = Path.Combine(strUnmigratedPath, m_strPstName + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
                Directory.CreateDirectory(strUnmigratedPath);
                ObjectHolder.UnmigratedMailFolderPath = strUnmigratedPath;

                m_FolderDictionary = new Dictionary<string, string>();
                List<string> lstLocalPaths = new List<string>();
                foreach (RDOFolder objFolder in p_lstMailFolders)
                {
                    string strLocalPath = GetLocalFolderPath(objFolder.FolderPath);
                    Directory.CreateDirectory(strLocalPath);
                    m_FolderDictionary[objFolder.FolderPath] = strLocalPath;
                    lstLocalPaths.Add(strLocalPath);
                }
                for (int i = 0; i < p_lstMailFolders.Count; i++)
                {
                    MigrateMailFolder(p_lstMailFolders[i], lstLocalPaths[i]);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateMailData() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateMailData() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The local folder of an Outlook folder: the path below the store, with each name made
        /// safe for the file system, under StartupPath\&lt;pst name&gt;_PST. For example
        /// "\\Personal Folders\Inbox\Work" gives "...\outlook_PST\Inbox\Work". Two Outlook folders
        /// that would share a local folder get a "_2", "_3" ... suffix.
        /// </summary>
        private string GetLocalFolderPath(string p_strFolderPath)
        {
            try
            {
                string strRelativePath = p_strFolderPath.TrimStart('\\');
                int iIndex = strRelativePath.IndexOf('\\');
                strRelativePath = iIndex >= 0 ? strRelativePath.Substring(iIndex + 1) : "";
                string strLocalPath = m_strPstFolderPath;
                foreach (string strName in strRelativePath.Split('\\'))
                {
                    if (strName != "")
                    {
                        strLocalPath = Path.Combine(strLocalPath, RemoveInvalidNameCharacters(strName));
                    }
                }
                string strUniquePath = strLocalPath;
                int iSuffix = 1;
                while (m_FolderDictionary.ContainsValue(strUniquePath) || strUniquePath == m_strPstFolderPath)
                {
                    iSuffix++;
                    strUniquePath = strLocalPath + "_" + iSuffix;
                }
                return strUniquePath;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> GetLocalFolderPath() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> GetLocalFolderPath() : " + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Hands each mail of one folder on as an .eml file, or creates the folder empty in the
        /// account when it holds no mail (as NSFReader does for an empty Notes folder).
        /// </summary>
        private void MigrateMailFolder(RDOFolder p_objFolder, string p_strLocalPath)
        {
            try
            {
                RDOItems objItems = p_objFolder.Items;
                if (objItems.Count == 0)
                {
                    m_objNsfToGoogle.CreateEmptyFolder(p_objFolder.FolderPath, true, ObjectHolder.DomainName.Trim(), m_objMailItemService, UserNameCopy);
                    return;
                }
                for (int i = 1; i <= objItems.Count; i++)
                {
                    if (!exportToEml(objItems.Item(i), p_strLocalPath))
                    {
                        CountError();
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateMailFolder() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateMailFolder() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes one mail as an .eml file in the local folder of its Outlook folder and hands it
        /// to EmlToGoogleApps. A mail outside the mail date range is skipped. The file name is
        /// "QUARENOR_EXCLUDEDMAIL" + guid when an attachment or the attachments together are too
        /// big, "STAR" + guid when the mail is flagged for follow-up, and the guid otherwise.
        /// Returns false when the mail could not be read or written.
        /// </summary>
        private bool exportToEml(RDOMail p_objMail, string p_strLocalPath)
        {
            try
            {
                DateTime dtMailTime = GetMailTime(p_objMail);
                if (m_ExportFilter != null && m_ExportFilter.EmailDateFilter)
                {
                    if (dtMailTime.Date < m_ExportFilter.Email_ReceivedOn_From.Date || dtMailTime.Date > m_ExportFilter.Email_ReceivedOn_To.Date)
                    {
                        return true;
                    }
                }
                string strSubject = p_objMail.Subject ?? "";
                ChilkatEmail2 objChEmail = new ChilkatEmail2Class();
                objChEmail.ReturnReceipt = p_objMail.ReadReceiptRequested ? 1 : 0;
                objChEmail.SendEncrypted = 0;
                if (MainForm.m_bIsDemoVersion)
                {
                    objChEmail.subject = "[QUARENOR]" + strSubject;
                }
                else
                {
                    objChEmail.subject = strSubject;
                }
                objChEmail.LocalDate = dtMailTime == DateTime.MinValue ? DateTime.Today : dtMailTime;

                string strFrom = FormatAddress(p_objMail.SenderName, p_objMail.SenderEmailAddress);
                if (string.IsNullOrEmpty(strFrom) || strFrom.Trim() == "")
                {
                    strFrom = "Unknown Sender";
                }
                objChEmail.From = strFrom;
                string strTo = GetRecipients(p_objMail, OL_TO);
                if (strTo == "")
                {
                    objChEmail.AddTo("", "Unknown Receiver");
                }
                else
                {
                    objChEmail.AddMultipleTo(strTo);
                }
                objChEmail.AddMultipleCC(GetRecipients(p_objMail, OL_CC));
                objChEmail.AddMultipleBcc(GetRecipients(p_objMail, OL_BCC));
                objChEmail.AddPlainTextAlternativeBody(p_objMail.Body ?? "");

                bool bIsBigSizeAttachment = false;
                long lTotalLength = 0;
                RDOAttachments objAttachments = p_objMail.Attachments;
                if (objAttachments.Count > 0)
                {
                    // Each mail's attachments get a folder of their own, so equal names do not clash.
                    m_iAttachCnt++;
                    string strMailAttachPath = Path.Combine(m_strAttachmentPath, m_iAttachCnt.ToString());
                    Directory.CreateDirectory(strMailAttachPath);
                    for (int i = 1; i <= objAttachments.Count; i++)
                    {
                        RDOAttachment objAttachment = objAttachments.Item(i);
                        string strFileName = RemoveInvalidNameCharacters(objAttachment.FileName);
                        string strAttachPath = Path.Combine(strMailAttachPath, strFileName);
                        if (File.Exists(strAttachPath))
                        {
                            strAttachPath = Path.Combine(strMailAttachPath, i + "_" + strFileName);
                        }
                        // The kinds of file NSFReader leaves out (here judged by the extension only).
                        string strExtension = Path.GetExtension(strFileName).ToLower();
                        if (strExtension == ".vxd" || strExtension == ".sys" || strExtension == ".lib")
                        {
                            continue;
                        }
                        objAttachment.SaveAsFile(strAttachPath);
                        long lSize = new FileInfo(strAttachPath).Length;
                        objChEmail.AddFileAttachment(strAttachPath);
                        if (lSize > 2181038.08)
                        {
                            bIsBigSizeAttachment = true;
                        }
                        lTotalLength += lSize;
                    }
                }

                string strEmlName = Guid.NewGuid().ToString();
                if (bIsBigSizeAttachment || lTotalLength > 9831155.20)
                {
                    strEmlName = "QUARENOR_EXCLUDEDMAIL" + strEmlName;
                }
                else if (p_objMail.FlagStatus == OL_FLAG_MARKED)
                {
                    strEmlName = "STAR" + strEmlName;
                }
                string strEmlPath = Path.Combine(p_strLocalPath, strEmlName + ".eml");
                objChEmail.SaveEml(strEmlPath);
                m_objNsfToGoogle.ProcessNsfMailMigration(strEmlPath, UserNameCopy, PasswordCopy, m_objMailItemService, m_FolderDictionary, p_strLocalPath, m_strPstPath, strSubject, p_objMail.Size);
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> exportToEml() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> exportToEml() : " + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// The date of a mail: received, else sent (a sent mail has no received time), else
        /// created; DateTime.MinValue when it has none.
        /// </summary>
        private DateTime GetMailTime(RDOMail p_objMail)
        {
            try
            {
                if (p_objMail.ReceivedTime != DateTime.MinValue)
                {
                    return p_objMail.ReceivedTime;
                }
                if (p_objMail.SentOn != DateTime.MinValue)
                {
                    return p_objMail.SentOn;
                }
                return p_objMail.CreationTime;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> GetMailTime() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> GetMailTime() : " + ex.StackTrace);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// The recipients of one type (To, CC or BCC) joined with ';', e.g.
        /// "\"Eva Lund\" &lt;eva.lund@example.com&gt;;carl.diaz@example.com"; "" when there are none.
        /// </summary>
        private string GetRecipients(RDOMail p_objMail, int p_iType)
        {
            try
            {
                StringBuilder objSB = new StringBuilder();
                RDORecipients objRecipients = p_objMail.Recipients;
                for (int i = 1; i <= objRecipients.Count; i++)
                {
                    RDORecipient objRecipient = objRecipients.Item(i);
                    if (objRecipient.Type != p_iType)
                    {
                        continue;
                    }
                    string strAddress = FormatAddress(objRecipient.Name, objRecipient.Address);
                    if (strAddress.Trim() != "")
                    {
                        if (objSB.Length > 0)
                        {
                            objSB.Append(";");
                        }
                        objSB.Append(strAddress);
                    }
                }
                return objSB.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> GetRecipients() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> GetRecipients() : " + ex.StackTrace);
                return "";
            }
        }

        /// <summary>
        /// "\"Name\" &lt;address&gt;", or the address or the name alone when the other is missing.
        /// Quotes and ';' are dropped from the name, since ';' separates the list entries.
        /// </summary>
        private static string FormatAddress(string p_strName, string p_strAddress)
        {
            try
            {
                string strName = (p_strName ?? "").Replace("\"", "").Replace(";", " ").Trim();
                string strAddress = (p_strAddress ?? "").Replace(";", "").Trim();
                if (strAddress == "")
                {
                    return strName;
                }
                if (strName == "" || strName == strAddress)
                {
                    return strAddress;
                }
                return "\"" + strName + "\" <" + strAddress + ">";
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> FormatAddress() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> FormatAddress() : " + ex.StackTrace);
                return "";
            }
        }

        #endregion Mail

        #region Contacts

        /// <summary>
        /// Hands each contact on as a contact row, then each distribution list as a group row, once
        /// the account's contacts (with the new ones) have been read for the group members.
        /// </summary>
        private void MigrateContactData(List<RDOFolder> p_lstContactFolders)
        {
            try
            {
                DataTable objContactTable = CreateContactTable();
                List<RDODistListItem> lstDistLists = new List<RDODistListItem>();
                foreach (RDOFolder objFolder in p_lstContactFolders)
                {
                    RDOItems objItems = objFolder.Items;
                    for (int i = 1; i <= objItems.Count; i++)
                    {
                        try
                        {
                            RDOMail objItem = objItems.Item(i);
                            RDOContactItem objContact = objItem as RDOContactItem;
                            RDODistListItem objDistList = objItem as RDODistListItem;
                            if (objContact != null)
                            {
                                if (!addContactTableData(objContactTable, objContact))
                                {
                                    CountError();
                                }
                            }
                            else if (objDistList != null)
                            {
                                lstDistLists.Add(objDistList);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("OutlookToGoogleApps class -> MigrateContactData() : " + objFolder.FolderPath + " : " + ex.Message);
                            m_objLogFile.Error("OutlookToGoogleApps class -> MigrateContactData() : " + ex.StackTrace);
                            CountError();
                        }
                    }
                }
                if (lstDistLists.Count > 0)
                {
                    NsfToEml.GoogleContacts = NsfToEml.GetGoogleContacts();
                    DataTable objGroupTable = CreateGroupTable();
                    foreach (RDODistListItem objDistList in lstDistLists)
                    {
                        if (!addGroupTableData(objGroupTable, objDistList))
                        {
                            CountError();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateContactData() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateContactData() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The columns ContactMigration reads, all text, "" by default.
        /// </summary>
        private DataTable CreateContactTable()
        {
            DataTable objTable = new DataTable();
            AddColumns(objTable, typeof(string), "", "FirstName", "MiddleInitial", "LastName", "MailAddress",
                "MiscPhone1", "MiscLabel1", "MiscPhone2", "MiscLabel2", "MiscPhone3", "MiscLabel3",
                "CompanyName", "JobTitle", "Comment", "PersPager", "CellPhoneNumber", "dspCellPhone", "primaryPhoneNumber",
                "dspPager", "PhoneNumber_6", "OfficePhoneNumber", "dspPhone", "OfficeFAXPhoneNumber", "dspFax",
                "OfficeCity", "OfficeCountry", "OfficeZip", "OfficeState", "OfficeStreetAddress",
                "phone_1", "PhoneNumber", "HomeFaxPhoneNumber", "City", "Country", "Zip", "State", "StreetAddress",
                "OtherCity", "OtherCountry", "OtherZip", "OtherState", "OtherStreetAddress", "ContactImage");
            return objTable;
        }

        /// <summary>
        /// Fills a contact row from an Outlook contact and hands it to ContactMigration through
        /// NsfToEml.createContactItem. Email 2 and 3 and the other phone go into the misc slots.
        /// </summary>
        private bool addContactTableData(DataTable p_objTable, RDOContactItem p_objContact)
        {
            try
            {
                DataRow objRow = p_objTable.NewRow();
                string strFirstName = p_objContact.FirstName ?? "";
                if (strFirstName == "" && string.IsNullOrEmpty(p_objContact.MiddleName) && string.IsNullOrEmpty(p_objContact.LastName))
                {
                    // A contact with no name parts is named by its full name, so its title is not empty.
                    strFirstName = p_objContact.FullName ?? "";
                }
                if (MainForm.m_bIsDemoVersion)
                {
                    strFirstName = "[QUARENOR]" + strFirstName;
                }
                objRow["FirstName"] = strFirstName;
                objRow["MiddleInitial"] = p_objContact.MiddleName ?? "";
                objRow["LastName"] = p_objContact.LastName ?? "";
                objRow["MailAddress"] = p_objContact.Email1Address ?? "";
                objRow["MiscPhone1"] = p_objContact.Email2Address ?? "";
                objRow["MiscLabel1"] = "OTHEREMAIL";
                objRow["MiscPhone2"] = p_objContact.Email3Address ?? "";
                objRow["MiscLabel2"] = "OTHEREMAIL";
                objRow["MiscPhone3"] = p_objContact.OtherTelephoneNumber ?? "";
                objRow["MiscLabel3"] = "OTHERPHONE";
                objRow["CompanyName"] = p_objContact.CompanyName ?? "";
                objRow["JobTitle"] = p_objContact.JobTitle ?? "";
                objRow["Comment"] = p_objContact.Body ?? "";
                objRow["PersPager"] = p_objContact.PagerNumber ?? "";
                objRow["CellPhoneNumber"] = p_objContact.MobileTelephoneNumber ?? "";
                objRow["primaryPhoneNumber"] = p_objContact.PrimaryTelephoneNumber ?? "";
                objRow["OfficePhoneNumber"] = p_objContact.BusinessTelephoneNumber ?? "";
                objRow["OfficeFAXPhoneNumber"] = p_objContact.BusinessFaxNumber ?? "";
                objRow["OfficeStreetAddress"] = p_objContact.BusinessAddressStreet ?? "";
                objRow["OfficeCity"] = p_objContact.BusinessAddressCity ?? "";
                objRow["OfficeState"] = p_objContact.BusinessAddressState ?? "";
                objRow["OfficeZip"] = p_objContact.BusinessAddressPostalCode ?? "";
                objRow["OfficeCountry"] = p_objContact.BusinessAddressCountry ?? "";
                objRow["PhoneNumber"] = p_objContact.HomeTelephoneNumber ?? "";
                objRow["HomeFaxPhoneNumber"] = p_objContact.HomeFaxNumber ?? "";
                objRow["StreetAddress"] = p_objContact.HomeAddressStreet ?? "";
                objRow["City"] = p_objContact.HomeAddressCity ?? "";
                objRow["State"] = p_objContact.HomeAddressState ?? "";
                objRow["Zip"] = p_objContact.HomeAddressPostalCode ?? "";
                objRow["Country"] = p_objContact.HomeAddressCountry ?? "";
                objRow["OtherStreetAddress"] = p_objContact.OtherAddressStreet ?? "";
                objRow["OtherCity"] = p_objContact.OtherAddressCity ?? "";
                objRow["OtherState"] = p_objContact.OtherAddressState ?? "";
                objRow["OtherZip"] = p_objContact.OtherAddressPostalCode ?? "";
                objRow["OtherCountry"] = p_objContact.OtherAddressCountry ?? "";
                objRow["ContactImage"] = SaveContactPicture(p_objContact);

                // As on the Notes side the table holds only the current row, removed once uploaded.
                p_objTable.Rows.Add(objRow);
                NsfToEml.DataRowForOutlook = objRow;
                NsfToEml.createContactItem(objRow);
                m_iContactCnt++;
                p_objTable.Rows.Remove(objRow);
                Application.DoEvents();
                NsfToEml.updateContactsStatus(m_iContactCnt.ToString(), m_strPstPath);
                Application.DoEvents();
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> addContactTableData() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> addContactTableData() : " + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Saves a contact's photo (Outlook keeps it as the attachment "ContactPicture.jpg") and
        /// returns its path, or "" when the contact has none.
        /// </summary>
        private string SaveContactPicture(RDOContactItem p_objContact)
        {
            try
            {
                if (!p_objContact.HasPicture)
                {
                    return "";
                }
                RDOAttachments objAttachments = p_objContact.Attachments;
                for (int i = 1; i <= objAttachments.Count; i++)
                {
                    RDOAttachment objAttachment = objAttachments.Item(i);
                    if (string.Equals(objAttachment.FileName, "ContactPicture.jpg", StringComparison.OrdinalIgnoreCase))
                    {
                        m_iAttachCnt++;
                        string strPicturePath = Path.Combine(m_strAttachmentPath, m_iAttachCnt.ToString());
                        Directory.CreateDirectory(strPicturePath);
                        strPicturePath = Path.Combine(strPicturePath, "ContactPicture.jpg");
                        objAttachment.SaveAsFile(strPicturePath);
                        return strPicturePath;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> SaveContactPicture() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> SaveContactPicture() : " + ex.StackTrace);
                return "";
            }
        }

        /// <summary>
        /// The columns of NsfToEml's group table, all text, "" by default.
        /// </summary>
        private DataTable CreateGroupTable()
        {
            DataTable objTable = new DataTable();
            AddColumns(objTable, typeof(int), 0, "Parent_Id");
            AddColumns(objTable, typeof(string), "", "Folder_Name", "Folder_Path", "AvailableForDirSync", "Categories", "Comment",
                "DisplayName", "DocumentAccess", "dspAdmin", "dspCategory", "dspDesc", "dspMembers", "dspOwners",
                "dspSync", "Form", "GroupTitle", "GroupType", "ISNEWDOC", "ListDescription", "ListName", "ListAdmin",
                "Members", "MNOTE", "SavedUpdate", "Type", "Empty");
            return objTable;
        }

        /// <summary>
        /// Fills a group row from a distribution list (its members ';'-joined, by address, or by
        /// name when a member has no address) and hands it on through NsfToEml.createDistributionItem.
        /// </summary>
        private bool addGroupTableData(DataTable p_objTable, RDODistListItem p_objDistList)
        {
            try
            {
                StringBuilder objMembers = new StringBuilder();
                RDOAddressEntries objEntries = p_objDistList.Members;
                for (int i = 1; i <= objEntries.Count; i++)
                {
                    RDOAddressEntry objEntry = objEntries.Item(i);
                    // ContactGroupMigrataion finds a member by contact title: the name, with the
                    // prefix the contact titles carry in the demo version.
                    string strMember = string.IsNullOrEmpty(objEntry.Name) ? objEntry.Address : objEntry.Name;
                    if (MainForm.m_bIsDemoVersion)
                    {
                        strMember = "[QUARENOR]" + strMember;
                    }
                    if (string.IsNullOrEmpty(strMember))
                    {
                        continue;
                    }
                    if (objMembers.Length > 0)
                    {
                        objMembers.Append(";");
                    }
                    objMembers.Append(strMember.Replace(";", " "));
                }
                string strName = p_objDistList.DLName ?? "";
                DataRow objRow = p_objTable.NewRow();
                objRow["Folder_Name"] = "Contacts";
                objRow["Folder_Path"] = "Contacts";
                objRow["Comment"] = p_objDistList.Body ?? "";
                objRow["DisplayName"] = strName;
                objRow["Form"] = "Group";
                objRow["GroupTitle"] = strName;
                objRow["ListName"] = strName;
                objRow["Members"] = objMembers.ToString();
                objRow["Empty"] = "False";

                p_objTable.Rows.Add(objRow);
                NsfToEml.objDistrGroupRow = objRow;
                NsfToEml.createDistributionItem(objRow);
                m_iContactCnt++;
                p_objTable.Rows.Remove(objRow);
                Application.DoEvents();
                NsfToEml.updateContactsStatus(m_iContactCnt.ToString(), m_strPstPath);
                Application.DoEvents();
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> addGroupTableData() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> addGroupTableData() : " + ex.StackTrace);
                return false;
            }
        }

        #endregion Contacts

        #region Calendar

        /// <summary>
        /// Hands each appointment in the calendar date range on as a calendar row.
        /// </summary>
        private void MigrateCalendarData(List<RDOFolder> p_lstCalendarFolders)
        {
            try
            {
                DataTable objCalendarTable = CreateCalendarTable();
                foreach (RDOFolder objFolder in p_lstCalendarFolders)
                {
                    RDOItems objItems = objFolder.Items;
                    for (int i = 1; i <= objItems.Count; i++)
                    {
                        try
                        {
                            RDOAppointmentItem objAppointment = objItems.Item(i) as RDOAppointmentItem;
                            if (objAppointment == null)
                            {
                                continue;
                            }
                            // Dates only, both ends included, on the (first) start, as for Notes.
                            if (m_ExportFilter != null && m_ExportFilter.CalendarDateFilter)
                            {
                                if (objAppointment.Start.Date < m_ExportFilter.Calendar_CreatedOn_From.Date || objAppointment.Start.Date > m_ExportFilter.Calendar_CreatedOn_To.Date)
                                {
                                    continue;
                                }
                            }
                            if (!addCalendarTableData(objCalendarTable, objAppointment))
                            {
                                CountError();
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("OutlookToGoogleApps class -> MigrateCalendarData() : " + objFolder.FolderPath + " : " + ex.Message);
                            m_objLogFile.Error("OutlookToGoogleApps class -> MigrateCalendarData() : " + ex.StackTrace);
                            CountError();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateCalendarData() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> MigrateCalendarData() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The columns CalendarMigration and CalendarCreater read: the dates as DateTime (every
        /// row gives them a value), AlarmOffset as int, the rest as text, "" by default.
        /// </summary>
        private DataTable CreateCalendarTable()
        {
            DataTable objTable = new DataTable();
            AddColumns(objTable, typeof(string), "", "Subject", "Body", "OrgConfidential", "Location", "AppointmentType",
                "AlarmSet", "AlarmSendTo", "Repeats", "RepeatHow", "RepeatForUnit", "RepeatUnit", "RepeatInterval",
                "RepeatAdjust", "RepeateDateCollection");
            AddColumns(objTable, typeof(DateTime), DateTime.MinValue, "StartDate", "EndDate", "STARTDATETIME", "EndDateTime",
                "StartTime", "EndTime", "RepeatStartDate", "RepeatUntil", "RepeatInstEndDateTime", "RepeatDates");
            AddColumns(objTable, typeof(int), 0, "AlarmOffset");
            return objTable;
        }

        /// <summary>
        /// Fills a calendar row from an appointment, in the form of a Notes calendar row, and hands
        /// it on through NsfToEml.createCalenderItem with NsfToEml.objCalenderRow set to it. An
        /// all-day event gets AppointmentType "2" and its last day as EndDate (Outlook ends it at
        /// midnight after that day); a timed one gets "0".
        /// </summary>
        private bool addCalendarTableData(DataTable p_objTable, RDOAppointmentItem p_objAppointment)
        {
            try
            {
                DateTime dtStart = p_objAppointment.Start;
                DateTime dtEnd = p_objAppointment.End;
                DataRow objRow = p_objTable.NewRow();
                string strSubject = p_objAppointment.Subject ?? "";
                objRow["Subject"] = MainForm.m_bIsDemoVersion ? "[QUARENOR]" + strSubject : strSubject;
                objRow["Body"] = p_objAppointment.Body ?? "";
                objRow["Location"] = p_objAppointment.Location ?? "";
                objRow["OrgConfidential"] = p_objAppointment.Sensitivity >= OL_PRIVATE ? "1" : "";
                if (p_objAppointment.ReminderSet)
                {
                    // Negative minutes mean before the start, as in Notes' $AlarmOffset.
                    objRow["AlarmSet"] = "1";
                    objRow["AlarmOffset"] = -p_objAppointment.ReminderMinutesBeforeStart;
                }
                if (p_objAppointment.AllDayEvent)
                {
                    objRow["AppointmentType"] = "2";
                    DateTime dtLastDay = dtEnd.Date;
                    if (dtEnd.TimeOfDay == TimeSpan.Zero && dtEnd.Date > dtStart.Date)
                    {
                        dtLastDay = dtEnd.Date.AddDays(-1);
                    }
                    dtEnd = dtLastDay;
                }
                else
                {
                    objRow["AppointmentType"] = "0";
                }
                objRow["StartDate"] = dtStart;
                objRow["EndDate"] = dtEnd;
                objRow["STARTDATETIME"] = dtStart;
                objRow["EndDateTime"] = dtEnd;
                objRow["StartTime"] = dtStart;
                objRow["EndTime"] = dtEnd;
                if (p_objAppointment.IsRecurring)
                {
                    addRecurrenceData(objRow, p_objAppointment.GetRecurrencePattern(), dtStart, dtEnd);
                }

                p_objTable.Rows.Add(objRow);
                NsfToEml.objCalenderRow = objRow;
                m_dtAppointmentEnd = dtEnd;
                NsfToEml.createCalenderItem(objRow);
                m_iCalendarCnt++;
                p_objTable.Rows.Remove(objRow);
                Application.DoEvents();
                NsfToEml.updateCalenderStatus(m_iCalendarCnt.ToString(), m_strPstPath);
                Application.DoEvents();
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> addCalendarTableData() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> addCalendarTableData() : " + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Writes an Outlook recurrence pattern in the repeat columns of a Notes row, as
        /// CalendarCreater reads them: daily "D", weekly "W" (RepeatAdjust the Outlook day numbers
        /// 1 = Sunday to 7 = Saturday, e.g. "2;4"), monthly "MD" (the day of the month),
        /// month-nth "MP" ("week.day", e.g. "2.3"), yearly "Y", and year-nth as "MP" every 12
        /// months. A weekly pattern with an interval above 1 is given as its single dates.
        /// </summary>
        private void addRecurrenceData(DataRow p_objRow, RDORecurrencePattern p_objPattern, DateTime p_dtStart, DateTime p_dtEnd)
        {
            try
            {
                string strRepeatUnit = "";
                string strRepeatAdjust = "";
                int iInterval = p_objPattern.Interval;
                switch (p_objPattern.RecurrenceType)
                {
                    case OL_RECURS_DAILY:
                        strRepeatUnit = "D";
                        break;
                    case OL_RECURS_WEEKLY:
                        strRepeatUnit = "W";
                        strRepeatAdjust = GetDayNumbers(p_objPattern.DayOfWeekMask, "");
                        if (iInterval > 1)
                        {
                            p_objRow["RepeateDateCollection"] = GetRepeatDates(p_objPattern, p_dtStart);
                        }
                        break;
                    case OL_RECURS_MONTHLY:
                        strRepeatUnit = "MD";
                        strRepeatAdjust = p_objPattern.DayOfMonth.ToString();
                        break;
                    case OL_RECURS_MONTH_NTH:
                        strRepeatUnit = "MP";
                        strRepeatAdjust = GetDayNumbers(p_objPattern.DayOfWeekMask, p_objPattern.Instance + ".");
                        break;
                    case OL_RECURS_YEARLY:
                        strRepeatUnit = "Y";
                        break;
                    case OL_RECURS_YEAR_NTH:
                        strRepeatUnit = "MP";
                        strRepeatAdjust = GetDayNumbers(p_objPattern.DayOfWeekMask, p_objPattern.Instance + ".");
                        iInterval = iInterval * 12;
                        break;
                }
                p_objRow["Repeats"] = "1";
                p_objRow["RepeatHow"] = "U";
                p_objRow["RepeatUnit"] = strRepeatUnit;
                p_objRow["RepeatAdjust"] = strRepeatAdjust;
                p_objRow["RepeatInterval"] = iInterval.ToString();
                p_objRow["RepeatStartDate"] = p_objPattern.PatternStartDate.Date;
                p_objRow["RepeatUntil"] = p_objPattern.PatternEndDate.Date;
                // The UNTIL time of the rule is the end time on the last day.
                p_objRow["RepeatInstEndDateTime"] = p_objPattern.PatternEndDate.Date + p_dtEnd.TimeOfDay;
                p_objRow["RepeatDates"] = DateTime.MinValue;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> addRecurrenceData() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> addRecurrenceData() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The Outlook day numbers (1 = Sunday ... 7 = Saturday) of a day-of-week mask, each after
        /// p_strPrefix, joined with ';'. For example mask 10 (Monday, Wednesday) gives "2;4".
        /// </summary>
        private string GetDayNumbers(int p_iDayOfWeekMask, string p_strPrefix)
        {
            try
            {
                string strDays = "";
                for (int iDay = 0; iDay < 7; iDay++)
                {
                    if ((p_iDayOfWeekMask & (1 << iDay)) != 0)
                    {
                        strDays = strDays == "" ? p_strPrefix + (iDay + 1) : strDays + ";" + p_strPrefix + (iDay + 1);
                    }
                }
                return strDays;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> GetDayNumbers() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> GetDayNumbers() : " + ex.StackTrace);
                return "";
            }
        }

        /// <summary>
        /// The start date-times of a weekly pattern, in the current culture's format joined with
        /// ';' (the form CalendarCreater parses), from the pattern's start to its end and at most
        /// MAX_REPEAT_DATES of them. Weeks start on Sunday, as Outlook counts them.
        /// </summary>
        private string GetRepeatDates(RDORecurrencePattern p_objPattern, DateTime p_dtStart)
        {
            StringBuilder objSB = new StringBuilder();
            try
            {
                DateTime dtFirst = p_objPattern.PatternStartDate.Date;
                DateTime dtWeek = dtFirst.AddDays(-(int)dtFirst.DayOfWeek);
                int iCount = 0;
                while (dtWeek <= p_objPattern.PatternEndDate.Date && iCount < MAX_REPEAT_DATES)
                {
                    for (int iDay = 0; iDay < 7 && iCount < MAX_REPEAT_DATES; iDay++)
                    {
                        DateTime dtDay = dtWeek.AddDays(iDay);
                        if ((p_objPattern.DayOfWeekMask & (1 << iDay)) != 0 && dtDay >= dtFirst && dtDay <= p_objPattern.PatternEndDate.Date)
                        {
                            if (objSB.Length > 0)
                            {
                                objSB.Append(";");
                            }
                            objSB.Append((dtDay + p_dtStart.TimeOfDay).ToString());
                            iCount++;
                        }
                    }
                    dtWeek = dtWeek.AddDays(7 * p_objPattern.Interval);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> GetRepeatDates() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> GetRepeatDates() : " + ex.StackTrace);
            }
            return objSB.ToString();
        }

        #endregion Calendar

        #region Helpers

        /// <summary>
        /// Adds columns of one type, each with the default value.
        /// </summary>
        private static void AddColumns(DataTable p_objTable, Type p_objType, object p_objDefault, params string[] p_arrColumns)
        {
            foreach (string strColumn in p_arrColumns)
            {
                p_objTable.Columns.Add(strColumn, p_objType).DefaultValue = p_objDefault;
            }
        }

        /// <summary>
        /// Adds one to the file's error count (the mail upload's counter) and shows it.
        /// </summary>
        private void CountError()
        {
            try
            {
                m_objNsfToGoogle.m_errorCount++;
                NsfToEml.updateErrorStatus(m_objNsfToGoogle.m_errorCount.ToString(), m_strPstPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> CountError() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> CountError() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// A folder or file name safe on Windows and here: characters Windows does not allow
        /// become '_', and an empty name, "." or ".." becomes "_".
        /// </summary>
        private static string RemoveInvalidNameCharacters(string p_strName)
        {
            string strName = p_strName ?? "";
            foreach (char chInvalid in m_arrInvalidNameChars)
            {
                strName = strName.Replace(chInvalid, '_');
            }
            StringBuilder objSB = new StringBuilder();
            foreach (char ch in strName)
            {
                objSB.Append(char.IsControl(ch) ? '_' : ch);
            }
            strName = objSB.ToString().Trim();
            if (strName == "" || strName == "." || strName == "..")
            {
                strName = "_";
            }
            return strName;
        }

        /// <summary>
        /// Deletes the working folders of this file. EmlToGoogleApps deletes each .eml it uploads
        /// and moves the ones it cannot upload into the run's UnmigratedMails folder, so nothing
        /// left here is needed.
        /// </summary>
        private void RemoveTemporaryFolders()
        {
            try
            {
                m_objLogFile.Debug("-------------- Delete Attachment Folder ----------------");
                if (Directory.Exists(m_strAttachmentPath))
                {
                    Directory.Delete(m_strAttachmentPath, true);
                }
                if (Directory.Exists(m_strPstFolderPath))
                {
                    Directory.Delete(m_strPstFolderPath, true);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OutlookToGoogleApps class -> RemoveTemporaryFolders() : " + ex.Message);
                m_objLogFile.Error("OutlookToGoogleApps class -> RemoveTemporaryFolders() : " + ex.StackTrace);
            }
        }

        #endregion Helpers

        #endregion Methods
    }
}
