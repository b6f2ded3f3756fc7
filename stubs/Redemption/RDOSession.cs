// Stand-in for Outlook Redemption's RDO objects (Interop.Redemption.dll, namespace Redemption).
//
// Outlook and its MAPI cannot be had here, so this assembly takes the place of the Redemption
// COM interop. It has only the types and members that LotusToCloud's OutlookToGoogleApps calls,
// and it reads a personal folders file from a plain XML file of its own instead of a real .pst.
// RDOSessionClass.LogonPstStore(path, format, displayName, password, encryption) reads the whole
// file once and checks the password; after that every object is read-only. A file that is
// missing, is not XML, or is not in the form below, and a wrong password, make LogonPstStore
// throw a COMException, as Redemption does for a damaged or protected file it cannot open.
//
// The .pst stand-in file
// ----------------------
//   <?xml version="1.0" encoding="utf-8"?>
//   <pst name="Personal Folders" password="secret">
//     <folder name="Inbox">
//       <mail>
//         <Subject>Agenda</Subject>
//         <SenderName>Anna Berg</SenderName>
//         <SenderEmailAddress>anna.berg@example.com</SenderEmailAddress>
//         <recipient type="to" name="Eva Lund" address="eva.lund@example.com"/>
//         <ReceivedTime>2024-03-04T09:00:00</ReceivedTime>
//         <Body>Hello</Body>
//         <FlagStatus>marked</FlagStatus>
//         <attachment name="agenda.txt">SGVsbG8K</attachment>
//       </mail>
//       <folder name="Work"> ... </folder>
//     </folder>
//     <folder name="Contacts" type="contact"> <contact> ... </contact> <distlist> ... </distlist> </folder>
//     <folder name="Calendar" type="appointment"> <appointment> ... </appointment> </folder>
//   </pst>
//
// <pst>        The root. name="..." is the store's display name (default "Personal Folders"); it
//              is the first segment of every FolderPath, e.g. "\\Personal Folders\Inbox\Work".
//              password="..." is the file's password; with none (or an empty one) any password
//              opens the file, otherwise LogonPstStore needs exactly this text (case counts).
//              Its children are the top-level <folder>s, under the store's root folder.
// <folder>     A folder, in order: name="..." (required; no '\'), and type="mail" (default),
//              "contact" or "appointment" for RDOFolder.DefaultItemType 0, 2 or 1. It holds
//              items (<mail>, <contact>, <distlist>, <appointment>, in any folder, in order) and
//              subfolders (<folder>). Two folders of one parent may not share a name.
// Items        Each simple property is a child element named after the RDO property it gives,
//              holding its value as text; an element not given reads as "" (text), false,
//              0, or DateTime.MinValue (real Outlook gives 1 Jan 4501 for "no date"). Values:
//                text       kept exactly, white space included
//                date-time  yyyy-MM-dd, yyyy-MM-ddTHH:mm or yyyy-MM-ddTHH:mm:ss (local time)
//                boolean    true / false
//                number     a whole number
//              Every item may have Subject, Body (text), CreationTime (date-time), Sensitivity
//              (normal, personal, private or confidential: 0 to 3), and <attachment name="...">
//              elements holding a file's content in base64 (RDOMail.Attachments, in order).
// <mail>       RDOMail. Also: SenderName, SenderEmailAddress (text), ReceivedTime, SentOn
//              (date-time), FlagStatus (none, complete or marked: 0, 1, 2), ReadReceiptRequested
//              (boolean), and <recipient type="to|cc|bcc" name="..." address="..."/> elements
//              (RDOMail.Recipients, Type 1, 2, 3; name or address may be left out).
// <contact>    RDOContactItem. Also the text properties FirstName, MiddleName, LastName,
//              FullName (default: first, middle and last name joined with spaces), CompanyName,
//              JobTitle, Email1Address, Email2Address, Email3Address, BusinessTelephoneNumber,
//              HomeTelephoneNumber, MobileTelephoneNumber, PagerNumber, BusinessFaxNumber,
//              HomeFaxNumber, OtherTelephoneNumber, PrimaryTelephoneNumber, and for each of
//              Business, Home and Other: <kind>AddressStreet, <kind>AddressCity,
//              <kind>AddressState, <kind>AddressPostalCode, <kind>AddressCountry. As in Outlook,
//              the contact's photo is an attachment named "ContactPicture.jpg"; HasPicture is
//              true when the contact has one.
// <distlist>   RDODistListItem: DLName (text) and
//              <member name="..." address="..."/> elements (RDODistListItem.Members, in order).
// <appointment> RDOAppointmentItem. Also Start (date-time, required), End (date-time; default
//              Start plus 30 minutes, or for an all-day event midnight after Start's day),
//              AllDayEvent, ReminderSet (boolean), ReminderMinutesBeforeStart (number), Location
//              (text), <recipient> elements as in <mail> (the attendees), and at most one
//              <recurrence .../>, which makes IsRecurring true:
//                type      daily, weekly, monthly, monthnth, yearly or yearnth (RecurrenceType
//                          0, 1, 2, 3, 5, 6), required
//                interval  a whole number of days / weeks / months / years, default 1
//                days      weekly and monthnth: day names joined with ',' (e.g. "Monday,Friday")
//                          giving DayOfWeekMask (Sunday 1, Monday 2, ... Saturday 64); default
//                          Start's weekday
//                day       monthly: DayOfMonth, default Start's day of the month
//                instance  monthnth and yearnth: which week, 1 to 4, or 5 for the last one;
//                          default 1
//                start     PatternStartDate (a date), default Start's date
//                until     PatternEndDate (a date). Left out, the pattern has no end and
//                          PatternEndDate is 31 Aug 4500, as in Outlook.
// Size         RDOMail.Size is the UTF-8 length of all the item's text values plus the length of
//              its attachments.
// Any other element or attribute value, a missing required value, or a value that does not
// parse makes the file not a .pst.
using System;
using System.Runtime.InteropServices;

namespace Redemption
{
    /// <summary>A session: opens .pst files.</summary>
    public interface RDOSession
    {
        /// <summary>
        /// Opens the .pst file at Path. Format, DisplayName and Encryption are for creating a new
        /// file in Redemption; here a file is only opened, so they are not used (an empty
        /// DisplayName keeps the name the file gives). Throws a COMException when the file cannot
        /// be read or the password is wrong.
        /// </summary>
        RDOPstStore LogonPstStore(string Path, int Format, string DisplayName, string Password, int Encryption);
        void Logoff();
    }

    /// <summary>An open .pst file.</summary>
    public interface RDOPstStore
    {
        /// <summary>The root of the mail folders (Outlook's "Top of Personal Folders").</summary>
        RDOFolder IPMRootFolder { get; }
    }

    /// <summary>A folder with its subfolders and items.</summary>
    public interface RDOFolder
    {
        string Name { get; }
        /// <summary>"\\" + store name + "\" + the folder names from the top, e.g. "\\Personal Folders\Inbox\Work".</summary>
        string FolderPath { get; }
        /// <summary>0 mail, 1 appointment, 2 contact (Outlook's olMailItem, olAppointmentItem, olContactItem).</summary>
        int DefaultItemType { get; }
        RDOFolders Folders { get; }
        RDOItems Items { get; }
    }

    /// <summary>The subfolders of a folder; Item is 1-based, as in COM.</summary>
    public interface RDOFolders
    {
        int Count { get; }
        RDOFolder Item(int Index);
    }

    /// <summary>The items of a folder; Item is 1-based, as in COM.</summary>
    public interface RDOItems
    {
        int Count { get; }
        /// <summary>An RDOMail; a contact, distribution list or appointment is also an RDOContactItem, RDODistListItem or RDOAppointmentItem.</summary>
        RDOMail Item(int Index);
    }

    /// <summary>A message: a mail, or the common part of any other item.</summary>
    public interface RDOMail
    {
        string Subject { get; }
        string Body { get; }
        string SenderName { get; }
        string SenderEmailAddress { get; }
        RDORecipients Recipients { get; }
        DateTime ReceivedTime { get; }
        DateTime SentOn { get; }
        DateTime CreationTime { get; }
        /// <summary>0 none, 1 complete, 2 marked for follow-up.</summary>
        int FlagStatus { get; }
        bool ReadReceiptRequested { get; }
        /// <summary>0 normal, 1 personal, 2 private, 3 confidential.</summary>
        int Sensitivity { get; }
        int Size { get; }
        RDOAttachments Attachments { get; }
    }

    /// <summary>The recipients of an item; Item is 1-based.</summary>
    public interface RDORecipients
    {
        int Count { get; }
        RDORecipient Item(int Index);
    }

    public interface RDORecipient
    {
        string Name { get; }
        string Address { get; }
        /// <summary>1 To, 2 CC, 3 BCC.</summary>
        int Type { get; }
    }

    /// <summary>The attachments of an item; Item is 1-based.</summary>
    public interface RDOAttachments
    {
        int Count { get; }
        RDOAttachment Item(int Index);
    }

    public interface RDOAttachment
    {
        string FileName { get; }
        /// <summary>Writes the content to the file at Path, replacing it; the folder must exist.</summary>
        void SaveAsFile(string Path);
    }

    public interface RDOContactItem : RDOMail
    {
        string FirstName { get; }
        string MiddleName { get; }
        string LastName { get; }
        string FullName { get; }
        string CompanyName { get; }
        string JobTitle { get; }
        string Email1Address { get; }
        string Email2Address { get; }
        string Email3Address { get; }
        string BusinessTelephoneNumber { get; }
        string HomeTelephoneNumber { get; }
        string MobileTelephoneNumber { get; }
        string PagerNumber { get; }
        string BusinessFaxNumber { get; }
        string HomeFaxNumber { get; }
        string OtherTelephoneNumber { get; }
        string PrimaryTelephoneNumber { get; }
        string BusinessAddressStreet { get; }
        string BusinessAddressCity { get; }
        string BusinessAddressState { get; }
        string BusinessAddressPostalCode { get; }
        string BusinessAddressCountry { get; }
        string HomeAddressStreet { get; }
        string HomeAddressCity { get; }
        string HomeAddressState { get; }
        string HomeAddressPostalCode { get; }
        string HomeAddressCountry { get; }
        string OtherAddressStreet { get; }
        string OtherAddressCity { get; }
        string OtherAddressState { get; }
        string OtherAddressPostalCode { get; }
        string OtherAddressCountry { get; }
        /// <summary>True when an attachment is named "ContactPicture.jpg".</summary>
        bool HasPicture { get; }
    }

    public interface RDODistListItem : RDOMail
    {
        string DLName { get; }
        RDOAddressEntries Members { get; }
    }

    /// <summary>The members of a distribution list; Item is 1-based.</summary>
    public interface RDOAddressEntries
    {
        int Count { get; }
        RDOAddressEntry Item(int Index);
    }

    public interface RDOAddressEntry
    {
        string Name { get; }
        string Address { get; }
    }

    public interface RDOAppointmentItem : RDOMail
    {
        DateTime Start { get; }
        DateTime End { get; }
        bool AllDayEvent { get; }
        string Location { get; }
        bool ReminderSet { get; }
        int ReminderMinutesBeforeStart { get; }
        bool IsRecurring { get; }
        /// <summary>The pattern of a repeating appointment, or null when IsRecurring is false.</summary>
        RDORecurrencePattern GetRecurrencePattern();
    }

    public interface RDORecurrencePattern
    {
        /// <summary>0 daily, 1 weekly, 2 monthly, 3 month-nth, 5 yearly, 6 year-nth.</summary>
        int RecurrenceType { get; }
        int Interval { get; }
        /// <summary>Sunday 1, Monday 2, Tuesday 4, Wednesday 8, Thursday 16, Friday 32, Saturday 64.</summary>
        int DayOfWeekMask { get; }
        int DayOfMonth { get; }
        /// <summary>1 to 4, or 5 for the last week of the month.</summary>
        int Instance { get; }
        DateTime PatternStartDate { get; }
        /// <summary>The last day; 31 Aug 4500 for a pattern without an end, as in Outlook.</summary>
        DateTime PatternEndDate { get; }
    }

    /// <summary>
    /// The session class the program creates. There is no MAPI profile here: only .pst files
    /// given by path can be opened.
    /// </summary>
    public class RDOSessionClass : RDOSession
    {
        // MAPI_E_NOT_FOUND, MAPI_E_CORRUPT_DATA and MAPI_E_LOGON_FAILED.
        private const int MAPI_E_NOT_FOUND = unchecked((int)0x8004010F);
        private const int MAPI_E_CORRUPT_DATA = unchecked((int)0x8004011B);
        private const int MAPI_E_LOGON_FAILED = unchecked((int)0x80040111);

        public RDOSessionClass()
        {
        }

        public RDOPstStore LogonPstStore(string Path, int Format, string DisplayName, string Password, int Encryption)
        {
            if (string.IsNullOrEmpty(Path) || !System.IO.File.Exists(Path))
            {
                throw new COMException("Interop.Redemption stand-in: no .pst file \"" + Path + "\"", MAPI_E_NOT_FOUND);
            }
            PstStore objStore;
            try
            {
                objStore = PstFile.Read(Path, DisplayName);
            }
            catch (Exception Ex)
            {
                throw new COMException("Interop.Redemption stand-in: \"" + Path + "\" is not a .pst file: " + Ex.Message, MAPI_E_CORRUPT_DATA);
            }
            if (!objStore.CheckPassword(Password))
            {
                throw new COMException("Interop.Redemption stand-in: the password of \"" + Path + "\" is not correct", MAPI_E_LOGON_FAILED);
            }
            return objStore;
        }

        public void Logoff()
        {
        }
    }
}
