// Part of the Lotus Notes stand-in (see NotesSession.cs for the file format): reads the XML
// database file into the read-only objects of NotesObjects.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Domino
{
    internal static class DatabaseFile
    {
        private static readonly string[] m_DateFormats = { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss" };

        /// <summary>
        /// Reads the database at the path, or returns null when the file is missing or not a
        /// database in this form.
        /// </summary>
        public static NotesDatabase Open(string p_strPath)
        {
            try
            {
                if (string.IsNullOrEmpty(p_strPath) || !File.Exists(p_strPath))
                {
                    throw new FormatException("no such file");
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(p_strPath);
                XmlElement root = xmlDoc.DocumentElement;
                if (root == null || root.Name != "notesdatabase")
                {
                    throw new FormatException("the root element is not <notesdatabase>");
                }
                DateTime defaultCreated = File.GetLastWriteTime(p_strPath);

                Dictionary<string, StoredDocument> documents = new Dictionary<string, StoredDocument>(StringComparer.OrdinalIgnoreCase);
                List<XmlElement> viewElements = new List<XmlElement>();
                foreach (XmlElement child in Elements(root))
                {
                    if (child.Name == "document")
                    {
                        StoredDocument doc = ReadDocument(child, defaultCreated);
                        if (documents.ContainsKey(doc.NoteID))
                        {
                            throw new FormatException("document id \"" + doc.NoteID + "\" is used twice");
                        }
                        documents.Add(doc.NoteID, doc);
                    }
                    else if (child.Name == "view")
                    {
                        viewElements.Add(child);
                    }
                    else
                    {
                        throw new FormatException("unknown element <" + child.Name + ">");
                    }
                }

                List<StoredView> views = new List<StoredView>();
                foreach (XmlElement viewElement in viewElements)
                {
                    views.Add(ReadView(viewElement, documents));
                }
                return new StoredDatabase(views, documents);
            }
            catch (Exception Ex)
            {
                // Anything that does not read as a database opens as null, as an encrypted or
                // damaged .nsf does.
                Console.Error.WriteLine("Interop.Domino stand-in: \"" + p_strPath + "\" is not a database: " + Ex.Message);
                return null;
            }
        }

        private static StoredDocument ReadDocument(XmlElement p_Element, DateTime p_DefaultCreated)
        {
            string noteId = RequiredAttribute(p_Element, "id");
            // Without a created attribute, the file's last write time becomes every such
            // document's Created time. Notes gives each document its own creation time instead.
            DateTime created = p_Element.HasAttribute("created") ? ParseDate(p_Element.GetAttribute("created")) : p_DefaultCreated;
            bool isDeleted = FlagAttribute(p_Element, "deleted");
            bool isEncrypted = FlagAttribute(p_Element, "encrypted");
            bool saveMessageOnSend = FlagAttribute(p_Element, "savemessageonsend");

            List<StoredItem> items = new List<StoredItem>();
            List<StoredAttachment> attachments = new List<StoredAttachment>();
            // Unlike Notes, which reports the stored size of the note, this Size is an estimate.
            // It counts the UTF-8 bytes of each item name and text value, 8 for each number or
            // date, and every attachment byte. For example, item "Subject" with "Hi" counts 7 + 2
            // = 9.
            int size = 0;
            foreach (XmlElement child in Elements(p_Element))
            {
                if (child.Name == "item")
                {
                    string name = RequiredAttribute(child, "name");
                    List<object> values = new List<object>();
                    foreach (XmlElement valueElement in Elements(child))
                    {
                        values.Add(ReadValue(valueElement));
                    }
                    if (values.Count == 0)
                    {
                        values.Add("");
                    }
                    items.Add(new StoredItem(name, values.ToArray()));
                    size += Encoding.UTF8.GetByteCount(name);
                    foreach (object value in values)
                    {
                        string text = value as string;
                        size += text != null ? Encoding.UTF8.GetByteCount(text) : 8;
                    }
                }
                else if (child.Name == "attachment")
                {
                    string name = RequiredAttribute(child, "name");
                    byte[] content = Convert.FromBase64String(child.InnerText);
                    attachments.Add(new StoredAttachment(name, content));
                    size += content.Length;
                }
                else
                {
                    throw new FormatException("unknown element <" + child.Name + "> in document " + noteId);
                }
            }
            // A size attribute replaces the estimate.
            if (p_Element.HasAttribute("size"))
            {
                size = int.Parse(p_Element.GetAttribute("size"), NumberStyles.None, CultureInfo.InvariantCulture);
            }
            return new StoredDocument(noteId, created, isDeleted, isEncrypted, saveMessageOnSend, size, items.ToArray(), attachments.ToArray());
        }

        private static object ReadValue(XmlElement p_Element)
        {
            switch (p_Element.Name)
            {
                case "text":
                    return p_Element.InnerText;
                case "number":
                    return double.Parse(p_Element.InnerText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                case "datetime":
                    return ParseDate(p_Element.InnerText.Trim());
                default:
                    throw new FormatException("unknown value <" + p_Element.Name + ">");
            }
        }

        private static StoredView ReadView(XmlElement p_Element, Dictionary<string, StoredDocument> p_Documents)
        {
            string name = RequiredAttribute(p_Element, "name");
            bool isFolder = FlagAttribute(p_Element, "folder");
            List<StoredDocument> entries = new List<StoredDocument>();
            foreach (XmlElement child in Elements(p_Element))
            {
                if (child.Name != "doc")
                {
                    throw new FormatException("unknown element <" + child.Name + "> in view " + name);
                }
                string noteId = RequiredAttribute(child, "id");
                StoredDocument doc;
                if (!p_Documents.TryGetValue(noteId, out doc))
                {
                    throw new FormatException("view " + name + " names no document \"" + noteId + "\"");
                }
                if (entries.Contains(doc))
                {
                    throw new FormatException("view " + name + " names document \"" + noteId + "\" twice");
                }
                entries.Add(doc);
            }
            return new StoredView(name, isFolder, entries.ToArray());
        }

        private static IEnumerable<XmlElement> Elements(XmlElement p_Parent)
        {
            foreach (XmlNode node in p_Parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    yield return element;
                }
            }
        }

        private static string RequiredAttribute(XmlElement p_Element, string p_strName)
        {
            string value = p_Element.GetAttribute(p_strName);
            if (string.IsNullOrEmpty(value))
            {
                throw new FormatException("<" + p_Element.Name + "> has no " + p_strName);
            }
            return value;
        }

        private static bool FlagAttribute(XmlElement p_Element, string p_strName)
        {
            if (!p_Element.HasAttribute(p_strName))
            {
                return false;
            }
            return XmlConvert.ToBoolean(p_Element.GetAttribute(p_strName));
        }

        private static DateTime ParseDate(string p_strValue)
        {
            return DateTime.ParseExact(p_strValue, m_DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
    }
}
