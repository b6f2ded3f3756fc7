// Stands in for Chilkat's CHILKATMAILLib2 COM mail component (ChilkatMail_v7_9.dll), which
// cannot be had here. It offers only the members LotusToCloud calls (NSFReader.exportToEml and
// NSFReader.CreateDummyEmlFile) and hands the MIME work to the MimeKit package. Written from the
// callers; it is not Chilkat's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;
using MimeKit.Utils;

namespace CHILKATMAILLib2
{
    /// <summary>
    /// One mail being put together and saved as an .eml file, as the COM interop interface.
    /// </summary>
    public interface ChilkatEmail2
    {
        string subject { get; set; }
        string From { get; set; }
        string Body { get; set; }
        DateTime LocalDate { get; set; }
        int ReturnReceipt { get; set; }
        int SendEncrypted { get; set; }
        void AddTo(string friendlyName, string emailAddress);
        void AddMultipleTo(string emailAddressList);
        void AddMultipleCC(string emailAddressList);
        void AddMultipleBcc(string emailAddressList);
        void AddPlainTextAlternativeBody(string bodyText);
        void AddHeaderField(string fieldName, string fieldValue);
        void AddFileAttachment(string path);
        void SaveEml(string path);
    }

    /// <summary>
    /// The mail class. Values are only stored until SaveEml builds the message, so the order of
    /// the calls does not matter. Nothing is static: every instance is used by one thread.
    /// </summary>
    public class ChilkatEmail2Class : ChilkatEmail2
    {
        private string m_Subject;
        private string m_From;
        private string m_Body;
        private DateTime m_LocalDate = DateTime.Now;
        private int m_ReturnReceipt;
        private int m_SendEncrypted;
        // Each entry is the text of one recipient, e.g. "a@x.com" or "Unknown Receiver".
        private readonly List<string> m_To = new List<string>();
        private readonly List<string> m_Cc = new List<string>();
        private readonly List<string> m_Bcc = new List<string>();
        private readonly List<KeyValuePair<string, string>> m_HeaderFields = new List<KeyValuePair<string, string>>();
        // File name and content of each attachment, read when it is added.
        private readonly List<KeyValuePair<string, byte[]>> m_Attachments = new List<KeyValuePair<string, byte[]>>();

        public string subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }

        /// <summary>
        /// The sender: an address, or any text such as "Unknown Sender", kept as it is.
        /// </summary>
        public string From
        {
            get { return m_From; }
            set { m_From = value; }
        }

        /// <summary>
        /// The plain-text body (the same value AddPlainTextAlternativeBody sets).
        /// </summary>
        public string Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }

        /// <summary>
        /// The Date header, in local time. Defaults to the time the object was made.
        /// </summary>
        public DateTime LocalDate
        {
            get { return m_LocalDate; }
            set { m_LocalDate = value; }
        }

        /// <summary>
        /// Nonzero asks for a return receipt: a Disposition-Notification-To header naming the sender.
        /// </summary>
        public int ReturnReceipt
        {
            get { return m_ReturnReceipt; }
            set { m_ReturnReceipt = value; }
        }

        /// <summary>
        /// Only stored. The caller sets 1 for a Notes mail that was encrypted, but nothing here can
        /// encrypt, so the mail is saved in clear either way.
        /// </summary>
        public int SendEncrypted
        {
            get { return m_SendEncrypted; }
            set { m_SendEncrypted = value; }
        }

        /// <summary>
        /// Adds one To recipient. An empty friendly name adds the address text alone.
        /// </summary>
        public void AddTo(string friendlyName, string emailAddress)
        {
            if (string.IsNullOrEmpty(friendlyName))
            {
                AddEntry(m_To, emailAddress);
            }
            else
            {
                AddEntry(m_To, MimeUtils.Quote(friendlyName) + " <" + emailAddress + ">");
            }
        }

        public void AddMultipleTo(string emailAddressList)
        {
            AddList(m_To, emailAddressList);
        }

        public void AddMultipleCC(string emailAddressList)
        {
            AddList(m_Cc, emailAddressList);
        }

        public void AddMultipleBcc(string emailAddressList)
        {
            AddList(m_Bcc, emailAddressList);
        }

        public void AddPlainTextAlternativeBody(string bodyText)
        {
            m_Body = bodyText;
        }

        /// <summary>
        /// Adds a header field. A field with no name (the caller adds ("", "") to every mail) is
        /// left out, so it cannot put an empty line among the headers.
        /// </summary>
        public void AddHeaderField(string fieldName, string fieldValue)
        {
            if (fieldName != null && fieldName.Trim().Length > 0)
            {
                m_HeaderFields.Add(new KeyValuePair<string, string>(fieldName.Trim(), fieldValue ?? ""));
            }
        }

        /// <summary>
        /// Reads the file now (a missing file throws here) and attaches it under its file name.
        /// </summary>
        public void AddFileAttachment(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            // The name after the last '\' or '/', since paths built for Windows may reach here.
            string fileName = path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            m_Attachments.Add(new KeyValuePair<string, byte[]>(fileName, data));
        }

        /// <summary>
        /// Builds the message and writes it to path (replacing an existing file), with CRLF line ends.
        /// </summary>
        public void SaveEml(string path)
        {
            MimeMessage message = new MimeMessage();

            if (string.IsNullOrEmpty(m_From))
            {
                message.Headers.Remove(HeaderId.From);
            }
            else
            {
                SetAddressHeader(message, "From", new List<string> { m_From });
                if (m_ReturnReceipt != 0)
                {
                    SetAddressHeader(message, "Disposition-Notification-To", new List<string> { m_From });
                }
            }
            SetAddressHeader(message, "To", m_To);
            SetAddressHeader(message, "Cc", m_Cc);
            SetAddressHeader(message, "Bcc", m_Bcc);
            message.Subject = m_Subject ?? "";
            // DateTime.MinValue cannot be turned into a date with an offset ahead of UTC; such a
            // mail keeps the save time MimeKit sets.
            if (m_LocalDate != DateTime.MinValue)
            {
                message.Date = new DateTimeOffset(m_LocalDate);
            }
            foreach (KeyValuePair<string, string> field in m_HeaderFields)
            {
                message.Headers.Add(field.Key, field.Value);
            }

            TextPart text = new TextPart("plain");
            text.SetText(Encoding.UTF8, m_Body ?? "");
            text.ContentTransferEncoding = text.GetBestEncoding(EncodingConstraint.SevenBit);

            if (m_Attachments.Count == 0)
            {
                message.Body = text;
            }
            else
            {
                Multipart mixed = new Multipart("mixed");
                mixed.Add(text);
                foreach (KeyValuePair<string, byte[]> attachment in m_Attachments)
                {
                    MimePart part = new MimePart(MimeTypes.GetMimeType(attachment.Key));
                    part.Content = new MimeContent(new MemoryStream(attachment.Value, false));
                    part.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment);
                    part.ContentTransferEncoding = ContentEncoding.Base64;
                    part.FileName = attachment.Key;
                    mixed.Add(part);
                }
                message.Body = mixed;
            }

            FormatOptions options = FormatOptions.Default.Clone();
            options.NewLineFormat = NewLineFormat.Dos;
            using (FileStream stream = File.Create(path))
            {
                message.WriteTo(options, stream);
            }
        }

        /// <summary>
        /// Adds each entry of a ';'-joined list (',' inside an entry is left to the address parser).
        /// A null or empty list adds nothing.
        /// </summary>
        private static void AddList(List<string> entries, string list)
        {
            if (string.IsNullOrEmpty(list))
            {
                return;
            }
            foreach (string entry in list.Split(';'))
            {
                AddEntry(entries, entry);
            }
        }

        private static void AddEntry(List<string> entries, string entry)
        {
            if (entry != null && entry.Trim().Length > 0)
            {
                entries.Add(entry.Trim());
            }
        }

        /// <summary>
        /// Sets an address header from its entries, joined with ", ". When the whole value parses
        /// as addresses, MimeKit writes it as addresses. When it does not (a plain name such as
        /// "Unknown Receiver" or a Notes name such as "User One/OU=Dept/O=Org", which MimeKit
        /// refuses), MimeKit's Header keeps the value as text (folded, non-ASCII as RFC 2047
        /// encoded words) instead of failing.
        /// </summary>
        private static void SetAddressHeader(MimeMessage message, string field, List<string> entries)
        {
            if (entries.Count > 0)
            {
                message.Headers.Replace(new Header(Encoding.UTF8, field, string.Join(", ", entries.ToArray())));
            }
        }
    }
}
