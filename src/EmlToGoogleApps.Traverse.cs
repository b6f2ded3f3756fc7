using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

using Google.GData.Client;
using Google.GData.Apps.Migration;

namespace LotusToCloud
{
    /// <summary>
    /// The upload of one saved mail: its label, its properties, the counts and the failures.
    /// </summary>
    public partial class EmlToGoogleApps
    {
        #region "Procedures"

        /// <summary>
        /// Uploads one saved .eml into the user's account under the label of its folder. A
        /// default Notes folder keeps its meaning (Inbox, Sent, Drafts and Trash as properties,
        /// JunkMail as a label), a user folder gets its original name with '/' for nesting, an
        /// Outlook folder the name CreateEmptyFolder gives it. A STAR file is starred; a
        /// QUARENOR_EXCLUDEDMAIL file is too big and is kept as unmigrated instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TraverseFolder(string NsfEmlPath, string folderName, DirectoryInfo dirInfo, bool isInbox, string m_strDomainName, MailItemService mailItemService, string NsfEmlName, string p_strAttachmentFolderName, string folderPath, string Subject, int m_MailSize)
        {
            string LabelName = GetOriginalFolderName(folderPath);
            try
            {
                if (NsfEmlName.StartsWith("QUARENOR_EXCLUDEDMAIL"))
                {
                    KeepUnmigratedMail(NsfEmlPath, folderName, Subject, "Mail size exceeds the limit of Google Apps.");
                    return;
                }

                MailItemEntry[] entries = new MailItemEntry[1];
                entries[0] = new MailItemEntry();
                entries[0].Rfc822Msg = new Rfc822MsgElement(File.ReadAllText(NsfEmlPath));
                if (LabelName == null)
                {
                    switch (folderName)
                    {
                        case "Inbox":
                            entries[0].MailItemProperties.Add(MailItemPropertyElement.INBOX);
                            break;
                        case "Sent":
                            entries[0].MailItemProperties.Add(MailItemPropertyElement.SENT);
                            break;
                        case "Drafts":
                            entries[0].MailItemProperties.Add(MailItemPropertyElement.DRAFT);
                            break;
                        case "Trash":
                            entries[0].MailItemProperties.Add(MailItemPropertyElement.TRASH);
                            break;
                        default:
                            LabelName = folderName;
                            break;
                    }
                }
                else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    LabelName = GetOutlookFolderName(LabelName);
                }
                if (LabelName != null)
                {
                    entries[0].Labels.Add(new LabelElement(LabelName.Replace("\\", "/")));
                }
                if (NsfEmlName.StartsWith("STAR"))
                {
                    entries[0].MailItemProperties.Add(MailItemPropertyElement.STARRED);
                }
                entries[0].BatchData = new GDataBatchEntryData();
                entries[0].BatchData.Id = "0";

                Stopwatch objUploadTime = Stopwatch.StartNew();
                mailItemService.Batch(m_strDomainName, NsfUserName, entries);
                objUploadTime.Stop();

                if (string.Equals(BulkMigrationUsrCntrl.m_SpeedLog, "true", StringComparison.OrdinalIgnoreCase))
                {
                    double dSeconds = Math.Max(objUploadTime.Elapsed.TotalSeconds, 0.001);
                    WriteSpeedToCsv(LabelName ?? folderName, Subject, m_MailSize / 1024.0 / dSeconds, m_MailSize);
                }
                File.Delete(NsfEmlPath);
                // The handlers update the status window: one pool thread at a time.
                lock (m_CountLock)
                {
                    m_mailCount++;
                    m_iMailCnt = m_mailCount;
                    if (m_getCountHandler != null)
                    {
                        m_getCountHandler(m_strMailBoxPath, m_iMailCnt.ToString());
                    }
                }
            }
            catch (GDataRequestException ge)
            {
                m_objLogFile.Error("EmlToGoogleApps class -> TraverseFolder() : " + ge.ResponseString);
                m_objLogFile.Error("EmlToGoogleApps class -> TraverseFolder() : " + ge.Message);
                KeepUnmigratedMail(NsfEmlPath, LabelName ?? folderName, Subject, ge.Message);
            }
            catch (Exception ex)
            {
                KeepUnmigratedMail(NsfEmlPath, LabelName ?? folderName, Subject, ex.Message);
                CheckInternetConnection(ex, "EmlToGoogleApps class -> TraverseFolder() : ");
            }
        }

        /// <summary>
        /// Counts a mail that did not go up as an error, writes it to Error.csv with its reason and
        /// moves it into the run's UnmigratedMails folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KeepUnmigratedMail(string NsfEmlPath, string FolderName, string Subject, string reason)
        {
            try
            {
                writeToFile(FolderName, Subject, NsfUserName, NsfEmlPath, reason);
                lock (m_CountLock)
                {
                    m_errorCount++;
                    cntErrorOccured = m_errorCount;
                    ObjectHolder.TotalUnmigratedMails++;
                    if (m_getErrorCountHandler != null)
                    {
                        m_getErrorCountHandler(m_strMailBoxPath, cntErrorOccured.ToString());
                    }
                }
                IsErrorEml = true;
                string strErrorEmlPath = Path.Combine(ObjectHolder.UnmigratedMailFolderPath, Path.GetFileName(NsfEmlPath));
                File.Move(NsfEmlPath, strErrorEmlPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("EmlToGoogleApps class -> KeepUnmigratedMail() : " + ex.Message);
                m_objLogFile.Error("EmlToGoogleApps class -> KeepUnmigratedMail() : " + ex.StackTrace);
            }
        }

        #endregion
    }
}
