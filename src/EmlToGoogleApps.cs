/*
 * Uploads mail exported from an NSF (or Outlook) mailbox as EML files to a Google Apps account
 * through the GData migration MailItemService. ProcessNsfMailMigration must run first: it stores
 * the user, password, mailbox path, folder dictionary and service in fields that TraverseFolder
 * and the other helpers read later. CreateEmptyFolder makes a label exist by uploading a dummy
 * message carrying it, and GetOutlookFolderName maps Outlook top-level folders onto the target
 * names. The CSV helpers append per-mail speed rows and failure rows beside the executable.
 * CheckInternetConnection either warns about connectivity, closes the main form, or logs the
 * exception.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Configuration;
using System.Runtime.CompilerServices;

using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using Google.GData.Apps;
using Google.GData.Client.ResumableUpload;
using Google.GData.Apps.Groups;

using Google.GData.Extensions.Apps.Email;
using Google.GData.Apps.Migration;
using Google.GData.Extensions.Apps;
using Google.GData.Calendar;
using Google.GData.Groups;

using PrinoVex.Gadgets;
using System.Windows.Forms;

using log4net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Microsoft.Win32;

using Google.GData.Extensions.Migration;

namespace LotusToCloud
{
    /// <summary>
    /// Class to write eml file to google apps account
    /// </summary>
    public partial class EmlToGoogleApps
    {
        #region "Variable Declaration"

        public static ILog m_objLogFile = LogManager.GetLogger("EmlToGoogleApps class");
        /// <summary>
        /// Mail count that ProcessNsfMailMigration returns after TraverseFolder finishes, including
        /// when the traversal throws.
        /// </summary>
        private int m_iMailCnt;
        private string NsfUserName = null;
        string userEmail = null;
        string Password = null;
        /// <summary>
        /// Mailbox path set by ProcessNsfMailMigration; writeToFile writes it into every Error.csv
        /// row.
        /// </summary>
        string m_strMailBoxPath;
        private MailItemService mailItemService;
        private string ErrorEmlPath = null;
        private bool IsErrorEml = false;
        int cntErrorOccured;

        /// <summary>
        /// GetOriginalFolderName searches the values and returns the matching key.
        /// </summary>
        public Dictionary<string, string> FolderDictionary;

        public delegate void OnGetCount(string nsfFileName, string count);
        public delegate void OnGetErrorCount(string nsfFileName, string count);

        private int m_mailCount = 0;
        public int m_errorCount = 0;
        private object m_CountLock = new object();
        TimeSpanSecondsConverter m_TSSecondConvertor;
        public static long m_DecrementedCount;

        private OnGetCount m_getCountHandler;//Handler for GetCount
        private OnGetErrorCount m_getErrorCountHandler;//Handler for GetErrorCount

        /// <summary>
        /// Define an event for GetCount
        /// </summary>
        public event OnGetCount GetCountEvent
        {
            // Synchronized on an instance accessor locks this object, so concurrent subscribers
            // cannot lose each other's handlers while the delegate is combined.
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                m_getCountHandler += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                m_getCountHandler -= value;
            }
        }

        /// <summary>
        /// Define an event for GetErrorCount
        /// </summary>
        public event OnGetErrorCount GetErrorCountEvent
        {
            // Same locking as GetCountEvent, on the same instance lock.
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                m_getErrorCountHandler += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                m_getErrorCountHandler -= value;
            }
        }

        #endregion

        #region "Procedures"

        /// <summary>
        /// Procedure to process the nsf migration data using optionSelection to the google apps directly
        /// </summary>
        /// <param name="NsfEmlPath"></param>
        /// <param name="UserName"></param>
        /// <param name="p_password"></param>
        /// <param name="obj_MailItemService"></param>
        /// <param name="m_FolderDictionary"></param>
        /// <param name="folderPath"></param>
        /// <param name="mailBoxPath"></param>
        /// <param name="Subject"></param>
        /// <param name="m_MailSize"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ProcessNsfMailMigration(string NsfEmlPath, string UserName, string p_password, MailItemService obj_MailItemService, Dictionary<string, string> m_FolderDictionary, string folderPath, string mailBoxPath, string Subject, int m_MailSize)
        {
            int iMailCnt;
            try
            {
                // These fields are per-run state. A second call on the same instance overwrites
                // them, so one instance serves one mailbox at a time.
                FolderDictionary = m_FolderDictionary;
                NsfUserName = UserName;
                userEmail = (UserName + "@" + ObjectHolder.DomainName).Trim();
                Password = p_password;
                m_strMailBoxPath = mailBoxPath;


                string m_strDomainName = ObjectHolder.DomainName.Trim();
                string NsfEmlName = System.IO.Path.GetFileNameWithoutExtension(NsfEmlPath);
                ObjectHolder.CurrentNsfName = NsfEmlName;
                // Only the text before the first underscore is kept. For example,
                // "C:\\out\\jdoe_1.eml" gives NsfEmlName "jdoe_1" and attachment folder
                // "jdoe_Attach"; a name without an underscore keeps its whole name.
                string p_strAttachmentFolderName = NsfEmlName.Split('_')[0] + "_Attach";
                mailItemService = obj_MailItemService;
                bool isInbox = true;
                DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
                string folderName = dirInfo.Name;
                // The traversal starts at folderPath with isInbox true, and the last folder
                // segment serves as the starting folder name.
                TraverseFolder(NsfEmlPath, folderName, dirInfo, isInbox, m_strDomainName, mailItemService, NsfEmlName, p_strAttachmentFolderName, folderPath, Subject, m_MailSize);

                iMailCnt = m_iMailCnt;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("EmlToGoogleApps class -> ProcessNsfMailMigration() : " + ex.Message);
                m_objLogFile.Error("EmlToGoogleApps class -> ProcessNsfMailMigration() : " + ex.StackTrace);
                // The count reached before the failure is still returned, so callers see partial
                // progress, not an error value.
                iMailCnt = m_iMailCnt;
            }
            return iMailCnt;
        }

        /// <summary>
        /// Procedure to write the mail migration speed information to csv file
        /// </summary>
        /// <param name="m_FolderName"></param>
        /// <param name="m_MailSubject"></param>
        /// <param name="m_Kbps"></param>
        /// <param name="m_MailSize"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSpeedToCsv(string m_FolderName, string m_MailSubject, double m_Kbps, int m_MailSize)
        {
            StreamWriter sw = null;
            string logPath = Application.StartupPath;
            // The file is opened fresh for every row and closed straight after, so each call
            // appends exactly one line.
            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }
            logPath = logPath + "\\Speed.csv";

            // The header is written only when the file is being created; later calls open it in
            // append mode.
            if (!File.Exists(logPath))
            {
                sw = new StreamWriter(logPath);
                sw.WriteLine("Folder Name,Subject,KiloBytes/Sec,Mail Size(Bytes)");
            }
            else
            {
                sw = new StreamWriter(logPath, true);
            }
            // Folder, subject and speed go through CSVReport.ToCsvField; the byte size is written
            // raw because it is an integer.
            sw.WriteLine(CSVReport.ToCsvField(m_FolderName) + "," + CSVReport.ToCsvField(m_MailSubject) + "," + CSVReport.ToCsvField(m_Kbps.ToString()) + "," + m_MailSize);
            sw.Close();
        }

        /// <summary>
        /// Procedure to write the failed migration mails with details to csv file
        /// </summary>
        /// <param name="FolderName"></param>
        /// <param name="Subject"></param>
        /// <param name="UserName"></param>
        /// <param name="DestFilePath"></param>
        /// <param name="reason"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void writeToFile(string FolderName, string Subject, string UserName, string DestFilePath, string reason)
        {
            try
            {
                TextWriter tw = null;
                string m_Path = null;
                // Length is read before anything is written, so if DestFilePath does not exist the
                // exception lands in the empty catch and no row is written.
                FileInfo fi = new FileInfo(DestFilePath);
                long sizeInBytes = fi.Length;

                // Rows go to Error.csv inside the folder named by the LogFolderName setting under
                // the startup directory, and the folder is created on first use.
                m_Path = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["LogFolderName"];

                if (!Directory.Exists(m_Path))
                {
                    Directory.CreateDirectory(m_Path);
                }

                m_Path = m_Path + "\\Error.csv";

                // As in WriteSpeedToCsv, the header is added only when the file is new.
                if (!File.Exists(m_Path))
                {
                    tw = new StreamWriter(m_Path);
                    tw.WriteLine("UserName,Mailbox Path,DateTime,Folder,Subject,File Size,Reason");
                }
                else
                {
                    tw = new StreamWriter(m_Path, true);
                }

                // Column order must match the header: user, mailbox path, local timestamp, folder,
                // subject, size in bytes, reason.
                tw.WriteLine(CSVReport.ToCsvField(UserName) + "," + CSVReport.ToCsvField(m_strMailBoxPath) + "," + DateTime.Now.ToString()
                      + "," + CSVReport.ToCsvField(FolderName) + "," + CSVReport.ToCsvField(Subject) + "," + sizeInBytes.ToString() + "," + CSVReport.ToCsvField(reason));
                tw.Flush();
                tw.Close();
            }
            catch
            { }
        }

        /// <summary>
        /// Procedure to create empty folder within the user account
        /// </summary>
        /// <param name="FolderName"></param>
        /// <param name="IsParent"></param>
        /// <param name="domain"></param>
        /// <param name="mailItemService"></param>
        /// <param name="UserName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateEmptyFolder(string FolderName, bool IsParent, string domain, MailItemService mailItemService, string UserName)
        {
            string originFolderName = FolderName;
            string[] tmp;
            tmp = originFolderName.Split('\\');

            // Nothing is uploaded only when the name is one of the five built-in names and
            // IsParent is true. A built-in name with IsParent false, or any other name, gets a
            // dummy message. For example, ("Inbox", true) returns true without a call, while
            // ("Inbox", false) creates the Inbox label.
            if (!((FolderName == "Inbox") || (FolderName == "Drafts") || (FolderName == "Sent") || (FolderName == "Trash") || (FolderName == "JunkMail")) || !IsParent)
            {
                try
                {
                    MailItemEntry[] entries = new MailItemEntry[1];

                    // The dummy message is written to dummy.eml in the startup directory and read
                    // straight back, so the file name here must match the one the reader creates.
                    ObjectHolder.obj_NsfReader.CreateDummyEmlFile("Dummy Mail of : " + FolderName + "  Folder");

                    string filePath = (Application.StartupPath + "\\dummy.eml").Trim();
                    string rfc822 = System.IO.File.ReadAllText(filePath);
                    entries[0] = new MailItemEntry();
                    entries[0].Rfc822Msg = new Rfc822MsgElement(rfc822);

                    // The reserved-name check above used the raw name; the Outlook mapping applies
                    // only to the label that gets sent.
                    if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                    {
                        FolderName = GetOutlookFolderName(FolderName);
                    }

                    // The draft property is set only for a top-level Drafts folder, so a nested
                    // Drafts keeps just its label.
                    if (FolderName == "Drafts")
                    {
                        if (IsParent)
                        {
                            entries[0].MailItemProperties.Add(MailItemPropertyElement.DRAFT);
                        }
                    }
                    // Backslash-separated paths become slash-separated label names, e.g.
                    // "Projects\\Alpha" becomes "Projects/Alpha".
                    FolderName = FolderName.Replace("\\", "/");
                    entries[0].Labels.Add(new LabelElement(FolderName));
                    entries[0].BatchData = new GDataBatchEntryData();
                    // The batch holds a single entry, so a fixed batch id is enough to tell it
                    // apart.
                    entries[0].BatchData.Id = "0";
                    mailItemService.Batch(domain, UserName, entries);
                    // IsParent turns false only after Batch returns. If any step throws, the
                    // caller gets back the value it passed in.
                    IsParent = false;
                    if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "dummy.eml")))
                    {
                        System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, "dummy.eml"));
                    }
                }
                catch (GDataRequestException ge)
                {
                    m_objLogFile.Error("EmlToGoogleApps class -> filepaths.Length  : " + ge.ResponseString);
                    m_objLogFile.Error("EmlToGoogleApps class -> filepaths.Length  : " + ge.Message);
                    m_objLogFile.Error("EmlToGoogleApps class -> filepaths.Length  : " + ge.StackTrace);
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("EmlToGoogleApps class -> filepaths.Length  : " + ex.Message);
                    m_objLogFile.Error("EmlToGoogleApps class -> filepaths.Length  : " + ex.StackTrace);
                }
            }

            return IsParent;

        }

        /// <summary>
        /// Maps an Outlook folder path to the label it gets in Google Apps (see CreateEmptyFolder).
        /// </summary>
        /// <param name="FolderName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetOutlookFolderName(string FolderName)
        {
            // The leading separators are trimmed, the first remaining segment is dropped, and the
            // separators are trimmed again. For example, "\\Personal Folders\\Sent Items\\Archive"
            // becomes "Sent Items\\Archive". A path with no backslash, such as "Inbox", is kept
            // whole.
            FolderName = FolderName.TrimStart(new char[] { '\\' });
            FolderName = FolderName.TrimStart(new char[] { '\\' });
            if (FolderName.Contains("\\"))
            {
                FolderName = FolderName.Substring(FolderName.IndexOf('\\'));
            }
            FolderName = FolderName.TrimStart('\\');
            // Only the first segment can be renamed. The test is case-insensitive, so "inbox" and
            // "INBOX" both match.
            string[] arrFolderNames = FolderName.Split('\\');
            string DestFolderName = "";
            if (arrFolderNames[0].ToUpper() == "INBOX" || arrFolderNames[0].ToUpper() == "DRAFTS" || arrFolderNames[0].ToUpper() == "DELETED ITEMS" || arrFolderNames[0].ToUpper() == "SENT ITEMS")
            {
                switch (arrFolderNames[0].ToUpper())
                {
                    case "INBOX":
                        arrFolderNames[0] = MessageClass.InboxFolderName;
                        break;
                    case "DRAFTS":
                        arrFolderNames[0] = MessageClass.DraftFolderName;
                        break;
                    case "DELETED ITEMS":
                        arrFolderNames[0] = MessageClass.DeletedItemFolderName;
                        break;
                    case "SENT ITEMS":
                        arrFolderNames[0] = MessageClass.SentItemFolderName;
                        break;
                    default:
                        break;
                }
                // Segments are re-joined with backslashes and empty ones are skipped, so doubled
                // separators collapse. For example, "Sent Items\\Archive" becomes
                // SentItemFolderName + "\\Archive".
                foreach (string folder in arrFolderNames)
                {
                    if (folder != "")
                    {
                        if (DestFolderName == "")
                        {
                            DestFolderName = folder;
                        }
                        else
                        {
                            DestFolderName = DestFolderName + "\\" + folder;
                        }
                    }
                }
                FolderName = DestFolderName;
            }
            // When the top segment is not one of the four names, the path is returned with only
            // its first segment removed.
            return FolderName;
        }

        /// <summary>
        /// Check folder has special character
        /// </summary>
        /// <param name="FolderName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ContainsSpecialCharacter(string FolderName)
        {
            try
            {
                char[] PathCharacters = Path.GetInvalidPathChars();
                char[] FileNameCharacters = Path.GetInvalidFileNameChars();
                // Any character invalid in a path is enough to return true.
                foreach (char ch in PathCharacters)
                {
                    if (FolderName.Contains(ch.ToString()))
                    {
                        return true;
                    }
                }
                // Characters invalid in a file name count too, except backslash, which is allowed
                // here as the folder separator.
                foreach (char ch in FileNameCharacters)
                {
                    if (FolderName.Contains(ch.ToString()) && ch.ToString() != "\\")
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("EmlToGoogleApps class -> ContainsSpecialCharacter() : " + ex.Message);
                m_objLogFile.Error("EmlToGoogleApps class -> ContainsSpecialCharacter() : " + ex.StackTrace);
                // Failures, such as a null name, are logged and reported as no special character.
                return false;
            }

        }

        /// <summary>
        /// Get the original folder name like if CON need to create folder we can't create the folder with name CON
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetOriginalFolderName(string folderPath)
        {
            try
            {
                string FolderName = null;
                // A null dictionary, or no match, returns null.
                if (FolderDictionary != null)
                {
                    foreach (KeyValuePair<string, string> pair in FolderDictionary)
                    {
                        // The match ignores case on both sides but trims only the stored value.
                        // The first matching pair in enumeration order wins, so a duplicate value
                        // returns whichever key comes first.
                        if (pair.Value.ToUpper().Trim() == folderPath.ToUpper())
                        {
                            FolderName = pair.Key;
                            break;
                        }

                    }
                }
                return FolderName;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("EmlToGoogleApps class -> GetOriginalFolderName() : " + ex.Message);
                m_objLogFile.Error("EmlToGoogleApps class -> GetOriginalFolderName() : " + ex.StackTrace);
                return null;
            }

        }

        /// <summary>
        /// Procedure to check internet connection while some the exception occurs
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="InfoString"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckInternetConnection(Exception ex, string InfoString)
        {
            // The three message checks run first and only show an alert, so these exceptions never
            // close the main form or reach the log below.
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

            if (ex.Message.Contains("Unable to write data to the transport connection"))
            {
                Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, "Please check your internet connection . ", Choice.OK, IconType.ERROR);
                return;
            }
           

            // Each ExceptionClass check that returns false flags the main form and closes it, and
            // later checks are skipped.
            if (!ExceptionClass.CheckRemoteNameException(ex))
            {
                ObjectHolder.obj_MainForm.m_bIsExeption = true;
                ObjectHolder.obj_MainForm.Close();
                return;
            }

            if (!ExceptionClass.CheckRemoteServerException(ex))
            {
                ObjectHolder.obj_MainForm.m_bIsExeption = true;
                ObjectHolder.obj_MainForm.Close();
                return;
            }

            if (!ExceptionClass.CheckUnableToWriteException(ex))
            {
                ObjectHolder.obj_MainForm.m_bIsExeption = true;
                ObjectHolder.obj_MainForm.Close();
                return;
            }
            // The exception is logged only when all three ExceptionClass checks return true.
            m_objLogFile.Error(InfoString + ex.Message);
            m_objLogFile.Error(InfoString + ex.StackTrace);

        }

        #endregion
    }
}
