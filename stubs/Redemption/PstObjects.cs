// Part of the Outlook Redemption (RDO) stand-in, which reads a plain XML file in place of a .pst
// (see RDOSession.cs for the file format): the read-only objects PstFile.cs builds from it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Redemption
{
    internal class PstStore : RDOPstStore
    {
        private readonly string m_strPassword;
        private readonly PstFolder m_objRoot;

        public PstStore(string p_strPassword, PstFolder p_objRoot)
        {
            m_strPassword = p_strPassword;
            m_objRoot = p_objRoot;
        }

        public RDOFolder IPMRootFolder { get { return m_objRoot; } }

        /// <summary>A file without a password opens with any password.</summary>
        public bool CheckPassword(string p_strPassword)
        {
            if (string.IsNullOrEmpty(m_strPassword))
            {
                return true;
            }
            return string.Equals(m_strPassword, p_strPassword, StringComparison.Ordinal);
        }
    }

    internal class PstFolder : RDOFolder, RDOFolders, RDOItems
    {
        private readonly string m_strName;
        private readonly string m_strFolderPath;
        private readonly int m_iDefaultItemType;
        private readonly List<PstFolder> m_lstFolders = new List<PstFolder>();
        private readonly List<PstMail> m_lstItems = new List<PstMail>();

        public PstFolder(string p_strName, string p_strFolderPath, int p_iDefaultItemType)
        {
            m_strName = p_strName;
            m_strFolderPath = p_strFolderPath;
            m_iDefaultItemType = p_iDefaultItemType;
        }

        internal List<PstFolder> FolderList { get { return m_lstFolders; } }
        internal List<PstMail> ItemList { get { return m_lstItems; } }

        public string Name { get { return m_strName; } }
        public string FolderPath { get { return m_strFolderPath; } }
        public int DefaultItemType { get { return m_iDefaultItemType; } }
        public RDOFolders Folders { get { return this; } }
        public RDOItems Items { get { return this; } }

        int RDOFolders.Count { get { return m_lstFolders.Count; } }
        RDOFolder RDOFolders.Item(int Index) { return PstList.At(m_lstFolders, Index); }
        int RDOItems.Count { get { return m_lstItems.Count; } }
        RDOMail RDOItems.Item(int Index) { return PstList.At(m_lstItems, Index); }
    }

    internal static class PstList
    {
        /// <summary>The element at a 1-based index, as COM collections count.</summary>
        public static T At<T>(List<T> p_lstItems, int p_iIndex)
        {
            if (p_iIndex < 1 || p_iIndex > p_lstItems.Count)
            {
                throw new IndexOutOfRangeException("Interop.Redemption stand-in: no item " + p_iIndex + " of " + p_lstItems.Count);
            }
            return p_lstItems[p_iIndex - 1];
        }
    }

    /// <summary>A mail; the base of the other item kinds. Its simple properties are text fields.</summary>
    internal class PstMail : RDOMail, RDORecipients, RDOAttachments
    {
        protected readonly Dictionary<string, string> m_Fields;
        private readonly List<PstRecipient> m_lstRecipients;
        private readonly List<PstAttachment> m_lstAttachments;
        private readonly int m_iSize;

        public PstMail(Dictionary<string, string> p_Fields, List<PstRecipient> p_lstRecipients, List<PstAttachment> p_lstAttachments, int p_iSize)
        {
            m_Fields = p_Fields;
            m_lstRecipients = p_lstRecipients;
            m_lstAttachments = p_lstAttachments;
            m_iSize = p_iSize;
        }

        protected string Text(string p_strName)
        {
            string value;
            return m_Fields.TryGetValue(p_strName, out value) ? value : "";
        }

        protected DateTime Date(string p_strName)
        {
            string value;
            return m_Fields.TryGetValue(p_strName, out value) ? PstFile.ParseDate(value) : DateTime.MinValue;
        }

        protected bool Flag(string p_strName)
        {
            string value;
            return m_Fields.TryGetValue(p_strName, out value) && PstFile.ParseBool(value);
        }

        protected int Number(string p_strName)
        {
            string value;
            return m_Fields.TryGetValue(p_strName, out value) ? PstFile.ParseInt(value) : 0;
        }

        public string Subject { get { return Text("Subject"); } }
        public string Body { get { return Text("Body"); } }
        public string SenderName { get { return Text("SenderName"); } }
        public string SenderEmailAddress { get { return Text("SenderEmailAddress"); } }
        public RDORecipients Recipients { get { return this; } }
        public DateTime ReceivedTime { get { return Date("ReceivedTime"); } }
        public DateTime SentOn { get { return Date("SentOn"); } }
        public DateTime CreationTime { get { return Date("CreationTime"); } }
        public int FlagStatus { get { return PstFile.FlagStatusValue(Text("FlagStatus")); } }
        public bool ReadReceiptRequested { get { return Flag("ReadReceiptRequested"); } }
        public int Sensitivity { get { return PstFile.SensitivityValue(Text("Sensitivity")); } }
        public int Size { get { return m_iSize; } }
        public RDOAttachments Attachments { get { return this; } }

        int RDORecipients.Count { get { return m_lstRecipients.Count; } }
        RDORecipient RDORecipients.Item(int Index) { return PstList.At(m_lstRecipients, Index); }
        int RDOAttachments.Count { get { return m_lstAttachments.Count; } }
        RDOAttachment RDOAttachments.Item(int Index) { return PstList.At(m_lstAttachments, Index); }

        internal bool HasAttachmentNamed(string p_strFileName)
        {
            foreach (PstAttachment objAttachment in m_lstAttachments)
            {
                if (string.Equals(objAttachment.FileName, p_strFileName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }

    internal class PstContact : PstMail, RDOContactItem
    {
        public PstContact(Dictionary<string, string> p_Fields, List<PstRecipient> p_lstRecipients, List<PstAttachment> p_lstAttachments, int p_iSize)
            : base(p_Fields, p_lstRecipients, p_lstAttachments, p_iSize)
        {
        }

        public string FirstName { get { return Text("FirstName"); } }
        public string MiddleName { get { return Text("MiddleName"); } }
        public string LastName { get { return Text("LastName"); } }

        public string FullName
        {
            get
            {
                if (m_Fields.ContainsKey("FullName"))
                {
                    return Text("FullName");
                }
                string strName = "";
                foreach (string strPart in new string[] { FirstName, MiddleName, LastName })
                {
                    if (strPart.Length > 0)
                    {
                        strName = strName.Length > 0 ? strName + " " + strPart : strPart;
                    }
                }
                return strName;
            }
        }

        public string CompanyName { get { return Text("CompanyName"); } }
        public string JobTitle { get { return Text("JobTitle"); } }
        public string Email1Address { get { return Text("Email1Address"); } }
        public string Email2Address { get { return Text("Email2Address"); } }
        public string Email3Address { get { return Text("Email3Address"); } }
        public string BusinessTelephoneNumber { get { return Text("BusinessTelephoneNumber"); } }
        public string HomeTelephoneNumber { get { return Text("HomeTelephoneNumber"); } }
        public string MobileTelephoneNumber { get { return Text("MobileTelephoneNumber"); } }
        public string PagerNumber { get { return Text("PagerNumber"); } }
        public string BusinessFaxNumber { get { return Text("BusinessFaxNumber"); } }
        public string HomeFaxNumber { get { return Text("HomeFaxNumber"); } }
        public string OtherTelephoneNumber { get { return Text("OtherTelephoneNumber"); } }
        public string PrimaryTelephoneNumber { get { return Text("PrimaryTelephoneNumber"); } }
        public string BusinessAddressStreet { get { return Text("BusinessAddressStreet"); } }
        public string BusinessAddressCity { get { return Text("BusinessAddressCity"); } }
        public string BusinessAddressState { get { return Text("BusinessAddressState"); } }
        public string BusinessAddressPostalCode { get { return Text("BusinessAddressPostalCode"); } }
        public string BusinessAddressCountry { get { return Text("BusinessAddressCountry"); } }
        public string HomeAddressStreet { get { return Text("HomeAddressStreet"); } }
        public string HomeAddressCity { get { return Text("HomeAddressCity"); } }
        public string HomeAddressState { get { return Text("HomeAddressState"); } }
        public string HomeAddressPostalCode { get { return Text("HomeAddressPostalCode"); } }
        public string HomeAddressCountry { get { return Text("HomeAddressCountry"); } }
        public string OtherAddressStreet { get { return Text("OtherAddressStreet"); } }
        public string OtherAddressCity { get { return Text("OtherAddressCity"); } }
        public string OtherAddressState { get { return Text("OtherAddressState"); } }
        public string OtherAddressPostalCode { get { return Text("OtherAddressPostalCode"); } }
        public string OtherAddressCountry { get { return Text("OtherAddressCountry"); } }
        public bool HasPicture { get { return HasAttachmentNamed("ContactPicture.jpg"); } }
    }

    internal class PstDistList : PstMail, RDODistListItem, RDOAddressEntries
    {
        private readonly List<PstRecipient> m_lstMembers;

        public PstDistList(Dictionary<string, string> p_Fields, List<PstRecipient> p_lstMembers, List<PstAttachment> p_lstAttachments, int p_iSize)
            : base(p_Fields, new List<PstRecipient>(), p_lstAttachments, p_iSize)
        {
            m_lstMembers = p_lstMembers;
        }

        public string DLName { get { return Text("DLName"); } }
        public RDOAddressEntries Members { get { return this; } }

        int RDOAddressEntries.Count { get { return m_lstMembers.Count; } }
        RDOAddressEntry RDOAddressEntries.Item(int Index) { return PstList.At(m_lstMembers, Index); }
    }

    internal class PstAppointment : PstMail, RDOAppointmentItem
    {
        private readonly PstRecurrence m_objRecurrence;

        public PstAppointment(Dictionary<string, string> p_Fields, List<PstRecipient> p_lstRecipients, List<PstAttachment> p_lstAttachments, int p_iSize, PstRecurrence p_objRecurrence)
            : base(p_Fields, p_lstRecipients, p_lstAttachments, p_iSize)
        {
            m_objRecurrence = p_objRecurrence;
        }

        public DateTime Start { get { return Date("Start"); } }

        public DateTime End
        {
            get
            {
                if (m_Fields.ContainsKey("End"))
                {
                    return Date("End");
                }
                return AllDayEvent ? Start.Date.AddDays(1) : Start.AddMinutes(30);
            }
        }

        public bool AllDayEvent { get { return Flag("AllDayEvent"); } }
        public string Location { get { return Text("Location"); } }
        public bool ReminderSet { get { return Flag("ReminderSet"); } }
        public int ReminderMinutesBeforeStart { get { return Number("ReminderMinutesBeforeStart"); } }
        public bool IsRecurring { get { return m_objRecurrence != null; } }

        public RDORecurrencePattern GetRecurrencePattern()
        {
            return m_objRecurrence;
        }
    }

    /// <summary>A recipient of a mail or appointment, or a member of a distribution list.</summary>
    internal class PstRecipient : RDORecipient, RDOAddressEntry
    {
        private readonly string m_strName;
        private readonly string m_strAddress;
        private readonly int m_iType;

        public PstRecipient(string p_strName, string p_strAddress, int p_iType)
        {
            m_strName = p_strName;
            m_strAddress = p_strAddress;
            m_iType = p_iType;
        }

        public string Name { get { return m_strName; } }
        public string Address { get { return m_strAddress; } }
        public int Type { get { return m_iType; } }
    }

    internal class PstAttachment : RDOAttachment
    {
        private readonly string m_strFileName;
        private readonly byte[] m_arrContent;

        public PstAttachment(string p_strFileName, byte[] p_arrContent)
        {
            m_strFileName = p_strFileName;
            m_arrContent = p_arrContent;
        }

        public string FileName { get { return m_strFileName; } }
        internal int Length { get { return m_arrContent.Length; } }

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, m_arrContent);
        }
    }

    internal class PstRecurrence : RDORecurrencePattern
    {
        private readonly int m_iRecurrenceType;
        private readonly int m_iInterval;
        private readonly int m_iDayOfWeekMask;
        private readonly int m_iDayOfMonth;
        private readonly int m_iInstance;
        private readonly DateTime m_dtPatternStartDate;
        private readonly DateTime m_dtPatternEndDate;

        public PstRecurrence(int p_iRecurrenceType, int p_iInterval, int p_iDayOfWeekMask, int p_iDayOfMonth, int p_iInstance, DateTime p_dtPatternStartDate, DateTime p_dtPatternEndDate)
        {
            m_iRecurrenceType = p_iRecurrenceType;
            m_iInterval = p_iInterval;
            m_iDayOfWeekMask = p_iDayOfWeekMask;
            m_iDayOfMonth = p_iDayOfMonth;
            m_iInstance = p_iInstance;
            m_dtPatternStartDate = p_dtPatternStartDate;
            m_dtPatternEndDate = p_dtPatternEndDate;
        }

        public int RecurrenceType { get { return m_iRecurrenceType; } }
        public int Interval { get { return m_iInterval; } }
        public int DayOfWeekMask { get { return m_iDayOfWeekMask; } }
        public int DayOfMonth { get { return m_iDayOfMonth; } }
        public int Instance { get { return m_iInstance; } }
        public DateTime PatternStartDate { get { return m_dtPatternStartDate; } }
        public DateTime PatternEndDate { get { return m_dtPatternEndDate; } }
    }
}
