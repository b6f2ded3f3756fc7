/*
 * Moves one Notes mail database's mail, contacts, contact groups and calendar entries into a
 * Google Apps account. convertNsfToEml is the entry point: it opens the database, stores the
 * credentials and GData services in static fields, then runs the mail, contact, group and calendar
 * phases that were selected. Mail goes through NSFReader and EmlToGoogleApps. Contacts, groups and
 * appointments are read item by item from Notes documents into a one-row DataTable, whose row is
 * passed to a migration class and then removed. Static counters feed the StatusReport grid through
 * Invoke, and the attachment folder is deleted when the run ends.
 */
using System;
using System.Net;
using Google.GData.Apps;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.GData.Apps.Migration;
using Google.GData.Contacts;
using Google.GData.Calendar;
using Google.Contacts;
using System.Collections;
using System.Collections.Generic;
using log4net;
using System.IO;
using Domino;
using System.Configuration;
using System.Data;
using PrinoVex.Gadgets;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace LotusToCloud
{
    /// <summary>
    /// Keeps much of its per-run state in static fields, so helpers such as createContactItem,
    /// createCalenderItem and the status handlers can run without an instance. Each call to
    /// convertNsfToEml overwrites the values left by the previous file, and anything created by two
    /// instances at once would share these fields.
    /// </summary>
    class NsfToEml
    {
        #region Data Member
        private string m_strEmailID;
        /// <summary>
        /// Folder named after the database inside the application's startup folder, for example
        /// StartupPath\mail1 for mail1.nsf. getAttachment extracts contact attachments into it.
        /// convertNsfToEml creates it before the phases start and deletes it recursively once they
        /// are done.
        /// </summary>
        public string m_strAttachmentPath;
        public string m_EmlPath;
        /// <summary>
        /// File name of the source database without its extension. convertNsfToEml sets it,
        /// MigrateMailData sets it again before NSFReader is built from it, and the error logs
        /// print it as a header line.
        /// </summary>
        public static string m_strNSFName = null;
        /// <summary>
        /// Static copies of the login for the current file, so the static helpers
        /// (createContactItem, createDistributionItem, createCalenderItem, GetGoogleContacts) can
        /// reach them without an instance. convertNsfToEml assigns them for every file before any
        /// service is created.
        /// </summary>
        public static string UserName = null;
        public static string NsfPassword = null;
        /// <summary>
        /// Built as UserName, '@' and ObjectHolder.DomainName, then trimmed: user u in domain d
        /// gives u@d. The three GData services set up in convertNsfToEml and the contact request in
        /// GetGoogleContacts log in with it.
        /// </summary>
        public static string UserEmail = null;
        private string NsfPath;
        /// <summary>
        /// Static, so constructing any NsfToEml replaces the filter seen by every instance.
        /// NSFReader receives it for mail, while getCalenderTable and addScheduleCalenderData read
        /// its calendar date flag and From/To range.
        /// </summary>
        public static ExportFilterOptions m_ExportFilter;
        public static ILog m_objLogFile = LogManager.GetLogger("NsfToEml class");
        /// <summary>
        /// Numbers the Dup_N subfolders that getAttachment makes when an extracted file name
        /// already exists. This class increments it and does not reset it, so the numbers keep
        /// rising from file to file within the process.
        /// </summary>
        public static int m_siAttachCnt = 0;
        /// <summary>
        /// Times one convertNsfToEml run; it is started once setup has succeeded and stopped after
        /// the attachment folder has been removed.
        /// </summary>
        Stopwatch m_sw;
        /// <summary>
        /// Maps each contact already in the user's Google account to its title, as filled by
        /// GetGoogleContacts. createDistributionItem passes it on to group migration. Keys are the
        /// Contact objects, so two contacts with the same title are both kept.
        /// </summary>
        public static Dictionary<Contact, string> GoogleContacts;
        /// <summary>
        /// GData services logged in with UserEmail and NsfPassword by convertNsfToEml. The mail
        /// service goes to NSFReader, the contact service to ContactMigration and group migration,
        /// and the calendar service to CalendarMigration.
        /// </summary>
        public static MailItemService obj_mailItemService;
        public static ContactsService obj_ContactService;
        public static CalendarService obj_CalendarService;
        /// <summary>
        /// Mail uploader whose m_errorCount is the file's error total. CreateEmlFile replaces it
        /// with a fresh one wired to the count events, and getCalenderTable increments its counter
        /// for each calendar document that fails and writes it to the grid's error column.
        /// </summary>
        public static EmlToGoogleApps m_objNsfToGoogle = null;
        /// <summary>
        /// Folder map returned by NSFReader.Convert for the mail phase; CreateEmlFile resets it
        /// before each conversion.
        /// </summary>
        Dictionary<string, string> FolderDictionary;
        public static DataRow DataRowForOutlook = null;
        /// <summary>
        /// Values of the contact most recently read by addContactTableData, kept in fields because
        /// createXmlFile builds the shared-contact entry from them instead of from parameters.
        /// m_MailAddress2 and m_MailAddress3 are filled from the miscPhone1 and miscPhone2 items,
        /// and m_MailAddress1 from MailAddress.
        /// </summary>
        private string m_FirstName;
        private string m_MiddleName;
        private string m_LastName;
        private string m_FullName;
        private string m_HomeAddress;
        private string m_OfficeStreetAddress;
        private string m_OfficeZip;
        private string m_OfficeCity;
        private string m_OfficeCountry;
        private string m_OfficeState;
        private string m_MailAddress1;
        private string m_MailAddress2;
        private string m_MailAddress3;
        private string m_OfficePhone;
        private string m_HomePhone;
        /// <summary>
        /// Names already posted to the domain's shared contacts. addContactTableData adds each
        /// contact's full name before posting, and createXmlSharedGroup skips any group member
        /// whose name is already listed, so a member who is also a contact, or who appears in two
        /// groups, is posted once.
        /// </summary>
        ArrayList m_PostedSharedNames = new ArrayList();
        /// <summary>
        /// Set by createXmlFile and createXmlSharedGroup once they have saved a file;
        /// MigrateSharedContacts reads and posts the XML only when it is true. createXmlSharedGroup
        /// sets it false when it skips a name that was already posted.
        /// </summary>
        bool m_XmlCreated = false;
        /// <summary>
        /// Current group member name, set by getGroupTable before each shared post.
        /// createXmlSharedGroup uses it as given name, family name, full name and e-mail display
        /// name.
        /// </summary>
        string m_GroupMember;
        private string FullName;
        /// <summary>
        /// ListName of the group being read; createXmlSharedGroup writes it as the work e-mail
        /// address of every member entry of that group.
        /// </summary>
        private string m_GroupName;
        /// <summary>
        /// Static working tables, recreated at the start of each file and set to null by
        /// ReleaseAllResources at its end. They are used one row at a time: a row is added, read
        /// back as Rows[0], passed to a migration class and removed again.
        /// </summary>
        public static DataTable CalendarTable = new DataTable();
        public static DataTable ContactTable = new DataTable();
        public static DataTable GroupTable = new DataTable();
        public static DataRow objCalenderRow = null;
        /// <summary>
        /// Per-file totals, cleared at the start of convertNsfToEml and written to CountTable at
        /// its end. MailCnt is replaced by each count event from the mail uploader, while contacts
        /// and calendar entries are incremented here. ContactCnt also counts groups and shared
        /// member posts.
        /// </summary>
        public static int MailCnt = 0;
        public static int CalenderCnt = 0;
        public static int ContactCnt = 0;
        /// <summary>
        /// Counts calendar documents that were encrypted and therefore not sent, in
        /// addCalendarTableData and addScheduleCalenderData.
        /// </summary>
        private int m_iEncryptedCalendar;
        /// <summary>
        /// ApptUNIDs that createCalenderItem has already passed to CalendarMigration.
        /// addCalendarTableData skips a row whose ApptUNID is listed. convertNsfToEml creates a new
        /// list before each calendar phase, so the check covers one database.
        /// </summary>
        public static ArrayList m_objListOfAppt = null;
        /// <summary>
        /// Progress form for the current run. Its Invoke runs the update methods that write counts
        /// into grdvwCurrent, and each update finds its row by comparing grid column 1 with the
        /// mailbox name passed in.
        /// </summary>
        public static StatusReport m_objStatusReport = null;
        /// <summary>
        /// Last group row handed to createDistributionItem; it is read from GroupTable.Rows[0]
        /// right after the row is added.
        /// </summary>
        public static DataRow objDistrGroupRow = null;
        /// <summary>
        /// Chooses which XML MigrateSharedContacts builds: false gives a contact entry from the m_
        /// fields, true gives a group member entry. getGroupTable sets it true before each member
        /// and createXmlSharedGroup clears it after saving.
        /// </summary>
        private bool m_SharedGroup;

        /// <summary>
        /// Delegate signatures for StatusReport.Invoke. The three Update ones match
        /// updateCalenderStatus, updateContactsStatus and updateErrorStatus, taking the count text
        /// first and the mailbox name second.
        /// </summary>
        public delegate void RemoveRowDelegate(string strMailboxName, string strSourceNsfPath);
        public delegate void UpdateCalenderDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateContactDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateErrorDelegate(string strStatus, string strMailboxName);

        #endregion Data Member

        #region Nsf Object
        /// <summary>
        /// Database opened from the source path in convertNsfToEml. The contact, group and calendar
        /// views and every GetDocumentByID call in this class read from it.
        /// </summary>
        private Domino.NotesDatabase _serverDatabase;
        // Inbox
        public NotesDocument _DocInbox;
        // SentItems
        public NotesDocument _DocSent;
        // Drafts
        public NotesDocument _DocDrafts;
        // Trash
        public NotesDocument _DocTrash;
        // Junk
        public NotesDocument _DocJunk;
        // Inbox
        public NotesView _InboxView;
        // Sent
        public NotesView _SentView;
        // Drafts
        public NotesView _DraftsView;
        // Trash
        public NotesView _TrashView;
        // Junk
        public NotesView _JunkMailsView;

        //calendar

        public NotesView _CalendarView;
        /// <summary>
        /// Calendar cursor shared by getCalenderTable and getScheduleCalender. Each walk keeps a
        /// document only until the next one is fetched, releases it, and sets the field to null
        /// when it finishes.
        /// </summary>
        public NotesDocument _DocCalendar;

        //contact
        public NotesView _ContactsView;
        /// <summary>
        /// Contact cursor, used first while collecting NoteIDs from the view and then while
        /// reopening each contact by ID.
        /// </summary>
        public NotesDocument _ContactsDoc;
        /// <summary>
        /// First document of the contacts view. convertNsfToEml only tests it against null, calling
        /// GetGoogleContacts when the view yielded at least one contact.
        /// </summary>
        public NotesDocument _ContactsTempDoc;
        public NotesDocument _FolderDoc;

        //active users
        public NotesDocument _EDocInbox;
        public NotesDocument _EDocSent;
        public NotesView _EInboxView;
        public NotesView _ESentView;
        /// <summary>
        /// Group view and cursor used by getGroupTable; both are released after the walk and set to
        /// null.
        /// </summary>
        public NotesView _GroupView;
        public NotesDocument _GroupDoc;
        public NotesDatabase _EncryptionDatabase;

        #endregion Nsf Object

        #region Constructor
        /// <summary>
        /// This module is used to initailize the ExportFilterOptions object.
        /// </summary>
        public NsfToEml(ExportFilterOptions ExportFilter)
        {
            // Only the stopwatch and the shared export filter are set here; services, tables and
            // paths are prepared for each file in convertNsfToEml.
            m_sw = new Stopwatch();
            m_ExportFilter = ExportFilter;
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Migrates the mail, contacts and calendar of an nsf file to Google Apps.
        /// </summary>
        public void convertNsfToEml(NotesSession _lotesNotesSession, string p_strSourceNsfPath, StatusReport p_objStatusReport, string p_UserName, string p_Password,bool mailCheck,bool contactCheck,bool calendarCheck)
        {
            // One try covers setup and every phase. Each phase method also catches its own errors.
            // Connection failures that reach the handler below are shown as alerts, and anything
            // else is logged with its stack trace.
            try
                {
                    // The counters are static, so they are cleared for each file before any phase
                    // adds to them; the CountTable row written at the end then holds this file's
                    // totals only.
                    MailCnt = 0;
                    CalenderCnt = 0;
                    ContactCnt = 0;
                    // The file's error counter, which calendar failures add to also when no mail
                    // is migrated; CreateEmlFile starts the mail upload with a new one.
                    m_objNsfToGoogle = new EmlToGoogleApps();
                    // Without a session nothing can be opened, so this file ends with only a log
                    // entry and the static tables keep their previous state.
                    if (_lotesNotesSession == null)
                    {
                        m_objLogFile.Error("[ConvertNsfToGoogleApps]The Notes Session is null.");
                        return;
                    }
                    // The empty server name opens the path locally, and false asks Notes not to
                    // create the database when it is missing.
                    this._serverDatabase = _lotesNotesSession.GetDatabase("", p_strSourceNsfPath, false);
                    NsfPath = p_strSourceNsfPath;
                    // Fresh tables are needed because ReleaseAllResources left the static ones
                    // null after the previous file. createContactTable and CreateGroupTable add
                    // columns to whatever table they find, and adding a column a second time would
                    // fail with a duplicate name.
                    CalendarTable = new DataTable();
                    ContactTable = new DataTable();
                    GroupTable = new DataTable();
                    // When this is the only selected file the user gets an alert, the encryption
                    // flags are set and the main form is closed. In a batch the file is only
                    // logged and skipped so the other files can go on.
                    if (this._serverDatabase == null)
                    {
                        if (ObjectHolder.TotalNsfFilesSelected == 1)
                        {
                            Util.ShowAlert(MessageClass.CompanyName, MessageClass.Caption, "Selected Nsf file is either encrypted or damaged.", Choice.OK, IconType.ERROR);
                            ObjectHolder.obj_MainForm.m_bIsEncrypted = true;
                            ObjectHolder.IsFileEncrypted = true;
                            ObjectHolder.obj_MainForm.Enabled = true;
                            ObjectHolder.obj_MainForm.Close();
                            return;
                        }
                        m_objLogFile.Error("[ConvertNsfToGoogleApps]The Notes Database object is null.");
                        return;
                    }
                    UserName = p_UserName;
                    NsfPassword = p_Password;
                    // Trim runs on the joined string, so it removes spaces at the two ends of the
                    // whole address, not around the '@'.
                    UserEmail = (UserName + "@" + ObjectHolder.DomainName).Trim();
                    string domain = ObjectHolder.DomainName.Trim();
                    // The mail service is bound to the domain and passed to NSFReader. The contact
                    // and calendar services use the ApplicationName setting from the configuration
                    // file as their client name. All three log in with the same address and
                    // password.
                    obj_mailItemService = new MailItemService(domain, "");
                    obj_mailItemService.setUserCredentials(UserEmail, NsfPassword);
                    obj_ContactService = new ContactsService(ConfigurationSettings.AppSettings["ApplicationName"]);
                    obj_ContactService.setUserCredentials(UserEmail, NsfPassword);
                    obj_CalendarService = new CalendarService(ConfigurationSettings.AppSettings["ApplicationName"]);
                    obj_CalendarService.setUserCredentials(UserEmail, NsfPassword);
                    // The attachment folder is named after the database file, so two files with
                    // the same name in different folders use the same folder.
                    m_strNSFName = Path.GetFileNameWithoutExtension(p_strSourceNsfPath);
                    m_strAttachmentPath = Path.Combine(Application.StartupPath, m_strNSFName);
                    m_objStatusReport = p_objStatusReport;
                    // Created before the phases because getAttachment extracts straight into it;
                    // the only folders getAttachment creates are the Dup_N subfolders inside it.
                    if (!Directory.Exists(m_strAttachmentPath))
                    {
                        Directory.CreateDirectory(m_strAttachmentPath);
                    }
                    m_sw.Start();
                    // Pumping window messages between phases lets forms on this thread repaint and
                    // handle input while the long phases run.
                    Application.DoEvents(); Application.DoEvents();
                    if (mailCheck)
                    {
                        // Mail runs first; the count events raised during it set MailCnt before
                        // the CountTable row is written.
                        MigrateMailData(p_strSourceNsfPath, m_objStatusReport, m_strNSFName);
                    }
                    Application.DoEvents(); Application.DoEvents();
                    if (contactCheck)
                    {
                        // get contact and contact group 
                        getContactTable(_lotesNotesSession);
                        // Existing Google contacts are fetched only when the contacts view yielded
                        // a first document, and before the groups, because group migration
                        // receives that map.
                        if (_ContactsTempDoc != null)
                        {
                            GoogleContacts = GetGoogleContacts();
                        }
                        // Groups are read whenever contacts are selected, even when no contact
                        // document was found.
                        getGroupTable(_lotesNotesSession, this._serverDatabase);
                    }
                    Application.DoEvents(); Application.DoEvents();
                    if (calendarCheck)
                    {
                        // A new list per file means the ApptUNID duplicate check applies within
                        // one database only.
                        m_objListOfAppt = new ArrayList();
                        getCalenderTable(_lotesNotesSession, m_strAttachmentPath);
                    }
                    Application.DoEvents(); Application.DoEvents();
                    // Writes one summary row per file: the file name with extension, then the
                    // mail, contact and calendar counts as text.
                    ObjectHolder.obj_FilterUsrCntrl.CountTable.Rows.Add(new object[] { System.IO.Path.GetFileName(p_strSourceNsfPath), MailCnt.ToString(), ContactCnt.ToString(), CalenderCnt.ToString() });
                    // The static tables are dropped here; the next file creates new ones at the
                    // start of its run.
                    ReleaseAllResources();
                    //Delete the attachment folder
                    m_objLogFile.Debug("-------------- Delete Attachment Folder ----------------");
                    // Deleting recursively removes the extracted attachments and any Dup_N
                    // subfolders. A failure is logged and does not stop the rest of the method.
                    if (m_strAttachmentPath != null)
                    {
                        try
                        {
                            if (Directory.Exists(m_strAttachmentPath))
                            {
                                Directory.Delete(m_strAttachmentPath, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("NsfToEml class -> convertNsfToEml() : " + ex.Message);
                            m_objLogFile.Error("NsfToEml class -> convertNsfToEml() : " + ex.StackTrace);
                        }
                    }
                    m_sw.Stop();
                }
                catch (Exception ex)
                {
                    // Known connection failures are recognised by message text and shown to the
                    // user; the first case adds advice to the original message, the second
                    // replaces the message.
                    if (ex.Message.Contains("Unable to connect to the remote server"))
                    {
                        Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, ex.Message + " . Check your internet connection ", Choice.OK, IconType.ERROR);
                        return;
                    }
                    if (ex.Message.Contains("The remote name could not be resolved: 'www.google.com'"))
                    {
                        Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please check your internet connection . ", Choice.OK, IconType.ERROR);
                        return;
                    }
                    m_objLogFile.Error("NsfToEml class -> convertNsfToEml() : " + ex.Message);
                    m_objLogFile.Error("NsfToEml class -> convertNsfToEml() : " + ex.StackTrace);
                }

        }
        ///<summary>
        /// Closes the main form if the exception is not a remote name exception, otherwise logs it.
        ///</summary>
        ///<param name="ex">The exception that occurred</param> 
        ///<param name="InfoString">Prefix for the log messages</param>
        private static void CheckException(Exception ex, string InfoString)
        {
                // ExceptionClass decides whether the exception is a remote-name failure; for any
                // other kind the main form is flagged and closed, and for that kind only the two
                // log lines are written.
                if (!ExceptionClass.CheckRemoteNameException(ex))
                {
                    ObjectHolder.obj_MainForm.m_bIsExeption = true;
                    ObjectHolder.obj_MainForm.Close();
                }
                else if (!ExceptionClass.CheckRemoteNameException(ex))
                {
                    ObjectHolder.obj_MainForm.m_bIsExeption = true;
                    ObjectHolder.obj_MainForm.Close();
                }
                else if (!ExceptionClass.CheckRemoteNameException(ex))
                {
                    ObjectHolder.obj_MainForm.m_bIsExeption = true;
                    ObjectHolder.obj_MainForm.Close();
                }
                else
                {

                    m_objLogFile.Error(InfoString + ex.Message);
                    m_objLogFile.Error(InfoString + ex.StackTrace);
                }
        }

        /// <summary>
        /// Loads every contact of the migrating account into GoogleContacts, using this class's
        /// credentials for Notes runs and OutlookToGoogleApps' for Outlook runs; for any other
        /// option the field is returned unchanged. On failure it logs and returns null, and since
        /// the caller stores the result, group migration then receives null.
        /// </summary>
        public static Dictionary<Contact, string> GetGoogleContacts()
        {
            try
            {
                if (FilterUsrCntrl.m_strOptionSelected == "NsfToGoogleApps")
                {
                    GoogleContacts = new Dictionary<Contact, string>();
                    RequestSettings settings = new RequestSettings(ConfigurationSettings.AppSettings["ApplicationName"], UserEmail, NsfPassword);
                    // AutoPaging makes enumerating Entries request the following pages too, so the
                    // map holds all contacts rather than only the first page.
                    settings.AutoPaging = true;
                    ContactsRequest objContactsRequest = new ContactsRequest(settings);
                    Feed<Google.Contacts.Contact> objContactsFeed = objContactsRequest.GetContacts();
                    foreach (Google.Contacts.Contact c in objContactsFeed.Entries)
                    {
                        // The Contact object is the key and its title the value, so repeated
                        // titles are stored without a conflict.
                        GoogleContacts.Add(c, c.Title);
                    }
                }
                else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    GoogleContacts = new Dictionary<Contact, string>();
                    RequestSettings settings = new RequestSettings(ConfigurationSettings.AppSettings["ApplicationName"], OutlookToGoogleApps.UserEmail, OutlookToGoogleApps.PasswordCopy);
                    settings.AutoPaging = true;
                    ContactsRequest objContactsRequest = new ContactsRequest(settings);
                    Feed<Google.Contacts.Contact> objContactsFeed = objContactsRequest.GetContacts();
                    foreach (Google.Contacts.Contact c in objContactsFeed.Entries)
                    {
                        GoogleContacts.Add(c, c.Title);
                    }
                }
                // For Notes and Outlook runs this is the dictionary just built; otherwise it is
                // whatever the field already held.
                return GoogleContacts;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> GetGoogleContacts() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> GetGoogleContacts() : " + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Drops the static tables after a file. convertNsfToEml creates new ones at the start of
        /// the next file, so between runs the tables are null.
        /// </summary>
        private void ReleaseAllResources()
        {
            CalendarTable = null;
            ContactTable = null;
            GroupTable = null;
        }

        /// <summary>
        /// This module is used to migrate the mail of the nsf file.
        /// </summary>
        private void MigrateMailData(string NsfPath, StatusReport p_objStatusReport, string p_strNSFName)
        {
            try
            {
                // NSFReader is constructed with m_strNSFName, so the name is set before
                // CreateEmlFile runs.
                m_strNSFName = p_strNSFName;
                CreateEmlFile(NsfPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> MigrateMailData() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> MigrateMailData() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// This module is used to convert the mail of the nsf file through the NSF reader.
        /// </summary>
        private string CreateEmlFile(string NsfPath)
        {
            try
            {
                FolderDictionary = new Dictionary<string, string>();
                NSFReader objNsfReader = new NSFReader(m_ExportFilter, m_strNSFName);
                string strTargetPath = Application.StartupPath;
                ObjectHolder.obj_NsfReader = objNsfReader;
                // A fresh uploader per mail phase. Its count and error events are wired before
                // Convert so totals reported during the upload reach MailCnt and the grid.
                m_objNsfToGoogle = new EmlToGoogleApps();
                m_objNsfToGoogle.GetCountEvent += new EmlToGoogleApps.OnGetCount(objNsfToGoogle_GetCountEvent);
                m_objNsfToGoogle.GetErrorCountEvent += new EmlToGoogleApps.OnGetErrorCount(objNsfToGoogle_GetErrorCountEvent);
                // Convert reads the database at NsfPath, works in the startup folder and uploads
                // through the mail service with the uploader just wired; the folder map it returns
                // replaces the empty one made above.
                FolderDictionary = objNsfReader.Convert(NsfPath, strTargetPath, UserName, NsfPassword, obj_mailItemService, m_objNsfToGoogle);
                // The returned path is the startup folder plus the database name and _NSF, for
                // example StartupPath\mail1_NSF for mail1.nsf; after a logged failure null is
                // returned instead.
                return Application.StartupPath + "\\" + Path.GetFileNameWithoutExtension(NsfPath) + "_NSF";
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> CreateEmlFile() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> CreateEmlFile() : " + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Raised by the uploader with a new error total; it goes to grid column 5 of the row named
        /// nsfFileName.
        /// </summary>
        public static void objNsfToGoogle_GetErrorCountEvent(string nsfFileName, string count)
        {
            Application.DoEvents();
            updateErrorStatus(count, nsfFileName);
            Application.DoEvents();
        }

        /// <summary>
        /// Stores the uploader's running total, so CountTable later gets the last value reported.
        /// Text that is not an integer makes Convert.ToInt32 throw FormatException back to the code
        /// raising the event.
        /// </summary>
        public static void objNsfToGoogle_GetCountEvent(string nsfFileName, string count)
        {
            MailCnt = Convert.ToInt32(count);
            Application.DoEvents();
            updateMailsStatus(count, nsfFileName);
            Application.DoEvents();
        }
        /// <summary>
        /// Copies the files of a folder to the target folder.
        /// </summary>
        private void MakeCopyOfFolder(string sourcePath, string targetPath)
        {
            // Copies only the files directly inside sourcePath, overwriting files of the same name
            // in targetPath. Subfolders are not copied, a missing source does nothing, and the
            // first failure ends the copy with a log entry.
            try
            {
                string sfilename = null;
                string tfilename = null;
                if (System.IO.Directory.Exists(sourcePath))
                {
                    string[] files = System.IO.Directory.GetFiles(sourcePath);
                    foreach (string s in files)
                    {
                        sfilename = System.IO.Path.GetFileName(s);
                        tfilename = System.IO.Path.Combine(targetPath, sfilename);
                        System.IO.File.Copy(s, tfilename, true);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> MakeCopyOfFolder() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> MakeCopyOfFolder() : " + ex.StackTrace);
            }
        }


        /// <summary>
        /// This module is the making a table having contact data.
        /// </summary>
        private void getContactTable(NotesSession _lotusNotesServerSession)
        {
            // Reads contacts in two passes: first it walks the view collecting NoteIDs, then it
            // reopens each document by ID and hands it to addContactTableData. Splitting the
            // passes lets addContactTableData release each document, which the view walk could not
            // survive, because GetNextDocument needs the current document to find the next.
            int iContactDocCnt = 0;
            // Columns are added before the try; createContactTable catches and logs its own
            // failures, so reading starts even if that step failed.
            createContactTable();
            try
            {
                string FolderName = "Contacts";
                // Personal contacts are looked up in ($People) first and in ($Contacts) when that
                // view is missing; with neither, the method only clears its cursors.
                _ContactsView = _serverDatabase.GetView("($People)");
                if (_ContactsView == null)
                {
                    _ContactsView = _serverDatabase.GetView("($Contacts)");
                }
                if (_ContactsView != null)
                {
                    _ContactsDoc = _ContactsView.GetFirstDocument();
                    if (_ContactsDoc != null)
                    {
                        _ContactsTempDoc = _ContactsDoc;
                        int totalEntryCount = 0;
                        int i = 0;
                        ArrayList noteIDsForSpecificFolder = null;
                        // The entry count bounds the walk, and an empty view skips both passes.
                        if (_ContactsView.AllEntries.Count > 0)
                        {
                            totalEntryCount = _ContactsView.AllEntries.Count;
                            noteIDsForSpecificFolder = new ArrayList();
                            try
                            {
                                while (i < totalEntryCount)
                                {
                                    // Only NoteIDs are kept in the first pass, so no document
                                    // stays open after its successor has been fetched.
                                    noteIDsForSpecificFolder.Add(_ContactsDoc.NoteID);
                                    NotesDocument tempDoc = _ContactsDoc;
                                    _ContactsDoc = _ContactsView.GetNextDocument(_ContactsDoc);
                                    // Breaking before the release leaves the last document in
                                    // _ContactsDoc; it is released right after the loop.
                                    if (_ContactsDoc == null)
                                    {
                                        break;
                                    }
                                    // The previous document is released only after GetNextDocument
                                    // has used it.
                                    Marshal.ReleaseComObject(tempDoc);
                                    ++i;
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("getContactTable() : [Contacts While Loop] ::" + ex.Message); m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                            }

                            if (_ContactsDoc != null)
                            {
                                Marshal.ReleaseComObject(_ContactsDoc);
                            }
                            _ContactsDoc = null;
                            // Each ID is reopened and processed in its own try, so one failing
                            // contact is logged and the remaining ones still go through.
                            for (int j = 0; j < noteIDsForSpecificFolder.Count; j++)
                            {
                                try
                                {
                                    _ContactsDoc = _serverDatabase.GetDocumentByID((string)noteIDsForSpecificFolder[j]);
                                    addContactTableData(_ContactsDoc);
                                    iContactDocCnt++;
                                    if (_ContactsDoc != null)
                                    {
                                        Marshal.ReleaseComObject(_ContactsDoc);
                                    }
                                    _ContactsDoc = null;

                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error("getContactTable() : [Contacts For Loop] ::" + ex.Message); m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToEml class -> getContactTable() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> getContactTable() : " + "Stack Strace :: " + ex.StackTrace);
            }
            // Runs after the try whether or not it threw, so a cursor left open by an exception is
            // released and the view handle freed.
            if (_ContactsDoc != null)
            {
                Marshal.ReleaseComObject(_ContactsDoc);
            }
            _ContactsDoc = null;
            if (_ContactsView != null)
            {
                Marshal.ReleaseComObject(_ContactsView);
            }
            _ContactsView = null;
        }
        /// <summary>
        /// This module is the making a table having contact data.
        /// </summary>
        /// <param name="contactsDoc">The contact document</param>
        private void addContactTableData(NotesDocument contactsDoc)
        {
            // Reads a fixed set of Notes items from one contact document and then either migrates
            // them to the user's own contacts or posts the contact to the domain's shared
            // contacts, depending on FilterUsrCntrl.m_SharedCheck. Any exception is logged and the
            // contact is skipped, and the document is released in finally whatever happens.
            try
            {
                // Index 0 keeps only the first value of a multi-valued item, and as string turns
                // any non-text value into null. Categories, OfficePhoneNumber and PhoneNumber are
                // the exceptions handled separately below.
                string ADMD = ((object[])contactsDoc.GetItemValue("ADMD"))[0] as string;
                string AltFullName = ((object[])contactsDoc.GetItemValue("AltFullName"))[0] as string;
                string AltFullNameLanguage = ((object[])contactsDoc.GetItemValue("AltFullNameLanguage"))[0] as string;
                string AltFullNameLanguageDisplay_1 = ((object[])contactsDoc.GetItemValue("AltFullNameLanguageDisplay_1"))[0] as string;
                string AltFullNameSort = ((object[])contactsDoc.GetItemValue("AltFullNameSort"))[0] as string;
                // Dates go through two checks: a DBNull value leaves MinValue, empty text gives
                // MinValue, and otherwise Convert.ToDateTime parses the value. Text in a form it
                // cannot parse throws, which logs the error and skips the whole contact. Birthday
                // is read the same way.
                DateTime Anniversary = DateTime.MinValue; if (!((object[])contactsDoc.GetItemValue("Anniversary"))[0].Equals(System.DBNull.Value)) { if (!string.IsNullOrEmpty(((object[])contactsDoc.GetItemValue("Anniversary"))[0].ToString())) { Anniversary = Convert.ToDateTime(((object[])contactsDoc.GetItemValue("Anniversary"))[0]); } else { Anniversary = DateTime.MinValue; } }
                string AreaCodeFromLoc = ((object[])contactsDoc.GetItemValue("AreaCodeFromLoc"))[0] as string;
                string Assistant = ((object[])contactsDoc.GetItemValue("Assistant"))[0] as string;
                DateTime Birthday = DateTime.MinValue; if (!((object[])contactsDoc.GetItemValue("Birthday"))[0].Equals(System.DBNull.Value)) { if (!string.IsNullOrEmpty(((object[])contactsDoc.GetItemValue("Birthday"))[0].ToString())) { Birthday = Convert.ToDateTime(((object[])contactsDoc.GetItemValue("Birthday"))[0]); } else { Birthday = DateTime.MinValue; } }
                string Blogsite = ((object[])contactsDoc.GetItemValue("Blogsite"))[0] as string;
                string Briefcase = ((object[])contactsDoc.GetItemValue("Briefcase"))[0] as string;
                string BusinessAddress = ((object[])contactsDoc.GetItemValue("BusinessAddress"))[0] as string;
                string C = ((object[])contactsDoc.GetItemValue("C"))[0] as string;
                string Categories = null;
                string datacat = null;
                string allCategories = null;
                // Categories become one comma-separated string of the non-empty text values:
                // values A, empty and B give A,B. If the first value is not text the result is
                // null, and an empty or null first value gives an empty string.
                if (((object[])contactsDoc.GetItemValue("Categories"))[0] != null)
                {
                    if (((object[])contactsDoc.GetItemValue("Categories"))[0].ToString().Length > 0)
                    {
                        datacat = ((object[])contactsDoc.GetItemValue("Categories"))[0] as string;
                        if (datacat != null)
                        {
                            for (int j = 0; j < ((object[])contactsDoc.GetItemValue("Categories")).Length; j++)
                            {
                                allCategories = ((object[])contactsDoc.GetItemValue("Categories"))[j] as string;
                                if (allCategories != null && allCategories != "")
                                {
                                    Categories = Categories + allCategories + ",";

                                }
                            }
                            if (Categories != null && Categories != "")
                            {
                                // Drops the trailing comma left by the join, so A,B, becomes A,B.
                                Categories = Categories.Remove(Categories.Length - 1);
                            }
                            else
                            {
                                Categories = "";
                            }
                        }
                        else
                        {
                            Categories = ((object[])contactsDoc.GetItemValue("Categories"))[0] as string;
                        }
                    }
                    else
                    {
                        Categories = "";
                    }
                }
                else
                {
                    Categories = "";
                }
                string CellPhoneNumber = ((object[])contactsDoc.GetItemValue("CellPhoneNumber"))[0] as string;
                string dspCellPhone = ((object[])contactsDoc.GetItemValue("dspCellPhone"))[0] as string;
                string Certificate = ((object[])contactsDoc.GetItemValue("Certificate"))[0] as string;
                string Children = ((object[])contactsDoc.GetItemValue("Children"))[0] as string;
                string City = ((object[])contactsDoc.GetItemValue("City"))[0] as string;
                string Comment = ((object[])contactsDoc.GetItemValue("Comment"))[0] as string;
                string CompanyName = ((object[])contactsDoc.GetItemValue("CompanyName"))[0] as string;
                string Country = ((object[])contactsDoc.GetItemValue("Country"))[0] as string;
                string Custom1 = ((object[])contactsDoc.GetItemValue("Custom1"))[0] as string;
                string Custom2 = ((object[])contactsDoc.GetItemValue("Custom2"))[0] as string;
                string Custom3 = ((object[])contactsDoc.GetItemValue("Custom3"))[0] as string;
                string DDA1 = ((object[])contactsDoc.GetItemValue("DDA1"))[0] as string;
                string DDA2 = ((object[])contactsDoc.GetItemValue("DDA2"))[0] as string;
                string DDA3 = ((object[])contactsDoc.GetItemValue("DDA3"))[0] as string;
                string DDA4 = ((object[])contactsDoc.GetItemValue("DDA4"))[0] as string;
                string DefaultELabelList = ((object[])contactsDoc.GetItemValue("DefaultELabelList"))[0] as string;
                string Department = ((object[])contactsDoc.GetItemValue("Department"))[0] as string;
                string DocumentAccess = ((object[])contactsDoc.GetItemValue("DocumentAccess"))[0] as string;
                string dspAltName = ((object[])contactsDoc.GetItemValue("dspAltName"))[0] as string;
                string dspAnniversary = ((object[])contactsDoc.GetItemValue("dspAnniversary"))[0] as string;
                string dspAssistant = ((object[])contactsDoc.GetItemValue("dspAssistant"))[0] as string;
                string dspBirthday = ((object[])contactsDoc.GetItemValue("dspBirthday"))[0] as string;
                string dspBlogsite = ((object[])contactsDoc.GetItemValue("dspBlogsite"))[0] as string;
                string dspCategories = ((object[])contactsDoc.GetItemValue("dspCategories"))[0] as string;
                string dspCertificate = ((object[])contactsDoc.GetItemValue("dspCertificate"))[0] as string;
                string dspChildren = ((object[])contactsDoc.GetItemValue("dspChildren"))[0] as string;
                string dspCompany = ((object[])contactsDoc.GetItemValue("dspCompany"))[0] as string;
                string dspCustom1 = ((object[])contactsDoc.GetItemValue("dspCustom1"))[0] as string;
                string dspCustom2 = ((object[])contactsDoc.GetItemValue("dspCustom2"))[0] as string;
                string dspCustom3 = ((object[])contactsDoc.GetItemValue("dspCustom3"))[0] as string;
                string dspDefaultPhone10 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone10"))[0] as string;
                string dspDefaultPhone2 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone2"))[0] as string;
                string dspDefaultPhone3 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone3"))[0] as string;
                string dspDefaultPhone4 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone4"))[0] as string;
                string dspDefaultPhone5 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone5"))[0] as string;
                string dspDefaultPhone6 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone6"))[0] as string;
                string dspDefaultPhone7 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone7"))[0] as string;
                string dspDefaultPhone8 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone8"))[0] as string;
                string dspDefaultPhone9 = ((object[])contactsDoc.GetItemValue("dspDefaultPhone9"))[0] as string;
                string dspDepartment = ((object[])contactsDoc.GetItemValue("dspDepartment"))[0] as string;
                string dspEmail1 = ((object[])contactsDoc.GetItemValue("dspEmail1"))[0] as string;
                string dspEmail2 = ((object[])contactsDoc.GetItemValue("dspEmail2"))[0] as string;
                string dspEmail3 = ((object[])contactsDoc.GetItemValue("dspEmail3"))[0] as string;
                string dspEmail4 = ((object[])contactsDoc.GetItemValue("dspEmail4"))[0] as string;
                string dspEmail5 = ((object[])contactsDoc.GetItemValue("dspEmail5"))[0] as string;
                string dspFullName = ((object[])contactsDoc.GetItemValue("dspFullName"))[0] as string;
                string dspFullNameAdv = ((object[])contactsDoc.GetItemValue("dspFullNameAdv"))[0] as string;
                string DisplyJobTitle = ((object[])contactsDoc.GetItemValue("DisplyJobTitle"))[0] as string;
                string dspLocation = ((object[])contactsDoc.GetItemValue("dspLocation"))[0] as string;
                string dspMailDomain = ((object[])contactsDoc.GetItemValue("dspMailDomain"))[0] as string;
                string dspManager = ((object[])contactsDoc.GetItemValue("dspManager"))[0] as string;
                string dspNameDisplayPref = ((object[])contactsDoc.GetItemValue("dspNameDisplayPref"))[0] as string;
                string dspOfficePhone = ((object[])contactsDoc.GetItemValue("dspOfficePhone"))[0] as string;
                string dspPublicKey = ((object[])contactsDoc.GetItemValue("dspPublicKey"))[0] as string;
                string dspSametimeLogin = ((object[])contactsDoc.GetItemValue("dspSametimeLogin"))[0] as string;
                string dspShortName = ((object[])contactsDoc.GetItemValue("dspShortName"))[0] as string;
                string dspSpouse = ((object[])contactsDoc.GetItemValue("dspSpouse"))[0] as string;
                string dspUserCert = ((object[])contactsDoc.GetItemValue("dspUserCert"))[0] as string;
                string dspWebSite = ((object[])contactsDoc.GetItemValue("dspWebSite"))[0] as string;
                string dspX509 = ((object[])contactsDoc.GetItemValue("dspX509"))[0] as string;
                string dspPager = ((object[])contactsDoc.GetItemValue("dspPager"))[0] as string;
                string ELabel1 = ((object[])contactsDoc.GetItemValue("ELabel1"))[0] as string;
                string ELabel2 = ((object[])contactsDoc.GetItemValue("ELabel2"))[0] as string;
                string ELabel3 = ((object[])contactsDoc.GetItemValue("ELabel3"))[0] as string;
                string ELabel4 = ((object[])contactsDoc.GetItemValue("ELabel4"))[0] as string;
                string Elabel5 = ((object[])contactsDoc.GetItemValue("Elabel5"))[0] as string;
                string email_1 = ((object[])contactsDoc.GetItemValue("email_1"))[0] as string;
                string email_5 = ((object[])contactsDoc.GetItemValue("email_5"))[0] as string;
                string FirstName = null;
                // In demo mode a fixed bracketed marker is put in front of the first name; because
                // the raw value is concatenated, a missing name yields just the marker. The result
                // is also kept in m_FirstName for createXmlFile.
                if (MainForm.m_bIsDemoVersion) { FirstName = "[QUARENOR]" + ((object[])contactsDoc.GetItemValue("FirstName"))[0]; m_FirstName = FirstName; }
                else { FirstName = ((object[])contactsDoc.GetItemValue("FirstName"))[0] as string; m_FirstName = FirstName; }
                string LastName = ((object[])contactsDoc.GetItemValue("LastName"))[0] as string;
                string Form = ((object[])contactsDoc.GetItemValue("Form"))[0] as string;
                // FullName is an instance field, not a local, and is copied to m_FullName below
                // for the shared-contact path; the same demo marker rule applies.
                if (MainForm.m_bIsDemoVersion) { FullName = "[QUARENOR]" + ((object[])contactsDoc.GetItemValue("FullName"))[0]; }
                else { FullName = ((object[])contactsDoc.GetItemValue("FullName"))[0] as string; }
                string FullNameInput = ((object[])contactsDoc.GetItemValue("FullNameInput"))[0] as string;
                string HomeAddress = ((object[])contactsDoc.GetItemValue("HomeAddress"))[0] as string;
                string HomeFaxPhoneNumber = ((object[])contactsDoc.GetItemValue("HomeFaxPhoneNumber"))[0] as string;
                string InternetAddress = ((object[])contactsDoc.GetItemValue("InternetAddress"))[0] as string;
                string InternetAddress1 = ((object[])contactsDoc.GetItemValue("InternetAddress1"))[0] as string;
                string JobTitle = ((object[])contactsDoc.GetItemValue("JobTitle"))[0] as string;
                string Location = ((object[])contactsDoc.GetItemValue("Location"))[0] as string;
                string Logo = ((object[])contactsDoc.GetItemValue("Logo"))[0] as string;
                string MailAddress = ((object[])contactsDoc.GetItemValue("MailAddress"))[0] as string;
                string MailDomain = ((object[])contactsDoc.GetItemValue("MailDomain"))[0] as string;
                string MailSystem = ((object[])contactsDoc.GetItemValue("MailSystem"))[0] as string;
                string Manager = ((object[])contactsDoc.GetItemValue("Manager"))[0] as string;
                string MiddleInitial = ((object[])contactsDoc.GetItemValue("MiddleInitial"))[0] as string;
                string miscPhone1 = ((object[])contactsDoc.GetItemValue("miscPhone1"))[0] as string;
                string miscPhone2 = ((object[])contactsDoc.GetItemValue("miscPhone2"))[0] as string;
                string miscPhone3 = ((object[])contactsDoc.GetItemValue("miscPhone3"))[0] as string;
                string MS_email_1 = ((object[])contactsDoc.GetItemValue("MS_email_1"))[0] as string;
                string MS_email_5 = ((object[])contactsDoc.GetItemValue("MS_email_5"))[0] as string;
                string MS_miscphone1 = ((object[])contactsDoc.GetItemValue("MS_miscphone1"))[0] as string;
                string MS_miscphone2 = ((object[])contactsDoc.GetItemValue("MS_miscphone2"))[0] as string;
                string MS_miscphone3 = ((object[])contactsDoc.GetItemValue("MS_miscphone3"))[0] as string;
                string NameDisplayPref = ((object[])contactsDoc.GetItemValue("NameDisplayPref"))[0] as string;
                string NameHelperInput = ((object[])contactsDoc.GetItemValue("NameHelperInput"))[0] as string;
                string O = ((object[])contactsDoc.GetItemValue("O"))[0] as string;
                string OfficeCity = ((object[])contactsDoc.GetItemValue("OfficeCity"))[0] as string;
                string OfficeCountry = ((object[])contactsDoc.GetItemValue("OfficeCountry"))[0] as string;
                string OfficeFAXPhoneNumber = ((object[])contactsDoc.GetItemValue("OfficeFAXPhoneNumber"))[0] as string;
                string OfficePhoneNumber = ((object[])contactsDoc.GetItemValue("OfficePhoneNumber"))[0] as string;
                string dspFax = ((object[])contactsDoc.GetItemValue("dspFax"))[0] as string;
                string dspPhone = ((object[])contactsDoc.GetItemValue("dspPhone"))[0] as string;
                string OfficePhoneNumber_2 = "";
                // A second OfficePhoneNumber value, when present, goes to the OfficePhoneNumber2
                // column; otherwise that column gets an empty string.
                if (((object[])contactsDoc.GetItemValue("OfficePhoneNumber")).Length > 1) { OfficePhoneNumber_2 = ((object[])contactsDoc.GetItemValue("OfficePhoneNumber"))[1] as string; }
                string OfficeState = ((object[])contactsDoc.GetItemValue("OfficeState"))[0] as string;
                string OfficeStreetAddress = ((object[])contactsDoc.GetItemValue("OfficeStreetAddress"))[0] as string;
                string OfficeZip = ((object[])contactsDoc.GetItemValue("OfficeZip"))[0] as string;
                string OtherCity = ((object[])contactsDoc.GetItemValue("OtherCity"))[0] as string;
                string OtherCountry = ((object[])contactsDoc.GetItemValue("OtherCountry"))[0] as string;
                string OtherState = ((object[])contactsDoc.GetItemValue("OtherState"))[0] as string;
                string OtherStreetAddress = ((object[])contactsDoc.GetItemValue("OtherStreetAddress"))[0] as string;
                string OtherZip = ((object[])contactsDoc.GetItemValue("OtherZip"))[0] as string;
                string OU1 = ((object[])contactsDoc.GetItemValue("OU1"))[0] as string;
                string OU2 = ((object[])contactsDoc.GetItemValue("OU2"))[0] as string;
                string OU3 = ((object[])contactsDoc.GetItemValue("OU3"))[0] as string;
                string OU4 = ((object[])contactsDoc.GetItemValue("OU4"))[0] as string;
                string PersPager = ((object[])contactsDoc.GetItemValue("PersPager"))[0] as string;
                string phone_1 = ((object[])contactsDoc.GetItemValue("phone_1"))[0] as string;
                string phone_2 = ((object[])contactsDoc.GetItemValue("phone_2"))[0] as string;
                string phone_3 = ((object[])contactsDoc.GetItemValue("phone_3"))[0] as string;
                string phone_4 = ((object[])contactsDoc.GetItemValue("phone_4"))[0] as string;
                string phone_5 = ((object[])contactsDoc.GetItemValue("phone_5"))[0] as string;
                string phone_6a = ((object[])contactsDoc.GetItemValue("phone_6a"))[0] as string;
                string phone_7 = ((object[])contactsDoc.GetItemValue("phone_7"))[0] as string;
                string phone_8 = ((object[])contactsDoc.GetItemValue("phone_8"))[0] as string;
                string phone_9 = ((object[])contactsDoc.GetItemValue("phone_9"))[0] as string;
                string phone_10 = ((object[])contactsDoc.GetItemValue("phone_10"))[0] as string;
                string PhoneNumber = ((object[])contactsDoc.GetItemValue("PhoneNumber"))[0] as string;
                string PhoneNumber_2 = "";
                // The second PhoneNumber value likewise fills HomePhoneNumber2, and stays empty
                // when the item has one value.
                if (((object[])contactsDoc.GetItemValue("PhoneNumber")).Length > 1) { PhoneNumber_2 = ((object[])contactsDoc.GetItemValue("PhoneNumber"))[1] as string; }
                string PhoneNumber_10 = ((object[])contactsDoc.GetItemValue("PhoneNumber_10"))[0] as string;
                string PhoneNumber_6 = ((object[])contactsDoc.GetItemValue("PhoneNumber_6"))[0] as string;
                string PhoneNumber_8 = ((object[])contactsDoc.GetItemValue("PhoneNumber_8"))[0] as string;
                string PhoneNumber_9 = ((object[])contactsDoc.GetItemValue("PhoneNumber_9"))[0] as string;
                string Photo = ((object[])contactsDoc.GetItemValue("Photo"))[0] as string;
                string PhotoURL = ((object[])contactsDoc.GetItemValue("PhotoURL"))[0] as string;
                string primaryAddress = ((object[])contactsDoc.GetItemValue("primaryAddress"))[0] as string;
                string primaryPhoneNumber = ((object[])contactsDoc.GetItemValue("primaryPhoneNumber"))[0] as string;
                string PrimaryPick = ((object[])contactsDoc.GetItemValue("PrimaryPick"))[0] as string;
                string PRMD = ((object[])contactsDoc.GetItemValue("PRMD"))[0] as string;
                string PublicKey = ((object[])contactsDoc.GetItemValue("PublicKey"))[0] as string;
                string SametimeLogin = ((object[])contactsDoc.GetItemValue("SametimeLogin"))[0] as string;
                string SavedUpdate = ((object[])contactsDoc.GetItemValue("SavedUpdate"))[0] as string;
                string setField = ((object[])contactsDoc.GetItemValue("setField"))[0] as string;
                string ShimmerFields = ((object[])contactsDoc.GetItemValue("ShimmerFields"))[0] as string;
                string ShortName = ((object[])contactsDoc.GetItemValue("ShortName"))[0] as string;
                string Spouse = ((object[])contactsDoc.GetItemValue("Spouse"))[0] as string;
                string State = ((object[])contactsDoc.GetItemValue("State"))[0] as string;
                string StreetAddress = ((object[])contactsDoc.GetItemValue("StreetAddress"))[0] as string;
                string Suffix = ((object[])contactsDoc.GetItemValue("Suffix"))[0] as string;
                string Title = ((object[])contactsDoc.GetItemValue("Title"))[0] as string;
                string Type = ((object[])contactsDoc.GetItemValue("Type"))[0] as string;
                string UnmappedData = ((object[])contactsDoc.GetItemValue("UnmappedData"))[0] as string;
                string userCertificateDisplay = ((object[])contactsDoc.GetItemValue("userCertificateDisplay"))[0] as string;
                string Website = ((object[])contactsDoc.GetItemValue("Website"))[0] as string;
                string X121 = ((object[])contactsDoc.GetItemValue("X121"))[0] as string;
                string X509Issuers = ((object[])contactsDoc.GetItemValue("X509Issuers"))[0] as string;
                string Zip = ((object[])contactsDoc.GetItemValue("Zip"))[0] as string;
                // Extracts every file attachment of the contact into the attachment folder. The
                // result is a ';'-separated path list or null. Its first path becomes
                // ContactImage, so for a.jpg;b.png only a.jpg is used there, while the whole list
                // goes into the AttachmentString column.
                string AttachmentString = getAttachment(contactsDoc, null, m_strAttachmentPath);
                string ContactImage = string.Empty;
                if (AttachmentString != "" && AttachmentString != null)
                {
                    string[] path = AttachmentString.Split(';');
                    if (path.Length > 0)
                    {
                        ContactImage = path[0];
                    }
                }
                string MiscLabel1 = ((object[])contactsDoc.GetItemValue("MiscLabel1"))[0] as string;
                string MiscLabel2 = ((object[])contactsDoc.GetItemValue("MiscLabel2"))[0] as string;
                string MiscLabel3 = ((object[])contactsDoc.GetItemValue("MiscLabel3"))[0] as string;
                // PhoneticName reads the AltFullNameSort item again, so it carries the same value
                // as AltFullNameSort.
                string PhoneticName = ((object[])contactsDoc.GetItemValue("AltFullNameSort"))[0] as string;
                // These field copies feed createXmlFile when shared contacts are chosen; in the
                // personal path only the table row is used.
                m_OfficeState = OfficeState;
                m_LastName = LastName;
                m_FullName = FullName;
                m_HomeAddress = HomeAddress;
                m_OfficeCity = OfficeCity;
                m_OfficeCountry = OfficeCountry;
                m_OfficeZip = OfficeZip;
                m_OfficeStreetAddress = OfficeStreetAddress;
                m_MailAddress1 = MailAddress;
                m_MailAddress2 = miscPhone1;
                m_MailAddress3 = miscPhone2;
                m_OfficePhone = OfficePhoneNumber;
                m_HomePhone = PhoneNumber;
                // The shared-contact option switches from per-user contact migration to posting an
                // Atom entry to the domain's shared contacts feed.
                if (FilterUsrCntrl.m_SharedCheck == false)
                {
                    // Values are positional against createContactTable's columns: Parent_Id 0,
                    // Folder_Name Contact, then the items in column order. False fills Empty, and
                    // OfficePhoneNumber_2 and PhoneNumber_2 fill OfficePhoneNumber2 and
                    // HomePhoneNumber2. Adding or moving a value needs the same change in the
                    // column list.
                    ContactTable.Rows.Add(0, "Contact", ADMD, AltFullName, AltFullNameLanguage,AltFullNameLanguageDisplay_1, AltFullNameSort, Anniversary, AreaCodeFromLoc, Assistant, Birthday, Blogsite, Briefcase, BusinessAddress,C, Categories,
                                   CellPhoneNumber, Certificate, Children, City, Comment, CompanyName, Country, Custom1, Custom2,
                                 Custom3, DDA1, DDA2, DDA3, DDA4, DefaultELabelList, Department, DocumentAccess, dspAltName, dspAnniversary,
                                dspAssistant, dspBirthday, dspBlogsite, dspCategories, dspCertificate, dspChildren, dspCompany, dspCustom1,
                               dspCustom2, dspCustom3, dspDefaultPhone10, dspDefaultPhone2, dspDefaultPhone3, dspDefaultPhone4, dspDefaultPhone5,
                              dspDefaultPhone6, dspDefaultPhone7, dspDefaultPhone8, dspDefaultPhone9, dspDepartment, dspEmail1, dspEmail2, dspEmail3, dspEmail4,
                             dspEmail5, dspFullName, dspFullNameAdv, DisplyJobTitle, dspLocation, dspMailDomain, dspManager, dspNameDisplayPref,
                            dspOfficePhone, dspPublicKey, dspSametimeLogin, dspShortName, dspSpouse, dspUserCert, dspWebSite, dspX509,
                           ELabel1, ELabel2, ELabel3, ELabel4, Elabel5, email_1, email_5, FirstName, Form, FullName, FullNameInput, HomeAddress, HomeFaxPhoneNumber,
                          InternetAddress, InternetAddress1, JobTitle, LastName, Location, Logo, MailAddress, MailDomain, MailSystem, Manager,
                         MiddleInitial, miscPhone1, miscPhone2, miscPhone3, MS_email_1, MS_email_5, MS_miscphone1, MS_miscphone2, MS_miscphone3,
                        NameDisplayPref, NameHelperInput, O, OfficeCity, OfficeCountry, OfficeFAXPhoneNumber, OfficePhoneNumber, OfficeState,
                       OfficeStreetAddress, OfficeZip, OtherCity, OtherCountry, OtherState, OtherStreetAddress, OtherZip, OU1, OU2, OU3, OU4,
                      PersPager, PhoneNumber, PhoneNumber_10, PhoneNumber_6, PhoneNumber_8, PhoneNumber_9, Photo, PhotoURL, primaryAddress,
                     primaryPhoneNumber, PrimaryPick, PRMD, PublicKey, SametimeLogin, SavedUpdate, setField, ShimmerFields, ShortName,
                    Spouse, State, StreetAddress, Suffix, Title, Type, UnmappedData, userCertificateDisplay, Website, X121, X509Issuers, Zip, phone_1,
                   phone_2, phone_3, phone_4, phone_5, phone_6a, phone_7, phone_8, phone_9, phone_10, "False", OfficePhoneNumber_2, PhoneNumber_2, dspPager, ContactImage,
                   dspFax, dspPhone, dspCellPhone, MiscLabel1, MiscLabel2, MiscLabel3, AttachmentString, PhoneticName);
                    // Rows[0] is this contact because each earlier row was removed after use; on
                    // an empty table Rows[0] throws instead of returning null.
                    DataRow objContactRow = ContactTable.Rows[0];
                    if (objContactRow != null)
                    {
                        // The contact is counted once createContactItem returns, and removing the
                        // row below makes the next contact Rows[0] again.
                        createContactItem(objContactRow);
                        ContactCnt++;
                        ContactTable.Rows.Remove(objContactRow);
                        Application.DoEvents();
                        // Invoke runs updateContactsStatus on the status form's thread; NsfPath,
                        // the full source path, is the key matched against grid column 1.
                        m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { ContactCnt.ToString(), NsfPath });
                        Application.DoEvents();
                    }
                }
                else if (FilterUsrCntrl.m_SharedCheck == true)
                {
                    // The full name is recorded before posting, so a group member with exactly
                    // this name is skipped later by createXmlSharedGroup.
                    m_PostedSharedNames.Add(m_FullName);
                    MigrateSharedContacts();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToEml class -> addContactTableData() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
            finally
            {
                // The document is released whether the row was migrated, posted or failed.
                if (contactsDoc != null)
                {
                    Marshal.ReleaseComObject(contactsDoc);
                }
                contactsDoc = null;
            }
        }

        private void MigrateSharedContacts()
        {
            // Builds one Atom contact entry on disk from instance state, removes a namespace
            // declaration from its text, and POSTs it to the domain's shared contacts feed with a
            // ClientLogin token. Success increments ContactCnt, deletes the XML file and refreshes
            // the grid. An HTTP error throws out of this method to the caller, which logs it.
            string m_XmlPath;

            string m_FolderPath = Application.StartupPath;
            // The file name depends on m_SharedGroup, which must be set before the call:
            // SharedContact.xml for a contact, SharedGroupContact.xml for a group member.
            if (m_SharedGroup == false)
            {
                m_XmlPath = m_FolderPath + "\\SharedContact.xml";
            }
            else
            {
                m_XmlPath = m_FolderPath + "\\SharedGroupContact.xml";
            }

            if (m_SharedGroup == false)
            {
                createXmlFile(m_XmlPath);
            }
            else
            {
                createXmlSharedGroup(m_XmlPath);
            }

            // Posts only when the builder has just saved a file; a skipped duplicate member leaves
            // the flag false and nothing is sent.
            if (m_XmlCreated == true)
            {
                string strEntryXml = String.Empty;
                StreamReader objReader = new StreamReader(new FileStream(m_XmlPath, FileMode.Open, FileAccess.Read));
                char[] arrXmlChars = new char[objReader.BaseStream.Length];
                objReader.ReadBlock(arrXmlChars, 0, (int)objReader.BaseStream.Length);
                strEntryXml = new string(arrXmlChars);
                // The gd elements are created in the Atom namespace while the root binds gd to the
                // Google schema, so saving puts an xmlns:gd attribute pointing at Atom on those
                // elements. Removing that attribute text makes every gd prefix resolve to the
                // root's declaration instead.
                string VarToRemove = "xmlns:gd=\"http://www.w3.org/2005/Atom\"";
                int index = 0;
                // Each pass finds the next occurrence and cuts it out, and the loop ends when
                // IndexOf returns -1. A match at position 0 does not arise, because the saved text
                // begins with the root element's tag.
                while (index != strEntryXml.Length)
                {
                    index = strEntryXml.IndexOf(VarToRemove);
                    if (strEntryXml.Contains(VarToRemove) && index != 0)
                    {
                        strEntryXml = strEntryXml.Remove(index, VarToRemove.Length);
                    }
                    if (index == -1)
                    {
                        break;
                    }
                }
                // ContentLength must be the byte count of the UTF-8 body, which is why the bytes
                // are produced before the request is set up.
                byte[] aBytes = System.Text.Encoding.UTF8.GetBytes(strEntryXml);
                objReader.Close();
                Google.GData.Contacts.ContactsService service = new Google.GData.Contacts.ContactsService(ConfigurationSettings.AppSettings["ApplicationName"]);
                // The token is requested for the address held by the bulk migration control,
                // together with this run's password.
                service.setUserCredentials(BulkMigrationUsrCntrl.m_UserEmail, NsfPassword);
                // QueryAuthenticationToken performs the ClientLogin exchange; the token goes into
                // the GoogleLogin Authorization header, and the GData-Version header selects
                // version 3.0 of the protocol.
                string auth = service.QueryAuthenticationToken();
                // The feed is addressed by domain rather than by user, so the entry becomes a
                // contact shared with the whole domain.
                string url = "https://www.google.com/m8/feeds/contacts/" + ObjectHolder.DomainName + "/full";
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/atom+xml";
                request.ContentLength = aBytes.Length;
                request.Headers.Add("Authorization: GoogleLogin auth=" + auth);
                request.Headers.Add("GData-Version: 3.0");

                Stream newStream = request.GetRequestStream();
                newStream.Write(aBytes, 0, aBytes.Length);
                newStream.Close();

                // GetResponse throws WebException for an error status, so the count, the file
                // deletion and the grid update below happen only for entries the server accepted.
                HttpWebResponse Response = (HttpWebResponse)request.GetResponse();
                newStream = Response.GetResponseStream();

                StreamReader sr = new StreamReader(newStream);
                string results = sr.ReadToEnd();
                sr.Close();
                newStream.Close();
                Response.Close();
                ContactCnt++;
                // The XML file is removed once posted, and the next build saves a new one under
                // the same name.
                DeleteTheFile(m_XmlPath);
                    m_XmlPath = "";
                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { ContactCnt.ToString(), NsfPath });
                Application.DoEvents();
            }
        }

        private void DeleteTheFile(string m_FilePath)
        {
            // FileInfo.Delete does nothing when the file is missing, but throws when the file is
            // in use or access is denied.
            FileInfo TheFile = new FileInfo(m_FilePath);
            TheFile.Delete();
        }

        private void createXmlSharedGroup(string m_XmlPath)
        {
            try
            {
                // A member whose name was already posted, as a contact or from an earlier group,
                // is skipped with m_XmlCreated set false, so MigrateSharedContacts posts nothing
                // for it.
                if (!m_PostedSharedNames.Contains(m_GroupMember))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // The root is atom:entry with the atom and gd prefixes declared as attributes;
                    // the gd children are created in the Atom namespace, which
                    // MigrateSharedContacts corrects in the saved text.
                    XmlElement root = xmlDoc.CreateElement("atom", "entry", "http://www.w3.org/2005/Atom");
                    root.SetAttribute("xmlns:atom", "http://www.w3.org/2005/Atom");
                    root.SetAttribute("xmlns:gd", "http://schemas.google.com/g/2005");
                    xmlDoc.AppendChild(root);

                    XmlElement category = xmlDoc.CreateElement("atom", "category", "http://www.w3.org/2005/Atom");
                    category.SetAttribute("scheme", "http://schemas.google.com/g/2005#kind");
                    // The kind category marks the entry as a contact.
                    category.SetAttribute("term", "http://schemas.google.com/contact/2008#contact");
                    root.AppendChild(category);

                    XmlNode nameNode = xmlDoc.CreateElement("gd", "name", "http://www.w3.org/2005/Atom");

                    root.AppendChild(nameNode);


                    XmlElement givenName = xmlDoc.CreateElement("gd", "givenName", "http://www.w3.org/2005/Atom");
                    // The member's name text fills the given name, family name and full name
                    // alike.
                    givenName.AppendChild(xmlDoc.CreateTextNode(m_GroupMember));
                    nameNode.AppendChild(givenName);

                    XmlElement familyName = xmlDoc.CreateElement("gd", "familyName", "http://www.w3.org/2005/Atom");
                    familyName.AppendChild(xmlDoc.CreateTextNode(m_GroupMember));
                    nameNode.AppendChild(familyName);


                    XmlElement fullName = xmlDoc.CreateElement("gd", "fullName", "http://www.w3.org/2005/Atom");
                    fullName.AppendChild(xmlDoc.CreateTextNode(m_GroupMember));
                    nameNode.AppendChild(fullName);

                    XmlElement content = xmlDoc.CreateElement("atom", "content", "http://www.w3.org/2005/Atom");
                    content.SetAttribute("type", "text");
                    content.AppendChild(xmlDoc.CreateTextNode("Notes"));
                    root.AppendChild(content);

                    XmlElement email = xmlDoc.CreateElement("gd", "email", "http://www.w3.org/2005/Atom");
                    email.SetAttribute("rel", "http://schemas.google.com/g/2005#work");
                    email.SetAttribute("primary", "true");
                    // The work e-mail is the group's ListName with the member as display name. The
                    // home e-mail, phones, chat address and postal parts all carry the text Not
                    // available.
                    email.SetAttribute("address", m_GroupName);
                    email.SetAttribute("displayName", m_GroupMember);
                    root.AppendChild(email);

                    XmlElement email1 = xmlDoc.CreateElement("gd", "email", "http://www.w3.org/2005/Atom");
                    email1.SetAttribute("rel", "http://schemas.google.com/g/2005#home");
                    email1.SetAttribute("address", "Not available");
                    root.AppendChild(email1);

                    XmlElement phone = xmlDoc.CreateElement("gd", "phoneNumber", "http://www.w3.org/2005/Atom");
                    phone.SetAttribute("rel", "http://schemas.google.com/g/2005#work");
                    phone.SetAttribute("primary", "true");
                    phone.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    root.AppendChild(phone);


                    XmlElement phone1 = xmlDoc.CreateElement("gd", "phoneNumber", "http://www.w3.org/2005/Atom");
                    phone1.SetAttribute("rel", "http://schemas.google.com/g/2005#home");

                    phone1.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    root.AppendChild(phone1);

                    XmlElement googleTalk = xmlDoc.CreateElement("gd", "address", "http://www.w3.org/2005/Atom");
                    googleTalk.SetAttribute("address", "Not available");
                    googleTalk.SetAttribute("protocol", "http://schemas.google.com/g/2005#GOOGLE_TALK");
                    googleTalk.SetAttribute("primary", "true");
                    googleTalk.SetAttribute("rel", "http://schemas.google.com/g/2005#home");
                    root.AppendChild(googleTalk);


                    XmlElement PostalAddress = xmlDoc.CreateElement("gd", "structuredPostalAddress", "http://www.w3.org/2005/Atom");
                    PostalAddress.SetAttribute("rel", "http://schemas.google.com/g/2005#work");
                    PostalAddress.SetAttribute("primary", "true");
                    root.AppendChild(PostalAddress);

                    XmlElement city = xmlDoc.CreateElement("gd", "city", "http://www.w3.org/2005/Atom");
                    city.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    PostalAddress.AppendChild(city);

                    XmlElement street = xmlDoc.CreateElement("gd", "street", "http://www.w3.org/2005/Atom");
                    street.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    PostalAddress.AppendChild(street);

                    XmlElement region = xmlDoc.CreateElement("gd", "region", "http://www.w3.org/2005/Atom");
                    region.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    PostalAddress.AppendChild(region);

                    XmlElement poscode = xmlDoc.CreateElement("gd", "postcode", "http://www.w3.org/2005/Atom");
                    poscode.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    PostalAddress.AppendChild(poscode);

                    XmlElement country = xmlDoc.CreateElement("gd", "country", "http://www.w3.org/2005/Atom");
                    country.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    PostalAddress.AppendChild(country);

                    XmlElement formattedAdd = xmlDoc.CreateElement("gd", "formattedAddress", "http://www.w3.org/2005/Atom");
                    formattedAdd.AppendChild(xmlDoc.CreateTextNode("Not available"));
                    PostalAddress.AppendChild(formattedAdd);

                    xmlDoc.Save(m_XmlPath);
                    // Recording the member and clearing m_SharedGroup after a save means this
                    // member is not posted again, and a later call coming from addContactTableData
                    // builds a contact entry.
                    m_PostedSharedNames.Add(m_GroupMember);
                    m_SharedGroup = false;
                    m_XmlCreated = true;
                    return;
                }
                m_XmlCreated = false;
            }
            catch (Exception)
            {
            }
        }

        private void createXmlFile(string m_XmlPath)
        {
            try
            {
                // Builds the same entry shape as createXmlSharedGroup from the m_ fields of the
                // last contact read, putting Not available in place of each null or empty value,
                // and saves it to m_XmlPath. Unlike the group builder it does not check
                // m_PostedSharedNames.
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = xmlDoc.CreateElement("atom", "entry", "http://www.w3.org/2005/Atom");
                root.SetAttribute("xmlns:atom", "http://www.w3.org/2005/Atom");
                root.SetAttribute("xmlns:gd", "http://schemas.google.com/g/2005");
                xmlDoc.AppendChild(root);

                XmlElement category = xmlDoc.CreateElement("atom", "category", "http://www.w3.org/2005/Atom");
                category.SetAttribute("scheme", "http://schemas.google.com/g/2005#kind");
                category.SetAttribute("term", "http://schemas.google.com/contact/2008#contact");
                root.AppendChild(category);

                XmlNode nameNode = xmlDoc.CreateElement("gd", "name", "http://www.w3.org/2005/Atom");

                root.AppendChild(nameNode);


                XmlElement givenName = xmlDoc.CreateElement("gd", "givenName", "http://www.w3.org/2005/Atom");
                if (m_FirstName != "" && m_FirstName != null)
                {
                    givenName.AppendChild(xmlDoc.CreateTextNode(m_FirstName));
                }
                else
                {
                    givenName.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                nameNode.AppendChild(givenName);

                XmlElement familyName = xmlDoc.CreateElement("gd", "familyName", "http://www.w3.org/2005/Atom");
                if (m_LastName != "" && m_LastName != null)
                {
                    familyName.AppendChild(xmlDoc.CreateTextNode(m_LastName));
                }
                else
                {
                    familyName.AppendChild(xmlDoc.CreateTextNode("Not Available"));
                }
                nameNode.AppendChild(familyName);


                XmlElement fullName = xmlDoc.CreateElement("gd", "fullName", "http://www.w3.org/2005/Atom");
                if (m_FullName != "" && m_FullName != null)
                {
                    fullName.AppendChild(xmlDoc.CreateTextNode(m_FullName));
                }
                else
                {
                    fullName.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                nameNode.AppendChild(fullName);

                XmlElement content = xmlDoc.CreateElement("atom", "content", "http://www.w3.org/2005/Atom");
                content.SetAttribute("type", "text");
                content.AppendChild(xmlDoc.CreateTextNode("Notes"));
                root.AppendChild(content);

                XmlElement email = xmlDoc.CreateElement("gd", "email", "http://www.w3.org/2005/Atom");
                email.SetAttribute("rel", "http://schemas.google.com/g/2005#work");
                email.SetAttribute("primary", "true");
                // The work e-mail comes from MailAddress, and the display name from the full name.
                if (m_MailAddress1 != "" && m_MailAddress1 != null)
                {
                    email.SetAttribute("address", m_MailAddress1);
                }
                else
                {
                    email.SetAttribute("address", "Not available");
                }
                if (m_FullName != "" && m_FullName != null)
                {
                    email.SetAttribute("displayName", m_FullName);
                }
                else
                {
                    email.SetAttribute("displayName", "Not available");
                }
                root.AppendChild(email);

                XmlElement email1 = xmlDoc.CreateElement("gd", "email", "http://www.w3.org/2005/Atom");
                email1.SetAttribute("rel", "http://schemas.google.com/g/2005#home");
                // The home e-mail here, and the chat address below, come from m_MailAddress2 and
                // m_MailAddress3, which hold the miscPhone1 and miscPhone2 items.
                if (m_MailAddress2 != "" && m_MailAddress2 != null)
                {
                    email1.SetAttribute("address", m_MailAddress2);
                }
                else
                {
                    email1.SetAttribute("address", "Not available");
                }
                root.AppendChild(email1);

                XmlElement phone = xmlDoc.CreateElement("gd", "phoneNumber", "http://www.w3.org/2005/Atom");
                phone.SetAttribute("rel", "http://schemas.google.com/g/2005#work");
                phone.SetAttribute("primary", "true");
                // Work and home phone numbers are written as element text, while e-mail addresses
                // are attributes.
                if (m_OfficePhone != "" && m_OfficePhone != null)
                {
                    phone.AppendChild(xmlDoc.CreateTextNode(m_OfficePhone));
                }
                else
                {
                    phone.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                root.AppendChild(phone);


                XmlElement phone1 = xmlDoc.CreateElement("gd", "phoneNumber", "http://www.w3.org/2005/Atom");
                phone1.SetAttribute("rel", "http://schemas.google.com/g/2005#home");
                if (m_HomePhone != "" && m_HomePhone != null)
                {
                    phone1.AppendChild(xmlDoc.CreateTextNode(m_HomePhone));
                }
                else
                {
                    phone1.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                root.AppendChild(phone1);

                XmlElement googleTalk = xmlDoc.CreateElement("gd", "address", "http://www.w3.org/2005/Atom");
                if (m_MailAddress3 != "" && m_MailAddress3 != null)
                {
                    googleTalk.SetAttribute("address", m_MailAddress3);
                }
                else
                {
                    googleTalk.SetAttribute("address", "Not available");
                }
                googleTalk.SetAttribute("protocol", "http://schemas.google.com/g/2005#GOOGLE_TALK");
                googleTalk.SetAttribute("primary", "true");
                googleTalk.SetAttribute("rel", "http://schemas.google.com/g/2005#home");
                root.AppendChild(googleTalk);


                // The structured work address takes its city, street, region, postcode and country
                // from the office fields of the contact.
                XmlElement PostalAddress = xmlDoc.CreateElement("gd", "structuredPostalAddress", "http://www.w3.org/2005/Atom");
                PostalAddress.SetAttribute("rel", "http://schemas.google.com/g/2005#work");
                PostalAddress.SetAttribute("primary", "true");
                root.AppendChild(PostalAddress);

                XmlElement city = xmlDoc.CreateElement("gd", "city", "http://www.w3.org/2005/Atom");
                if (m_OfficeCity != "" && m_OfficeCity != null)
                {
                    city.AppendChild(xmlDoc.CreateTextNode(m_OfficeCity));
                }
                else
                {
                    city.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                PostalAddress.AppendChild(city);

                XmlElement street = xmlDoc.CreateElement("gd", "street", "http://www.w3.org/2005/Atom");
                if (m_OfficeStreetAddress != "" && m_OfficeStreetAddress != null)
                {
                    street.AppendChild(xmlDoc.CreateTextNode(m_OfficeStreetAddress));
                }
                else
                {
                    street.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                PostalAddress.AppendChild(street);

                XmlElement region = xmlDoc.CreateElement("gd", "region", "http://www.w3.org/2005/Atom");
                if (m_OfficeState != "" && m_OfficeState != null)
                {
                    region.AppendChild(xmlDoc.CreateTextNode(m_OfficeState));
                }
                else
                {
                    region.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                PostalAddress.AppendChild(region);

                XmlElement poscode = xmlDoc.CreateElement("gd", "postcode", "http://www.w3.org/2005/Atom");
                if (m_OfficeZip != "" && m_OfficeZip != null)
                {
                    poscode.AppendChild(xmlDoc.CreateTextNode(m_OfficeZip));
                }
                else
                {
                    poscode.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                PostalAddress.AppendChild(poscode);

                XmlElement country = xmlDoc.CreateElement("gd", "country", "http://www.w3.org/2005/Atom");
                if (m_OfficeCountry != "" && m_OfficeCountry != null)
                {
                    country.AppendChild(xmlDoc.CreateTextNode(m_OfficeCountry));
                }
                else
                {
                    country.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }
                PostalAddress.AppendChild(country);

                XmlElement formattedAdd = xmlDoc.CreateElement("gd", "formattedAddress", "http://www.w3.org/2005/Atom");
                // formattedAddress is filled from the office country, the same value as the
                // country element.
                if (m_OfficeCountry != "" && m_OfficeCountry != null)
                {
                    formattedAdd.AppendChild(xmlDoc.CreateTextNode(m_OfficeCountry));
                }
                else
                {
                    formattedAdd.AppendChild(xmlDoc.CreateTextNode("Not available"));
                }

                PostalAddress.AppendChild(formattedAdd);
                xmlDoc.Save(m_XmlPath);
                // Set only after Save has succeeded.
                m_XmlCreated = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml  -> getAttachment() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Extracts the attachments of a document and returns their paths separated by ';'.
        /// </summary>
        private static string getAttachment(NotesDocument docAttachment, string FolderName, string p_strAttachmentPath)
        {
            // Extracts every file attachment listed in the document's $FILE items into
            // p_strAttachmentPath and returns the saved paths joined with ';'. It returns null
            // when nothing was saved or on failure. A name that collides with an existing file
            // gets its own Dup_N subfolder.
            string AttachementString = null;
            string AttachementPath = null;
            string AttachPath = null;
            try
            {
                var noteObjVal = docAttachment.Items as object[];
                String[] AttachName = null;
                // A document whose Items is not an object array yields null at once.
                if (noteObjVal == null)
                {
                    return AttachementString;
                }
                if (noteObjVal.Length > 0)
                {
                    foreach (NotesItem objItem in noteObjVal)
                    {
                        // Each $FILE item's values are attachment names; a document can hold
                        // several $FILE items, and each is processed.
                        if (objItem.Name == "$FILE")
                        {
                            var FirstAttachment = (object[])objItem.Values;
                            var str = FirstAttachment[0];
                            foreach (var att in (object[])objItem.Values)
                            {
                                // A null name ends the current item's list.
                                if (att == null)
                                {
                                    break;
                                }
                                // GetAttachment looks the file up by name; a null result skips
                                // this name but still reaches the release below.
                                NotesEmbeddedObject f_objNotesEmbAttachfile = docAttachment.GetAttachment(att.ToString());
                                if (f_objNotesEmbAttachfile != null)
                                {
                                    string strAttachName = att.ToString();
                                    if (strAttachName != null && strAttachName != "")
                                    {
                                        // For a name containing commas only the text after the
                                        // last comma is kept, so a,b.txt becomes b.txt.
                                        if (strAttachName.Contains(","))
                                        {
                                            AttachName = strAttachName.Split(',');
                                            strAttachName = AttachName[AttachName.Length - 1];
                                        }
                                        // Every character the platform forbids in file names is
                                        // replaced with an underscore, so a?b.txt becomes a_b.txt.
                                        char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                                        foreach (char c in invalidFileNameChars)
                                        {
                                            strAttachName = strAttachName.Replace(c, '_');
                                        }
                                        FileInfo objFileInfo = new FileInfo(Path.Combine(p_strAttachmentPath, strAttachName));
                                        // When the name already exists, the counter is incremented
                                        // and a new Dup_N folder holds this copy; with the counter
                                        // at 2 the file goes to Dup_3\name.
                                        if (objFileInfo.Exists)
                                        {
                                            m_siAttachCnt++;
                                            string sDupFolder = Path.Combine(p_strAttachmentPath, "Dup_" + m_siAttachCnt);
                                            Directory.CreateDirectory(sDupFolder);
                                            AttachPath = Path.Combine(sDupFolder, strAttachName);
                                            try
                                            {
                                                f_objNotesEmbAttachfile.ExtractFile(AttachPath);

                                                // Only successfully extracted paths are appended,
                                                // each followed by ';'; a failed extraction is
                                                // logged with the folder and file name and left out
                                                // of the list.
                                                AttachementPath = AttachementPath + AttachPath + ";";
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile() in Dup Folder] :: " + ex.Message);
                                                m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                m_objLogFile.Error(" Attachment Name :: " + strAttachName);
                                            }
                                        }
                                        else
                                        {
                                            AttachPath = Path.Combine(p_strAttachmentPath, strAttachName);
                                            try
                                            {
                                                f_objNotesEmbAttachfile.ExtractFile(AttachPath);
                                                AttachementPath = AttachementPath + AttachPath + ";";
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile()] :: " + ex.Message);
                                                m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                m_objLogFile.Error(" Attachment Name :: " + strAttachName);

                                            }
                                        }
                                    }
                                }
                                // The embedded object is released for every name, whether or not
                                // it was found.
                                if (f_objNotesEmbAttachfile != null)
                                {
                                    Marshal.ReleaseComObject(f_objNotesEmbAttachfile);
                                }
                                f_objNotesEmbAttachfile = null;
                            }
                        }
                    }
                    // The trailing ';' is removed, so two files give path1;path2, while nothing
                    // saved gives null.
                    if (AttachementPath != null && AttachementPath != "")
                    {
                        AttachementString = AttachementPath.Remove(AttachementPath.Length - 1);
                    }
                    else
                    {
                        AttachementString = null;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml  -> getAttachment() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
                return null;
            }
            return AttachementString;
        }

        /// <summary>
        /// This module is for creating contact to profile.
        /// </summary>
        public static void createContactItem(DataRow p_objDataRow)
        {
            // Sends one contact row through ContactMigration with the credentials of the current
            // direction: this class's statics for Notes runs and OutlookToGoogleApps' copies for
            // Outlook runs. Any other option does nothing, and exceptions pass to the caller.
            if (FilterUsrCntrl.m_strOptionSelected == "NsfToGoogleApps")
            {
                ContactMigration objContactMigration = new ContactMigration(p_objDataRow);
                objContactMigration.ProcessContactMigration(UserName, NsfPassword, obj_ContactService);
            }
            else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
            {
                ContactMigration objContactMigration = new ContactMigration(p_objDataRow);
                objContactMigration.ProcessContactMigration(OutlookToGoogleApps.UserNameCopy, OutlookToGoogleApps.PasswordCopy, OutlookToGoogleApps.obj_ContactServiceForOutlook);
            }
        }

        private void createContactTable()
        {
            try
            {
                // Column order defines the positional Rows.Add in addContactTableData; both must
                // change together. Parent_Id is int, Anniversary and Birthday are DateTime, and
                // every other column is a string.
                ContactTable.Columns.Add("Parent_Id", typeof(int));
                ContactTable.Columns.Add("Folder_Name", typeof(string));
                ContactTable.Columns.Add("ADMD", typeof(string));
                ContactTable.Columns.Add("AltFullName", typeof(string));
                ContactTable.Columns.Add("AltFullNameLanguage", typeof(string));
                ContactTable.Columns.Add("AltFullNameLanguageDisplay_1", typeof(string));
                ContactTable.Columns.Add("AltFullNameSort", typeof(string));
                ContactTable.Columns.Add("Anniversary", typeof(DateTime));
                ContactTable.Columns.Add("AreaCodeFromLoc", typeof(string));
                ContactTable.Columns.Add("Assistant", typeof(string));
                ContactTable.Columns.Add("Birthday", typeof(DateTime));
                ContactTable.Columns.Add("Blogsite", typeof(string));
                ContactTable.Columns.Add("Briefcase", typeof(string));
                ContactTable.Columns.Add("BusinessAddress", typeof(string));
                ContactTable.Columns.Add("C", typeof(string));
                ContactTable.Columns.Add("Categories", typeof(string));
                ContactTable.Columns.Add("CellPhoneNumber", typeof(string));
                ContactTable.Columns.Add("Certificate", typeof(string));
                ContactTable.Columns.Add("Children", typeof(string));
                ContactTable.Columns.Add("City", typeof(string));
                ContactTable.Columns.Add("Comment", typeof(string));
                ContactTable.Columns.Add("CompanyName", typeof(string));
                ContactTable.Columns.Add("Country", typeof(string));
                ContactTable.Columns.Add("Custom1", typeof(string));
                ContactTable.Columns.Add("Custom2", typeof(string));
                ContactTable.Columns.Add("Custom3", typeof(string));
                ContactTable.Columns.Add("DDA1", typeof(string));
                ContactTable.Columns.Add("DDA2", typeof(string));
                ContactTable.Columns.Add("DDA3", typeof(string));
                ContactTable.Columns.Add("DDA4", typeof(string));
                ContactTable.Columns.Add("DefaultELabelList", typeof(string));
                ContactTable.Columns.Add("Department", typeof(string));
                ContactTable.Columns.Add("DocumentAccess", typeof(string));
                ContactTable.Columns.Add("dspAltName", typeof(string));
                ContactTable.Columns.Add("dspAnniversary", typeof(string));
                ContactTable.Columns.Add("dspAssistant", typeof(string));
                ContactTable.Columns.Add("dspBirthday", typeof(string));
                ContactTable.Columns.Add("dspBlogsite", typeof(string));
                ContactTable.Columns.Add("dspCategories", typeof(string));
                ContactTable.Columns.Add("dspCertificate", typeof(string));
                ContactTable.Columns.Add("dspChildren", typeof(string));
                ContactTable.Columns.Add("dspCompany", typeof(string));
                ContactTable.Columns.Add("dspCustom1", typeof(string));
                ContactTable.Columns.Add("dspCustom2", typeof(string));
                ContactTable.Columns.Add("dspCustom3", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone10", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone2", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone3", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone4", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone5", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone6", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone7", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone8", typeof(string));
                ContactTable.Columns.Add("dspDefaultPhone9", typeof(string));
                ContactTable.Columns.Add("dspDepartment", typeof(string));
                ContactTable.Columns.Add("dspEmail1", typeof(string));
                ContactTable.Columns.Add("dspEmail2", typeof(string));
                ContactTable.Columns.Add("dspEmail3", typeof(string));
                ContactTable.Columns.Add("dspEmail4", typeof(string));
                ContactTable.Columns.Add("dspEmail5", typeof(string));
                ContactTable.Columns.Add("dspFullName", typeof(string));
                ContactTable.Columns.Add("dspFullNameAdv", typeof(string));
                ContactTable.Columns.Add("DisplyJobTitle", typeof(string));
                ContactTable.Columns.Add("dspLocation", typeof(string));
                ContactTable.Columns.Add("dspMailDomain", typeof(string));
                ContactTable.Columns.Add("dspManager", typeof(string));
                ContactTable.Columns.Add("dspNameDisplayPref", typeof(string));
                ContactTable.Columns.Add("dspOfficePhone", typeof(string));
                ContactTable.Columns.Add("dspPublicKey", typeof(string));
                ContactTable.Columns.Add("dspSametimeLogin", typeof(string));
                ContactTable.Columns.Add("dspShortName", typeof(string));
                ContactTable.Columns.Add("dspSpouse", typeof(string));
                ContactTable.Columns.Add("dspUserCert", typeof(string));
                ContactTable.Columns.Add("dspWebSite", typeof(string));
                ContactTable.Columns.Add("dspX509", typeof(string));
                ContactTable.Columns.Add("ELabel1", typeof(string));
                ContactTable.Columns.Add("ELabel2", typeof(string));
                ContactTable.Columns.Add("ELabel3", typeof(string));
                ContactTable.Columns.Add("ELabel4", typeof(string));
                ContactTable.Columns.Add("Elabel5", typeof(string));
                ContactTable.Columns.Add("email_1", typeof(string));
                ContactTable.Columns.Add("email_5", typeof(string));
                ContactTable.Columns.Add("FirstName", typeof(string));
                ContactTable.Columns.Add("Form", typeof(string));
                ContactTable.Columns.Add("FullName", typeof(string));
                ContactTable.Columns.Add("FullNameInput", typeof(string));
                ContactTable.Columns.Add("HomeAddress", typeof(string));
                ContactTable.Columns.Add("HomeFaxPhoneNumber", typeof(string));
                ContactTable.Columns.Add("InternetAddress", typeof(string));
                ContactTable.Columns.Add("InternetAddress1", typeof(string));
                ContactTable.Columns.Add("JobTitle", typeof(string));
                ContactTable.Columns.Add("LastName", typeof(string));
                ContactTable.Columns.Add("Location", typeof(string));
                ContactTable.Columns.Add("Logo", typeof(string));
                ContactTable.Columns.Add("MailAddress", typeof(string));
                ContactTable.Columns.Add("MailDomain", typeof(string));
                ContactTable.Columns.Add("MailSystem", typeof(string));
                ContactTable.Columns.Add("Manager", typeof(string));
                ContactTable.Columns.Add("MiddleInitial", typeof(string));
                ContactTable.Columns.Add("miscPhone1", typeof(string));
                ContactTable.Columns.Add("miscPhone2", typeof(string));
                ContactTable.Columns.Add("miscPhone3", typeof(string));
                ContactTable.Columns.Add("MS_email_1", typeof(string));
                ContactTable.Columns.Add("MS_email_5", typeof(string));
                ContactTable.Columns.Add("MS_miscphone1", typeof(string));
                ContactTable.Columns.Add("MS_miscphone2", typeof(string));
                ContactTable.Columns.Add("MS_miscphone3", typeof(string));
                ContactTable.Columns.Add("NameDisplayPref", typeof(string));
                ContactTable.Columns.Add("NameHelperInput", typeof(string));
                ContactTable.Columns.Add("O", typeof(string));
                ContactTable.Columns.Add("OfficeCity", typeof(string));
                ContactTable.Columns.Add("OfficeCountry", typeof(string));
                ContactTable.Columns.Add("OfficeFAXPhoneNumber", typeof(string));
                ContactTable.Columns.Add("OfficePhoneNumber", typeof(string));
                ContactTable.Columns.Add("OfficeState", typeof(string));
                ContactTable.Columns.Add("OfficeStreetAddress", typeof(string));
                ContactTable.Columns.Add("OfficeZip", typeof(string));
                ContactTable.Columns.Add("OtherCity", typeof(string));
                ContactTable.Columns.Add("OtherCountry", typeof(string));
                ContactTable.Columns.Add("OtherState", typeof(string));
                ContactTable.Columns.Add("OtherStreetAddress", typeof(string));
                ContactTable.Columns.Add("OtherZip", typeof(string));
                ContactTable.Columns.Add("OU1", typeof(string));
                ContactTable.Columns.Add("OU2", typeof(string));
                ContactTable.Columns.Add("OU3", typeof(string));
                ContactTable.Columns.Add("OU4", typeof(string));
                ContactTable.Columns.Add("PersPager", typeof(string));
                ContactTable.Columns.Add("PhoneNumber", typeof(string));
                ContactTable.Columns.Add("PhoneNumber_10", typeof(string));
                ContactTable.Columns.Add("PhoneNumber_6", typeof(string));
                ContactTable.Columns.Add("PhoneNumber_8", typeof(string));
                ContactTable.Columns.Add("PhoneNumber_9", typeof(string));
                ContactTable.Columns.Add("Photo", typeof(string));
                ContactTable.Columns.Add("PhotoURL", typeof(string));
                ContactTable.Columns.Add("primaryAddress", typeof(string));
                ContactTable.Columns.Add("primaryPhoneNumber", typeof(string));
                ContactTable.Columns.Add("PrimaryPick", typeof(string));
                ContactTable.Columns.Add("PRMD", typeof(string));
                ContactTable.Columns.Add("PublicKey", typeof(string));
                ContactTable.Columns.Add("SametimeLogin", typeof(string));
                ContactTable.Columns.Add("SavedUpdate", typeof(string));
                ContactTable.Columns.Add("setField", typeof(string));
                ContactTable.Columns.Add("ShimmerFields", typeof(string));
                ContactTable.Columns.Add("ShortName", typeof(string));
                ContactTable.Columns.Add("Spouse", typeof(string));
                ContactTable.Columns.Add("State", typeof(string));
                ContactTable.Columns.Add("StreetAddress", typeof(string));
                ContactTable.Columns.Add("Suffix", typeof(string));
                ContactTable.Columns.Add("Title", typeof(string));
                ContactTable.Columns.Add("Type", typeof(string));
                ContactTable.Columns.Add("UnmappedData", typeof(string));
                ContactTable.Columns.Add("userCertificateDisplay", typeof(string));
                ContactTable.Columns.Add("Website", typeof(string));
                ContactTable.Columns.Add("X121", typeof(string));
                ContactTable.Columns.Add("X509Issuers", typeof(string));
                ContactTable.Columns.Add("Zip", typeof(string));
                ContactTable.Columns.Add("phone_1", typeof(string));
                ContactTable.Columns.Add("phone_2", typeof(string));
                ContactTable.Columns.Add("phone_3", typeof(string));
                ContactTable.Columns.Add("phone_4", typeof(string));
                ContactTable.Columns.Add("phone_5", typeof(string));
                ContactTable.Columns.Add("phone_6a", typeof(string));
                ContactTable.Columns.Add("phone_7", typeof(string));
                ContactTable.Columns.Add("phone_8", typeof(string));
                ContactTable.Columns.Add("phone_9", typeof(string));
                ContactTable.Columns.Add("phone_10", typeof(string));
                // Empty receives the literal False from addContactTableData.
                ContactTable.Columns.Add("Empty", typeof(string));
                ContactTable.Columns.Add("OfficePhoneNumber2", typeof(string));
                ContactTable.Columns.Add("HomePhoneNumber2", typeof(string));
                ContactTable.Columns.Add("dspPager", typeof(string));
                // ContactImage holds the first extracted attachment path; AttachmentString holds
                // the full ';' list.
                ContactTable.Columns.Add("ContactImage", typeof(string));
                ContactTable.Columns.Add("dspFax", typeof(string));
                ContactTable.Columns.Add("dspPhone", typeof(string));
                ContactTable.Columns.Add("dspCellPhone", typeof(string));
                ContactTable.Columns.Add("MiscLabel1", typeof(string));
                ContactTable.Columns.Add("MiscLabel2", typeof(string));
                ContactTable.Columns.Add("MiscLabel3", typeof(string));
                ContactTable.Columns.Add("AttachmentString", typeof(string));
                ContactTable.Columns.Add("PhoneticName", typeof(string));
            }
            catch (Exception ex)
            {
                // A column that already exists throws DuplicateNameException, which is logged here
                // and leaves the remaining columns unadded.
                m_objLogFile.Error("NsfToEML class -> createContactTable() : " + ex.Message);
                m_objLogFile.Error("NsfToEML class -> createContactTable() :  On " + ex.StackTrace);
            }
        }

        /// <summary>
        ///  This module is used to make table contained all groups contact of mailbox.
        /// </summary>
        private void getGroupTable(NotesSession _NotesSession, NotesDatabase _Database)
        {
            // Reads each document of the Groups view in view order, without the NoteID two-pass
            // used for contacts. Each group becomes one row for ContactGroupMigrataion or, for
            // shared runs, one shared contact per member.
            try
            {
                // Adds the group columns to the table created for this file.
                CreateGroupTable();
                _GroupView = _Database.GetView("Groups");
                if (_GroupView != null)
                {
                    _GroupDoc = _GroupView.GetFirstDocument();
                    // The loop ends when GetNextDocument returns null after the last group.
                    while (_GroupDoc != null)
                    {
                        string AvailableForDirSync = ((object[])_GroupDoc.GetItemValue("AvailableForDirSync"))[0] as string;
                        string Categories = null;
                        string datacat = null;
                        string allCategories = null;
                        // Categories are joined with commas as for contacts, but here the guard is
                        // the value count rather than the first value.
                        if (((object[])_GroupDoc.GetItemValue("Categories")).Length > 0)
                        {
                            datacat = ((object[])_GroupDoc.GetItemValue("Categories"))[0] as string;
                            if (datacat != null)
                            {
                                for (int j = 0; j < ((object[])_GroupDoc.GetItemValue("Categories")).Length; j++)
                                {
                                    allCategories = ((object[])_GroupDoc.GetItemValue("Categories"))[j] as string;
                                    if (allCategories != null && allCategories != "")
                                    {
                                        Categories = Categories + allCategories + ",";

                                    }
                                }
                                if (Categories != null && Categories != "")
                                {
                                    Categories = Categories.Remove(Categories.Length - 1);
                                }
                                else
                                {
                                    Categories = "";
                                }
                            }
                            else
                            {
                                Categories = ((object[])_GroupDoc.GetItemValue("Categories"))[0] as string;
                            }
                        }
                        else
                        {
                            Categories = "";
                        }
                        string Comment = ((object[])_GroupDoc.GetItemValue("Comment"))[0] as string;
                        string DisplayName = ((object[])_GroupDoc.GetItemValue("DisplayName"))[0] as string;
                        string DocumentAccess = ((object[])_GroupDoc.GetItemValue("DocumentAccess"))[0] as string;
                        string dspAdmin = ((object[])_GroupDoc.GetItemValue("dspAdmin"))[0] as string;
                        string dspCategory = ((object[])_GroupDoc.GetItemValue("dspCategory"))[0] as string;
                        string dspDesc = ((object[])_GroupDoc.GetItemValue("dspDesc"))[0] as string;
                        string dspMembers = ((object[])_GroupDoc.GetItemValue("dspMembers"))[0] as string;
                        string dspOwners = ((object[])_GroupDoc.GetItemValue("dspOwners"))[0] as string;
                        string dspSync = ((object[])_GroupDoc.GetItemValue("dspSync"))[0] as string;
                        string Form = ((object[])_GroupDoc.GetItemValue("Form"))[0] as string;
                        string GroupTitle = ((object[])_GroupDoc.GetItemValue("GroupTitle"))[0] as string;
                        string GroupType = ((object[])_GroupDoc.GetItemValue("GroupType"))[0] as string;
                        string ISNEWDOC = ((object[])_GroupDoc.GetItemValue("ISNEWDOC"))[0] as string;
                        string ListDescription = ((object[])_GroupDoc.GetItemValue("ListDescription"))[0] as string;
                        string ListName = ((object[])_GroupDoc.GetItemValue("ListName"))[0] as string;
                        // ListName is kept in m_GroupName for createXmlSharedGroup, which writes
                        // it as each member's work e-mail.
                        m_GroupName = ListName;
                        string ListAdmin = ((object[])_GroupDoc.GetItemValue("ListAdmin"))[0] as string;
                        string Members = null;
                        string datamember = null;
                        string membersVar = null;
                        // Members are joined with ';', each prefixed with the demo marker in demo
                        // mode: Ann and Bob give Ann;Bob. Outside demo mode, empty or non-text
                        // members are dropped.
                        if (((object[])_GroupDoc.GetItemValue("Members")).Length > 0)
                        {
                            datamember = ((object[])_GroupDoc.GetItemValue("Members"))[0] as string;
                            if (datamember != null)
                            {
                                for (int j = 0; j < ((object[])_GroupDoc.GetItemValue("Members")).Length; j++)
                                {
                                    if (MainForm.m_bIsDemoVersion) { membersVar = "[QUARENOR]" + ((object[])_GroupDoc.GetItemValue("Members"))[j]; }
                                    else { membersVar = ((object[])_GroupDoc.GetItemValue("Members"))[j] as string; }
                                    if (membersVar != null && membersVar != "")
                                    {
                                        Members = Members + membersVar + ";";
                                    }
                                }
                                if (Members != null && Members != "")
                                {
                                    // Drops the trailing separator, so Ann;Bob; becomes Ann;Bob.
                                    Members = Members.Remove(Members.Length - 1);
                                }
                                else
                                {
                                    Members = "";
                                }
                            }
                            else
                            {
                                Members = ((object[])_GroupDoc.GetItemValue("Members"))[0] as string;
                            }
                        }
                        else
                        {
                            Members = "";
                        }
                        string MNOTE = ((object[])_GroupDoc.GetItemValue("MNOTE"))[0] as string;
                        string SavedUpdate = ((object[])_GroupDoc.GetItemValue("SavedUpdate"))[0] as string;
                        string Type = ((object[])_GroupDoc.GetItemValue("Type"))[0] as string;
                        if (FilterUsrCntrl.m_SharedCheck == false)
                        {
                            // Values line up with CreateGroupTable's columns: Parent_Id 0,
                            // Contacts for both folder columns, the group items, then False for
                            // Empty.
                            GroupTable.Rows.Add(0, "Contacts", "Contacts", AvailableForDirSync, Categories, Comment, DisplayName, DocumentAccess, dspAdmin, dspCategory, dspDesc, dspMembers, dspOwners, dspSync, Form, GroupTitle, GroupType, ISNEWDOC, ListDescription, ListName, ListAdmin,
                                Members, MNOTE, SavedUpdate, Type, "False");
                            // Rows[0] is this group because each row is removed after migration.
                            objDistrGroupRow = GroupTable.Rows[0];
                            if (objDistrGroupRow != null)
                            {
                                createDistributionItem(objDistrGroupRow);
                                // The group counts toward ContactCnt, so the contact total in the
                                // grid and in CountTable includes groups.
                                ContactCnt++;
                                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { ContactCnt.ToString(), NsfPath });
                                Application.DoEvents();
                                GroupTable.Rows.Remove(objDistrGroupRow);
                            }
                        }
                        else if (FilterUsrCntrl.m_SharedCheck == true)
                        {
                            // An empty list, or the lone demo marker that a single missing member
                            // produces, posts nothing.
                            if (Members != "" && Members != "[QUARENOR]")
                            {
                                string[] arrMembers; arrMembers = null;
                                // Each name from the ';' list is posted as its own shared contact;
                                // a failed post is logged and the next member still runs.
                                arrMembers = MemberListForSharedGroup(Members);
                                for (int i = 0; i < arrMembers.Length; i++)
                                {
                                    m_GroupMember = arrMembers[i];
                                    // m_SharedGroup is set before every call because
                                    // createXmlSharedGroup clears it after each saved entry.
                                    m_SharedGroup = true;
                                    try
                                    {
                                        MigrateSharedContacts();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.Error("NsfToEml class -> getGroupTable() : " + m_GroupMember + " : " + ex.Message);
                                        m_objLogFile.Error(" Stack Strace :: " + ex.StackTrace);
                                    }
                                }
                            }
                        }
                        // The next group is fetched from the current document, so the current one
                        // must still be valid here; it is released after.
                        NotesDocument tempDoc = _GroupDoc;
                        _GroupDoc = _GroupView.GetNextDocument(_GroupDoc);
                        Marshal.ReleaseComObject(tempDoc);
                    }
                    // The view is released once the walk has ended; both fields are cleared after.
                    Marshal.ReleaseComObject(_GroupView);
                }
                _GroupDoc = null;
                _GroupView = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToEml class -> getGroupTable() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace :: " + ex.StackTrace);
            }

        }

        /// <summary>
        /// This module is used to split the string in to an array.
        /// </summary>
        private string[] MemberListForSharedGroup(string p_strMembers)
        {
            // Splits on ';', the separator getGroupTable used when joining; a null input is caught
            // and gives null. Empty parts from consecutive separators are kept.
            try
            {
                return p_strMembers.Split(';');
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ContactMigration class -> getMemberList() : " + ex.Message);
                m_objLogFile.Error("ContactMigration class -> getMemberList() : " + ex.StackTrace);
                return null;
            }
        }

        private void CreateGroupTable()
        {
            try
            {
                // Parent_Id is int and every other column a string; the order must match the
                // values in getGroupTable's Rows.Add.
                GroupTable.Columns.Add("Parent_Id", typeof(int));
                GroupTable.Columns.Add("Folder_Name", typeof(string));
                GroupTable.Columns.Add("Folder_Path", typeof(string));
                GroupTable.Columns.Add("AvailableForDirSync", typeof(string));
                GroupTable.Columns.Add("Categories", typeof(string));
                GroupTable.Columns.Add("Comment", typeof(string));
                GroupTable.Columns.Add("DisplayName", typeof(string));
                GroupTable.Columns.Add("DocumentAccess", typeof(string));
                GroupTable.Columns.Add("dspAdmin", typeof(string));
                GroupTable.Columns.Add("dspCategory", typeof(string));
                GroupTable.Columns.Add("dspDesc", typeof(string));
                GroupTable.Columns.Add("dspMembers", typeof(string));
                GroupTable.Columns.Add("dspOwners", typeof(string));
                GroupTable.Columns.Add("dspSync", typeof(string));
                GroupTable.Columns.Add("Form", typeof(string));
                GroupTable.Columns.Add("GroupTitle", typeof(string));
                GroupTable.Columns.Add("GroupType", typeof(string));
                GroupTable.Columns.Add("ISNEWDOC", typeof(string));
                GroupTable.Columns.Add("ListDescription", typeof(string));
                GroupTable.Columns.Add("ListName", typeof(string));
                GroupTable.Columns.Add("ListAdmin", typeof(string));
                GroupTable.Columns.Add("Members", typeof(string));
                GroupTable.Columns.Add("MNOTE", typeof(string));
                GroupTable.Columns.Add("SavedUpdate", typeof(string));
                GroupTable.Columns.Add("Type", typeof(string));
                GroupTable.Columns.Add("Empty", typeof(string));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml  -> createGroupTable() : " + ex.Message);
                m_objLogFile.Error("NsfToEml  -> createGroupTable() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// This module is used to add distribution group to target profile.
        /// </summary>
        public static void createDistributionItem(DataRow p_objDataRow)
        {
            try
            {
                // Same direction switch as createContactItem, but group migration also receives
                // GoogleContacts, the account's existing contacts; unlike createContactItem,
                // exceptions are logged here instead of passed on.
                if (FilterUsrCntrl.m_strOptionSelected == "NsfToGoogleApps")
                {
                    ContactGroupMigrataion contactGroupMigrataion = new ContactGroupMigrataion(p_objDataRow);
                    contactGroupMigrataion.ProcessContactGroupMigration(UserName, NsfPassword, GoogleContacts, obj_ContactService);
                }
                else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    ContactGroupMigrataion contactGroupMigrataion = new ContactGroupMigrataion(p_objDataRow);
                    contactGroupMigrataion.ProcessContactGroupMigration(OutlookToGoogleApps.UserNameCopy, OutlookToGoogleApps.PasswordCopy, GoogleContacts, OutlookToGoogleApps.obj_ContactServiceForOutlook);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToEml class -> createDistributionItem() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        private string readCalendarAttribute(NotesDocument docCalendarDoc, string key)
        {
            string objStrVal = "";
            try
            {
                // Returns the first value as text; a non-text value gives null, and a lookup that
                // throws gives an empty string after the item name is logged.
                objStrVal = ((object[])docCalendarDoc.GetItemValue(key))[0] as string;
            }
            catch (Exception ex)
            {
                objStrVal = "";
                m_objLogFile.Error("NsfToPstConversion class -> readCalendarAttribute() :: " + ex.Message);
                m_objLogFile.Error("Property Name :: " + key);
            }
            return objStrVal;
        }

        /// <summary>
        /// This module is used to make table containing calendar data of mailbox.
        /// </summary>
        private void getCalenderTable(NotesSession _lotesNotesSession, string p_strAttachmentPath)
        {
            try
            {
                // createCalendarTable also replaces the static table with a new instance.
                createCalendarTable();

                // Tracks ApptUNIDs seen in this pass, so only the first document carrying a given
                // ApptUNID is processed.
                System.Collections.Hashtable appUidList = new System.Collections.Hashtable();
                string FolderName = "Calendar";
                // Appointments and notices are read from ($Meetings) in the same two passes as
                // contacts: collect NoteIDs, then reopen each by ID.
                _CalendarView = _serverDatabase.GetView("($Meetings)");
                int iApptCnt = 0;
                if (_CalendarView != null)
                {
                    _DocCalendar = _CalendarView.GetFirstDocument();
                    if (_DocCalendar != null)
                    {
                        int totalEntryCount = 0;
                        int i = 0;
                        ArrayList noteIDsForSpecificFolder = null;
                        if (_CalendarView.AllEntries.Count > 0)
                        {
                            totalEntryCount = _CalendarView.AllEntries.Count;
                            noteIDsForSpecificFolder = new ArrayList();
                            try
                            {

                                while (i < totalEntryCount)
                                {
                                    // With the date filter on, only documents whose StartDate
                                    // falls in the filter range have their NoteID kept; the walk
                                    // still visits every document.
                                    if (m_ExportFilter.CalendarDateFilter)
                                    {
                                        // A DBNull StartDate leaves MinValue, so such a document
                                        // is kept only when the range starts at MinValue.
                                        DateTime dt = DateTime.MinValue;
                                        if (!((object[])_DocCalendar.GetItemValue("StartDate"))[0].Equals(System.DBNull.Value))
                                        {
                                            if (!string.IsNullOrEmpty(((object[])_DocCalendar.GetItemValue("StartDate"))[0].ToString()))
                                            {
                                                try
                                                {
                                                    // A value that is not a DateTime is read as text and
                                                    // split on '-' into year, month and day. Text of
                                                    // another shape throws, which ends the first pass in
                                                    // the catch below, and the IDs collected so far are
                                                    // still processed.
                                                    dt = (DateTime)((object[])_DocCalendar.GetItemValue("StartDate"))[0];
                                                }
                                                catch (Exception )
                                                {
                                                    string _tempDate = ((object[])_DocCalendar.GetItemValue("StartDate"))[0].ToString();
                                                    string[] arrdate = _tempDate.Split('-');
                                                    dt = new DateTime(Convert.ToInt32(arrdate[0]), Convert.ToInt32(arrdate[1]), Convert.ToInt32(arrdate[2]));
                                                }
                                            }
                                            else if (((object[])_DocCalendar.GetItemValue("StartDate"))[0] == null)
                                            {
                                                dt = DateTime.MinValue;
                                            }
                                            else
                                            {
                                                dt = DateTime.MinValue;
                                            }
                                        }
                                        // Both ends are inclusive and only the date parts are
                                        // compared, so any time on the last day passes.
                                        if (dt.Date >= m_ExportFilter.Calendar_CreatedOn_From.Date && dt.Date <= m_ExportFilter.Calendar_CreatedOn_To.Date)
                                        {
                                            noteIDsForSpecificFolder.Add(_DocCalendar.NoteID);
                                        }
                                    }
                                    else
                                    {
                                        noteIDsForSpecificFolder.Add(_DocCalendar.NoteID);
                                    }
                                    NotesDocument tempDoc = _DocCalendar;
                                    // The next document is fetched before the current one is
                                    // released.
                                    _DocCalendar = _CalendarView.GetNextDocument(_DocCalendar);
                                    if (_DocCalendar == null)
                                    {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(tempDoc);
                                    ++i;
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("[Calendar While Loop] ::" + ex.Message);
                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                            }
                            if (_DocCalendar != null)
                            {
                                 Marshal.ReleaseComObject(_DocCalendar);
                            }
                            _DocCalendar = null;
                            for (int j = 0; j < noteIDsForSpecificFolder.Count; j++)
                            {
                                try
                                {
                                    _DocCalendar = _serverDatabase.GetDocumentByID((string)noteIDsForSpecificFolder[j]);
                                    if (_DocCalendar != null)
                                    {
                                        string strApptUNID = readCalendarAttribute(_DocCalendar, "ApptUNID");
                                        // The first document per ApptUNID wins. A null ApptUNID
                                        // makes Hashtable.Contains throw, which lands in the catch
                                        // below and counts as an error.
                                        if (!appUidList.Contains(strApptUNID))
                                        {
                                            // addCalendarTableData releases the document in its
                                            // finally.
                                            addCalendarTableData(_DocCalendar, p_strAttachmentPath);
                                            iApptCnt++;
                                            appUidList.Add(strApptUNID, strApptUNID);
                                        }
                                    }
                                    if (_DocCalendar != null)
                                    {
                                        Marshal.ReleaseComObject(_DocCalendar);
                                    }
                                    _DocCalendar = null;
                                }
                                catch (Exception ex)
                                {
                                    Application.DoEvents();
                                    // A failed calendar document raises the file's error total on
                                    // the shared uploader and writes it to the grid; the loop then
                                    // moves on to the next ID.
                                    m_objNsfToGoogle.m_errorCount++;
                                    m_objStatusReport.Invoke(new UpdateErrorDelegate(updateErrorStatus), new object[] { (m_objNsfToGoogle.m_errorCount.ToString()), NsfPath });
                                    Application.DoEvents();

                                    m_objLogFile.Error("[Calendar For Loop] ::" + ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToEml class -> GetCalendarTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            // Runs after the try whether or not it threw, releasing any cursor and the view.
            if (_DocCalendar != null)
            {
                Marshal.ReleaseComObject(_DocCalendar);
            }
            _DocCalendar = null;
            if (_CalendarView != null)
            {
                Marshal.ReleaseComObject(_CalendarView);
            }
            _CalendarView = null;
        }

        private string ANSIDateFormat(int p_iYear, int p_iMonth, int p_iDay, int p_iHr, int p_iMin, int p_iSec, bool OnlyDate)
        {
            // Builds year-month-day text, adding hour:minute:second unless OnlyDate is set; every
            // part except the year gets a leading zero below 10. Month 3, day 7, hour 9, minute 5
            // and second 0 give 03, 07, 09, 05 and 00. Values of 10 or more are printed as they
            // are.
            int Date = 0;
            int Month = 0;
            int Hr = 0; int Min = 0; int Sec = 0;
            string d = ""; string m = ""; string h = ""; string mi = ""; string s = "";
            string y = "";
            string ANSIdateFormat = "";
            try
            {
                Month = p_iMonth;
                Date = p_iDay;
                Hr = p_iHr;
                Min = p_iMin;
                Sec = p_iSec;
                y = (p_iYear).ToString();

                if (Month < 10)
                {
                    m = "0" + Month.ToString();
                }
                else
                {
                    m = Month.ToString();
                }

                if (Date < 10)
                {
                    d = "0" + Date.ToString();
                }
                else
                {
                    d = Date.ToString();
                }

                if (Hr < 10)
                {
                    h = "0" + Hr.ToString();
                }
                else
                {
                    h = Hr.ToString();
                }

                if (Min < 10)
                {
                    mi = "0" + Min.ToString();
                }
                else
                {
                    mi = Min.ToString();
                }
                if (Sec < 10)
                {
                    s = "0" + Sec.ToString();
                }
                else
                {
                    s = Sec.ToString();
                }

                StringBuilder objSB = new StringBuilder(100);
                if (OnlyDate)
                    objSB.AppendFormat("{0}-{1}-{2}", y, m, d);
                else
                    objSB.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", y, m, d, h, mi, s);
                ANSIdateFormat = objSB.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> ANSIDateFormat() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return ANSIdateFormat;
        }


        /// <summary>
        /// This module is used to add data to Calendartable.
        /// </summary>
        private void addCalendarTableData(NotesDocument docCalendarDoc, string attachmentPath)
        {
            try
            {
                // Only documents whose Form is Appointment or Notice become rows; any other form
                // falls through and is only released in finally.
                if (((object[])docCalendarDoc.GetItemValue("Form"))[0].ToString() != "Appointment" && ((object[])docCalendarDoc.GetItemValue("Form"))[0].ToString() != "Notice")
                {

                }
                else
                {
                    // Body is read as text, and every row gets the fixed bodyFormat Plain Text.
                    string Body = ((object[])docCalendarDoc.GetItemValue("Body"))[0] as string;

                    string bodyFormat = "Plain Text";

                    // Items are read with GetItemValue(...)[0] as string, so only first values
                    // survive and non-text values become null, except where a list is joined or a
                    // date parsed below.
                    string AltChair = ((object[])docCalendarDoc.GetItemValue("AltChair"))[0] as string;
                    string AppointmentType = ((object[])docCalendarDoc.GetItemValue("AppointmentType"))[0] as string;
                    string ApptUNID = ((object[])docCalendarDoc.GetItemValue("ApptUNID"))[0] as string;
                    string BookFreeTime = ((object[])docCalendarDoc.GetItemValue("BookFreeTime"))[0] as string;
                    string Broadcast = ((object[])docCalendarDoc.GetItemValue("Broadcast"))[0] as string;
                    string AltChairCopy = ((object[])docCalendarDoc.GetItemValue("AltChair"))[0] as string;
                    string Categories = null;
                    string datacat = null;
                    string allCategories = null;
                    // Categories are joined with commas, as for contacts.
                    if (((object[])docCalendarDoc.GetItemValue("Categories")).Length > 0)
                    {
                        datacat = ((object[])docCalendarDoc.GetItemValue("Categories"))[0] as string;
                        if (datacat != null)
                        {
                            for (int j = 0; j < ((object[])docCalendarDoc.GetItemValue("Categories")).Length; j++)
                            {
                                allCategories = ((object[])docCalendarDoc.GetItemValue("Categories"))[j] as string;
                                if (allCategories != null && allCategories != "")
                                {
                                    Categories = Categories + allCategories + ",";

                                }
                            }
                            if (Categories != null && Categories != "")
                            {
                                Categories = Categories.Remove(Categories.Length - 1);
                            }
                            else
                            {
                                Categories = "";
                            }
                        }
                        else
                        {
                            Categories = ((object[])docCalendarDoc.GetItemValue("Categories"))[0] as string;
                        }
                    }
                    else
                    {
                        Categories = "";
                    }
                    string Chair = ((object[])docCalendarDoc.GetItemValue("Chair"))[0] as string;
                    string Subject = null;
                    // In demo mode the subject gets the same fixed marker prefix used for contact
                    // names.
                    if (MainForm.m_bIsDemoVersion) { Subject = "[QUARENOR]" + ((object[])docCalendarDoc.GetItemValue("Subject"))[0]; }
                    else { Subject = ((object[])docCalendarDoc.GetItemValue("Subject"))[0] as string; }
                    string ConferenceCallInfo = ((object[])docCalendarDoc.GetItemValue("ConferenceCallInfo"))[0] as string;
                    string dispAlarms = ((object[])docCalendarDoc.GetItemValue("dispAlarms"))[0] as string;
                    string dispAlarmsRd = ((object[])docCalendarDoc.GetItemValue("dispAlarmsRd"))[0] as string;
                    // Unlike the as-string reads, this is a direct cast, so a non-text
                    // dispAppointmentType throws InvalidCastException and the document is logged
                    // and skipped.
                    string dispAppointmentType = (string)((object[])docCalendarDoc.GetItemValue("dispAppointmentType"))[0];
                    string dispBodyDocLink = ((object[])docCalendarDoc.GetItemValue("dispBodyDocLink"))[0] as string;
                    string dispDuplicateEntry = ((object[])docCalendarDoc.GetItemValue("dispDuplicateEntry"))[0] as string;
                    string DispDuration = ((object[])docCalendarDoc.GetItemValue("DispDuration"))[0] as string;
                    string dispDuration_1 = ((object[])docCalendarDoc.GetItemValue("dispDuration_1"))[0] as string;
                    string dispMeetingPassword = ((object[])docCalendarDoc.GetItemValue("dispMeetingPassword"))[0] as string;
                    string dispMeetingPassword_1 = ((object[])docCalendarDoc.GetItemValue("dispMeetingPassword_1"))[0] as string;
                    string dispReadRepeatDateList = ((object[])docCalendarDoc.GetItemValue("dispReadRepeatDateList"))[0] as string;
                    string dispRepeatAdjust = ((object[])docCalendarDoc.GetItemValue("dispRepeatAdjust"))[0] as string;
                    string dispRepeatDateList = ((object[])docCalendarDoc.GetItemValue("dispRepeatDateList"))[0] as string;
                    string dispRepeateDates = ((object[])docCalendarDoc.GetItemValue("dispRepeateDates"))[0] as string;
                    string dispRepeateText = ((object[])docCalendarDoc.GetItemValue("dispRepeateText"))[0] as string;
                    string dispRestrictAttendence = ((object[])docCalendarDoc.GetItemValue("dispRestrictAttendence"))[0] as string;
                    string Encrypt = ((object[])docCalendarDoc.GetItemValue("Encrypt"))[0] as string;
                    DateTime EndDate = DateTime.MinValue;
                    DateTime EndDateTime = DateTime.MinValue;
                    string EndTimeZone = ((object[])docCalendarDoc.GetItemValue("EndTimeZone"))[0] as string;
                    string EnterBlindCopyTo = ((object[])docCalendarDoc.GetItemValue("EnterBlindCopyTo"))[0] as string;
                    string EnterCopyTo = ((object[])docCalendarDoc.GetItemValue("EnterCopyTo"))[0] as string;
                    string EnterSendTo = ((object[])docCalendarDoc.GetItemValue("EnterSendTo"))[0] as string;
                    string ExcludeFromView = ((object[])docCalendarDoc.GetItemValue("ExcludeFromView"))[0] as string;
                    string Form = ((object[])docCalendarDoc.GetItemValue("Form"))[0] as string;
                    string From = ((object[])docCalendarDoc.GetItemValue("From"))[0] as string;
                    string ISBroadcast = ((object[])docCalendarDoc.GetItemValue("ISBroadcast"))[0] as string;
                    string LanguagePreference = ((object[])docCalendarDoc.GetItemValue("LanguagePreference"))[0] as string;
                    string LocalTimeZone = ((object[])docCalendarDoc.GetItemValue("LocalTimeZone"))[0] as string;
                    string Location = ((object[])docCalendarDoc.GetItemValue("Location"))[0] as string;
                    string Logo = ((object[])docCalendarDoc.GetItemValue("Logo"))[0] as string;
                    string MailOptions = ((object[])docCalendarDoc.GetItemValue("MailOptions"))[0] as string;
                    string NamePreference = ((object[])docCalendarDoc.GetItemValue("NamePreference"))[0] as string;
                    string Notes = ((object[])docCalendarDoc.GetItemValue("Notes"))[0] as string;
                    string OnlineLocation = ((object[])docCalendarDoc.GetItemValue("OnlineLocation"))[0] as string;
                    string OnlineMeeting = ((object[])docCalendarDoc.GetItemValue("OnlineMeeting"))[0] as string;
                    string OnlinePlace = ((object[])docCalendarDoc.GetItemValue("OnlinePlace"))[0] as string;
                    string OrgConfidential = ((object[])docCalendarDoc.GetItemValue("OrgConfidential"))[0] as string;
                    string OrgTable = ((object[])docCalendarDoc.GetItemValue("OrgTable"))[0] as string;
                    string PreventCounter = ((object[])docCalendarDoc.GetItemValue("PreventCounter"))[0] as string;
                    string PreventDelegate = ((object[])docCalendarDoc.GetItemValue("PreventDelegate"))[0] as string;
                    string Principal = ((object[])docCalendarDoc.GetItemValue("Principal"))[0] as string;
                    string R5track = ((object[])docCalendarDoc.GetItemValue("R5track"))[0] as string;
                    string ReadOnlineLocation = ((object[])docCalendarDoc.GetItemValue("ReadOnlineLocation"))[0] as string;
                    string Resources = ((object[])docCalendarDoc.GetItemValue("Resources"))[0] as string;
                    string ReturnReceipt = ((object[])docCalendarDoc.GetItemValue("ReturnReceipt"))[0] as string;
                    string RoomToReserve = ((object[])docCalendarDoc.GetItemValue("RoomToReserve"))[0] as string;
                    string SaveOptions = ((object[])docCalendarDoc.GetItemValue("SaveOptions"))[0] as string;
                    string SchedulerSwitcher = ((object[])docCalendarDoc.GetItemValue("SchedulerSwitcher"))[0] as string;
                    string Sign = ((object[])docCalendarDoc.GetItemValue("Sign"))[0] as string;
                    System.DateTime StartDate; StartDate = default(System.DateTime);
                    System.DateTime StartDateTime; StartDateTime = default(System.DateTime);
                    System.DateTime StartTime; StartTime = default(System.DateTime);
                    string StartTimeZone = ((object[])docCalendarDoc.GetItemValue("StartTimeZone"))[0] as string;
                    string ClientSupportsAltName = ((object[])docCalendarDoc.GetItemValue("ClientSupportsAltName"))[0] as string;
                    string tmpAdditionalInviteeButton = ((object[])docCalendarDoc.GetItemValue("tmpAdditionalInviteeButton"))[0] as string;
                    string tmpAdditionalRoomsButton = ((object[])docCalendarDoc.GetItemValue("tmpAdditionalRoomsButton"))[0] as string;
                    string tmpAppointmentType = ((object[])docCalendarDoc.GetItemValue("tmpAppointmentType"))[0] as string;
                    string tmpBroadcast = ((object[])docCalendarDoc.GetItemValue("tmpBroadcast"))[0] as string;
                    string tmpChair = ((object[])docCalendarDoc.GetItemValue("tmpChair"))[0] as string;
                    string tmpConfCallInfo = ((object[])docCalendarDoc.GetItemValue("tmpConfCallInfo"))[0] as string;
                    string tmpDefDuration = ((object[])docCalendarDoc.GetItemValue("tmpDefDuration"))[0] as string;
                    string tmpDelegee = ((object[])docCalendarDoc.GetItemValue("tmpDelegee"))[0] as string;
                    string tmpDuration = ((object[])docCalendarDoc.GetItemValue("tmpDuration"))[0] as string;
                    string tmpEndDate1 = ((object[])docCalendarDoc.GetItemValue("tmpEndDate1"))[0] as string;
                    string tmpEndDateTZText = ((object[])docCalendarDoc.GetItemValue("tmpEndDateTZText"))[0] as string;
                    string tmpEndTime1 = ((object[])docCalendarDoc.GetItemValue("tmpEndTime1"))[0] as string;
                    string tmpEndTimeTZTText = ((object[])docCalendarDoc.GetItemValue("tmpEndTimeTZTText"))[0] as string;
                    string tmpEndTime_Local = ((object[])docCalendarDoc.GetItemValue("tmpEndTime_Local"))[0] as string;
                    string tmpEventLabel = ((object[])docCalendarDoc.GetItemValue("tmpEventLabel"))[0] as string;
                    string tmpFYIAttendees = ((object[])docCalendarDoc.GetItemValue("tmpFYIAttendees"))[0] as string;
                    string tmpHideTimeZone = ((object[])docCalendarDoc.GetItemValue("tmpHideTimeZone"))[0] as string;
                    string tmpICALCompatibilityMode = ((object[])docCalendarDoc.GetItemValue("tmpICALCompatibilityMode"))[0] as string;
                    string tmpInviteeName = ((object[])docCalendarDoc.GetItemValue("tmpInviteeName"))[0] as string;
                    string tmpLocation = ((object[])docCalendarDoc.GetItemValue("tmpLocation"))[0] as string;
                    string tmpLocationOnly = ((object[])docCalendarDoc.GetItemValue("tmpLocationOnly"))[0] as string;
                    string tmpLongDayNames = null;
                    string datatmpLongDayNames = null;
                    string alltmpLongDayNames = null;
                    // tmpLongDayNames, and below AltFYINames, AltOptionalNames and
                    // AltRequiredNames, are joined with ';' rather than commas.
                    if (((object[])docCalendarDoc.GetItemValue("tmpLongDayNames")).Length > 0)
                    {
                        datatmpLongDayNames = ((object[])docCalendarDoc.GetItemValue("tmpLongDayNames"))[0] as string;
                        if (datatmpLongDayNames != null)
                        {
                            for (int j = 0; j < ((object[])docCalendarDoc.GetItemValue("tmpLongDayNames")).Length; j++)
                            {
                                alltmpLongDayNames = ((object[])docCalendarDoc.GetItemValue("tmpLongDayNames"))[j] as string;
                                if (alltmpLongDayNames != null && alltmpLongDayNames != "")
                                {
                                    tmpLongDayNames = tmpLongDayNames + alltmpLongDayNames + ";";

                                }
                            }
                            if (tmpLongDayNames != null && tmpLongDayNames != "")
                            {
                                tmpLongDayNames = tmpLongDayNames.Remove(tmpLongDayNames.Length - 1);
                            }
                            else
                            {
                                tmpLongDayNames = "";
                            }
                        }
                        else
                        {
                            tmpLongDayNames = ((object[])docCalendarDoc.GetItemValue("tmpLongDayNames"))[0] as string;
                        }
                    }
                    else
                    {
                        tmpLongDayNames = "";
                    }
                    string tmpMonthsNames = ((object[])docCalendarDoc.GetItemValue("tmpMonthsNames"))[0] as string;
                    string tmpNoActionBar = ((object[])docCalendarDoc.GetItemValue("tmpNoActionBar"))[0] as string;
                    string tmpOEMClient = ((object[])docCalendarDoc.GetItemValue("tmpOEMClient"))[0] as string;
                    string tmpOptionalAttendees = ((object[])docCalendarDoc.GetItemValue("tmpOptionalAttendees"))[0] as string;
                    string tmpOwner = ((object[])docCalendarDoc.GetItemValue("tmpOwner"))[0] as string;
                    string tmpOwnerHW = ((object[])docCalendarDoc.GetItemValue("tmpOwnerHW"))[0] as string;
                    string tmpParticipantHW = ((object[])docCalendarDoc.GetItemValue("tmpParticipantHW"))[0] as string;
                    string tmpReadCategories = ((object[])docCalendarDoc.GetItemValue("tmpReadCategories"))[0] as string;
                    //AltFYINames 
                    string INetFYINames = ((object[])docCalendarDoc.GetItemValue("INetFYINames"))[0] as string;
                    string AltFYINames = null;
                    string dataAltFYINames = null;
                    string allAltFYINames = null;
                    if (((object[])docCalendarDoc.GetItemValue("AltFYINames")).Length > 0)
                    {
                        dataAltFYINames = ((object[])docCalendarDoc.GetItemValue("AltFYINames"))[0] as string;
                        if (dataAltFYINames != null)
                        {
                            for (int j = 0; j < ((object[])docCalendarDoc.GetItemValue("AltFYINames")).Length; j++)
                            {
                                allAltFYINames = ((object[])docCalendarDoc.GetItemValue("AltFYINames"))[j] as string;
                                if (allAltFYINames != null && allAltFYINames != "")
                                {
                                    AltFYINames = AltFYINames + allAltFYINames + ";";

                                }
                            }
                            if (AltFYINames != null && AltFYINames != "")
                            {
                                AltFYINames = AltFYINames.Remove(AltFYINames.Length - 1);
                            }
                            else
                            {
                                AltFYINames = "";
                            }
                        }
                        else
                        {
                            AltFYINames = ((object[])docCalendarDoc.GetItemValue("AltFYINames"))[0] as string;
                        }
                    }
                    else
                    {
                        AltFYINames = "";
                    }

                    //AltOptinalNames
                    string INetOptionalNames = ((object[])docCalendarDoc.GetItemValue("INetOptionalNames  "))[0] as string;
                    string AltOptionalNames = null;
                    string dataAltOptionalNames = null;
                    string allAltOptionalNames = null;
                    if (((object[])docCalendarDoc.GetItemValue("AltOptionalNames")).Length > 0)
                    {
                        dataAltOptionalNames = ((object[])docCalendarDoc.GetItemValue("AltOptionalNames"))[0] as string;
                        if (dataAltOptionalNames != null)
                        {
                            for (int j = 0; j < ((object[])docCalendarDoc.GetItemValue("AltOptionalNames")).Length; j++)
                            {
                                allAltOptionalNames = ((object[])docCalendarDoc.GetItemValue("AltOptionalNames"))[j] as string;
                                if (allAltOptionalNames != null && allAltOptionalNames != "")
                                {
                                    AltOptionalNames = AltOptionalNames + allAltOptionalNames + ";";

                                }
                            }
                            if (AltOptionalNames != null && AltOptionalNames != "")
                            {
                                AltOptionalNames = AltOptionalNames.Remove(AltOptionalNames.Length - 1);
                            }
                            else
                            {
                                AltOptionalNames = "";
                            }
                        }
                        else
                        {
                            AltOptionalNames = ((object[])docCalendarDoc.GetItemValue("AltOptionalNames"))[0] as string;
                        }
                    }
                    else
                    {
                        AltOptionalNames = "";
                    }



                    //AltRequiredNames
                    string INetRequiredNames = ((object[])docCalendarDoc.GetItemValue("INetRequiredNames  "))[0] as string;
                    string AltRequiredNames = null;
                    string dataAltRequiredNames = null;
                    string allAltRequiredNames = null;
                    if (((object[])docCalendarDoc.GetItemValue("AltRequiredNames")).Length > 0)
                    {
                        dataAltRequiredNames = ((object[])docCalendarDoc.GetItemValue("AltRequiredNames"))[0] as string;
                        if (dataAltRequiredNames != null)
                        {
                            for (int j = 0; j < ((object[])docCalendarDoc.GetItemValue("AltRequiredNames")).Length; j++)
                            {
                                allAltRequiredNames = ((object[])docCalendarDoc.GetItemValue("AltRequiredNames"))[j] as string;
                                if (allAltRequiredNames != null && allAltRequiredNames != "")
                                {
                                    AltRequiredNames = AltRequiredNames + allAltRequiredNames + ";";

                                }
                            }
                            if (AltRequiredNames != null && AltRequiredNames != "")
                            {
                                AltRequiredNames = AltRequiredNames.Remove(AltRequiredNames.Length - 1);
                            }
                            else
                            {
                                AltRequiredNames = "";
                            }
                        }
                        else
                        {
                            AltRequiredNames = ((object[])docCalendarDoc.GetItemValue("AltRequiredNames"))[0] as string;
                        }
                    }
                    else
                    {
                        AltRequiredNames = "";
                    }

                    string tmpReadResources = ((object[])docCalendarDoc.GetItemValue("tmpReadResources"))[0] as string;
                    string tmpRepeatConflictDates = ((object[])docCalendarDoc.GetItemValue("tmpRepeatConflictDates"))[0] as string;
                    string tmpRepeatsText = ((object[])docCalendarDoc.GetItemValue("tmpRepeatsText"))[0] as string;
                    string tmpRequiredAttendees = ((object[])docCalendarDoc.GetItemValue("tmpRequiredAttendees"))[0] as string;
                    string tmpResources = ((object[])docCalendarDoc.GetItemValue("tmpResources"))[0] as string;
                    string tmpRID = ((object[])docCalendarDoc.GetItemValue("tmpRID"))[0] as string;
                    string tmpRIMDMP = ((object[])docCalendarDoc.GetItemValue("tmpRIMDMP"))[0] as string;
                    string tmpRIW = ((object[])docCalendarDoc.GetItemValue("tmpRIW"))[0] as string;
                    string tmpRIY = ((object[])docCalendarDoc.GetItemValue("tmpRIY"))[0] as string;
                    string tmpRoom = ((object[])docCalendarDoc.GetItemValue("tmpRoom"))[0] as string;
                    string tmpRoom1 = ((object[])docCalendarDoc.GetItemValue("tmpRoom1"))[0] as string;
                    string tmpRooms = ((object[])docCalendarDoc.GetItemValue("tmpRooms"))[0] as string;
                    string tmpRW = ((object[])docCalendarDoc.GetItemValue("tmpRW"))[0] as string;
                    string tmpScheduleSwitch = ((object[])docCalendarDoc.GetItemValue("tmpScheduleSwitch"))[0] as string;
                    string tmpSentBy = ((object[])docCalendarDoc.GetItemValue("tmpSentBy"))[0] as string;
                    string tmpSeperator = ((object[])docCalendarDoc.GetItemValue("tmpSeperator"))[0] as string;
                    string tmpShortDayNames = ((object[])docCalendarDoc.GetItemValue("tmpShortDayNames"))[0] as string;
                    string tmpStartDate1 = ((object[])docCalendarDoc.GetItemValue("tmpStartDate1"))[0] as string;
                    string tmpStartDateTZTText = ((object[])docCalendarDoc.GetItemValue("tmpStartDateTZTText"))[0] as string;
                    string tmpStartTime1 = ((object[])docCalendarDoc.GetItemValue("tmpStartTime1"))[0] as string;
                    string tmpStartTimeTZTText = ((object[])docCalendarDoc.GetItemValue("tmpStartTimeTZTText"))[0] as string;
                    string tmpStartTime_Local = ((object[])docCalendarDoc.GetItemValue("tmpStartTime_Local"))[0] as string;
                    string tmpSubEncrypt = ((object[])docCalendarDoc.GetItemValue("tmpSubEncrypt"))[0] as string;
                    string tmpSubSign = ((object[])docCalendarDoc.GetItemValue("tmpSubSign"))[0] as string;
                    string tmpTopicEdit = ((object[])docCalendarDoc.GetItemValue("tmpTopicEdit"))[0] as string;
                    string tmpTopicRead = ((object[])docCalendarDoc.GetItemValue("tmpTopicRead"))[0] as string;
                    string tmpTZText = ((object[])docCalendarDoc.GetItemValue("tmpTZText"))[0] as string;
                    string UpdateSeq = ((object[])docCalendarDoc.GetItemValue("UpdateSeq"))[0] as string;
                    string WebDateTimeInit = ((object[])docCalendarDoc.GetItemValue("WebDateTimeInit"))[0] as string;
                    string WhiteBoardContent = ((object[])docCalendarDoc.GetItemValue("WhiteBoardContent"))[0] as string;
                    string AudioVideoFlags = ((object[])docCalendarDoc.GetItemValue("AudioVideoFlags"))[0] as string;
                    string BlindCopyTo = ((object[])docCalendarDoc.GetItemValue("BlindCopyTo"))[0] as string;
                    string CopyTo = null;
                    // Only the first CopyTo value is kept; an item with no values gives an empty
                    // string.
                    if (((object[])docCalendarDoc.GetItemValue("CopyTo")).Length > 0)
                    {
                        CopyTo = ((object[])docCalendarDoc.GetItemValue("CopyTo"))[0] as string;
                    }
                    else
                    {
                        CopyTo = "";
                    }
                    string DeliveryReport = ((object[])docCalendarDoc.GetItemValue("DeliveryReport"))[0] as string;
                    string dispRepeateDateList = ((object[])docCalendarDoc.GetItemValue("dispRepeateDateList"))[0] as string;
                    string dispNum = ((object[])docCalendarDoc.GetItemValue("dispNum"))[0] as string;
                    DateTime EndTime = DateTime.MinValue;
                    string INetBlindCopyTo = ((object[])docCalendarDoc.GetItemValue("INetBlindCopyTo"))[0] as string;
                    string INetCopyTo = ((object[])docCalendarDoc.GetItemValue("INetCopyTo"))[0] as string;
                    string INetSendTo = ((object[])docCalendarDoc.GetItemValue("INetSendTo"))[0] as string;
                    string IsExternal = ((object[])docCalendarDoc.GetItemValue("IsExternal"))[0] as string;
                    string MeetingPassword = ((object[])docCalendarDoc.GetItemValue("MeetingPassword"))[0] as string;
                    string MeetingType = ((object[])docCalendarDoc.GetItemValue("MeetingType"))[0] as string;
                    string Moderator = ((object[])docCalendarDoc.GetItemValue("Moderator"))[0] as string;
                    string OnlinePlaceToReserve = ((object[])docCalendarDoc.GetItemValue("OnlinePlaceToReserve"))[0] as string;
                    string OrgRepeat = ((object[])docCalendarDoc.GetItemValue("OrgRepeat"))[0] as string;
                    string Presenters = ((object[])docCalendarDoc.GetItemValue("Presenters"))[0] as string;
                    string RepeatAdjust = null;
                    string dataRepeatAdjust = null;
                    string allRepeatAdjust = null;
                    if (((object[])docCalendarDoc.GetItemValue("RepeatAdjust")).Length > 0)
                    {
                        dataRepeatAdjust = ((object[])docCalendarDoc.GetItemValue("RepeatAdjust"))[0] as string;
                        if (dataRepeatAdjust != null)
                        {
                            for (int j = 0; j < ((object[])docCalendarDoc.GetItemValue("RepeatAdjust")).Length; j++)
                            {
                                allRepeatAdjust = ((object[])docCalendarDoc.GetItemValue("RepeatAdjust"))[j] as string;
                                if (allRepeatAdjust != null && allRepeatAdjust != "")
                                {
                                    RepeatAdjust = RepeatAdjust + allRepeatAdjust + ";";

                                }
                            }
                            if (RepeatAdjust != null && RepeatAdjust != "")
                            {
                                RepeatAdjust = RepeatAdjust.Remove(RepeatAdjust.Length - 1);
                            }
                            else
                            {
                                RepeatAdjust = "";
                            }
                        }
                        else
                        {
                            RepeatAdjust = ((object[])docCalendarDoc.GetItemValue("RepeatAdjust"))[0] as string;
                        }
                    }
                    else
                    {
                        RepeatAdjust = "";
                    }
                    string RepeatForUnit = ((object[])docCalendarDoc.GetItemValue("RepeatForUnit"))[0] as string;
                    string RepeatHow = ((object[])docCalendarDoc.GetItemValue("RepeatHow"))[0] as string;
                    string RepeatInterval = ((object[])docCalendarDoc.GetItemValue("RepeatInterval"))[0] as string;
                    string Repeats = ((object[])docCalendarDoc.GetItemValue("Repeats"))[0] as string;
                    DateTime RepeatStartDate = DateTime.MinValue;
                    string RepeatUnit = ((object[])docCalendarDoc.GetItemValue("RepeatUnit"))[0] as string;
                    DateTime RepeatUntil = DateTime.MinValue;
                    string RepeatWeekends = ((object[])docCalendarDoc.GetItemValue("RepeatWeekends"))[0] as string;
                    string RestrictAttendence = ((object[])docCalendarDoc.GetItemValue("RestrictAttendence"))[0] as string;
                    string RR2 = ((object[])docCalendarDoc.GetItemValue("RR2"))[0] as string;
                    string SametimeType = ((object[])docCalendarDoc.GetItemValue("SametimeType"))[0] as string;
                    string SendTo = ((object[])docCalendarDoc.GetItemValue("SendTo"))[0] as string;
                    string STPermissions = ((object[])docCalendarDoc.GetItemValue("STPermissions"))[0] as string;
                    string STPermPresent = ((object[])docCalendarDoc.GetItemValue("STPermPresent"))[0] as string;
                    string STRecordMeeting = ((object[])docCalendarDoc.GetItemValue("STRecordMeeting"))[0] as string;
                    string tmpappttype = ((object[])docCalendarDoc.GetItemValue("tmpappttype"))[0] as string;
                    string tmpWhichList = ((object[])docCalendarDoc.GetItemValue("tmpWhichList"))[0] as string;
                    string txtNum = ((object[])docCalendarDoc.GetItemValue("txtNum"))[0] as string;
                    string xMtg = ((object[])docCalendarDoc.GetItemValue("xMtg"))[0] as string;
                    string xToDo = ((object[])docCalendarDoc.GetItemValue("xToDo"))[0] as string;
                    string Location1 = ((object[])docCalendarDoc.GetItemValue("Location"))[0] as string;
                    // Location is read a second time with ToString, so a non-text first value
                    // still yields text; Location1 is what goes into the row.
                    var objLocation = (object[])docCalendarDoc.GetItemValue("Location");
                    if (objLocation != null)
                    {
                        if (objLocation.Length > 0)
                            if (objLocation[0] != null)
                                Location1 = objLocation[0].ToString();
                    }
                    string PreventCounter1 = ((object[])docCalendarDoc.GetItemValue("PreventCounter"))[0] as string;
                    string UpdateSeq1 = ((object[])docCalendarDoc.GetItemValue("UpdateSeq"))[0] as string;
                    DateTime LastDate; LastDate = default(System.DateTime);
                    DateTime CalendarStartDateTime; CalendarStartDateTime = default(System.DateTime);
                    DateTime CalendarEndDateTime; CalendarEndDateTime = default(System.DateTime);
                    DateTime RepeatInstStartDateTime; RepeatInstStartDateTime = default(System.DateTime);
                    DateTime RepeatInstEndDateTime; RepeatInstEndDateTime = default(System.DateTime);
                    DateTime ldtRepeatDates; ldtRepeatDates = default(System.DateTime);
                    DateTime ldtRepeatEndDates; ldtRepeatEndDates = default(System.DateTime);
                    int iLastCalendarDateTime = 0;
                    // CalendarDateTime's first value is the start and its last value the end: with
                    // three values indices 0 and 2 are used, and with one value both are the same.
                    // A non-DateTime value throws at the cast.
                    if (!((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0].ToString()))
                        {
                            CalendarStartDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[0].ToString() == null)
                        {
                            CalendarStartDateTime = DateTime.MinValue;
                        }
                        else
                        {
                            CalendarStartDateTime = DateTime.MinValue;
                        }
                    }
                    iLastCalendarDateTime = ((object[])docCalendarDoc.GetItemValue("CalendarDateTime")).Length;
                    iLastCalendarDateTime = iLastCalendarDateTime - 1;
                    if (!((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[iLastCalendarDateTime].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[iLastCalendarDateTime].ToString()))
                        {
                            CalendarEndDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[iLastCalendarDateTime];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("CalendarDateTime"))[iLastCalendarDateTime].ToString() == null)
                        {
                            CalendarEndDateTime = DateTime.MinValue;
                        }
                        else
                        {
                            CalendarEndDateTime = DateTime.MinValue;
                        }
                    }


                    //repeatDateCollection logic
                    string repeatDateCollection = null;
                    // repeatDateCollection lists every RepeatInstanceDates value as text separated
                    // by ';', formatted by Convert.ToString with the current culture. When that
                    // gives nothing, RepeatDates is used the same way.
                    if (!((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].Equals(System.DBNull.Value))
                    {
                        if (((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length > 0)
                        {
                            for (int rDateCount = 0; rDateCount < ((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length; rDateCount++)
                            {
                                repeatDateCollection = repeatDateCollection + Convert.ToString(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[rDateCount]) + ";";
                            }
                            if (!String.IsNullOrEmpty(repeatDateCollection))
                                repeatDateCollection = repeatDateCollection.Remove(repeatDateCollection.Length - 1);
                        }
                        else
                            repeatDateCollection = null;
                    }
                    if (String.IsNullOrEmpty(repeatDateCollection))
                    {
                        repeatDateCollection = null;
                        if (!((object[])docCalendarDoc.GetItemValue("RepeatDates"))[0].Equals(System.DBNull.Value))
                        {
                            if (((object[])docCalendarDoc.GetItemValue("RepeatDates")).Length > 0)
                            {
                                for (int rDateCount = 0; rDateCount < ((object[])docCalendarDoc.GetItemValue("RepeatDates")).Length; rDateCount++)
                                {
                                    repeatDateCollection = repeatDateCollection + Convert.ToString(((object[])docCalendarDoc.GetItemValue("RepeatDates"))[rDateCount]) + ";";
                                }
                                if (!String.IsNullOrEmpty(repeatDateCollection))
                                    repeatDateCollection = repeatDateCollection.Remove(repeatDateCollection.Length - 1);
                            }
                            else
                                repeatDateCollection = null;
                        }
                    }

                    int iLastRepeatInstance = 0;
                    // RepeatInstanceDates supplies the first and last instance times in the same
                    // way CalendarDateTime supplies start and end.
                    if (!((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].ToString()))
                        {
                            RepeatInstStartDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[0].ToString() == null)
                        {
                            RepeatInstStartDateTime = DateTime.MinValue;
                        }
                        else
                        {
                            RepeatInstStartDateTime = DateTime.MinValue;
                        }
                    }
                    iLastRepeatInstance = ((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length;
                    iLastRepeatInstance = iLastRepeatInstance - 1;
                    if (!((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[iLastRepeatInstance].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[iLastRepeatInstance].ToString()))
                        {
                            RepeatInstEndDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[iLastRepeatInstance];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatInstanceDates"))[iLastRepeatInstance].ToString() == null)
                        {
                            RepeatInstEndDateTime = DateTime.MinValue;
                        }
                        else
                        {
                            RepeatInstEndDateTime = DateTime.MinValue;
                        }
                    }
                    // lastDate, RepeatUntil and RepeatStartDate are cast directly; each stays
                    // MinValue when DBNull or empty.
                    if (!((object[])docCalendarDoc.GetItemValue("lastDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("lastDate"))[0].ToString()))
                        {
                            LastDate = (DateTime)((object[])docCalendarDoc.GetItemValue("lastDate"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("lastDate"))[0].ToString() == null)
                        {
                            LastDate = DateTime.MinValue;
                        }
                        else
                        {
                            LastDate = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0].ToString()))
                        {
                            RepeatUntil = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatUntil"))[0].ToString() == null)
                        {
                            RepeatUntil = DateTime.MinValue;
                        }
                        else
                        {
                            RepeatUntil = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0].ToString()))
                        {
                            RepeatStartDate = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0];
                        }
                        else if (((object[])docCalendarDoc.GetItemValue("RepeatStartDate"))[0].ToString() == null)
                        {
                            RepeatStartDate = DateTime.MinValue;
                        }
                        else
                        {
                            RepeatStartDate = DateTime.MinValue;
                        }
                    }
                    // EndDate, and StartDate below, go through ToString and Convert.ToDateTime, so
                    // they are parsed with the current culture rather than cast.
                    if (!((object[])docCalendarDoc.GetItemValue("EndDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDate"))[0].ToString()))
                        {
                            EndDate = Convert.ToDateTime(((object[])docCalendarDoc.GetItemValue("EndDate"))[0].ToString());
                        }
                        else
                        {
                            EndDate = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].ToString()))
                        {
                            EndDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0];
                        }
                        else
                        {
                            EndDateTime = DateTime.MinValue;
                        }
                    }
                    // EndDateTime is then replaced by the last of its values, parsed from text;
                    // with four values index 3 is used.
                    if (((object[])docCalendarDoc.GetItemValue("EndDateTime")).Length > 0)
                    {
                        int iEndDateTimeCnt = ((object[])docCalendarDoc.GetItemValue("EndDateTime")).Length;
                        EndDateTime = Convert.ToDateTime(((object[])docCalendarDoc.GetItemValue("EndDateTime"))[iEndDateTimeCnt - 1].ToString());
                    }
                    int iRepeatDatesCnt = 0;
                    // Only the last RepeatDates value is stored, in ldtRepeatDates;
                    // ldtRepeatEndDates keeps its default.
                    if (!((object[])docCalendarDoc.GetItemValue("RepeatDates")).Equals(System.DBNull.Value))
                    {
                        iRepeatDatesCnt = ((object[])docCalendarDoc.GetItemValue("RepeatDates")).Length;
                    }
                    if (iRepeatDatesCnt > 0)
                    {
                        if (!((object[])docCalendarDoc.GetItemValue("RepeatDates"))[iRepeatDatesCnt - 1].Equals(System.DBNull.Value))
                        {
                            if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("RepeatDates"))[iRepeatDatesCnt - 1].ToString()))
                            {
                                ldtRepeatDates = (DateTime)((object[])docCalendarDoc.GetItemValue("RepeatDates"))[iRepeatDatesCnt - 1];
                            }
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("StartDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartDate"))[0].ToString()))
                        {
                            StartDate = Convert.ToDateTime(((object[])docCalendarDoc.GetItemValue("StartDate"))[0].ToString());
                        }
                        else
                        {
                            StartDate = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
                        {
                            StartDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0];
                        }
                        else
                        {
                            StartDateTime = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("StartTime"))[0].Equals(System.DBNull.Value))
                    {
                        // StartTime is taken only when the value's runtime type is DateTime; text
                        // or any other type sets MinValue.
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartTime"))[0].ToString()) && ((object[])docCalendarDoc.GetItemValue("StartTime"))[0].GetType().ToString().Equals("System.DateTime"))
                        {
                            StartTime = (DateTime)((object[])docCalendarDoc.GetItemValue("StartTime"))[0];
                        }
                        else
                        {
                            StartTime= DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("EndTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndTime"))[0].ToString()))
                        {
                            EndTime = (DateTime)((object[])docCalendarDoc.GetItemValue("EndTime"))[0];
                        }
                        else
                        {
                            EndTime = DateTime.MinValue;
                        }
                    }
                    int RepeatFor = 0;
                    // An empty RepeatFor means 0; anything else goes through Convert.ToInt32,
                    // which throws on non-numeric text.
                    if (((object[])docCalendarDoc.GetItemValue("RepeatFor"))[0].ToString() == "")
                    {
                        RepeatFor = 0;
                    }
                    else
                    {
                        RepeatFor = Convert.ToInt32(((object[])docCalendarDoc.GetItemValue("RepeatFor"))[0]);
                    }

                    string Alarms = "";
                    // Alarms is kept only when its first value is non-null and non-empty;
                    // otherwise it stays an empty string.
                    if (((object[])docCalendarDoc.GetItemValue("Alarms"))[0] != null && ((object[])docCalendarDoc.GetItemValue("Alarms"))[0].ToString() != string.Empty)
                        Alarms = ((object[])docCalendarDoc.GetItemValue("Alarms"))[0] as string;

                    string dollarAlarmOffsetStr = null;
                    int dollarAlarmOffset = 0;
                    // $AlarmOffset is trimmed, read as a decimal and converted to int, which
                    // rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4.
                    if (!((object[])docCalendarDoc.GetItemValue("$AlarmOffset"))[0].Equals(System.DBNull.Value))
                    {
                        dollarAlarmOffsetStr = ((object[])docCalendarDoc.GetItemValue("$AlarmOffset"))[0].ToString();
                        if (dollarAlarmOffsetStr != null && dollarAlarmOffsetStr != "")
                        {
                            dollarAlarmOffsetStr = dollarAlarmOffsetStr.Trim();
                            dollarAlarmOffset = Convert.ToInt32(Convert.ToDecimal(dollarAlarmOffsetStr));
                        }
                    }
                    string AlarmSendTo = null;
                    string dollarAlarmSendTo = null;
                    string dataAlarmSendTo = null;
                    string allAlarmSendTo = null;
                    // $AlarmSendTo values are joined with commas.
                    if (((object[])docCalendarDoc.GetItemValue("$AlarmSendTo")).Length > 0)
                    {
                        dollarAlarmSendTo = ((object[])docCalendarDoc.GetItemValue("$AlarmSendTo"))[0] as string;
                        if (dollarAlarmSendTo != null)
                        {
                            for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("$AlarmSendTo")).Length; i++)
                            {
                                allAlarmSendTo = ((object[])docCalendarDoc.GetItemValue("$AlarmSendTo"))[i] as string;
                                if (allAlarmSendTo != null && allAlarmSendTo != "")
                                {
                                    AlarmSendTo = AlarmSendTo + allAlarmSendTo + ",";

                                }
                            }
                            if (AlarmSendTo != null && AlarmSendTo != "")
                            {
                                AlarmSendTo = AlarmSendTo.Remove(AlarmSendTo.Length - 1);
                            }
                            else
                            {
                                AlarmSendTo = "";
                            }
                        }
                        else
                        {
                            AlarmSendTo = ((object[])docCalendarDoc.GetItemValue("$AlarmSendTo"))[0] as string;
                        }
                    }
                    else
                    {
                        AlarmSendTo = "";
                    }

                    // Both folder columns of the row get Calendar.
                    string FolderName = "Calendar";
                    // Values are positional against createCalendarTable's columns. "False" fills
                    // Empty, and AltChairCopy lands in CalenderDateTime. Any change must keep both lists
                    // aligned.
                    CalendarTable.Rows.Add(0,
                    FolderName,
                    FolderName,
                    AltChair,
                    AppointmentType,
                    ApptUNID,
                    Body,
                    bodyFormat,
                    BookFreeTime,
                    Broadcast,
                    AltChairCopy,
                    Categories,
                    Chair,
                    Subject,
                    ConferenceCallInfo,
                    dispAlarms,
                    dispAlarmsRd,
                    dispAppointmentType,
                    dispBodyDocLink,
                    dispDuplicateEntry,
                    DispDuration,
                    dispDuration_1,
                    dispMeetingPassword,
                    dispMeetingPassword_1,
                    dispReadRepeatDateList,
                    dispRepeatAdjust,
                    dispRepeatDateList,
                    dispRepeateDates,
                    dispRepeateText,
                    dispRestrictAttendence,
                    Encrypt,
                    EndDate,
                    EndDateTime,
                    EndTimeZone,
                    EnterBlindCopyTo,
                    EnterCopyTo,
                    EnterSendTo,
                    ExcludeFromView,
                    Form,
                    From,
                    ISBroadcast,
                    LanguagePreference,
                    LocalTimeZone,
                    Location1,
                    Logo,
                    MailOptions,
                    NamePreference,
                    Notes,
                    OnlineLocation,
                    OnlineMeeting,
                    OnlinePlace,
                    OrgConfidential,
                    OrgTable,
                    PreventCounter1,
                    PreventDelegate,
                    Principal,
                    R5track,
                    ReadOnlineLocation,
                    Resources,
                    ReturnReceipt,
                    RoomToReserve,
                    SaveOptions,
                    SchedulerSwitcher,
                    Sign,
                    StartDate,
                    StartDateTime,
                    StartTime,
                    StartTimeZone,
                    ClientSupportsAltName,
                    tmpAdditionalInviteeButton,
                    tmpAdditionalRoomsButton,
                    tmpAppointmentType,
                    tmpBroadcast,
                    tmpChair,
                    tmpConfCallInfo,
                    tmpDefDuration,
                    tmpDelegee,
                    tmpDuration,
                    tmpEndDate1,
                    tmpEndDateTZText,
                    tmpEndTime1,
                    tmpEndTimeTZTText,
                    tmpEndTime_Local,
                    tmpEventLabel,
                    tmpFYIAttendees,
                    tmpHideTimeZone,
                    tmpICALCompatibilityMode,
                    tmpInviteeName,
                    tmpLocation,
                    tmpLocationOnly,
                    tmpLongDayNames,
                    tmpMonthsNames,
                    tmpNoActionBar,
                    tmpOEMClient,
                    tmpOptionalAttendees,
                    tmpOwner,
                    tmpOwnerHW,
                    tmpParticipantHW,
                    tmpReadCategories,
                    AltFYINames,
                    AltOptionalNames,
                    AltRequiredNames,
                    tmpReadResources,
                    tmpRepeatConflictDates,
                    tmpRepeatsText,
                    tmpRequiredAttendees,
                    tmpResources,
                    tmpRID,
                    tmpRIMDMP,
                    tmpRIW,
                    tmpRIY,
                    tmpRoom,
                    tmpRoom1,
                    tmpRooms,
                    tmpRW,
                    tmpScheduleSwitch,
                    tmpSentBy,
                    tmpSeperator,
                    tmpShortDayNames,
                    tmpStartDate1,
                    tmpStartDateTZTText,
                    tmpStartTime1,
                    tmpStartTimeTZTText,
                    tmpStartTime_Local,
                    tmpSubEncrypt,
                    tmpSubSign,
                    tmpTopicEdit,
                    tmpTopicRead,
                    tmpTZText,
                    UpdateSeq1,
                    WebDateTimeInit,
                    WhiteBoardContent,
                    AudioVideoFlags,
                    BlindCopyTo,
                    CopyTo,
                    DeliveryReport,
                    dispRepeateDateList,
                    dispNum,
                    EndTime,
                    INetBlindCopyTo,
                    INetCopyTo,
                    INetSendTo,
                    IsExternal,
                    MeetingPassword,
                    MeetingType,
                    Moderator,
                    OnlinePlaceToReserve,
                    OrgRepeat,
                    Presenters,
                    RepeatAdjust,
                    RepeatFor,
                    RepeatForUnit,
                    RepeatHow,
                    RepeatInterval,
                    Repeats,
                    RepeatStartDate,
                    RepeatUnit,
                    RepeatUntil,
                    RepeatWeekends,
                    RestrictAttendence,
                    RR2,
                    SametimeType,
                    SendTo,
                    STPermissions,
                    STPermPresent,
                    STRecordMeeting,
                    tmpappttype,
                    tmpWhichList,
                    txtNum,
                    xMtg,
                    xToDo,
                    "False",
                    LastDate,
                    CalendarStartDateTime,
                    CalendarEndDateTime,
                    RepeatInstStartDateTime,
                    RepeatInstEndDateTime,
                    Alarms,
                    dollarAlarmOffset,
                    AlarmSendTo,
                    ldtRepeatDates,
                    ldtRepeatEndDates,
                    repeatDateCollection);
                    // Rows[0] is this appointment because the row is removed below before the next
                    // document is read.
                    objCalenderRow = CalendarTable.Rows[0];
                    if (objCalenderRow != null)
                    {
                        // A row whose ApptUNID was already sent in this file is not sent again,
                        // and an encrypted document is counted in m_iEncryptedCalendar instead of
                        // being sent.
                        if (!m_objListOfAppt.Contains(objCalenderRow["ApptUNID"].ToString()))
                        {
                            if (!docCalendarDoc.IsEncrypted)
                            {
                                createCalenderItem(objCalenderRow);
                            }
                            else
                            {
                                m_iEncryptedCalendar++;
                            }
                        }
                        // The row is removed and CalenderCnt raised whether the row was sent,
                        // skipped as a duplicate or held back as encrypted.
                        CalendarTable.Rows.Remove(objCalenderRow);
                        CalenderCnt++;
                        Application.DoEvents();
                        // The calendar total goes to grid column 4 through Invoke.
                        m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { (CalenderCnt.ToString()), NsfPath });
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToEml class -> addCalendarTableData() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                if (docCalendarDoc != null)
                {
                    Marshal.ReleaseComObject(docCalendarDoc);
                }
                docCalendarDoc = null;
            }
        }

        /// <summary>
        /// This module is to map the Calendar data to the profile.
        /// </summary>
        public static void createCalenderItem(DataRow p_objDataRow)
        {
            try
            {
                // For Notes runs a non-empty ApptUNID is added to m_objListOfAppt before
                // CalendarMigration runs, so it counts as sent even if that migration then fails.
                // Outlook runs use the Outlook copies of the credentials and record nothing.
                if (FilterUsrCntrl.m_strOptionSelected == "NsfToGoogleApps")
                {
                    if (p_objDataRow["ApptUNID"].ToString() != "")
                    {
                        m_objListOfAppt.Add(p_objDataRow["ApptUNID"].ToString());
                    }
                    CalendarMigration objCalendar = new CalendarMigration(p_objDataRow);
                    objCalendar.ProcessCalendarMigration(UserName, NsfPassword, obj_CalendarService);
                }
                else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    CalendarMigration objCalendar = new CalendarMigration(p_objDataRow);
                    objCalendar.ProcessCalendarMigration(OutlookToGoogleApps.UserNameCopy, OutlookToGoogleApps.PasswordCopy, OutlookToGoogleApps.obj_CalendarServiceForOutlook);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> createCalenderItem() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> createCalenderItem() : " + ex.StackTrace);
            }
        }

        private string[] getAttachmentPaths(string p_strAttachPaths)
        {
            try
            {
                // Splits a ';'-joined list such as getAttachment returns back into paths; null
                // input is caught and gives null.
                return p_strAttachPaths.Split(';');
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> getAttachmentPaths() :  On " + ex.StackTrace + ex.Message);
                return null;
            }
        }

        private void createCalendarTable()
        {
            try
            {
                // A new table on each call replaces the static one, so its columns are never added
                // twice.
                CalendarTable = new DataTable();
                // Column order is the order of values in addCalendarTableData's Rows.Add.
                // Parent_Id, RepeatFor and AlarmOffset are int, the date columns DateTime,
                // everything else a string.
                CalendarTable.Columns.Add("Parent_Id", typeof(int));
                CalendarTable.Columns.Add("Folder_Name", typeof(string));
                CalendarTable.Columns.Add("Folder_Path", typeof(string));
                CalendarTable.Columns.Add("AltChair", typeof(string));
                CalendarTable.Columns.Add("AppointmentType", typeof(string));
                CalendarTable.Columns.Add("ApptUNID", typeof(string));
                CalendarTable.Columns.Add("Body", typeof(string));
                CalendarTable.Columns.Add("bodyFormat", typeof(string));
                CalendarTable.Columns.Add("BookFreeTime", typeof(string));
                CalendarTable.Columns.Add("Broadcast", typeof(string));
                CalendarTable.Columns.Add("CalenderDateTime", typeof(string));
                CalendarTable.Columns.Add("Categories", typeof(string));
                CalendarTable.Columns.Add("Chair", typeof(string));
                CalendarTable.Columns.Add("Subject", typeof(string));
                CalendarTable.Columns.Add("ConferenceCallInfo", typeof(string));
                CalendarTable.Columns.Add("dispAlarms", typeof(string));
                CalendarTable.Columns.Add("dispAlarmsRd", typeof(string));
                CalendarTable.Columns.Add("dispAppointmentType", typeof(string));
                CalendarTable.Columns.Add("dispBodyDocLink", typeof(string));
                CalendarTable.Columns.Add("dispDuplicateEntry", typeof(string));
                CalendarTable.Columns.Add("DispDuration", typeof(string));
                CalendarTable.Columns.Add("dispDuration_1", typeof(string));
                CalendarTable.Columns.Add("dispMeetingPassword", typeof(string));
                CalendarTable.Columns.Add("dispMeetingPassword_1", typeof(string));
                CalendarTable.Columns.Add("dispReadRepeatDateList", typeof(string));
                CalendarTable.Columns.Add("dispRepeatAdjust", typeof(string));
                CalendarTable.Columns.Add("dispRepeatDateList", typeof(string));
                CalendarTable.Columns.Add("dispRepeateDates", typeof(string));
                CalendarTable.Columns.Add("dispRepeateText", typeof(string));
                CalendarTable.Columns.Add("dispRestrictAttendence", typeof(string));
                CalendarTable.Columns.Add("Encrypt", typeof(string));
                CalendarTable.Columns.Add("EndDate", typeof(DateTime));
                CalendarTable.Columns.Add("EndDateTime", typeof(DateTime));

                CalendarTable.Columns.Add("EndTimeZone", typeof(string));
                CalendarTable.Columns.Add("EnterBlindCopyTo", typeof(string));
                CalendarTable.Columns.Add("EnterCopyTo", typeof(string));
                CalendarTable.Columns.Add("EnterSendTo", typeof(string));
                CalendarTable.Columns.Add("ExcludeFromView", typeof(string));
                CalendarTable.Columns.Add("Form", typeof(string));
                CalendarTable.Columns.Add("From", typeof(string));
                CalendarTable.Columns.Add("ISBroadcast", typeof(string));
                CalendarTable.Columns.Add("LanguagePreference", typeof(string));
                CalendarTable.Columns.Add("LocalTimeZone", typeof(string));
                CalendarTable.Columns.Add("Location", typeof(string));
                CalendarTable.Columns.Add("Logo", typeof(string));
                CalendarTable.Columns.Add("MailOptions", typeof(string));
                CalendarTable.Columns.Add("NamePreference", typeof(string));
                CalendarTable.Columns.Add("Notes", typeof(string));
                CalendarTable.Columns.Add("OnlineLocation", typeof(string));
                CalendarTable.Columns.Add("OnlineMeeting", typeof(string));
                CalendarTable.Columns.Add("OnlinePlace", typeof(string));
                CalendarTable.Columns.Add("OrgConfidential", typeof(string));
                CalendarTable.Columns.Add("OrgTable", typeof(string));
                CalendarTable.Columns.Add("PreventCounter", typeof(string));
                CalendarTable.Columns.Add("PreventDelegate", typeof(string));
                CalendarTable.Columns.Add("Principal", typeof(string));
                CalendarTable.Columns.Add("R5track", typeof(string));
                CalendarTable.Columns.Add("ReadOnlineLocation", typeof(string));
                CalendarTable.Columns.Add("Resources", typeof(string));
                CalendarTable.Columns.Add("ReturnReceipt", typeof(string));
                CalendarTable.Columns.Add("RoomToReserve", typeof(string));
                CalendarTable.Columns.Add("SaveOptions", typeof(string));
                CalendarTable.Columns.Add("SchedulerSwitcher", typeof(string));
                CalendarTable.Columns.Add("Sign", typeof(string));
                CalendarTable.Columns.Add("StartDate", typeof(DateTime));
                CalendarTable.Columns.Add("STARTDATETIME", typeof(DateTime));
                CalendarTable.Columns.Add("StartTime", typeof(DateTime));


                CalendarTable.Columns.Add("StartTimeZone", typeof(string));
                CalendarTable.Columns.Add("ClientSupportsAltName", typeof(string));
                CalendarTable.Columns.Add("tmpAdditionalInviteeButton", typeof(string));
                CalendarTable.Columns.Add("tmpAdditionalRoomsButton", typeof(string));
                CalendarTable.Columns.Add("tmpAppointmentType", typeof(string));
                CalendarTable.Columns.Add("tmpBroadcast", typeof(string));
                CalendarTable.Columns.Add("tmpChair", typeof(string));
                CalendarTable.Columns.Add("tmpConfCallInfo", typeof(string));
                CalendarTable.Columns.Add("tmpDefDuration", typeof(string));
                CalendarTable.Columns.Add("tmpDelegee", typeof(string));
                CalendarTable.Columns.Add("tmpDuration", typeof(string));
                CalendarTable.Columns.Add("tmpEndDate1", typeof(string));
                CalendarTable.Columns.Add("tmpEndDateTZText", typeof(string));
                CalendarTable.Columns.Add("tmpEndTime1", typeof(string));
                CalendarTable.Columns.Add("tmpEndTimeTZTText", typeof(string));
                CalendarTable.Columns.Add("tmpEndTime_Local", typeof(string));
                CalendarTable.Columns.Add("tmpEventLabel", typeof(string));
                CalendarTable.Columns.Add("tmpFYIAttendees", typeof(string));
                CalendarTable.Columns.Add("tmpHideTimeZone", typeof(string));
                CalendarTable.Columns.Add("tmpICALCompatibilityMode", typeof(string));
                CalendarTable.Columns.Add("tmpInviteeName", typeof(string));
                CalendarTable.Columns.Add("tmpLocation", typeof(string));
                CalendarTable.Columns.Add("tmpLocationOnly", typeof(string));
                CalendarTable.Columns.Add("tmpLongDayNames", typeof(string));
                CalendarTable.Columns.Add("tmpMonthsNames", typeof(string));
                CalendarTable.Columns.Add("tmpNoActionBar", typeof(string));
                CalendarTable.Columns.Add("tmpOEMClient", typeof(string));
                CalendarTable.Columns.Add("tmpOptionalAttendees", typeof(string));
                CalendarTable.Columns.Add("tmpOwner", typeof(string));
                CalendarTable.Columns.Add("tmpOwnerHW", typeof(string));
                CalendarTable.Columns.Add("tmpParticipantHW", typeof(string));
                CalendarTable.Columns.Add("tmpReadCategories", typeof(string));
                CalendarTable.Columns.Add("AltFYINames", typeof(string));
                CalendarTable.Columns.Add("AltOptionalNames", typeof(string));
                CalendarTable.Columns.Add("AltRequiredNames", typeof(string));
                CalendarTable.Columns.Add("tmpReadResources", typeof(string));
                CalendarTable.Columns.Add("tmpRepeatConflictDates", typeof(string));
                CalendarTable.Columns.Add("tmpRepeatsText", typeof(string));
                CalendarTable.Columns.Add("tmpRequiredAttendees", typeof(string));
                CalendarTable.Columns.Add("tmpResources", typeof(string));
                CalendarTable.Columns.Add("tmpRID", typeof(string));
                CalendarTable.Columns.Add("tmpRIMDMP", typeof(string));
                CalendarTable.Columns.Add("tmpRIW", typeof(string));
                CalendarTable.Columns.Add("tmpRIY", typeof(string));
                CalendarTable.Columns.Add("tmpRoom", typeof(string));
                CalendarTable.Columns.Add("tmpRoom1", typeof(string));
                CalendarTable.Columns.Add("tmpRooms", typeof(string));
                CalendarTable.Columns.Add("tmpRW", typeof(string));
                CalendarTable.Columns.Add("tmpScheduleSwitch", typeof(string));
                CalendarTable.Columns.Add("tmpSentBy", typeof(string));
                CalendarTable.Columns.Add("tmpSeperator", typeof(string));
                CalendarTable.Columns.Add("tmpShortDayNames", typeof(string));
                CalendarTable.Columns.Add("tmpStartDate1", typeof(string));
                CalendarTable.Columns.Add("tmpStartDateTZTText", typeof(string));
                CalendarTable.Columns.Add("tmpStartTime1", typeof(string));
                CalendarTable.Columns.Add("tmpStartTimeTZTText", typeof(string));
                CalendarTable.Columns.Add("tmpStartTime_Local", typeof(string));
                CalendarTable.Columns.Add("tmpSubEncrypt", typeof(string));
                CalendarTable.Columns.Add("tmpSubSign", typeof(string));
                CalendarTable.Columns.Add("tmpTopicEdit", typeof(string));
                CalendarTable.Columns.Add("tmpTopicRead", typeof(string));
                CalendarTable.Columns.Add("tmpTZText", typeof(string));
                CalendarTable.Columns.Add("UpdateSeq", typeof(string));
                CalendarTable.Columns.Add("WebDateTimeInit", typeof(string));
                CalendarTable.Columns.Add("WhiteBoardContent", typeof(string));
                CalendarTable.Columns.Add("AudioVideoFlags", typeof(string));
                CalendarTable.Columns.Add("BlindCopyTo", typeof(string));
                CalendarTable.Columns.Add("CopyTo", typeof(string));
                CalendarTable.Columns.Add("DeliveryReport", typeof(string));
                CalendarTable.Columns.Add("dispRepeateDateList", typeof(string));
                CalendarTable.Columns.Add("dispNum", typeof(string));
                CalendarTable.Columns.Add("EndTime", typeof(DateTime));
                CalendarTable.Columns.Add("INetBlindCopyTo", typeof(string));
                CalendarTable.Columns.Add("INetCopyTo", typeof(string));
                CalendarTable.Columns.Add("INetSendTo ", typeof(string));
                CalendarTable.Columns.Add("IsExternal", typeof(string));
                CalendarTable.Columns.Add("MeetingPassword", typeof(string));
                CalendarTable.Columns.Add("MeetingType", typeof(string));
                CalendarTable.Columns.Add("Moderator", typeof(string));
                CalendarTable.Columns.Add("OnlinePlaceToReserve", typeof(string));
                CalendarTable.Columns.Add("OrgRepeat", typeof(string));
                CalendarTable.Columns.Add("Presenters", typeof(string));
                CalendarTable.Columns.Add("RepeatAdjust", typeof(string));
                CalendarTable.Columns.Add("RepeatFor", typeof(int));
                CalendarTable.Columns.Add("RepeatForUnit", typeof(string));
                CalendarTable.Columns.Add("RepeatHow", typeof(string));
                CalendarTable.Columns.Add("RepeatInterval", typeof(string));
                CalendarTable.Columns.Add("Repeats", typeof(string));
                CalendarTable.Columns.Add("RepeatStartDate", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatUnit", typeof(string));
                CalendarTable.Columns.Add("RepeatUntil", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatWeekends", typeof(string));
                CalendarTable.Columns.Add("RestrictAttendence ", typeof(string));
                CalendarTable.Columns.Add("RR2", typeof(string));
                CalendarTable.Columns.Add("SametimeType", typeof(string));
                CalendarTable.Columns.Add("SendTo", typeof(string));
                CalendarTable.Columns.Add("STPermissions", typeof(string));
                CalendarTable.Columns.Add("STPermPresent ", typeof(string));
                CalendarTable.Columns.Add("STRecordMeeting", typeof(string));
                CalendarTable.Columns.Add("tmpappttype", typeof(string));
                CalendarTable.Columns.Add("tmpWhichList", typeof(string));
                CalendarTable.Columns.Add("txtNum", typeof(string));
                CalendarTable.Columns.Add("xMtg ", typeof(string));
                CalendarTable.Columns.Add("xToDo", typeof(string));
                CalendarTable.Columns.Add("Empty", typeof(string));
                CalendarTable.Columns.Add("LastDate", typeof(DateTime));
                CalendarTable.Columns.Add("CalendarStartDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("CalendarEndDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatInstStartDateTime", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatInstEndDateTime", typeof(DateTime));
                // AlarmSet receives the Alarms text, RepeatDates the last RepeatDates value, and
                // RepeateDateCollection the ';'-joined list.
                CalendarTable.Columns.Add("AlarmSet", typeof(string));
                CalendarTable.Columns.Add("AlarmOffset", typeof(int));
                CalendarTable.Columns.Add("AlarmSendTo", typeof(string));
                CalendarTable.Columns.Add("RepeatDates", typeof(DateTime));
                CalendarTable.Columns.Add("RepeatEndDates", typeof(DateTime));
                CalendarTable.Columns.Add("RepeateDateCollection", typeof(string));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> createCalendarTable() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> createCalendarTable() :  On " + ex.StackTrace);
            }
        }

        private void getScheduleCalender(NotesSession _lotusNotesServerSession)
        {
            try
            {
                // Walks the Calendar view with the same NoteID two-pass scheme and hands each
                // document to addScheduleCalenderData, counting those processed.
                _CalendarView = _serverDatabase.GetView("Calendar");
                int ScheduleFormCnt = 0;
                if (_CalendarView != null)
                {
                    _DocCalendar = _CalendarView.GetFirstDocument();
                    if (_DocCalendar != null)
                    {
                        int totalEntryCount = 0;
                        int i = 0;
                        ArrayList noteIDsForSpecificFolder = null;
                        if (_CalendarView.AllEntries.Count > 0)
                        {
                            totalEntryCount = _CalendarView.AllEntries.Count;
                            noteIDsForSpecificFolder = new ArrayList();
                            try
                            {
                                while (i < totalEntryCount)
                                {
                                    noteIDsForSpecificFolder.Add(_DocCalendar.NoteID);
                                    NotesDocument tempDoc = _DocCalendar;
                                    _DocCalendar = _CalendarView.GetNextDocument(_DocCalendar);
                                    if (_DocCalendar == null)
                                    {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(tempDoc);
                                    ++i;
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("[ScheduleCalender While Loop] ::" + ex.Message);
                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                            }
                            if (_DocCalendar != null)
                            {
                                Marshal.ReleaseComObject(_DocCalendar);
                            }
                            _DocCalendar = null;

                            for (int j = 0; j < noteIDsForSpecificFolder.Count; j++)
                            {
                                try
                                {
                                    _DocCalendar = _serverDatabase.GetDocumentByID((string)noteIDsForSpecificFolder[j]);
                                    if (_DocCalendar != null)
                                    {
                                        addScheduleCalenderData(_DocCalendar);
                                        ScheduleFormCnt++;
                                    }
                                    if (_DocCalendar != null)
                                    {
                                        Marshal.ReleaseComObject(_DocCalendar);
                                    }
                                    _DocCalendar = null;
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error("[ScheduleCalender For Loop] ::" + ex.Message);
                                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                }
                            }
                        }
                    }
                }
                // Cleanup runs inside the try here, so it is skipped when an exception escapes the
                // passes.
                if (_DocCalendar != null)
                {
                    Marshal.ReleaseComObject(_DocCalendar);
                }
                _DocCalendar = null;
                if (_CalendarView != null)
                {
                    Marshal.ReleaseComObject(_CalendarView);
                }
                _CalendarView = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> getScheduleCalender() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> getScheduleCalender() :  On " + ex.StackTrace);
            }
        }

        private void addScheduleCalenderData(NotesDocument docCalendarDoc)
        {
            try
            {
                // Handles only documents whose Form is Schedule. It reads dates, times, category
                // and location, but the only state it changes is m_iEncryptedCalendar, raised for
                // encrypted documents; the document is released in finally.
                if (((object[])docCalendarDoc.GetItemValue("Form"))[0].ToString() == "Schedule")
                {
                    string strApptType = ((object[])docCalendarDoc.GetItemValue("AppointmentType"))[0].ToString();
                    string Body = ((object[])docCalendarDoc.GetItemValue("Body"))[0] as string;
                    string Subject = ((object[])docCalendarDoc.GetItemValue("Subject"))[0] as string;
                    System.DateTime startDateTime; startDateTime = default(System.DateTime);
                    System.DateTime endDateTime; endDateTime = default(System.DateTime);
                    System.DateTime startDate; startDate = default(System.DateTime);
                    System.DateTime endDate; endDate = default(System.DateTime);
                    System.DateTime startTime; startTime = default(System.DateTime);
                    System.DateTime endTime; endTime = default(System.DateTime);
                    if (!((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
                        {
                            startDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("STARTDATETIME"))[0];
                        }
                        else
                        {
                            startDateTime = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0].ToString()))
                        {
                            endDateTime = (DateTime)((object[])docCalendarDoc.GetItemValue("EndDateTime"))[0];
                        }
                        else
                        {
                            endDateTime = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("StartDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartDate"))[0].ToString()))
                        {
                            startDate = (DateTime)((object[])docCalendarDoc.GetItemValue("StartDate"))[0];
                        }
                        else
                        {
                            startDate = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("EndDate"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndDate"))[0].ToString()))
                        {
                            endDate = (DateTime)((object[])docCalendarDoc.GetItemValue("EndDate"))[0];
                        }
                        else
                        {
                            endDate = DateTime.MinValue;
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("StartTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("StartTime"))[0].ToString()))
                        {
                            string StartTimeStr = ((object[])docCalendarDoc.GetItemValue("StartTime"))[0].ToString();
                            startTime = (DateTime)((object[])docCalendarDoc.GetItemValue("StartTime"))[0];
                        }
                    }
                    if (!((object[])docCalendarDoc.GetItemValue("EndTime"))[0].Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])docCalendarDoc.GetItemValue("EndTime"))[0].ToString()))
                        {
                            string EndTimeStr = ((object[])docCalendarDoc.GetItemValue("EndTime"))[0].ToString();
                            endTime = (DateTime)((object[])docCalendarDoc.GetItemValue("EndTime"))[0];
                        }
                    }
                    // Each combined value takes the date from STARTDATETIME or EndDateTime and the
                    // clock time from StartTime or EndTime; a missing part keeps its MinValue
                    // default, giving year 1, month 1, day 1 or midnight.
                    DateTime dtStartDate = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, startTime.Hour, startTime.Minute, startTime.Second);
                    DateTime dtEndDate = new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, endTime.Hour, endTime.Minute, endTime.Second);
                    string Category = null;
                    string dataCategory = null;
                    string allCategory = null;
                    // Category values are joined with commas.
                    if (((object[])docCalendarDoc.GetItemValue("Category")).Length > 0)
                    {
                        dataCategory = ((object[])docCalendarDoc.GetItemValue("Category"))[0] as string;
                        if (dataCategory != null)
                        {
                            for (int i = 0; i < ((object[])docCalendarDoc.GetItemValue("Category")).Length; i++)
                            {
                                allCategory = ((object[])docCalendarDoc.GetItemValue("Category"))[i] as string;
                                if (allCategory != null && allCategory != "")
                                {
                                    Category = Category + allCategory + ",";
                                }
                            }
                            if (Category != null && Category != "")
                            {
                                Category = Category.Remove(Category.Length - 1);
                            }
                            else
                            {
                                Category = "";
                            }
                        }
                        else
                        {
                            Category = ((object[])docCalendarDoc.GetItemValue("Category"))[0] as string;
                        }
                    }
                    else
                    {
                        Category = "";
                    }
                    string Location = ((object[])docCalendarDoc.GetItemValue("Location"))[0] as string;
                    if (m_ExportFilter.CalendarDateFilter)
                    {
                        // Here the date filter excludes both ends, unlike the inclusive check in
                        // getCalenderTable.
                        if (startDateTime.Date > m_ExportFilter.Calendar_CreatedOn_From.Date && startDateTime.Date < m_ExportFilter.Calendar_CreatedOn_To.Date)
                        {
                            if (docCalendarDoc.IsEncrypted)
                            {
                                m_iEncryptedCalendar = m_iEncryptedCalendar + 1;
                            }
                        }
                    }
                    else
                    {
                        if (docCalendarDoc.IsEncrypted)
                        {
                            m_iEncryptedCalendar = m_iEncryptedCalendar + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToEml class -> addScheduleCalenderData() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                if (docCalendarDoc != null)
                {
                    Marshal.ReleaseComObject(docCalendarDoc);
                }
                docCalendarDoc = null;
            }
        }

        /// <summary>
        /// Writes the mail count into column 2 of each grid row whose column 1 equals the mailbox
        /// name. A row with a null column 1 throws, which is logged and stops the scan.
        /// </summary>
        public static void updateMailsStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                foreach (DataGridViewRow dgvr in m_objStatusReport.grdvwCurrent.Rows)
                {
                    Application.DoEvents();
                    if (dgvr.Cells[1].Value.ToString() == p_strMailboxName)
                    {
                        dgvr.Cells[2].Value = p_strStatus;
                    }
                    Application.DoEvents(); Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> updateMailsStatus() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> updateMailsStatus() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Column 5 holds the error total; rows are matched by mailbox name as for mail.
        /// </summary>
        public static void updateErrorStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow dgvr in m_objStatusReport.grdvwCurrent.Rows)
                {
                    Application.DoEvents();
                    if (dgvr.Cells[1].Value.ToString() == p_strMailboxName)
                    {
                        dgvr.Cells[5].Value = p_strStatus;
                    }
                    Application.DoEvents();
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> updateMailsStatus() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> updateMailsStatus() : " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Column 3 holds the contact count, which includes groups and shared posts.
        /// </summary>
        public static void updateContactsStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow dgvr in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dgvr.Cells[1].Value.ToString() == p_strMailboxName)
                    {
                        dgvr.Cells[3].Value = p_strStatus;
                    }
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> updateContactsStatus() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> updateContactsStatus() :  On " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Column 4 holds the calendar count.
        /// </summary>
        public static void updateCalenderStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow dgvr in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (dgvr.Cells[1].Value.ToString() == p_strMailboxName)
                    {
                        dgvr.Cells[4].Value = p_strStatus;
                    }
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToEml class -> updateCalenderStatus() : " + ex.Message);
                m_objLogFile.Error("NsfToEml class -> updateCalenderStatus() :  On " + ex.StackTrace);
            }
        }
        #endregion Method
    }
}
