/*
 * Sets an export filter to take every item type and dispatches a conversion to Google Apps from
 * either an NSF or an Outlook source. The choice of path depends on a static option string, not on
 * the arguments. The NSF path uses the public session field _lotesNotesSession, which this class
 * never assigns, so a caller sets it first. Both methods catch every exception and only log it, so
 * callers see no failure.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Domino;

namespace LotusToCloud
{
    class BulkNSFManager
    {
        /// <summary>
        /// Holds the converter from the latest NsfToGoogleApps call; each such call replaces it
        /// with a new one built from that call's filter.
        /// </summary>
        private NsfToEml m_objNsfToEml;
        public NotesViewEntryCollection notesViewCollection = null;
        public NotesSession _lotusNotesServerSession;
        public NotesDatabase _serverDatabase;
        public NotesSession _lotesNotesSession;
        public NotesDatabase _localDatabase;
        public NotesDbDirectory dir;
        public string _lotusCientPassword;
        public string _lotusnotesserverName;
        /// <summary>
        /// Static, so all instances write through this one log4net logger.
        /// </summary>
        public static log4net.ILog m_objLogFile =
            log4net.LogManager.GetLogger("BulkNSFManager class");

        private ArrayList arrMailBox;
        


        #region BulkNSFManager_MemberFunctions
        public BulkNSFManager()
        { 
         arrMailBox = new ArrayList();
        }
        #endregion 

        #region IndividualMethods 
        /// <summary>
        /// Takes object so it fits a thread-start delegate; a null argument or one that is not
        /// ExportFilterOptions ends in an exception that is logged, and the filter is left
        /// unchanged.
        /// </summary>
        public void AssignVaueToFilter(Object threadData)
        {
            try
            {
                ExportFilterOptions objExportFilter = (ExportFilterOptions)threadData;
                objExportFilter.MailSelected = true;
                objExportFilter.CalendarSelected = true;
                objExportFilter.ContactSelected = true;
                objExportFilter.ToDoSelected = true;
                
                // Turns off the deleted and sent options and every date filter, so none of them
                // narrows the export.
                objExportFilter.Email_DeletedItems = false;
                objExportFilter.Email_SentItems = false;
                objExportFilter.EmailDateFilter = false;
                objExportFilter.CalendarDateFilter = false  ;
                objExportFilter.ToDoDateFilter = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkNSFManager class -> AssignVaueToFilter() : " + ex.Message);
                m_objLogFile.Error("BulkNSFManager class -> AssignVaueToFilter() : " + ex.StackTrace);
            }
        }
        #endregion

        public void ConvertToGoogleApps(string p_strSourceNsfPath, string UserName, string Password, string p_strSavePstPath, ExportFilterOptions p_objExportFilter, StatusReport p_objStatusReport, string p_strLotusNotesVer, bool p_bIsUnicode,bool mailCheck, bool contactCheck, bool calendarCheck)
        {
            try
            {
                // An option string matching neither value makes the method return without
                // converting anything.
                if (OptionUsrControls.m_strOptionSelected == "NsfToGoogleApps")
                {
                    m_objNsfToEml = new NsfToEml(p_objExportFilter);
                    m_objNsfToEml.convertNsfToEml(_lotesNotesSession, p_strSourceNsfPath, p_objStatusReport, UserName, Password, mailCheck, contactCheck, calendarCheck);
                }
                else if (OptionUsrControls.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    LotusToCloud.OutlookToGoogleApps objOutlookToGoogleApps;
                    objOutlookToGoogleApps = new OutlookToGoogleApps(p_objExportFilter);
                    objOutlookToGoogleApps.convertPSTToEml(p_strSourceNsfPath, p_objStatusReport, UserName, Password, mailCheck, contactCheck, calendarCheck);
                }

            }
            catch (Exception p_objExce)
            {
                // The exception is not rethrown, so the caller carries on as if the conversion had
                // finished.
                m_objLogFile.Error("BulkNSFManager class -> ConvertToGoogleApps() : " + p_objExce.Message);
                m_objLogFile.Error("BulkNSFManager class -> ConvertToGoogleApps() : " + p_objExce.StackTrace);
            }
        }
    }
}
