/*
 * Reads mail out of a Lotus Notes database through the Domino COM interop, saves each mail as an
 * .eml file (with its attachments extracted beside it) and hands every file to EmlToGoogleApps for
 * upload to Google. The constructor picks the installed Notes version from the registry, loads the
 * matching interop assembly and opens a session. Convert must then be called: it opens the
 * database, builds the output folders, and walks five built-in views and then every user folder.
 * For each view the calling thread collects the note IDs that pass the date filter and queues one
 * thread-pool work item per ID. It then blocks on a ManualResetEvent that the last finishing
 * worker sets. Each worker copies its work item into shared instance and static fields (folder
 * name, destination path, index, form) before reading the mail and calling exportToEml.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Domino;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Threading;
using Google.GData.Apps;
using Google.GData.Apps.Migration;
using Google.GData.Client;
using Microsoft.Win32;
using System.Security;
using Google.GData.Contacts;
using System.Windows.Forms;
using log4net;
using System.Security.Cryptography.X509Certificates;
using Redemption;
using System.Configuration;
using CHILKATMAILLib2;
using Google.GData.Calendar;
using System.Runtime.InteropServices.ComTypes;

namespace LotusToCloud
{
    /// <summary>
    /// One instance owns one Notes session and database. The logger, the mail service, the row and
    /// mail counters and the last read form are static, so they are shared by every instance and by
    /// every pool thread working for any of them.
    /// </summary>
    public class NSFReader
    {   
        /// <summary>
        /// Every catch block in the class writes the message and then the stack trace through this
        /// logger and swallows the exception. Methods then return null, return a partial result or
        /// simply carry on with the next view, folder or mail.
        /// </summary>
        public static ILog m_objLogFile= LogManager.GetLogger("NsfReader class");
        /// <summary>
        /// Holds the data of the first value under the CurVer registry key, or null when the key is
        /// absent. loadDominoAssembly switches on it to choose an interop assembly, and any value
        /// it does not list falls through to the Default folder.
        /// </summary>
        string m_LotusNotesVer;
        private NotesSession m_LotesNotesSession;
        private NotesDatabase m_NotesDatabase;
        /// <summary>
        /// When EmailDateFilter is set, a mail is kept only if the calendar day of its date lies
        /// between Email_ReceivedOn_From and Email_ReceivedOn_To, both days included. A true
        /// Email_SentItems skips the Sent view, and a true Email_DeletedItems skips the Trash view.
        /// </summary>
        public ExportFilterOptions m_ExportFilter=null;
        /// <summary>
        /// Upper-cased folder names that createFolder(path, list) compares with each path segment.
        /// When the list is null, that overload creates every path it is given.
        /// </summary>
        ArrayList m_arrExcludedFolders;
        EmlToGoogleApps m_objNsfToGoogle = null;
        public static MailItemService m_objMailItemService;
        /// <summary>
        /// Maps each user folder's Notes name to the local directory made for it. A new dictionary
        /// is created at the start of accessOtherFolders, so while the built-in views are exported
        /// during the first Convert call it is still null. Convert returns it, and exportToEml
        /// passes it with every mail to the migrator.
        /// </summary>
        Dictionary<string, string> FolderInformation;
        string m_strNSFName, m_strNSFFilePath;
        /// <summary>
        /// Numbers the Dup_N subfolders that getMailAttachments makes when an attachment name
        /// already exists. It only grows over the life of the instance, so the names stay distinct
        /// across mails and views.
        /// </summary>
        int m_AttachCnt = 0;
        /// <summary>
        /// Created non-signalled before a view's mails are queued. The queuing thread waits on it,
        /// and the worker whose finally block brings m_PendingMailCnt to zero sets it.
        /// </summary>
        private ManualResetEvent m_ResetEvent = null;
        /// <summary>
        /// Along with FolderName, m_DestFolderPath and p_Cnt, this field is overwritten by each
        /// worker from its own work item before the values are used. Concurrent workers therefore
        /// write to the same fields.
        /// </summary>
        string p_AttachmentPath;
        NotesDocument MailDoc;
        string FolderName;
        string m_DestFolderPath;
        int p_Cnt;
        /// <summary>
        /// Read from the MAX_THREAD app setting in the constructor and applied as both the
        /// worker-thread and the I/O-thread limit of the process-wide thread pool.
        /// </summary>
        int MAX_THREAD = 0;
        /// <summary>
        /// Set to the number of queued IDs before the first item is queued, and decremented
        /// atomically once per worker. Reaching zero is the signal that the current view is
        /// finished.
        /// </summary>
        int m_PendingMailCnt = 0;
        /// <summary>
        /// Reset to zero at the start of each built-in view and incremented by every worker that
        /// gets past the document lookup without an exception, whatever the form of the mail.
        /// </summary>
        public static int iRowCnt;
        /// <summary>
        /// Reset before the mails of a built-in view are queued and incremented by each worker that
        /// finds its document. The value it holds at queuing time is passed as the index of the
        /// work item.
        /// </summary>
        public static int cnt;
        /// <summary>
        /// Holds the Form item of whichever mail a worker read most recently. Because it is static,
        /// all instances and threads see the same value.
        /// </summary>
        public static string form;
        /// <summary>
        /// Assigned a fresh GUID inside lock(this) just before each .eml file is saved. The GUID
        /// becomes part of the file name, so every saved mail gets a file name of its own.
        /// </summary>
        Guid m_MailId;
        string UserName;
        string Password;

        /// <summary>
        /// Leaves the session unset. Convert on an instance built this way throws inside its try
        /// when it opens the database, and it returns null.
        /// </summary>
        public NSFReader()
        {
        }

        /// <summary>
        /// The order matters: the thread limit is applied first, then the registry version is read,
        /// and only then is the matching assembly loaded to create the session. A missing or
        /// non-numeric MAX_THREAD setting makes int.Parse throw out of the constructor, because
        /// nothing here catches it.
        /// </summary>
        public NSFReader(ExportFilterOptions ExportFilter, string p_strNSFName)
        {
            string appSetting = ConfigurationManager.AppSettings.Get("MAX_THREAD");
            MAX_THREAD = int.Parse(appSetting);
            // SetMaxThreads affects the whole process, not just this reader. It returns false and
            // leaves the limits unchanged when the value is below the processor count or the pool
            // minimums, and that return value is not checked here.
            ThreadPool.SetMaxThreads(MAX_THREAD, MAX_THREAD);
            m_strNSFName = p_strNSFName;
            this.m_ExportFilter = ExportFilter;
            // Must run before loadDominoAssembly, which reads m_LotusNotesVer to choose the
            // interop DLL. If the registry key is missing, the version is null and the Default
            // assembly folder is used.
            m_LotusNotesVer = readRegistry();
            loadDominoAssembly();
        }

        /// <summary>
        /// Read and export he NSF mails as eml file
        /// </summary>
        /// <param name="SourceFileName"> User provided NSF Source file path </param>
        /// <param name="DestFolderPath"> The folder path the eml will be stored </param>
        public Dictionary<string, string> Convert(string SourceFileName, string DestFolderPath, string p_UserName, string p_Password, MailItemService p_objMailItemService,EmlToGoogleApps objNsfToGoogle)
        {
            // Stores the credentials, mail service and migrator in fields so the pool workers can
            // use them, then opens the database and exports it. For a source "C:\mail\box.nsf" and
            // destination "D:\out", the mails go under "D:\out\box_NSF" and the attachments under
            // "D:\out\box_NSF\box_Attach". If the database does not open, nothing is exported and
            // the current FolderInformation is returned as it is. Any exception returns null.
            try
            {
                UserName = p_UserName;
                Password = p_Password;
                m_objMailItemService = p_objMailItemService;
                m_strNSFFilePath = SourceFileName;
                m_objNsfToGoogle = objNsfToGoogle;
                // The empty server name opens a local file, and false tells Notes not to create
                // the database when it is missing. In that case no folders are created.
                m_NotesDatabase = m_LotesNotesSession.GetDatabase("", SourceFileName, false);
                if (m_NotesDatabase != null)
                {
                    DestFolderPath = Path.Combine(DestFolderPath, Path.GetFileNameWithoutExtension(SourceFileName) + "_NSF");
                    //---> Unmigrated mails

                    string UnmigratedFolderPath = Path.Combine(Application.StartupPath, "UnmigratedMails");
                    if (!Directory.Exists(UnmigratedFolderPath))
                    {
                        Directory.CreateDirectory(UnmigratedFolderPath);
                    }
                    // The time uses hyphens instead of colons because colons are not allowed in
                    // Windows folder names. Each run therefore gets its own unmigrated-mail
                    // folder, named in the form "yyyy-MM-dd HH-mm-ss".
                    string FileCreatedOn = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");                  
                    string FileName = Path.GetFileNameWithoutExtension(m_strNSFFilePath);
                    // The timestamp is appended directly, with no separator. For "box.nsf" the
                    // folder becomes "UnmigratedMails\box" followed by the timestamp. Stripping
                    // the extension a second time only changes names with two dots, so "a.b.nsf"
                    // yields "a".
                    UnmigratedFolderPath = UnmigratedFolderPath + "\\" + Path.GetFileNameWithoutExtension(FileName) + FileCreatedOn;
                    if (!Directory.Exists(UnmigratedFolderPath))
                    {
                        Directory.CreateDirectory(UnmigratedFolderPath);
                    }
                    // Publishes the folder through the shared ObjectHolder, where code outside
                    // this class can find where mails that fail migration are to be kept.
                    ObjectHolder.UnmigratedMailFolderPath = UnmigratedFolderPath;
                    //---->

                    createFolder(DestFolderPath);
                   // Declares a local variable that hides the field of the same name. Only the
                   // workers ever assign the field, copying it from their work items.
                   string p_AttachmentPath = Path.Combine(DestFolderPath, Path.GetFileNameWithoutExtension(SourceFileName) + "_Attach");
                    createFolder(p_AttachmentPath);
                    // Runs only after both output folders exist, because the workers write .eml
                    // files and attachments straight into them.
                    accessNSFMailViews(p_AttachmentPath,DestFolderPath);
                }
                return FolderInformation;
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NSFReader class -> Convert() : " + Ex.Message);
                m_objLogFile.Error("NSFReader class -> Convert() : " + Ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Gets the Message views of NSF file
        /// </summary>
        /// <param name="p_AttachmentPath">Attachment 	path </param>
        /// <param name="p_DestFolderPath">Destination folder path</param>
        private void accessNSFMailViews(string p_AttachmentPath,string p_DestFolderPath)
        {
            // The built-in views are exported one at a time in this order before any user folder.
            // Each call waits for its own workers and catches its own errors, so one failing view
            // does not stop the next.
            try
            {
                accessDefaultView("($Inbox)", p_AttachmentPath, p_DestFolderPath);
                accessDefaultView("($Sent)", p_AttachmentPath, p_DestFolderPath);
                accessDefaultView("($Drafts)", p_AttachmentPath, p_DestFolderPath);
                accessDefaultView("($Trash)", p_AttachmentPath, p_DestFolderPath);
                accessDefaultView("($JunkMail)", p_AttachmentPath, p_DestFolderPath);
                  //Search all the folders in the directory.
                accessOtherFolders(p_AttachmentPath, p_DestFolderPath);
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NSFReader class -> accessNSFMailViews() : " + Ex.Message);
                m_objLogFile.Error("NSFReader class -> accessNSFMailViews() : " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Gets the Default Message views of NSF file
        /// </summary>
        /// <param name="p_ViewName">Message viewname</param>
        /// <param name="p_AttachmentPath">Attachment path</param>
        /// <param name="p_DestFolderPath">Destination folder path</param>
        private void accessDefaultView(string p_ViewName, string p_AttachmentPath, string p_DestFolderPath)
        {
            // Exports one built-in view when the filter allows it. The folder name comes from the
            // view name, for example "($Inbox)" gives "Inbox". The COM references to the view and
            // to any document left over are released in the finally block.
            NotesView FolderView = null;
            NotesDocument MailDoc = null;
            string Foldname;

            // Restarts the static row count for this view. The count is passed by reference into
            // CreateDefaultFolder.
            iRowCnt = 0;
            try
            {

                FolderView = m_NotesDatabase.GetView(p_ViewName);
                // Trim strips any run of '(', '$' and ')' from both ends, so "($JunkMail)" becomes
                // "JunkMail". The comparisons below depend on this exact result.
                Foldname = p_ViewName.Trim(new Char[] { '(', '$', ')' });
                
                if (FolderView != null)
                {
                    // The rules: with no filter every view is exported. Sent is skipped when
                    // Email_SentItems is true, and Trash is skipped when Email_DeletedItems is
                    // true. Any other combination exports the view, so Inbox, Drafts and JunkMail
                    // are never skipped here.
                    if (m_ExportFilter != null)
                    {
                        if (m_ExportFilter.Email_SentItems == true)
                        {
                            if (Foldname == "Sent")
                            {
                            }
                            else
                            {
                                if ((m_ExportFilter.Email_DeletedItems == true) && (Foldname == "Trash"))
                                {
                                }
                                else
                                {
                                    // p_DestFolderPath is this method's own copy of the argument,
                                    // so when CreateDefaultFolder appends the folder name by
                                    // reference, the next view still starts from the base path
                                    // given by accessNSFMailViews.
                                    CreateDefaultFolder(p_AttachmentPath, ref p_DestFolderPath, FolderView, ref MailDoc, Foldname, ref iRowCnt);
                                }
                            }
                        }
                        else
                        {
                            if ((m_ExportFilter.Email_DeletedItems == true) && (Foldname == "Trash"))
                            {
                            }
                            else
                            {
                                CreateDefaultFolder(p_AttachmentPath, ref p_DestFolderPath, FolderView, ref MailDoc, Foldname, ref iRowCnt);
                            }
                        }
                    }
                    else
                    {
                        CreateDefaultFolder(p_AttachmentPath, ref p_DestFolderPath, FolderView, ref MailDoc, Foldname, ref iRowCnt);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NsfReader class -> accessDefaultView() : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> accessDefaultView() : " + Ex.StackTrace);
            }
            finally
            {
                // Releases whatever document CreateDefaultFolder left in MailDoc, and the view
                // itself, so their COM references do not pile up across the five views.
                if (MailDoc != null)
                {
                    Marshal.ReleaseComObject(MailDoc);
                }
                MailDoc = null;

                if (FolderView != null)
                {
                    Marshal.ReleaseComObject(FolderView);
                }
                FolderView = null;
            }
        }

        /// <summary>
        /// Create the NSF Default Views as Filesystem folders
        /// </summary>
        /// <param name="p_AttachmentPath">Attachment path</param> 
        /// <param name="p_DestFolderPath">Destination folder path</param>
        /// <param name="FolderView">Represents a HCL Notes view or folder in a Notes.</param>
        /// <param name="MailDoc">Represents a Notes.Document in a Notes.</param>
        /// <param name="f_strFolderName">Default Views FolderName</param>
        /// <param name="iRowCnt">Mail Count</param>
        private void CreateDefaultFolder(string p_AttachmentPath, ref string p_DestFolderPath, NotesView FolderView, ref NotesDocument MailDoc, string f_strFolderName, ref int iRowCnt)
        {
            // Turns "D:\out\box_NSF" into "D:\out\box_NSF\Inbox". Because the parameter is by
            // reference, the caller sees this path too, and it is where the view's .eml files are
            // written.
            p_DestFolderPath = Path.Combine(p_DestFolderPath, f_strFolderName);  //Destination folder path
            createFolder(p_DestFolderPath);
            // An empty view returns here, after its folder is created. Nothing is queued and
            // nothing is waited on.
            MailDoc = FolderView.GetFirstDocument();
            if (MailDoc == null)
            {
                return;
            }

            //set mail count
            int iMailCnt = 0;
            int iIndex = 0;
            int iCnt = 0;
            ArrayList AllDocumentIdLst = null;

            // The loop is bounded by the view's entry count and also stops as soon as
            // GetNextDocument returns null.
            if (FolderView.AllEntries.Count > 0)
            {
                iMailCnt = FolderView.AllEntries.Count;
                AllDocumentIdLst = new ArrayList();

                try
                {
                    while (iIndex < iMailCnt)
                    {
                        DateTime dtDateTime = DateTime.MinValue;

                        // Sent mail is dated by PostedDate, falling back to DeliveredDate when
                        // that is missing; the other views use DeliveredDate alone. A DBNull or
                        // empty first value leaves DateTime.MinValue, which the date filter
                        // rejects unless Email_ReceivedOn_From is on that same first day.
                        if (FolderView.Name.ToLower() == "($sent)")
                        {
                            if (!((object[])MailDoc.GetItemValue("PostedDate"))[0].Equals(DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("PostedDate"))[0].ToString()))
                                {
                                    dtDateTime = ((DateTime)((object[])MailDoc.GetItemValue("PostedDate"))[0]);
                                }
                                else
                                {
                                    dtDateTime = DateTime.MinValue;
                                }
                            }
                            if (dtDateTime == DateTime.MinValue)
                            {
                                if (!((object[])MailDoc.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                {
                                    if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("DeliveredDate"))[0].ToString()))
                                    {
                                        dtDateTime = ((DateTime)((object[])MailDoc.GetItemValue("DeliveredDate"))[0]);
                                    }
                                    else
                                    {
                                        dtDateTime = DateTime.MinValue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!((object[])MailDoc.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("DeliveredDate"))[0].ToString()))
                                {
                                    dtDateTime = ((DateTime)((object[])MailDoc.GetItemValue("DeliveredDate"))[0]);
                                }
                                else
                                {
                                    dtDateTime = DateTime.MinValue;
                                }
                            }
                        }
                        if ((m_ExportFilter.EmailDateFilter))
                        {
                            // Only the date parts are compared and both ends are included. A mail
                            // delivered at 23:59 on the To day passes, and one delivered at 00:00
                            // on the day after fails.
                            if ((dtDateTime.Date >= m_ExportFilter.Email_ReceivedOn_From.Date) && (dtDateTime.Date <= m_ExportFilter.Email_ReceivedOn_To.Date))
                            {
                                // Only the note ID string is kept. The document handle can then be
                                // released here, and each worker fetches its own handle with
                                // GetDocumentByID on a pool thread.
                                AllDocumentIdLst.Add(MailDoc.NoteID);
                            }
                        }
                        else
                        {
                            AllDocumentIdLst.Add(MailDoc.NoteID);
                        }
                        // The current handle is held until the next one is fetched, because
                        // GetNextDocument takes the current document as its starting point. When
                        // there is no next document, the loop breaks before the release, and the
                        // last handle is released after the loop.
                        NotesDocument NSFDocument = MailDoc;
                        MailDoc = FolderView.GetNextDocument(MailDoc);
                        if (MailDoc == null)
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(NSFDocument);
                        iIndex++;
                    }
                }
                catch (System.Exception Ex)
                {
                    // A failure while scanning stops the scan only. The IDs collected before it
                    // are still queued and exported below.
                    m_objLogFile.Error("NsfReader class -> Alternate method : " + Ex.Message);
                    m_objLogFile.Error("NsfReader class -> Alternate method : " + Ex.StackTrace);
                }

                if (MailDoc != null)
                {
                    Marshal.ReleaseComObject(MailDoc);
                }
                MailDoc = null;
                try
                {
                    //Multi Threading for Mail Access
                    //ThreadPool.QueueUserWorkItem queues the request and immediately returns,
                    //the method is queued up for execution on the next available thread.
                    m_PendingMailCnt = AllDocumentIdLst.Count;
                    cnt = 0;
                    // The pending count is set before this new event is created and before
                    // anything is queued. Otherwise a fast worker could bring the count to zero,
                    // and set an old event, before the rest of the view had been queued.
                    m_ResetEvent = new ManualResetEvent(false);
                    for (iCnt = 0; iCnt < AllDocumentIdLst.Count; iCnt++)
                    {
                        try
                        {
                            // Each work item carries its own copy of the attachment path, folder
                            // name, destination path, index and note ID. The worker reads its
                            // values from here rather than from the fields of this class.
                            AccessMailThreadClass Info = new AccessMailThreadClass(p_AttachmentPath, f_strFolderName, p_DestFolderPath, cnt, AllDocumentIdLst[iCnt].ToString());
                            // Queuing returns at once. The pool runs the items on up to MAX_THREAD
                            // threads, in no guaranteed order.
                            ThreadPool.QueueUserWorkItem(accessMailDocument, Info);
                            if (MailDoc != null)
                            {
                                Marshal.ReleaseComObject(MailDoc);
                            }
                            MailDoc = null;
                        }
                        catch (System.Exception Ex)
                        {
                            m_objLogFile.Error("NsfReader class -> CreateDefaultFolder() For Loop :  " + Ex.Message);
                            m_objLogFile.Error("NsfReader class -> CreateDefaultFolder() For Loop :  " + Ex.StackTrace);
                        }
                    }
                    // With zero IDs no worker would ever set the event, so the wait is skipped.
                    // Otherwise this thread blocks until the last worker of the view finishes.
                    if (AllDocumentIdLst.Count > 0)
                    {
                        m_ResetEvent.WaitOne();
                    }
                }
                catch (System.Exception Ex)
                {
                    m_objLogFile.Error("NsfReader class -> CreateDefaultFolder() " + Ex.Message);
                    m_objLogFile.Error("NsfReader class -> CreateDefaultFolder() " + Ex.StackTrace);
                }
            }
       }

        /// <summary>
        /// Create other Custom folder as FileSystem folders
        /// </summary>
        /// <param name="p_AttachmentPath">Attachment path</param> 
        /// <param name="p_DestFolderPath">Destination folder path</param>
        private void accessOtherFolders(string p_AttachmentPath,string p_DestFolderPath)
        {
            // Exports every user folder of the database. A view counts as one only if it is a
            // folder whose name starts with neither "$" nor "(". For each such folder the method
            // makes a local directory under "Other Folders", records the mapping, and tells the
            // migrator to create an empty folder when it has no entries. It then queues the
            // folder's mails that pass the DeliveredDate filter and waits for them. An error in
            // one folder is logged and the loop moves on to the next.
            FolderInformation = new Dictionary<string, string>();
            NotesDocument FolderDoc = null;
            int intFolderDocCount = 0, iIndex = 0;
            String FolderName = null;
            string _CurrentFolderName = null;
            string DestPath = null;
            DateTime dtDateTime = DateTime.MinValue;
            // This local variable hides the static cnt field, so counting by the workers has no
            // effect on the test made per folder below.
            int cnt = 0;
            try
            {
                // If Views is not an object array, the cast gives null. The foreach then throws,
                // and the outer catch logs it, so no user folder is exported.
                object[] NSFFoldersArray = m_NotesDatabase.Views as object[];
                cnt++;
                DestPath = Path.Combine(p_DestFolderPath, "Other Folders");
                // Exclude the Folder to Read
                createFolder(DestPath,m_arrExcludedFolders);
                foreach (Object FolderView in NSFFoldersArray)
                {
                    try
                    {
                        NotesView Folder = FolderView as NotesView;
                        if (Folder != null)
                        {
                            // Folders named with "$" or "(", such as "($Inbox)", are the built-in
                            // ones that accessNSFMailViews has already handled, so they are not
                            // exported twice.
                            if ((Folder != null) && Folder.IsFolder && !Folder.Name.StartsWith("$") && !Folder.Name.StartsWith("("))
                            {
                                FolderName = Folder.Name;
                                String NotesFolderName = null;
                                NotesFolderName = FolderName;
                                if (cnt == 1)
                                {
                                    _CurrentFolderName = Folder.Name;
                                    // Nested Notes folders use backslashes, as in "Projects\Old".
                                    // The cleaner keeps the backslash, so Path.Combine gives
                                    // "Other Folders\Projects\Old" and CreateDirectory makes both
                                    // levels.
                                    _CurrentFolderName = RemoveInvalidPathCharacters(_CurrentFolderName);
                                    if (!string.IsNullOrEmpty(_CurrentFolderName))
                                    {
                                        createFolder(Path.Combine(DestPath, _CurrentFolderName), m_arrExcludedFolders);
                                        // The key is the Notes name before cleaning and the value
                                        // is the cleaned local path. Add throws on a key that is
                                        // already present, which skips the folder through the
                                        // per-folder catch.
                                        FolderInformation.Add(NotesFolderName, Path.Combine(DestPath, _CurrentFolderName));
                                        // Becomes the destination for this folder's .eml files.
                                        // When the cleaned name is empty, nothing here changes and
                                        // the path from the previous folder is kept.
                                        p_DestFolderPath = Path.Combine(DestPath, _CurrentFolderName);
                                    }
                                }
                                else
                                {
                                    FolderName = RemoveInvalidPathCharacters(FolderName);
                                    if (!string.IsNullOrEmpty(FolderName))
                                    { 
                                        createFolder(Path.Combine(DestPath, FolderName), m_arrExcludedFolders);
                                        FolderInformation.Add(NotesFolderName, Path.Combine(DestPath, FolderName));
                                        p_DestFolderPath = Path.Combine(DestPath, FolderName);
                                    }
                                }
                                if (Folder.AllEntries.Count == 0)
                                {
                                    // A folder with no entries is still created in Google under
                                    // its Notes name, using the trimmed domain and the stored user
                                    // name. GetFirstDocument then returns null, so nothing is
                                    // queued.
                                    m_objNsfToGoogle.CreateEmptyFolder(NotesFolderName, true,ObjectHolder.DomainName.Trim(), m_objMailItemService,UserName);
                                }
                                // Get all the documents view
                                FolderDoc = Folder.GetFirstDocument();
                                if (FolderDoc != null)
                                {
                                    intFolderDocCount = 0;
                                    iIndex = 0;
                                    ArrayList AllDocumentIdLst = null;
                                    if (Folder.AllEntries.Count > 0)
                                    {
                                        intFolderDocCount = Folder.AllEntries.Count;
                                        AllDocumentIdLst = new ArrayList();
                                        try
                                        {
                                            // This loop works like the one for built-in views, but
                                            // every folder is dated by DeliveredDate alone.
                                            // dtDateTime is declared once for the whole method.
                                            while (iIndex < intFolderDocCount)
                                            {
                                                if (FolderDoc != null)
                                                {
                                                    if (!((object[])FolderDoc.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                                                    {
                                                        if (!string.IsNullOrEmpty(((object[])FolderDoc.GetItemValue("DeliveredDate"))[0].ToString()))
                                                        {
                                                            dtDateTime = ((DateTime)((object[])FolderDoc.GetItemValue("DeliveredDate"))[0]);
                                                        }
                                                        else
                                                        {
                                                            dtDateTime = DateTime.MinValue;
                                                        }
                                                    }
                                                    if ((m_ExportFilter.EmailDateFilter))
                                                    {
                                                        if ((dtDateTime.Date >= m_ExportFilter.Email_ReceivedOn_From.Date) && (dtDateTime.Date <= m_ExportFilter.Email_ReceivedOn_To.Date))
                                                        {
                                                            AllDocumentIdLst.Add(FolderDoc.NoteID);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        AllDocumentIdLst.Add(FolderDoc.NoteID);
                                                    }
                                                }
                                                NotesDocument NSFDocument = FolderDoc;
                                                // The next handle is fetched before the previous one
                                                // is released. The index is counted before the null
                                                // check, and the last handle is released just after
                                                // the loop.
                                                FolderDoc = Folder.GetNextDocument(FolderDoc);
                                                iIndex++;
                                                if (FolderDoc == null)
                                                {
                                                    break;
                                                }
                                                Marshal.ReleaseComObject(NSFDocument);
                                            }
                                        }
                                        catch (System.Exception Ex)
                                        {
                                            m_objLogFile.Error("NsfReader class -> accessOtherFolders() : All Enteries Count  : " + Ex.Message);
                                            m_objLogFile.Error("NsfReader class -> accessOtherFolders() : All Enteries Count " + Ex.StackTrace);
                                        }
                                        if (FolderDoc != null)
                                        {
                                            Marshal.ReleaseComObject(FolderDoc);
                                        }
                                        FolderDoc = null;
                                        try
                                        {
                                            //Multi Threading for Mail Access
                                            m_PendingMailCnt = AllDocumentIdLst.Count;
                                            // All mails of the folder are queued here, and the
                                            // thread then waits until the pending count, set just
                                            // above, has been brought back to zero by the workers.
                                            for (int g = 0; g < AllDocumentIdLst.Count; g++)
                                            {
                                                try
                                                {
                                                    //Thread - WaitOne and Set Methods call
                                                    m_ResetEvent = new ManualResetEvent(false);
                                                    // The work item carries the folder's cleaned name,
                                                    // the folder's destination path and the loop
                                                    // position as its index.
                                                    AccessMailThreadClass Info = new AccessMailThreadClass(p_AttachmentPath, _CurrentFolderName, p_DestFolderPath, g, AllDocumentIdLst[g].ToString());

                                                    //Threadpool - QueueUserWorkItem method
                                                    ThreadPool.QueueUserWorkItem(accessMailDocument, Info);

                                                    if (FolderDoc != null)
                                                    {
                                                        Marshal.ReleaseComObject(FolderDoc);
                                                    }
                                                    FolderDoc = null;
                                                }
                                                catch (System.Exception Ex)
                                                {
                                                    m_objLogFile.Error("NsfReader class -> accessOtherFolders() :  FolderDoc :  " + Ex.Message);
                                                    m_objLogFile.Error("NsfReader class -> accessOtherFolders() :  FolderDoc :" + Ex.StackTrace);
                                                }
                                            }
                                            //Thread - WaitOne and Set Methods call, only when a mail was queued
                                            if (AllDocumentIdLst.Count > 0)
                                            {
                                                // The wait is skipped when nothing was queued,
                                                // because no worker would then ever set the event.
                                                m_ResetEvent.WaitOne();
                                            }
                                        }
                                        catch (System.Exception Ex)
                                        {
                                            m_objLogFile.Error("NsfReader class -> accessOtherFolders() :  For Loop : " + Ex.Message);
                                            m_objLogFile.Error("NsfReader class -> accessOtherFolders() :  For Loop : " + Ex.StackTrace);
                                        }
                                    }
                                    AllDocumentIdLst = null;                            
                                }
                            }
                            
                            if (FolderDoc != null)
                            {
                                Marshal.ReleaseComObject(FolderDoc);
                            }
                            FolderDoc = null;

                            // Releases the folder's COM reference through both variables that
                            // point to it before the loop moves on to the next view.
                            if (Folder != null)
                            {
                                Marshal.ReleaseComObject(Folder);
                                Marshal.ReleaseComObject(FolderView);
                            }
                            Folder = null;
                        }
                    }
                    catch (System.Exception Ex)
                    {
                        m_objLogFile.Error("NsfReader class -> accessOtherFolders() : foreach loop :" + Ex.Message);
                        m_objLogFile.Error("NsfReader class -> accessOtherFolders() : foreach loop :" + Ex.StackTrace);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NsfReader class -> accessOtherFolders() : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> accessOtherFolders() : " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Remove the Invalid Path characters inside the folders name
        /// </summary>
        /// <param name="newFolderName">newFolderName</param> 
         private string RemoveInvalidPathCharacters(string newFolderName)
         {
             // Replaces each character that is invalid in a path, and each character that is
             // invalid in a file name except the backslash, with '_', and then deletes every '^'.
             // For example "Clients: A/B\Old^" becomes "Clients_ A_B\Old". A null name is returned
             // as null, and any exception also returns null, which callers treat as "make no
             // folder".
             try
             {
                 if (newFolderName != null)
                 {
                     //Remove the InvalidPathChar characters
                     char[] arrInvalidPathCharacter = Path.GetInvalidPathChars();
                     char[] arrInvalidFileNameChars = Path.GetInvalidFileNameChars();
                     foreach (char iPathChar in arrInvalidPathCharacter)
                     {
                         if (newFolderName.Contains(iPathChar.ToString()))
                         {
                             newFolderName = newFolderName.Replace(iPathChar, '_');
                         }
                     }

                     //Remove the InvalidFileNameChars characters
                     foreach (char iFileChar in arrInvalidFileNameChars)
                     {
                         if (newFolderName.Contains(iFileChar.ToString()))
                         {
                             // The backslash is kept so that Notes folder hierarchies become
                             // nested directories rather than one flat folder name.
                             if (iFileChar.ToString() != "\\")
                             {
                                 newFolderName = newFolderName.Replace(iFileChar, '_');
                             }
                         }
                     }
                     if (newFolderName.Contains("^"))
                     {
                         newFolderName = newFolderName.Replace("^", "");
                     }
                 }
                 return newFolderName;
             }
             catch (System.Exception Ex)
             {
                 m_objLogFile.Error("NsfReader class -> RemoveInvalidPathCharacters() : " + Ex.Message);
                 m_objLogFile.Error("NsfReader class -> RemoveInvalidPathCharacters() : " + Ex.StackTrace);
                 return null;
             }
         }

        /// <summary>
        /// Parse the user provided excluded folder names
        /// </summary>
        /// <param name="FolderNames">User provided exclude folders</param> 
         private ArrayList getExcludedFolders(string FolderNames)
         {
             // Splits on commas, trims each part and upper-cases it, so "Drafts, old " gives
             // "DRAFTS" and "OLD", matching the upper-cased comparison in createFolder. An empty
             // string gives one empty entry. A null argument throws inside the try and returns
             // null.
             try
             {
                 ArrayList excludedListedFolders = new ArrayList();
                 string[] FolderName = null;
                 string txtFolderName=null;
                 foreach (string strExcludeFolderName in FolderNames.Split(','))
                 {
                     txtFolderName = strExcludeFolderName.Trim().ToUpper();
                     excludedListedFolders.Add(txtFolderName);
                 }
                 return excludedListedFolders;
             }
             catch (System.Exception Ex)
             {
                 m_objLogFile.Error("NsfReader class -> getExcludedFolders() : " + Ex.Message);
                 m_objLogFile.Error("NsfReader class -> getExcludedFolders() : " + Ex.StackTrace);
                 return null;
             }
         }

         /// <summary>
         /// Get the Lotus mail viewpath
         /// </summary>
         /// <param name="ViewPath">what is the lotus mail viewpath</param> 
         private string getViewInfo(string ViewPath,out string currentFoldName,out string previousFoldName,out int iFolderDepth)
         {
             currentFoldName = null;
             iFolderDepth = 0;
             String[] StrArrPath=null;
             String SearchTxt = "\\";
             int cnt, i;
             try
             {
                 // iFolderDepth is the number of backslashes, which is the folder's nesting depth. For
                 // example, "A\B\C" gives iFolderDepth 2, current "C" and previous "B". A name without
                 // a backslash gives depth 0 and a null previous name.
                 if (ViewPath.Contains(@"\"))
                 {
                     cnt = 0;
                     for (i = 0; i < ViewPath.Length; i++)
                     {
                         if (SearchTxt.Equals(ViewPath[i].ToString()))
                         {
                             cnt = cnt + 1;
                         }
                     }
                     iFolderDepth = cnt;
                     // Split keeps empty pieces, so a trailing backslash in "A\" gives an empty
                     // current name and "A" as the previous one. A null ViewPath throws on
                     // Contains and ends in the catch, which returns null.
                     StrArrPath = ViewPath.Split('\\');
                     currentFoldName = StrArrPath[StrArrPath.Length - 1];
                     previousFoldName = StrArrPath[StrArrPath.Length - 2];
                 }
                 else
                 {
                     iFolderDepth = 0;
                     currentFoldName = ViewPath;
                     previousFoldName = null;
                 }
                 return currentFoldName;
             }
             catch (System.Exception Ex)
             {
                 m_objLogFile.Error("NsfReader class -> getViewInfo() : " + Ex.Message);
                 m_objLogFile.Error("NsfReader class -> getViewInfo() : " + Ex.StackTrace);
                 previousFoldName = null;
                 return null;
             }
         }

        /// <summary>
         /// Get all the lotus mail documents from the views
        /// </summary>
        /// <param name="obj">what is the lotus mail Documents</param> 
        private void accessMailDocument(object obj)
         {
             // Runs on a pool thread once per queued note ID. It opens the mail again by ID and
             // exports it only when its form is empty, Memo, memo, Reply, Return Receipt or
             // Bookmark. Every exit passes through the finally block, which counts the item as
             // done and releases the document.
             int mailsize = 0;
             NotesDocument MailDoc = null;
             string Subject = "";
             try
             {                
                 AccessMailThreadClass threadinfo = (AccessMailThreadClass)obj;
                 String strMailDocId = threadinfo.m_MailDocId;
                 // GetDocumentByID takes the note ID string collected during the scan. When no
                 // document is returned, nothing is exported, but the finally block still counts
                 // the item as done.
                 MailDoc = m_NotesDatabase.GetDocumentByID(strMailDocId);
               
                 if (MailDoc != null)
                 {
                     cnt++;
                     p_AttachmentPath = threadinfo.m_AttachmentPath;
                     FolderName = threadinfo.m_CurrentFoldName;
                     m_DestFolderPath = threadinfo.m_DestFolderPath;
                     p_Cnt = threadinfo.m_iIndex;
                     p_Cnt++;
                    bool IsDeleted = MailDoc.IsDeleted;
                    bool SaveMess = MailDoc.SaveMessageOnSend;
                    object RouteServer = ((object[])MailDoc.GetItemValue("RouteServers"))[0];

                    // The as-cast gives null for a non-string value, and null matches none of the
                    // accepted forms, so such documents are skipped.
                    form = ((object[])MailDoc.GetItemValue("Form"))[0] as string;
                    if(form=="" || form=="Memo" || form=="Reply" || form=="Return Receipt" || form=="memo"|| form=="Bookmark")
                    {
                    string From = ((object[])MailDoc.GetItemValue("From"))[0] as string;

                    string INetFrom = ((object[])MailDoc.GetItemValue("INetFrom"))[0] as string;

                            // The Internet address wins over the Notes name whenever it is present
                            // and is not a lone ".".
                            if ((INetFrom != null) && (INetFrom != "") && (INetFrom != "."))
                            {
                                From = INetFrom;
                            }
                            // When the ContactCNValue setting is non-empty, it replaces the sender
                            // entirely; otherwise RemoveCNValue shortens the Notes name. The
                            // setting must exist in the configuration, because a missing key makes
                            // ToString throw and the mail ends in the catch.
                            if (From.Contains("CN="))
                            {
                                if (ConfigurationManager.AppSettings["ContactCNValue"].ToString() != "")
                                {
                                    From = ConfigurationManager.AppSettings.Get("ContactCNValue").ToString();
                                }
                                From = RemoveCNValue(From); 
                            }
                    
                    bool Encrypt = MailDoc.IsEncrypted;

                    // Get the mail size 
                     mailsize = MailDoc.Size;

                    string AltFrom = ((object[])MailDoc.GetItemValue("AltFrom"))[0] as string;

                    string InetTo = null;

                        // The loop breaks after its first pass, so it only takes element 0 when
                        // the item has any values. InetTo is used only to choose the source of the
                        // recipient list below.
                        for (int iSendTo = 0; iSendTo < ((object[])MailDoc.GetItemValue("InetSendTo")).Length; iSendTo++)
                        {
                            InetTo = ((object[])MailDoc.GetItemValue("InetSendTo"))[iSendTo] as string;
                            break;
                        }


                    string To = null;
                        for (int iSendTo = 0; iSendTo < ((object[])MailDoc.GetItemValue("SendTo")).Length; iSendTo++)
                        {
                            To = ((object[])MailDoc.GetItemValue("SendTo"))[iSendTo] as string;
                            break;
                        }

                        string Sendto = null;
                        string s_SendTo = null;
                        string temp_SendTo = null;

                        // The Notes SendTo list is used when its first entry is set and is not
                        // "."; otherwise the Internet list is used; otherwise the result is empty.
                        // Entries are trimmed and joined with ';', and the last ';' is removed.
                        // For example ["a@x", " b@x "] gives "a@x;b@x". The Notes list keeps empty
                        // entries, while the Internet list drops "" and ".".
                        if (To != null && To != "." && To != "")
                        {
                            if (((object[])MailDoc.GetItemValue("SendTo")).Length > 0)
                            {
                                s_SendTo = ((object[])MailDoc.GetItemValue("SendTo"))[0] as string;

                                if ((s_SendTo != null) && (s_SendTo != ""))
                                {
                                    
                                        for (int iTemp = 0; iTemp < ((object[])MailDoc.GetItemValue("SendTo")).Length; iTemp++)
                                        {
                                            temp_SendTo = ((object[])MailDoc.GetItemValue("SendTo"))[iTemp] as string;
                                            temp_SendTo = temp_SendTo.Trim();
                                            if (temp_SendTo != null)
                                            {
                                                Sendto += temp_SendTo + ";";
                                            }
                                            temp_SendTo = null;

                                        }
                                        if (Sendto != null && Sendto!="")
                                        {
                                            Sendto = Sendto.Remove(Sendto.Length - 1);
                                        }
                                        else
                                        {
                                            Sendto = "";
                                        }
                                    
                                }
                                else
                                {
                                    Sendto = ((object[])MailDoc.GetItemValue("SendTo"))[0] as string;
                                }

                            }
                            else
                            {
                                Sendto = "";
                            }
                        }
                        else if ((InetTo != null) && (InetTo != ".") && (InetTo != ""))
                        {
                            if (((object[])MailDoc.GetItemValue("InetSendTo")).Length > 0)
                            {
                                s_SendTo = ((object[])MailDoc.GetItemValue("InetSendTo"))[0] as string;
                                if ((s_SendTo != null))
                                {
                                  
                                        for (int iTemp = 0; iTemp < ((object[])MailDoc.GetItemValue("InetSendTo")).Length; iTemp++)
                                        {
                                            temp_SendTo = ((object[])MailDoc.GetItemValue("InetSendTo"))[iTemp] as string;
                                            temp_SendTo = temp_SendTo.Trim();
                                            if ((temp_SendTo != null) && (temp_SendTo != "") && (temp_SendTo != "."))
                                            {
                                                Sendto += temp_SendTo + ";";
                                            }
                                            temp_SendTo = null;

                                        }
                                        if (Sendto != null && Sendto != "")
                                        {
                                            Sendto = Sendto.Remove(Sendto.Length - 1);
                                        }
                                        else
                                        {
                                            Sendto = "";
                                        }

                                   
                                }
                                else
                                {
                                    Sendto = ((object[])MailDoc.GetItemValue("InetSendTo"))[0] as string;
                                }
                            }
                            else
                            {
                                Sendto = "";
                            }
                        }
                        else
                        {
                            Sendto = "";
                        }

                        string InetCopy = null;
                        for (int iCopySendTo = 0; iCopySendTo < ((object[])MailDoc.GetItemValue("InetCopyTo")).Length; iCopySendTo++)
                        {
                            InetCopy = ((object[])MailDoc.GetItemValue("InetCopyTo"))[iCopySendTo] as string;
                            break;
                        }

                        string CopyTo = null;
                        for (int iCopySendTo = 0; iCopySendTo < ((object[])MailDoc.GetItemValue("CopyTo")).Length; iCopySendTo++)
                        {
                            CopyTo = ((object[])MailDoc.GetItemValue("CopyTo"))[iCopySendTo] as string;
                            break;
                        }

                        string CopySendto = null;
                        string s_CCSendTo = null;
                        string temp_CopySendTo = null;

                        // CC follows the same rules as To: the Notes CopyTo list first, then
                        // InetCopyTo, each joined with ';'. Only the Internet list drops empty and
                        // "." entries.
                        if (CopyTo != null && CopyTo != "." && CopyTo != "")
                        {
                            if (((object[])MailDoc.GetItemValue("CopyTo")).Length > 0)
                            {
                                s_CCSendTo = ((object[])MailDoc.GetItemValue("CopyTo"))[0] as string;

                                if ((s_CCSendTo != null) && (s_CCSendTo != ""))
                                {
                                   
                                        for (int iTemp = 0; iTemp < ((object[])MailDoc.GetItemValue("CopyTo")).Length; iTemp++)
                                        {
                                            temp_CopySendTo = ((object[])MailDoc.GetItemValue("CopyTo"))[iTemp] as string;
                                            temp_CopySendTo = temp_CopySendTo.Trim();
                                            if (temp_CopySendTo != null)
                                            {
                                                CopySendto += temp_CopySendTo + ";";
                                            }
                                            temp_CopySendTo = null;

                                        }
                                        if (CopySendto != null && CopySendto != "")
                                        {
                                            CopySendto = CopySendto.Remove(CopySendto.Length - 1);
                                        }
                                        else
                                        {
                                            CopySendto = "";
                                        }
                                    
                                }
                                else
                                {
                                    CopySendto = ((object[])MailDoc.GetItemValue("CopyTo"))[0] as string;
                                }

                            }
                            else
                            {
                                CopySendto = "";
                            }
                        }
                        else if ((InetCopy != null) && (InetCopy != ".") && (InetCopy != ""))
                        {
                            if (((object[])MailDoc.GetItemValue("InetCopyTo")).Length > 0)
                            {
                                s_CCSendTo = ((object[])MailDoc.GetItemValue("InetCopyTo"))[0] as string;
                                if ((s_CCSendTo != null))
                                {
                                   
                                        for (int iTemp = 0; iTemp < ((object[])MailDoc.GetItemValue("InetCopyTo")).Length; iTemp++)
                                        {
                                            temp_CopySendTo = ((object[])MailDoc.GetItemValue("InetCopyTo"))[iTemp] as string;
                                            temp_CopySendTo = temp_CopySendTo.Trim();
                                            if ((temp_CopySendTo != null) && (temp_CopySendTo != "") && (temp_CopySendTo != "."))
                                            {
                                                CopySendto += temp_CopySendTo + ";";
                                            }
                                            temp_CopySendTo = null;

                                        }
                                        if (CopySendto != null && CopySendto != "")
                                        {
                                            CopySendto = CopySendto.Remove(CopySendto.Length - 1);
                                        }
                                        else
                                        {
                                            CopySendto = "";
                                        }
                                    
                                }
                                else
                                {
                                    CopySendto = ((object[])MailDoc.GetItemValue("InetCopyTo"))[0] as string;
                                }
                            }
                            else
                            {
                                CopySendto = "";
                            }
                        }
                        else
                        {
                            CopySendto = "";
                        }
                        string BlindCopy = null;
                        string BCopySendto = null;
                        string S_BCCSendTo = null;
                        string temp_BCopySendTo = null;

                        // Blind copies come only from BlindCopyTo, with empty and "." entries
                        // dropped. A mail without blind copies ends with an empty string, not
                        // null, before it reaches the Chilkat calls.
                        for (int iBlindSendTo = 0; iBlindSendTo < ((object[])MailDoc.GetItemValue("BlindCopyTo")).Length; iBlindSendTo++)
                        {
                            BlindCopy = ((object[])MailDoc.GetItemValue("BlindCopyTo"))[iBlindSendTo] as string;
                            break;
                        }

                        if (((object[])MailDoc.GetItemValue("BlindCopyTo")).Length > 0)
                        {
                            S_BCCSendTo = ((object[])MailDoc.GetItemValue("BlindCopyTo"))[0] as string;
                            if ((S_BCCSendTo != null))
                            {
                               
                                    for (int iTemp = 0; iTemp < ((object[])MailDoc.GetItemValue("BlindCopyTo")).Length; iTemp++)
                                    {
                                        temp_BCopySendTo = ((object[])MailDoc.GetItemValue("BlindCopyTo"))[iTemp] as string;
                                        temp_BCopySendTo = temp_BCopySendTo.Trim();
                                        if ((temp_BCopySendTo != null) && (temp_BCopySendTo != "") && (temp_BCopySendTo != "."))
                                        {
                                            BCopySendto += temp_BCopySendTo + ";";
                                        }
                                        temp_BCopySendTo = null;

                                    }
                                    if (BCopySendto != null && BCopySendto != "")
                                    {
                                        BCopySendto = BCopySendto.Remove(BCopySendto.Length - 1);
                                    }
                                    else
                                    {
                                        BCopySendto = "";
                                    }
                                
                            }
                            else
                            {
                                BCopySendto = ((object[])MailDoc.GetItemValue("BlindCopyTo"))[0] as string;
                            }
                        }
                        else
                        {
                            BCopySendto = "";
                        }
                    
                    object EncryptItem = ((object[])MailDoc.GetItemValue("Encrypt"))[0];

                          Subject = ((object[])MailDoc.GetItemValue("Subject"))[0] as string;

                    string Importance = "False";

                    // Each date item is read as the first element of its value array. DBNull or an
                    // empty string leaves DateTime.MinValue. Only DisplayDate has its own try, so
                    // a non-DateTime value in any other date item makes the cast throw and sends
                    // the whole mail to the outer catch.
                    DateTime DeliveredDate = DateTime.MinValue;
                    if (!((object[])MailDoc.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("DeliveredDate"))[0].ToString()))
                        {
                            DeliveredDate = ((DateTime)((object[])MailDoc.GetItemValue("DeliveredDate"))[0]);
                        }
                        else
                        {
                            DeliveredDate = DateTime.MinValue;
                        }
                    }

                    DateTime PostedDate = DateTime.MinValue;
                    if (!((object[])MailDoc.GetItemValue("PostedDate"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("PostedDate"))[0].ToString()))
                        {
                            PostedDate = ((DateTime)((object[])MailDoc.GetItemValue("PostedDate"))[0]);
                        }
                        else
                        {
                            PostedDate = DateTime.MinValue;
                        }
                    }

                    DateTime Forward = DateTime.MinValue;
                    if (!((object[])MailDoc.GetItemValue("ForwardedDate"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("ForwardedDate"))[0].ToString()))
                        {
                            Forward = ((DateTime)((object[])MailDoc.GetItemValue("ForwardedDate"))[0]);
                        }
                        else
                        {
                            Forward = DateTime.MinValue;
                        }
                    }

                    DateTime OriginalModTime = DateTime.MinValue;
                    if (!((object[])MailDoc.GetItemValue("OriginalModTime"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("OriginalModTime"))[0].ToString()))
                        {
                            OriginalModTime = ((DateTime)((object[])MailDoc.GetItemValue("OriginalModTime"))[0]);
                        }
                        else
                        {
                            OriginalModTime = DateTime.MinValue;
                        }
                    }

                    DateTime SentToRepository = DateTime.MinValue;
                    if (!((object[])MailDoc.GetItemValue("SentToRepository"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("SentToRepository"))[0].ToString()))
                        {
                            SentToRepository = ((DateTime)((object[])MailDoc.GetItemValue("SentToRepository"))[0]);
                        }
                        else
                        {
                            SentToRepository = DateTime.MinValue;
                        }
                    }

                    DateTime Revision = DateTime.MinValue;
                    if (!((object[])MailDoc.GetItemValue("$Revisions"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("$Revisions"))[0].ToString()))
                        {
                            Revision = ((DateTime)((object[])MailDoc.GetItemValue("$Revisions"))[0]);
                        }
                        else
                        {
                            Revision = DateTime.MinValue;
                        }
                    }

                    DateTime DisplayDate = DateTime.MinValue;
                    try
                    {
                        if (!((object[])MailDoc.GetItemValue("DisplayDate"))[0].Equals(DBNull.Value))
                        {
                            if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("DisplayDate"))[0].ToString()))
                            {
                                DisplayDate = ((DateTime)((object[])MailDoc.GetItemValue("DisplayDate"))[0]);
                            }
                            else
                            {
                                DisplayDate = DateTime.MinValue;
                            }
                        }
                    }
                    catch (System.Exception) { }

                    DateTime DocCreatedDate = DateTime.MinValue;
                    // The document's creation time needs no checks because it comes from a
                    // property rather than an item. It is the last dependable fallback in the mail
                    // time chosen further down.
                    DocCreatedDate = ((DateTime)MailDoc.Created);

                    int DeliverPriority = 0;
                    int ReturnReceiptFlag = 0;                    

                    //Get the Mail Content Data
                    string MailContentData = null;
                    string BodyType = null;
                    string content = null;

                    // Whenever the Body item has a first value, its text becomes the body and the
                    // type is marked RICHTEXT.
                    content = ((object[])MailDoc.GetItemValue("Body"))[0].ToString();
                    if (content == null)
                    {
                        MailContentData = "";
                        BodyType = "";
                    }
                    else
                    {
                        BodyType = "RICHTEXT";
                        MailContentData = content;
                        content = null;
                    }

                    //Get Mail Received On Time
                     string Received = ((object[])MailDoc.GetItemValue("Received"))[0] as string;

                    string modifiedDate = null;

                    // Uses the text after the last ';' of the first Received value. If that text
                    // has a '-', the piece before the last '-' is kept, so " Tue 10:00:00 -0500"
                    // gives " Tue 10:00:00 ". Otherwise the piece after the last '+' is kept, so "
                    // 10:00:00 +0100" gives "0100".
                    if (Received != "")
                    {
                        string[] expDate = null;
                        expDate = Received.Split(';');

                        string stDate = expDate[expDate.Length - 1];

                        if (stDate.Contains("-"))
                        {
                            expDate = stDate.Split('-');
                            modifiedDate = expDate[expDate.Length - 2];
                        }
                        else
                        {
                            expDate = stDate.Split('+');
                            modifiedDate = expDate[expDate.Length - 1];
                        }
                    }
                    else
                    {
                        modifiedDate = Received;
                    }
                    int DocSize = MailDoc.Size;
                    string Size = DocSize.ToString() + " KB";
                    //Attachments
                   ArrayList Attachment = getMailAttachments(MailDoc, FolderName, p_AttachmentPath);

                    string DeliveryPriority = ((object[])MailDoc.GetItemValue("DeliveryPriority"))[0] as string;
                    // Maps the Notes code to a number: L gives 0, N gives 1, H gives 2, and any
                    // other value gives 1. A null code makes ToUpper throw inside
                    // getDeliveryPriority, which then returns the 0 passed in.
                    DeliverPriority = getDeliveryPriority(DeliverPriority, DeliveryPriority);
                                        
                    string FollowUpStatus = ((object[])MailDoc.GetItemValue("FollowUpStatus"))[0] as string;
                    string ReturnReceipt = ((object[])MailDoc.GetItemValue("ReturnReceipt"))[0] as string;
                    // Only "1" asks Chilkat for a read receipt. Every other value, including null,
                    // keeps the flag at 0.
                    switch (ReturnReceipt)
                    {
                    
                        case "0":
                            ReturnReceiptFlag = 0; // No read receipt if requested
                            break;

                        case "1":
                            ReturnReceiptFlag = 1; // Read receipt if requested
                            break; 
                    }
                    
                    DateTime FDate = default(DateTime);
                    DateTime FTime = default(DateTime);

                    if (!((object[])MailDoc.GetItemValue("FollowUpDate"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("FollowUpDate"))[0].ToString()))
                        {
                            FDate = ((DateTime)((object[])MailDoc.GetItemValue("FollowUpDate"))[0]);
                        }
                        else
                        {
                            FDate = DateTime.MinValue;
                        }
                    }

                    if (!((object[])MailDoc.GetItemValue("FollowUpTime"))[0].Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((object[])MailDoc.GetItemValue("FollowUpTime"))[0].ToString()))
                        {
                            FTime = ((DateTime)((object[])MailDoc.GetItemValue("FollowUpTime"))[0]);
                        }
                        else
                        {
                            FTime = DateTime.MinValue;
                        }
                    }

                    // Deletes each attachment's file name from the body text, so the names Notes
                    // shows inline do not repeat next to the real attachments.
                    if (MailContentData != "")
                    {
                        filterBodyAttachments(ref MailContentData, Attachment);
                    }
                    // With ContactCNValue set, the whole recipient list is replaced by that single
                    // value; otherwise only the "CN=" markers are removed. Unlike the sender, the
                    // /OU= and /O= parts stay, so "CN=User One/O=Org;b@x" becomes "User
                    // One/O=Org;b@x".
                    if (Sendto.Contains("CN="))
                    {
                        if (ConfigurationManager.AppSettings["ContactCNValue"].ToString() != "")
                        {
                            Sendto = ConfigurationManager.AppSettings.Get("ContactCNValue").ToString();
                        }

                        if (Sendto.Contains("CN="))
                        {
                            Sendto = Sendto.Replace("CN=", "").Trim();
                        }

                    }
                    if (CopySendto.Contains("CN="))
                    {
                        if (ConfigurationManager.AppSettings["ContactCNValue"].ToString() != "")
                        {
                            CopySendto = ConfigurationManager.AppSettings.Get("ContactCNValue").ToString();
                        }

                        if (CopySendto.Contains("CN="))
                        {
                            CopySendto = CopySendto.Replace("CN=", "").Trim();
                        }
                    }
                     
                    // The mail time is the first value that is set, in this order: delivered,
                    // posted, original modification, forwarded, sent to repository, display date,
                    // creation time, revision. If all of them are MinValue the time stays
                    // MinValue, and exportToEml then uses today's date.
                    DateTime TempMailTime = DateTime.Now;
                    if (DeliveredDate != DateTime.MinValue)
                    {
                        TempMailTime = DeliveredDate;
                    }
                    else if (PostedDate != DateTime.MinValue)
                    {
                        TempMailTime = PostedDate;
                    }
                    else if (OriginalModTime != DateTime.MinValue)
                    {
                        TempMailTime = OriginalModTime;
                    }
                    else if (Forward != DateTime.MinValue)
                    {
                        TempMailTime = Forward;
                    }
                    else if (SentToRepository != DateTime.MinValue)
                    {
                        TempMailTime = SentToRepository;
                    }
                    else if (DisplayDate != DateTime.MinValue)
                    {
                        TempMailTime = DisplayDate;
                    }
                    else if (DocCreatedDate != DateTime.MinValue)
                    {
                        TempMailTime = DocCreatedDate;
                    }
                    else if (Revision != DateTime.MinValue)
                    {
                        TempMailTime = Revision;
                    }
                    else
                    {
                        TempMailTime = DeliveredDate;
                    }
                    // The date filter is checked again, this time on the chosen mail time, with
                    // both days included. Mails that pass, or all mails when the filter is off,
                    // are written and migrated.
                    if (form == "" || form == "Memo" || form == "Reply" || form == "Return Receipt" || form == "memo" || form == "Bookmark")
                    {
                        if ((m_ExportFilter.EmailDateFilter))
                        {
                            if ((TempMailTime.Date >= m_ExportFilter.Email_ReceivedOn_From.Date) && (TempMailTime.Date <= m_ExportFilter.Email_ReceivedOn_To.Date))
                            {
                                exportToEml(modifiedDate, TempMailTime, form, From, Sendto, CopySendto, BCopySendto, Subject, MailContentData, BodyType, IsDeleted, Attachment, Importance, DeliverPriority, FollowUpStatus, ReturnReceiptFlag, PostedDate, FDate, FTime, m_DestFolderPath, p_Cnt, Encrypt, mailsize);
                            }
                        }
                        else
                        {
                            exportToEml(modifiedDate, TempMailTime, form, From, Sendto, CopySendto, BCopySendto, Subject, MailContentData, BodyType, IsDeleted, Attachment, Importance, DeliverPriority, FollowUpStatus, ReturnReceiptFlag, PostedDate, FDate, FTime, m_DestFolderPath, p_Cnt, Encrypt, mailsize);
                        }
                    }
                   }
                 }
                 iRowCnt++;
             }
             catch (System.Exception Ex)
             {
                 m_objLogFile.Error("NsfReader class -> accessMailDocument() : " + Ex.Message);
                 m_objLogFile.Error("NsfReader class -> accessMailDocument() : " + Ex.StackTrace);
             }
             finally
             {               
                 // Every queued item passes through this finally block exactly once, even when the
                 // document is not found or an exception is thrown. So the worker that brings
                 // m_PendingMailCnt down to zero is the last one, and only it signals the event the
                 // queuing thread is waiting on. Interlocked is needed because several pool
                 // threads decrement the counter at the same time.
                 if (Interlocked.Decrement(ref m_PendingMailCnt) == 0)
                 {
                     m_ResetEvent.Set();                   
                 }
                 // The document is released on every path, including a lookup that failed and any
                 // exception, so each worker frees exactly the handle it opened.
                 if (MailDoc != null)
                 {
                     Marshal.ReleaseComObject(MailDoc);
                 }
            MailDoc = null;              
             }
         }

        /// <summary>
        ///  From contains address such as \ O=Org \ OU= user / , This method remove the extra infor in from value
        /// </summary>
        /// <param name="From">what is the from value</param>
         private static string RemoveCNValue(string From)
         {
            // Removes "CN=" and, when an /O= or /OU= part is present, cuts at the first '/'. For
            // example "CN=User One/OU=Unit/O=Org" becomes "User One". A name with a '/' but with
            // neither part keeps its slash.
            if (From.Contains("CN="))
            {
                From = From.Replace("CN=", "").Trim();
            }
        
            if (From.Contains("/O="))
            {
                From = From.Split('/')[0];
            }
            if (From.Contains("/OU="))
            {
                From = From.Split('/')[0];
            }
             return From;
         }
        /// <summary>
        ///  Remove the attachment name. file name in the body.
        /// </summary>
        /// <param name="Body">mail body</param>
        /// <param name="AttachmentList">attachment file list</param>
        private void filterBodyAttachments(ref string Body, ArrayList AttachmentList)
        {
            // Replaces every occurrence of each attachment's file name with nothing, so "See
            // report.pdf attached" becomes "See  attached". A null list leaves the body unchanged,
            // and errors are logged without changing the caller's string.
            try
            {
                if (AttachmentList != null)
                {
                    foreach (string attachmentFile in AttachmentList)
                    {
                        string fileName = Path.GetFileName(attachmentFile);
                        Body = Body.Replace(fileName, "");
                    }
                }
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NSFReader  -> filterBodyAttachments() : " + Ex.Message);
                m_objLogFile.Error("NSFReader  -> filterBodyAttachments() : " + Ex.StackTrace);
            }
        }
        /// <summary>
        /// Export lotus mail documents to eml files and hand them over for migration
        /// </summary>
        /// <param name="p_DestFoldPath">Destination folder path of the eml file</param>
        /// <param name="f_arrLstOfAttachments">Extracted attachment files</param>
        public void exportToEml(string Received, DateTime DeliveredDate, string form, string From, string SendTo, string CopyTo, string BlindCopyTo, string Subject, string Body, string bodyFormat, bool IsDeleted, ArrayList f_arrLstOfAttachments, string Importance, int DeliveryPriority, string FollowUpStatus, int ReturnReceiptStatus, DateTime PostedDate, DateTime FollowUpDate, DateTime FollowUpTime, string p_DestFoldPath, int p_Cnt, bool IsEncrypted, int mailsize)
        {
            // The sizes of this mail's attachments: several pool threads save mails at once.
            long TotalLength = 0;
            bool IsBigSizeAttachment = false;
            // Builds one Chilkat message: the subject (with a marker added in demo mode), the date
            // (MinValue becomes today), the encryption flag, the recipients, a plain-text body,
            // BCC, CC and the attachments. It saves the message under a name chosen from the
            // follow-up status and the attachment sizes, and then passes the saved path to the
            // migrator.
            try
            {
                string eMlPath = null;

                ChilkatEmail2 objChEmail = new CHILKATMAILLib2.ChilkatEmail2Class();

                objChEmail.ReturnReceipt = ReturnReceiptStatus;

                if (MainForm.m_bIsDemoVersion)
                {
                    objChEmail.subject = "[QUARENOR]" + Subject;
                }
                else
                {
                    objChEmail.subject = Subject;
                }

                if (DeliveredDate == DateTime.MinValue)
                {
                    objChEmail.LocalDate = DateTime.Today;
                }
                else
                {
                    objChEmail.LocalDate = DeliveredDate;
                }
                if (IsEncrypted == true)
                {
                    objChEmail.SendEncrypted = 1;
                }
                else
                {
                    objChEmail.SendEncrypted = 0;
                }
                if (string.IsNullOrEmpty(SendTo))
                {
	                // With no recipients, a placeholder receiver is added and the sender is cut at
	                // its first '/', so "User One/O=Org" becomes "User One". An empty or
	                // single-space sender becomes a placeholder sender.
	                objChEmail.AddTo("", "Unknown Receiver");
                    if (From.Contains("/"))
                    {
                        String[] FromDetail = From.Split('/');
                    From = FromDetail[0];
                    if (string.IsNullOrEmpty(From) || From == " ")
                    {
                        objChEmail.From = "Unknown Sender";
                    }
                    else
                    {
                        objChEmail.From = From;
                    }
                    }

                    if (string.IsNullOrEmpty(From) || From == " ")
                    {
                        objChEmail.From = "Unknown Sender";
                    }
                    else
                    {
                        objChEmail.From = From;
                    }
                }
                else
                {
                    // The recipient list arrives already joined with ';'. A missing sender is
                    // replaced by a placeholder so the message always has a From value.
                    objChEmail.AddMultipleTo(SendTo);
                    if (string.IsNullOrEmpty(From))
                    {
                        From = "Unknown Sender";
                    }
                    objChEmail.From = From;
                }

                objChEmail.AddPlainTextAlternativeBody(Body); //body message

                objChEmail.AddMultipleBcc(BlindCopyTo); // Hidden email address
                objChEmail.AddMultipleCC(CopyTo);  // email CC

                objChEmail.AddHeaderField("", "");
                //'Create Attachment
                if (f_arrLstOfAttachments != null)
                {
                    for (int i = 0; i < f_arrLstOfAttachments.Count; i++)
                    {
                        try
                        {
                            // These are substring tests on the whole path, so any name containing
                            // ".vxd", ".sys" or ".lib" anywhere (for example "x.library.txt") is
                            // left out and not counted in the size total.
                            if (!f_arrLstOfAttachments[i].ToString().Contains(".vxd") && !f_arrLstOfAttachments[i].ToString().Contains(".sys") && !f_arrLstOfAttachments[i].ToString().Contains(".lib"))
                            {
                                // Reading Length throws when the file is missing, before the file
                                // is attached. The per-attachment catch logs it and moves on to
                                // the next file.
                                FileInfo AttachmentFile = new FileInfo(f_arrLstOfAttachments[i].ToString());
                                long lSize = AttachmentFile.Length;
                                objChEmail.AddFileAttachment(f_arrLstOfAttachments[i].ToString());
                                // lSize is a long compared with a double literal. Any single
                                // attachment above the threshold marks the whole mail as too big,
                                // and it is then saved with the excluded-mail prefix.
                                if (lSize > 2181038.08)
                                {
                                    IsBigSizeAttachment = true;
                                }
                                TotalLength += lSize;
                            }
                            
                        }
                        catch (System.Exception Ex)
                        {
                            m_objLogFile.Error("NsfReader class -> exportToEml() : " + Ex.Message);
                            m_objLogFile.Error("NsfReader class -> exportToEml() : " + Ex.StackTrace);
                        }
                    }
                }
                // && binds tighter than ||, so follow-up status "1" or "2" gives the STAR name
                // whatever the sizes, and status "3" does so only within the limits. Otherwise a
                // total up to 9831155.20 with no attachment above the single threshold gives a
                // bare GUID name, so 5,000,000 bytes gives "<guid>.eml". Anything larger gets the
                // excluded-mail prefix.
                if (FollowUpStatus == "1" || FollowUpStatus == "2" || FollowUpStatus == "3" && TotalLength <= 2831155.2 && IsBigSizeAttachment == false)
                {
                    // The lock serialises the shared m_MailId and the save among pool threads.
                    // eMlPath is local, so it always holds the file this thread has just written.
                    lock (this)
                    {
                        m_MailId = Guid.NewGuid();
                        eMlPath = Path.Combine(p_DestFoldPath, "STAR" + m_MailId.ToString() + ".eml");
                        objChEmail.SaveEml(eMlPath);
                    }
                }
                else if (TotalLength <= 9831155.20 && IsBigSizeAttachment == false)
                {
                    lock (this)
                    {
                        m_MailId = Guid.NewGuid();
                        eMlPath = Path.Combine(p_DestFoldPath, m_MailId.ToString() + ".eml");
                        objChEmail.SaveEml(eMlPath);
                    }
                }
                else
                {
                    lock (this)
                    {
                        m_MailId = Guid.NewGuid();
                        eMlPath = Path.Combine(p_DestFoldPath, "QUARENOR_EXCLUDEDMAIL" + m_MailId.ToString() + ".eml");
                        objChEmail.SaveEml(eMlPath);
                    }
                }
                // Runs for every saved file, including one saved under the excluded-mail prefix.
                // It passes the folder map, the destination folder, the source database path, the
                // subject and the Notes size so the migrator can place and report the mail.
                m_objNsfToGoogle.ProcessNsfMailMigration(eMlPath, UserName,  Password, m_objMailItemService,FolderInformation,p_DestFoldPath,m_strNSFFilePath,Subject,mailsize);
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NsfReader class -> exportToEml() : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> exportToEml() : " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Get the Mail Attachments if available
        /// </summary>
        /// <param name="FolderName">Folder name</param> 
        /// <param name="docAttachment">Represents a Notes.Document in a Notes.</param>
        /// <param name="p_strAttachmentPath">Attachment Path which is need to be extracted</param>
        private ArrayList getMailAttachments(NotesDocument docAttachment, string FolderName, string p_strAttachmentPath)
         {
             // Goes through the document's items and, for each "$FILE" item, through each value
             // naming an attachment. Each attachment is extracted into the attachment folder, or
             // into a new Dup_N subfolder when that name is already on disk. Returns the paths
             // that were extracted; on an exception it returns those collected so far.
             ArrayList ReturnAttachmentList = null;
             string AttachmentInfo=null;
             String[] fileNameTemps = null;
             NotesEmbeddedObject attachment = null;
             FileInfo fl;
             string attachFolderPath;
             string attachmentPath = null;
             try
             {
                 ReturnAttachmentList = new ArrayList();
                 object[] varItems = docAttachment.Items as object[];

                 if (varItems.Length > 0)
                 {
                    
                     foreach (NotesItem Attch in varItems)
                     {
                         if (Attch.Name == "$FILE")
                         {
                             // The values are handled in order up to the first null. A first value
                             // of null skips the item entirely.
                             if (((object[])Attch.Values)[0] != null)
                                     {
                                         foreach (object NotesObj in (object[])Attch.Values)
                                         {
                                             if (NotesObj == null)
                                             {
                                                 break;
                                             }
                                             else
                                             {

                                                 attachment = docAttachment.GetAttachment(NotesObj.ToString());
                                                 if (attachment != null)
                                                 {
                                                     AttachmentInfo = NotesObj.ToString();
                                                     if ((AttachmentInfo != null) && (AttachmentInfo != ""))
                                                     {
                                                         if (AttachmentInfo.Contains(","))
                                                         {
                                                             fileNameTemps = AttachmentInfo.Split(',');
                                                             // Only the text after the last comma is kept, so
                                                             // "a,b.pdf" becomes "b.pdf". Invalid file-name
                                                             // characters are then replaced with '_'.
                                                             AttachmentInfo = fileNameTemps[fileNameTemps.Length - 1];
                                                         }
                                                         char[] arrInvalidFileNameChars = Path.GetInvalidFileNameChars();
                                                         foreach (char iFileChar in arrInvalidFileNameChars)
                                                         {
                                                             AttachmentInfo = AttachmentInfo.Replace(iFileChar, '_');
                                                         }
                                                         fl = new FileInfo(Path.Combine(p_strAttachmentPath, AttachmentInfo));
                                                         
                                                         // Two mails each carrying "report.pdf" give
                                                         // "box_Attach\report.pdf" and then
                                                         // "box_Attach\Dup_1\report.pdf", so the first file
                                                         // is not overwritten. The list returned holds the
                                                         // path actually written.
                                                         if (fl.Exists)
                                                         {
                                                             m_AttachCnt++;
                                                             attachFolderPath = Path.Combine(p_strAttachmentPath, "Dup_" + m_AttachCnt);
                                                             Directory.CreateDirectory(attachFolderPath);
                                                             attachmentPath = Path.Combine(attachFolderPath, AttachmentInfo);
                                                             try
                                                             {
                                                                 attachment.ExtractFile(attachmentPath);
                                                                 ReturnAttachmentList.Add(attachmentPath);
                                                             }
                                                             catch (System.Exception Ex)
                                                             {
                                                                 m_objLogFile.Error("NsfReader class -> getMailAttachments() : " + Ex.Message);
                                                                 m_objLogFile.Error("NsfReader class -> getMailAttachments() : " + Ex.StackTrace);
                                                             }
                                                         }
                                                         else
                                                         {
                                                             attachmentPath = Path.Combine(p_strAttachmentPath, AttachmentInfo);
                                                             try
                                                             {
                                                                 attachment.ExtractFile(attachmentPath);
                                                                 ReturnAttachmentList.Add(attachmentPath);
                                                             }
                                                             catch (System.Exception Ex)
                                                             {
                                                                 m_objLogFile.Error("NsfReader class -> getMailAttachments() : " + Ex.Message);
                                                                 m_objLogFile.Error("NsfReader class -> getMailAttachments() : " + Ex.StackTrace);
                                                             }
                                                         }
                                                     }

                                                 }
                                             }
                                             // Each embedded object is released after its value is
                                             // handled, whether or not its extraction succeeded.
                                             if (attachment != null)
                                             {
                                                 Marshal.ReleaseComObject(attachment);
                                             }
                                             attachment = null;
                                         }

                                     }
                                 }
                             
                     }
                 }
                 return ReturnAttachmentList;
             }
             catch (System.Exception Ex)
             {
                 m_objLogFile.Error("NsfReader class -> getMailAttachments() : " + Ex.Message);
                 m_objLogFile.Error("NsfReader class -> getMailAttachments() : " + Ex.StackTrace);
                 return ReturnAttachmentList;
             }
         }

         /// <summary>
         /// Find the Delivered Priority such as low, Medium, high
         /// </summary>
         /// <param name="DeliveryPriority">Delivery Priority low,medium,high</param> 
         /// <param name="Delivery">Delivery priority code</param>
         private static int getDeliveryPriority(int DeliveryPriority, string Delivery)
         {
             // Upper-casing makes "h" and "H" both give 2. The incoming DeliveryPriority value is
             // only used as the result when the switch throws.
             try
             {
                 switch (Delivery.ToUpper())
                 {
                     case "N":
                         DeliveryPriority = 1;
                         break;
                     case "L":
                         DeliveryPriority = 0;
                         break;
                     case "H":
                         DeliveryPriority = 2;
                         break;
                     default:
                         DeliveryPriority = 1;
                         break;
                 }
                 return DeliveryPriority;
             }
             catch (System.Exception Ex)
             {
                m_objLogFile.Error("NsfReader class -> getDeliveryPriority() : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> getDeliveryPriority() : " + Ex.StackTrace);
                 return DeliveryPriority;
             }
         }       

         /// <summary>
         /// create path in the filesystem 
         /// </summary>
         /// <param name="p_FolderPath">Path of the folder</param>
        private void createFolder(string p_FolderPath)
        {
            // Does nothing when the folder exists. A failure is logged, not thrown, so later
            // writes into the folder fail in their own catch blocks instead.
            try
            {
                if (!Directory.Exists(p_FolderPath))
                {
                    Directory.CreateDirectory(p_FolderPath);
                }
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NsfReader class -> createFolder(Folder path) : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> createFolder(Folder path) : " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// create path for custom folders in the filesystem 
        /// </summary>
        /// <param name="p_FolderPath">Path of the folder</param>
        /// <param name="ExcludedFolders">ExcludedFolders</param>
        private void createFolder(string p_FolderPath,ArrayList ExcludedFolders)
        {
            // A path is skipped when its last part, or any backslash-separated segment, matches an
            // entry once upper-cased. With ["DRAFTS"], "D:\out\Other Folders\Drafts\Old" is not
            // created. The last part is taken without its extension, so "Proj.Old" is compared as
            // "PROJ".
            try
            {
                Boolean bIsExcluded=false;
                string[] p_arrFolderPath=p_FolderPath.Split('\\');
                string MainFolderName=Path.GetFileNameWithoutExtension(p_FolderPath);

               if (ExcludedFolders != null)
                {
                    if (!ExcludedFolders.Contains(MainFolderName.ToUpper()))
                    {
                        foreach (string p_path in p_arrFolderPath)
                        {
                            if (ExcludedFolders.Contains(p_path.ToUpper()))
                            {
                                bIsExcluded = true;
                                break;
                            }
                        }

                        if (bIsExcluded == false)
                        {
                            if (!Directory.Exists(p_FolderPath))
                            {
                                Directory.CreateDirectory(p_FolderPath);
                            }
                        }
                    }
                }
               else
                {
                    if (!Directory.Exists(p_FolderPath))
                        {
                            Directory.CreateDirectory(p_FolderPath);
                        }
                }
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NsfReader class -> createFolder(2 parameters) : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> createFolder(2 parameters : " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// get LotusNotes Version
        /// </summary>
         private string readRegistry()
         {
             // Reads the CurVer subkey of Lotus.NotesSession under HKEY_CLASSES_ROOT and returns
             // the data of the first value name the key lists. A missing key gives null, and an
             // error is logged and also gives null.
             String ReturnLotusNotesVer = null;
             String CurVerKeyPath = "Lotus.NotesSession\\CurVer";
             RegistryKey objKey;
             string[] valname;
             string name;

             try
             {
                 objKey = Registry.ClassesRoot.OpenSubKey(CurVerKeyPath);
                 if (objKey == null)
                 {
                     return ReturnLotusNotesVer;
                 }
                 valname = objKey.GetValueNames();
                 foreach (string valueName in valname)
                 {
                     name = valueName;
                     ReturnLotusNotesVer = objKey.GetValue(valueName).ToString();
                     break;
                 }
             }
             catch (System.Exception Ex)
             {
                m_objLogFile.Error("NsfReader class -> readRegistry() : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> readRegistry() : " + Ex.StackTrace);
             }
             return ReturnLotusNotesVer;
         }
                
         /// <summary>
         /// Read the Assembly files based on the Lotus Notes version
         /// </summary>
        private void loadDominoAssembly()
        {
            try
            {
                Assembly DominoAssembly=null;
                // Each known version string selects a folder under the application's base
                // directory holding its own Interop.Domino.dll. A null or unknown version selects
                // the Default folder. If the DLL cannot be loaded, the catch leaves the session
                // unset.
                switch (m_LotusNotesVer)
                {
                    case "Lotus.NotesSession.6.5":
                        DominoAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\6.5\\Interop.Domino.dll"));
                        break;
                    case "Lotus.NotesSession.6.53":
                        DominoAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\6.53\\Interop.Domino.dll"));
                        break;
                    case "Lotus.NotesSession.7.0":
                        DominoAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\7.0\\Interop.Domino.dll"));
                        break;
                    default:
                        DominoAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\Default\\Interop.Domino.dll"));
                        break;
                }
                
                Type[] dominoAPIList = DominoAssembly.GetTypes();
                //iterate the Domino assembly contents
                Type NotesSessionType = null;
                string NotesPassword = null;
                //get the NotesSessionClass type
                foreach (Type DominoType in dominoAPIList)
                {
                    // The session type is found by its name in the loaded assembly. If it is
                    // absent, NotesSessionType stays null, CreateInstance throws, and the session is
                    // left unset, so later GetDatabase calls fail inside Convert's catch.
                    if (DominoType.Name == "NotesSessionClass")
                    {
                        NotesSessionType = DominoType;
                        break;
                    }
                }
                //instantiate the session class
                m_LotesNotesSession = (NotesSession)Activator.CreateInstance(NotesSessionType);
                //initialize the session
                m_LotesNotesSession.Initialize(NotesPassword);
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NsfReader class -> loadDominoAssembly() : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> loadDominoAssembly() : " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Craeted Dummy file to avoid empty folder in the Google account
        /// </summary>
        /// <param name="Subject">dummy subject text to distinguish the dummy file</param>
        public void CreateDummyEmlFile(string Subject)
        { 
            // Writes a minimal message with the given subject, a fixed sender, a fixed recipient
            // and a single-space body, always to "dummy.eml" in the startup folder. Errors are
            // logged only, so the caller gets no sign of failure.
            try
            {
                ChilkatEmail2 objChEmail=new ChilkatEmail2Class();
                objChEmail.subject = Subject;
                objChEmail.From = "dummymail@gmail.com";
                objChEmail.AddTo("", "dummymail@google.com");
                //Message to send
                objChEmail.Body = " ";
                objChEmail.SaveEml(System.Windows.Forms.Application.StartupPath + @"\dummy.eml");
            }
            catch (System.Exception Ex)
            {
                m_objLogFile.Error("NsfReader class -> CreateDummyEmlFile() : " + Ex.Message);
                m_objLogFile.Error("NsfReader class -> CreateDummyEmlFile() : " + Ex.StackTrace);
            }
        }
    }
}
