// Stand-in for the GData .NET client's Google.GData.Apps.Migration namespace (the Email Migration
// API: MailItemService.Batch and the mail item parts), written from LotusToCloud's callers
// (EmlToGoogleApps.CreateEmptyFolder, NsfReader, NsfToEml) and the mail upload that TraverseFolder
// makes with the same members. Each message is saved, exactly as given, under each of its labels:
// <store>/<user@domain>/mail/<label>/NNNN.eml, with NNNN.properties beside it (Store.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Google.GData;
using Google.GData.Client;

namespace Google.GData.Apps.Migration
{
    /// <summary>The rfc822 text of a mail item.</summary>
    public class Rfc822MsgElement
    {
        public Rfc822MsgElement(string rfc822Msg)
        {
            Value = rfc822Msg;
        }

        public string Value { get; set; }
    }

    /// <summary>A label (folder) of a mail item; nesting is written with '/', e.g. "Inbox/Work".</summary>
    public class LabelElement
    {
        public LabelElement(string label)
        {
            LabelName = label;
        }

        public string LabelName { get; set; }
    }

    /// <summary>A property of a mail item, e.g. DRAFT or UNREAD.</summary>
    public class MailItemPropertyElement
    {
        public static readonly MailItemPropertyElement INBOX = new MailItemPropertyElement("IS_INBOX");
        public static readonly MailItemPropertyElement SENT = new MailItemPropertyElement("IS_SENT");
        public static readonly MailItemPropertyElement DRAFT = new MailItemPropertyElement("IS_DRAFT");
        public static readonly MailItemPropertyElement TRASH = new MailItemPropertyElement("IS_TRASH");
        public static readonly MailItemPropertyElement STARRED = new MailItemPropertyElement("IS_STARRED");
        public static readonly MailItemPropertyElement UNREAD = new MailItemPropertyElement("IS_UNREAD");

        private readonly string value;

        private MailItemPropertyElement(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value;
        }
    }

    /// <summary>One message to upload, with its labels and properties.</summary>
    public class MailItemEntry
    {
        private readonly List<LabelElement> labels = new List<LabelElement>();
        private readonly List<MailItemPropertyElement> mailItemProperties = new List<MailItemPropertyElement>();

        public Rfc822MsgElement Rfc822Msg { get; set; }

        public List<LabelElement> Labels
        {
            get { return labels; }
        }

        public List<MailItemPropertyElement> MailItemProperties
        {
            get { return mailItemProperties; }
        }

        public GDataBatchEntryData BatchData { get; set; }
    }

    public class MailItemService : Service
    {
        public MailItemService(string domain, string applicationName)
            : base(applicationName)
        {
        }

        /// <summary>
        /// Uploads the messages into the mailbox of user@domain, which must be the signed-in
        /// account. The whole batch is refused (GDataRequestException), and nothing saved, when an
        /// entry has no rfc822 text or an empty label.
        /// </summary>
        public void Batch(string domain, string user, IEnumerable<MailItemEntry> entries)
        {
            string signedIn = SignedInAccount();
            string address = (user ?? "").Trim();
            if (!address.Contains("@"))
            {
                address = address + "@" + (domain ?? "").Trim();
            }
            string account = Store.FindAccount(address);
            if (account == null)
            {
                throw new GDataRequestException("Not found: no account " + address, "Unknown user " + address, 404);
            }
            if (!String.Equals(account, signedIn, StringComparison.OrdinalIgnoreCase))
            {
                throw new GDataRequestException("Forbidden: " + signedIn + " may not upload mail to " + account, "Forbidden", 403);
            }
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }
            List<MailItemEntry> items = entries.ToList();
            foreach (MailItemEntry item in items)
            {
                if (item == null || item.Rfc822Msg == null || String.IsNullOrEmpty(item.Rfc822Msg.Value))
                {
                    throw new GDataRequestException("Bad Request: a mail item without rfc822 text", "Missing rfc822Msg", 400);
                }
                if (item.Labels.Any(l => l == null || String.IsNullOrEmpty(l.LabelName) || l.LabelName.Trim('/', ' ') == ""))
                {
                    throw new GDataRequestException("Bad Request: an empty label", "Invalid label", 400);
                }
            }

            string mail = Store.UserFolder(account, "mail");
            foreach (MailItemEntry item in items)
            {
                var properties = new StringBuilder();
                properties.Append("batch-id: ").Append(item.BatchData == null ? "" : item.BatchData.Id).Append('\n');
                properties.Append("labels: ").Append(String.Join(", ", item.Labels.Select(l => l.LabelName))).Append('\n');
                properties.Append("properties: ").Append(String.Join(", ", item.MailItemProperties.Where(p => p != null).Select(p => p.ToString()))).Append('\n');

                List<string> folders = item.Labels.Select(l => LabelFolder(mail, l.LabelName)).Distinct().ToList();
                if (folders.Count == 0)
                {
                    // A mail without a label is kept under its first property (IS_INBOX, IS_SENT, ...).
                    MailItemPropertyElement first = item.MailItemProperties.FirstOrDefault(p => p != null);
                    folders.Add(Path.Combine(mail, first == null ? "_nolabel" : first.ToString()));
                }
                lock (Store.Sync)
                {
                    foreach (string folder in folders)
                    {
                        int n = Store.WriteNumbered(folder, ".eml", item.Rfc822Msg.Value);
                        File.WriteAllText(Path.Combine(folder, n.ToString("0000") + ".properties"), properties.ToString(), Store.Utf8);
                    }
                }
            }
        }

        /// <summary>The folder of a label: one folder per '/'-separated part, unsafe characters as '_'.</summary>
        private static string LabelFolder(string mail, string label)
        {
            string folder = mail;
            char[] invalid = Path.GetInvalidFileNameChars();
            foreach (string part in label.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = new string(part.Trim().Select(c => invalid.Contains(c) || c == '\\' ? '_' : c).ToArray());
                if (name == "" || name == "." || name == "..")
                {
                    name = "_";
                }
                folder = Path.Combine(folder, name);
            }
            return folder;
        }
    }
}
