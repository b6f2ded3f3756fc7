// Part of the Outlook Redemption (RDO) stand-in, which reads a plain XML file in place of a .pst
// (see RDOSession.cs for the file format): reads that file into the objects of PstObjects.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Redemption
{
    internal static class PstFile
    {
        private static readonly string[] m_DateFormats = { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss" };

        private enum FieldKind { Text, Date, Bool, Number, FlagStatus, Sensitivity }

        private static readonly Dictionary<string, FieldKind> m_CommonFields = Fields(
            "Subject", FieldKind.Text, "Body", FieldKind.Text, "CreationTime", FieldKind.Date, "Sensitivity", FieldKind.Sensitivity);

        private static readonly Dictionary<string, FieldKind> m_MailFields = Fields(
            "SenderName", FieldKind.Text, "SenderEmailAddress", FieldKind.Text, "ReceivedTime", FieldKind.Date,
            "SentOn", FieldKind.Date, "FlagStatus", FieldKind.FlagStatus, "ReadReceiptRequested", FieldKind.Bool);

        private static readonly Dictionary<string, FieldKind> m_ContactFields = Fields(
            "FirstName", FieldKind.Text, "MiddleName", FieldKind.Text, "LastName", FieldKind.Text, "FullName", FieldKind.Text,
            "CompanyName", FieldKind.Text, "JobTitle", FieldKind.Text, "Email1Address", FieldKind.Text, "Email2Address", FieldKind.Text,
            "Email3Address", FieldKind.Text, "BusinessTelephoneNumber", FieldKind.Text, "HomeTelephoneNumber", FieldKind.Text,
            "MobileTelephoneNumber", FieldKind.Text, "PagerNumber", FieldKind.Text, "BusinessFaxNumber", FieldKind.Text,
            "HomeFaxNumber", FieldKind.Text, "OtherTelephoneNumber", FieldKind.Text, "PrimaryTelephoneNumber", FieldKind.Text,
            "BusinessAddressStreet", FieldKind.Text, "BusinessAddressCity", FieldKind.Text, "BusinessAddressState", FieldKind.Text,
            "BusinessAddressPostalCode", FieldKind.Text, "BusinessAddressCountry", FieldKind.Text,
            "HomeAddressStreet", FieldKind.Text, "HomeAddressCity", FieldKind.Text, "HomeAddressState", FieldKind.Text,
            "HomeAddressPostalCode", FieldKind.Text, "HomeAddressCountry", FieldKind.Text,
            "OtherAddressStreet", FieldKind.Text, "OtherAddressCity", FieldKind.Text, "OtherAddressState", FieldKind.Text,
            "OtherAddressPostalCode", FieldKind.Text, "OtherAddressCountry", FieldKind.Text);

        private static readonly Dictionary<string, FieldKind> m_DistListFields = Fields("DLName", FieldKind.Text);

        private static readonly Dictionary<string, FieldKind> m_AppointmentFields = Fields(
            "Start", FieldKind.Date, "End", FieldKind.Date, "AllDayEvent", FieldKind.Bool, "Location", FieldKind.Text,
            "ReminderSet", FieldKind.Bool, "ReminderMinutesBeforeStart", FieldKind.Number);

        /// <summary>
        /// Reads the file; throws (FormatException, XmlException, ...) when it is not in the form
        /// described in RDOSession.cs.
        /// </summary>
        public static PstStore Read(string p_strPath, string p_strDisplayName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(p_strPath);
            XmlElement root = xmlDoc.DocumentElement;
            if (root == null || root.Name != "pst")
            {
                throw new FormatException("the root element is not <pst>");
            }
            string strName = root.HasAttribute("name") ? root.GetAttribute("name") : "Personal Folders";
            if (!string.IsNullOrEmpty(p_strDisplayName))
            {
                strName = p_strDisplayName;
            }
            if (strName.Length == 0 || strName.Contains("\\"))
            {
                throw new FormatException("the store name is empty or holds a '\\'");
            }
            // The root folder is Outlook's "Top of Personal Folders"; its path is the store's.
            PstFolder objRoot = new PstFolder("Top of " + strName, "\\\\" + strName, 0);
            foreach (XmlElement child in Elements(root))
            {
                if (child.Name != "folder")
                {
                    throw new FormatException("unknown element <" + child.Name + "> in <pst>");
                }
                AddFolder(objRoot, child);
            }
            return new PstStore(root.GetAttribute("password"), objRoot);
        }

        private static void AddFolder(PstFolder p_objParent, XmlElement p_Element)
        {
            string strName = RequiredAttribute(p_Element, "name");
            if (strName.Contains("\\"))
            {
                throw new FormatException("folder name \"" + strName + "\" holds a '\\'");
            }
            foreach (PstFolder objSibling in p_objParent.FolderList)
            {
                if (string.Equals(objSibling.Name, strName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new FormatException("two folders named \"" + strName + "\" in " + p_objParent.FolderPath);
                }
            }
            int iDefaultItemType;
            switch (p_Element.HasAttribute("type") ? p_Element.GetAttribute("type") : "mail")
            {
                case "mail": iDefaultItemType = 0; break;
                case "appointment": iDefaultItemType = 1; break;
                case "contact": iDefaultItemType = 2; break;
                default: throw new FormatException("folder " + strName + " has an unknown type");
            }
            PstFolder objFolder = new PstFolder(strName, p_objParent.FolderPath + "\\" + strName, iDefaultItemType);
            p_objParent.FolderList.Add(objFolder);
            foreach (XmlElement child in Elements(p_Element))
            {
                if (child.Name == "folder")
                {
                    AddFolder(objFolder, child);
                }
                else
                {
                    objFolder.ItemList.Add(ReadItem(child, objFolder.FolderPath));
                }
            }
        }

        private static PstMail ReadItem(XmlElement p_Element, string p_strFolderPath)
        {
            Dictionary<string, FieldKind> kindFields;
            switch (p_Element.Name)
            {
                case "mail": kindFields = m_MailFields; break;
                case "contact": kindFields = m_ContactFields; break;
                case "distlist": kindFields = m_DistListFields; break;
                case "appointment": kindFields = m_AppointmentFields; break;
                default: throw new FormatException("unknown element <" + p_Element.Name + "> in folder " + p_strFolderPath);
            }
            string strWhere = "<" + p_Element.Name + "> in folder " + p_strFolderPath;
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.Ordinal);
            List<PstRecipient> recipients = new List<PstRecipient>();
            List<PstAttachment> attachments = new List<PstAttachment>();
            XmlElement recurrenceElement = null;
            int iSize = 0;
            foreach (XmlElement child in Elements(p_Element))
            {
                FieldKind kind;
                if (m_CommonFields.TryGetValue(child.Name, out kind) || kindFields.TryGetValue(child.Name, out kind))
                {
                    if (fields.ContainsKey(child.Name))
                    {
                        throw new FormatException("<" + child.Name + "> given twice in " + strWhere);
                    }
                    string value = child.InnerText;
                    CheckValue(kind, value, child.Name);
                    fields.Add(child.Name, value);
                    // The item size is only the UTF-8 byte count of the field texts plus the
                    // attachment bytes, so a mail with Subject "Hi" and no attachment has size 2.
                    // This differs from a real store, whose message size also counts the rest of
                    // each item's stored properties.
                    iSize += Encoding.UTF8.GetByteCount(value);
                }
                else if (child.Name == "attachment")
                {
                    byte[] content = Convert.FromBase64String(child.InnerText);
                    attachments.Add(new PstAttachment(RequiredAttribute(child, "name"), content));
                    iSize += content.Length;
                }
                else if (child.Name == "recipient" && (p_Element.Name == "mail" || p_Element.Name == "appointment"))
                {
                    int iType;
                    switch (RequiredAttribute(child, "type"))
                    {
                        case "to": iType = 1; break;
                        case "cc": iType = 2; break;
                        case "bcc": iType = 3; break;
                        default: throw new FormatException("unknown recipient type in " + strWhere);
                    }
                    recipients.Add(ReadAddress(child, iType, strWhere));
                }
                else if (child.Name == "member" && p_Element.Name == "distlist")
                {
                    recipients.Add(ReadAddress(child, 1, strWhere));
                }
                else if (child.Name == "recurrence" && p_Element.Name == "appointment" && recurrenceElement == null)
                {
                    recurrenceElement = child;
                }
                else
                {
                    throw new FormatException("unknown or repeated element <" + child.Name + "> in " + strWhere);
                }
            }
            switch (p_Element.Name)
            {
                case "contact":
                    return new PstContact(fields, recipients, attachments, iSize);
                case "distlist":
                    return new PstDistList(fields, recipients, attachments, iSize);
                case "appointment":
                    if (!fields.ContainsKey("Start"))
                    {
                        throw new FormatException("no <Start> in " + strWhere);
                    }
                    DateTime dtStart = ParseDate(fields["Start"]);
                    PstRecurrence objRecurrence = recurrenceElement == null ? null : ReadRecurrence(recurrenceElement, dtStart, strWhere);
                    return new PstAppointment(fields, recipients, attachments, iSize, objRecurrence);
                default:
                    return new PstMail(fields, recipients, attachments, iSize);
            }
        }

        private static PstRecipient ReadAddress(XmlElement p_Element, int p_iType, string p_strWhere)
        {
            string strName = p_Element.GetAttribute("name");
            string strAddress = p_Element.GetAttribute("address");
            if (strName.Length == 0 && strAddress.Length == 0)
            {
                throw new FormatException("<" + p_Element.Name + "> with neither name nor address in " + p_strWhere);
            }
            return new PstRecipient(strName, strAddress, p_iType);
        }

        private static PstRecurrence ReadRecurrence(XmlElement p_Element, DateTime p_dtStart, string p_strWhere)
        {
            int iType;
            switch (RequiredAttribute(p_Element, "type"))
            {
                case "daily": iType = 0; break;
                case "weekly": iType = 1; break;
                case "monthly": iType = 2; break;
                case "monthnth": iType = 3; break;
                case "yearly": iType = 5; break;
                case "yearnth": iType = 6; break;
                default: throw new FormatException("unknown recurrence type in " + p_strWhere);
            }
            int iInterval = p_Element.HasAttribute("interval") ? ParseInt(p_Element.GetAttribute("interval")) : 1;
            if (iInterval < 1)
            {
                throw new FormatException("recurrence interval below 1 in " + p_strWhere);
            }
            DateTime dtPatternStart = p_Element.HasAttribute("start") ? ParseDate(p_Element.GetAttribute("start")).Date : p_dtStart.Date;
            int iMask = 0;
            if (p_Element.HasAttribute("days"))
            {
                foreach (string strDay in p_Element.GetAttribute("days").Split(','))
                {
                    // Only the English day names, e.g. "Monday", as DayOfWeek spells them.
                    if (!Enum.IsDefined(typeof(DayOfWeek), strDay.Trim()))
                    {
                        throw new FormatException("unknown day \"" + strDay + "\" in " + p_strWhere);
                    }
                    iMask |= 1 << (int)(DayOfWeek)Enum.Parse(typeof(DayOfWeek), strDay.Trim());
                }
            }
            else
            {
                iMask = 1 << (int)dtPatternStart.DayOfWeek;
            }
            int iDayOfMonth = p_Element.HasAttribute("day") ? ParseInt(p_Element.GetAttribute("day")) : dtPatternStart.Day;
            int iInstance = p_Element.HasAttribute("instance") ? ParseInt(p_Element.GetAttribute("instance")) : 1;
            if (iDayOfMonth < 1 || iDayOfMonth > 31 || iInstance < 1 || iInstance > 5)
            {
                throw new FormatException("recurrence day or instance out of range in " + p_strWhere);
            }
            // A pattern without an end ends on 31 Aug 4500, as Outlook writes it.
            DateTime dtPatternEnd = p_Element.HasAttribute("until") ? ParseDate(p_Element.GetAttribute("until")).Date : new DateTime(4500, 8, 31);
            if (dtPatternEnd < dtPatternStart)
            {
                throw new FormatException("recurrence ends before it starts in " + p_strWhere);
            }
            return new PstRecurrence(iType, iInterval, iMask, iDayOfMonth, iInstance, dtPatternStart, dtPatternEnd);
        }

        private static void CheckValue(FieldKind p_Kind, string p_strValue, string p_strName)
        {
            try
            {
                switch (p_Kind)
                {
                    case FieldKind.Date: ParseDate(p_strValue); break;
                    case FieldKind.Bool: ParseBool(p_strValue); break;
                    case FieldKind.Number: ParseInt(p_strValue); break;
                    case FieldKind.FlagStatus: FlagStatusValue(p_strValue); break;
                    case FieldKind.Sensitivity: SensitivityValue(p_strValue); break;
                }
            }
            catch (Exception Ex)
            {
                throw new FormatException("<" + p_strName + "> does not read: " + Ex.Message);
            }
        }

        internal static DateTime ParseDate(string p_strValue)
        {
            return DateTime.ParseExact(p_strValue.Trim(), m_DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        internal static bool ParseBool(string p_strValue)
        {
            return XmlConvert.ToBoolean(p_strValue.Trim());
        }

        internal static int ParseInt(string p_strValue)
        {
            return int.Parse(p_strValue.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        internal static int FlagStatusValue(string p_strValue)
        {
            switch (p_strValue.Trim())
            {
                case "":
                case "none": return 0;
                case "complete": return 1;
                case "marked": return 2;
                default: throw new FormatException("FlagStatus is none, complete or marked");
            }
        }

        internal static int SensitivityValue(string p_strValue)
        {
            switch (p_strValue.Trim())
            {
                case "":
                case "normal": return 0;
                case "personal": return 1;
                case "private": return 2;
                case "confidential": return 3;
                default: throw new FormatException("Sensitivity is normal, personal, private or confidential");
            }
        }

        private static Dictionary<string, FieldKind> Fields(params object[] p_arrNamesAndKinds)
        {
            Dictionary<string, FieldKind> fields = new Dictionary<string, FieldKind>(StringComparer.Ordinal);
            for (int i = 0; i < p_arrNamesAndKinds.Length; i += 2)
            {
                fields.Add((string)p_arrNamesAndKinds[i], (FieldKind)p_arrNamesAndKinds[i + 1]);
            }
            return fields;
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
                else if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
                {
                    if (node.Value.Trim().Length > 0)
                    {
                        throw new FormatException("stray text in <" + p_Parent.Name + ">");
                    }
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
    }
}
