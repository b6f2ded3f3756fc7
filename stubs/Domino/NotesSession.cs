// Stand-in for Lotus Notes' COM API (Interop.Domino.dll, namespace Domino).
//
// Lotus Notes cannot be installed here, so this assembly takes the place of the COM interop.
// It has only the types and members that LotusToCloud calls, and it reads a mail database from a
// plain XML file of its own instead of a real .nsf file. GetDatabase("", path, false) parses the
// whole file once; after that every object is read-only, so documents may be read from several
// threads at once (NSFReader reads them on pool threads). A file that is missing, is not XML, or
// is not in the form below opens as null, which is what the program sees for an encrypted or
// damaged database; the reason is written to standard error.
//
// The database file
// -----------------
//   <?xml version="1.0" encoding="utf-8"?>
//   <notesdatabase>
//     <document id="8F6" created="2024-03-04T08:55:00">
//       <item name="Form"><text>Memo</text></item>
//       <item name="SendTo"><text>Carl Diaz/Acme</text><text>Anna Berg/Acme</text></item>
//       <item name="DeliveredDate"><datetime>2024-03-04T09:00:00</datetime></item>
//       <item name="$AlarmOffset"><number>-15</number></item>
//       <item name="$FILE"><text>agenda.txt</text></item>
//       <attachment name="agenda.txt">SGVsbG8K</attachment>
//     </document>
//     <view name="($Inbox)" folder="true">
//       <doc id="8F6"/>
//     </view>
//   </notesdatabase>
//
// <document>   One note. Attributes:
//                id        required, unique: the NoteID (hex, as Notes writes it, e.g. "8F6").
//                created   optional date-time: NotesDocument.Created. Default: the time the file
//                          was last written.
//                deleted, encrypted, savemessageonsend
//                          optional "true"/"false" (default false): IsDeleted, IsEncrypted,
//                          SaveMessageOnSend.
//                size      optional whole number: NotesDocument.Size in bytes. Default: the sum
//                          of the item names, the values (UTF-8 text, 8 bytes per number or
//                          date-time) and the attachment contents.
// <item>       One item of the document, in order; name="..." is required. Names are matched
//              without regard to case, as Notes does. An item holds one or more values:
//                <text>...</text>          a string (kept exactly, white space included)
//                <number>...</number>      a double, written with '.' (e.g. 4, -15, 2.5)
//                <datetime>...</datetime>  a DateTime: yyyy-MM-dd, yyyy-MM-ddTHH:mm or
//                                          yyyy-MM-ddTHH:mm:ss (local wall-clock time)
//              An item with no value gives { "" }. GetItemValue of an item the document lacks
//              also gives { "" }, as Notes does. Several items may share a name (e.g. one $FILE
//              item per attachment); GetItemValue reads the first, Items lists them all.
// <attachment> A file attached to the document: name="..." and its content in base64. The
//              program finds attachments through the values of the document's $FILE items, so
//              name each attachment in a $FILE item.
// <view>       A view or folder, in the order Views lists them: name="..." (e.g. "($Inbox)",
//              "($Sent)", "($Drafts)", "($Trash)", "($JunkMail)", "($People)" or "($Contacts)",
//              "Groups", "($Meetings)", or a user folder such as "Projects\2024"), and
//              folder="true" for a folder (default false). Its <doc id="..."/> children name its
//              documents in order; a document may stand in several views, at most once in each.
// Documents and views may come in any order. Any other element, a missing or repeated id, a
// <doc> naming no document, or a value that does not parse makes the file not a database.
using System;

namespace Domino
{
    /// <summary>A Notes session: opens databases.</summary>
    public interface NotesSession
    {
        void Initialize(string Password);
        NotesDatabase GetDatabase(string Server, string DbFile, bool CreateOnFail);
    }

    /// <summary>An open database: its views and its documents by NoteID.</summary>
    public interface NotesDatabase
    {
        /// <summary>Every view and folder, as an object[] of NotesView.</summary>
        object Views { get; }
        NotesView GetView(string Name);
        NotesDocument GetDocumentByID(string NoteID);
    }

    /// <summary>A view or folder, walked document by document.</summary>
    public interface NotesView
    {
        string Name { get; }
        bool IsFolder { get; }
        NotesViewEntryCollection AllEntries { get; }
        NotesDocument GetFirstDocument();
        NotesDocument GetNextDocument(NotesDocument Document);
    }

    /// <summary>The entries of a view; only their number is used.</summary>
    public interface NotesViewEntryCollection
    {
        int Count { get; }
    }

    /// <summary>One note with its items and attachments.</summary>
    public interface NotesDocument
    {
        string NoteID { get; }
        bool IsDeleted { get; }
        bool SaveMessageOnSend { get; }
        bool IsEncrypted { get; }
        int Size { get; }
        /// <summary>The creation time, a DateTime.</summary>
        object Created { get; }
        /// <summary>The items, as an object[] of NotesItem.</summary>
        object Items { get; }
        /// <summary>The values of the first item with this name, as an object[].</summary>
        object GetItemValue(string ItemName);
        /// <summary>The attachment with this file name, or null.</summary>
        NotesEmbeddedObject GetAttachment(string FileName);
    }

    /// <summary>One item of a document.</summary>
    public interface NotesItem
    {
        string Name { get; }
        /// <summary>The values, as an object[].</summary>
        object Values { get; }
    }

    /// <summary>A file attached to a document.</summary>
    public interface NotesEmbeddedObject
    {
        void ExtractFile(string Path);
    }

    /// <summary>Declared by the program but never used.</summary>
    public interface NotesDbDirectory
    {
    }

    /// <summary>
    /// The session class the program creates. There is no Notes ID here, so Initialize takes any
    /// password (the program passes null); only local database files can be opened.
    /// </summary>
    public class NotesSessionClass : NotesSession
    {
        private volatile bool m_bInitialized;

        public NotesSessionClass()
        {
        }

        public void Initialize(string Password)
        {
            m_bInitialized = true;
        }

        public NotesDatabase GetDatabase(string Server, string DbFile, bool CreateOnFail)
        {
            if (!m_bInitialized)
            {
                throw new InvalidOperationException("Notes session not initialized");
            }
            if (!string.IsNullOrEmpty(Server))
            {
                Console.Error.WriteLine("Interop.Domino stand-in: no server \"" + Server + "\"; only local files open.");
                return null;
            }
            return DatabaseFile.Open(DbFile);
        }
    }
}
