// Part of the Lotus Notes stand-in (see NotesSession.cs): the database, views, documents, items
// and attachments read from the XML file. They never change after reading, and every array
// handed out is a copy, so they may be used from several threads at once.
using System;
using System.Collections.Generic;
using System.IO;

namespace Domino
{
    internal sealed class StoredDatabase : NotesDatabase
    {
        private readonly StoredView[] m_Views;
        private readonly Dictionary<string, StoredDocument> m_Documents;

        public StoredDatabase(List<StoredView> p_Views, Dictionary<string, StoredDocument> p_Documents)
        {
            m_Views = p_Views.ToArray();
            m_Documents = p_Documents;
        }

        public object Views
        {
            get
            {
                object[] views = new object[m_Views.Length];
                Array.Copy(m_Views, views, m_Views.Length);
                return views;
            }
        }

        public NotesView GetView(string Name)
        {
            foreach (StoredView view in m_Views)
            {
                if (string.Equals(view.Name, Name, StringComparison.OrdinalIgnoreCase))
                {
                    return view;
                }
            }
            return null;
        }

        public NotesDocument GetDocumentByID(string NoteID)
        {
            StoredDocument doc;
            if (NoteID != null && m_Documents.TryGetValue(NoteID, out doc))
            {
                return doc;
            }
            return null;
        }
    }

    internal sealed class StoredView : NotesView
    {
        private readonly string m_strName;
        private readonly bool m_bIsFolder;
        private readonly StoredDocument[] m_Entries;
        private readonly Dictionary<string, int> m_Positions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public StoredView(string p_strName, bool p_bIsFolder, StoredDocument[] p_Entries)
        {
            m_strName = p_strName;
            m_bIsFolder = p_bIsFolder;
            m_Entries = p_Entries;
            for (int i = 0; i < m_Entries.Length; i++)
            {
                m_Positions.Add(m_Entries[i].NoteID, i);
            }
        }

        public string Name { get { return m_strName; } }

        public bool IsFolder { get { return m_bIsFolder; } }

        /// <summary>
        /// This collection keeps only the count. Unlike a Notes view entry collection, it holds no
        /// entries to walk.
        /// </summary>
        public NotesViewEntryCollection AllEntries { get { return new EntryCollection(m_Entries.Length); } }

        public NotesDocument GetFirstDocument()
        {
            return m_Entries.Length > 0 ? m_Entries[0] : null;
        }

        /// <summary>
        /// The document after the given one in this view, or null after the last one or for a
        /// document that is not in this view.
        /// </summary>
        public NotesDocument GetNextDocument(NotesDocument Document)
        {
            int position;
            if (Document == null || !m_Positions.TryGetValue(Document.NoteID, out position))
            {
                return null;
            }
            return position + 1 < m_Entries.Length ? m_Entries[position + 1] : null;
        }
    }

    internal sealed class EntryCollection : NotesViewEntryCollection
    {
        private readonly int m_iCount;

        public EntryCollection(int p_iCount)
        {
            m_iCount = p_iCount;
        }

        public int Count { get { return m_iCount; } }
    }

    internal sealed class StoredDocument : NotesDocument
    {
        private readonly string m_strNoteID;
        private readonly DateTime m_Created;
        private readonly bool m_bIsDeleted;
        private readonly bool m_bIsEncrypted;
        private readonly bool m_bSaveMessageOnSend;
        private readonly int m_iSize;
        private readonly StoredItem[] m_Items;
        private readonly StoredAttachment[] m_Attachments;

        public StoredDocument(string p_strNoteID, DateTime p_Created, bool p_bIsDeleted, bool p_bIsEncrypted, bool p_bSaveMessageOnSend, int p_iSize, StoredItem[] p_Items, StoredAttachment[] p_Attachments)
        {
            m_strNoteID = p_strNoteID;
            m_Created = p_Created;
            m_bIsDeleted = p_bIsDeleted;
            m_bIsEncrypted = p_bIsEncrypted;
            m_bSaveMessageOnSend = p_bSaveMessageOnSend;
            m_iSize = p_iSize;
            m_Items = p_Items;
            m_Attachments = p_Attachments;
        }

        public string NoteID { get { return m_strNoteID; } }

        public bool IsDeleted { get { return m_bIsDeleted; } }

        public bool SaveMessageOnSend { get { return m_bSaveMessageOnSend; } }

        public bool IsEncrypted { get { return m_bIsEncrypted; } }

        public int Size { get { return m_iSize; } }

        public object Created { get { return m_Created; } }

        public object Items
        {
            get
            {
                object[] items = new object[m_Items.Length];
                Array.Copy(m_Items, items, m_Items.Length);
                return items;
            }
        }

        /// <summary>
        /// The values of the first item with this name (any case), or { "" } when the document
        /// has no such item, as Notes gives.
        /// </summary>
        public object GetItemValue(string ItemName)
        {
            foreach (StoredItem item in m_Items)
            {
                if (string.Equals(item.Name, ItemName, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Values;
                }
            }
            return new object[] { "" };
        }

        public NotesEmbeddedObject GetAttachment(string FileName)
        {
            foreach (StoredAttachment attachment in m_Attachments)
            {
                if (string.Equals(attachment.Name, FileName, StringComparison.OrdinalIgnoreCase))
                {
                    return attachment;
                }
            }
            return null;
        }
    }

    internal sealed class StoredItem : NotesItem
    {
        private readonly string m_strName;
        private readonly object[] m_Values;

        public StoredItem(string p_strName, object[] p_Values)
        {
            m_strName = p_strName;
            m_Values = p_Values;
        }

        public string Name { get { return m_strName; } }

        public object Values { get { return (object[])m_Values.Clone(); } }
    }

    internal sealed class StoredAttachment : NotesEmbeddedObject
    {
        private readonly string m_strName;
        private readonly byte[] m_Content;

        public StoredAttachment(string p_strName, byte[] p_Content)
        {
            m_strName = p_strName;
            m_Content = p_Content;
        }

        public string Name { get { return m_strName; } }

        /// <summary>Writes the attachment's content to the file, replacing any file there.</summary>
        public void ExtractFile(string Path)
        {
            File.WriteAllBytes(Path, m_Content);
        }
    }
}
