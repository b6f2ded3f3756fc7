// Stand-in for the GData .NET client's Google.GData.Contacts namespace (ContactsService,
// ContactEntry, ContactsQuery, groups) and its Google.Contacts namespace (Contact,
// ContactsRequest), written from LotusToCloud's callers (ContactMigration, BulkMigrationUsrCntrl,
// NsfToEml, ContactGroupMigrataion). Contacts and groups are saved as small XML files in the
// signed-in account's folder of the local store (Store.cs) and read back from there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Google.GData;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;

namespace Google.GData.Contacts
{
    /// <summary>A contact as the program sends it.</summary>
    public class ContactEntry : AtomEntry
    {
        private readonly List<EMail> emails = new List<EMail>();
        private readonly List<PhoneNumber> phonenumbers = new List<PhoneNumber>();
        private readonly List<PostalAddress> postalAddresses = new List<PostalAddress>();
        private readonly List<Organization> organizations = new List<Organization>();
        private readonly List<GroupMembership> groupMembership = new List<GroupMembership>();

        public List<EMail> Emails
        {
            get { return emails; }
        }

        public List<PhoneNumber> Phonenumbers
        {
            get { return phonenumbers; }
        }

        public List<PostalAddress> PostalAddresses
        {
            get { return postalAddresses; }
        }

        public List<Organization> Organizations
        {
            get { return organizations; }
        }

        public List<GroupMembership> GroupMembership
        {
            get { return groupMembership; }
        }

        /// <summary>File name of the photo beside the contact's file, kept across updates.</summary>
        internal string PhotoFile;
    }

    /// <summary>A contact group (its members are the contacts whose GroupMembership names it).</summary>
    public class GroupEntry : AtomEntry
    {
    }

    /// <summary>The contacts of a query; see ContactsService.Query.</summary>
    public class ContactsFeed
    {
        private readonly List<ContactEntry> entries;

        internal ContactsFeed(List<ContactEntry> entries)
        {
            this.entries = entries;
        }

        public IEnumerable<ContactEntry> Entries
        {
            get { return entries; }
        }
    }

    /// <summary>
    /// A contacts feed address as CreateContactsUri gives it. The callers take it both as a string
    /// (new Uri(ContactsQuery.CreateContactsUri(user))) and as a Uri
    /// (Uri u = ContactsQuery.CreateContactsUri("default")), so it converts to both.
    /// </summary>
    public class ContactsFeedUri
    {
        private readonly string uri;

        internal ContactsFeedUri(string uri)
        {
            this.uri = uri;
        }

        public static implicit operator string(ContactsFeedUri feedUri)
        {
            return feedUri == null ? null : feedUri.uri;
        }

        public static implicit operator Uri(ContactsFeedUri feedUri)
        {
            return feedUri == null ? null : new Uri(feedUri.uri);
        }

        public override string ToString()
        {
            return uri;
        }
    }

    public class ContactsQuery
    {
        private readonly Uri uri;

        public ContactsQuery(Uri feedUri)
        {
            uri = feedUri;
        }

        internal Uri Uri
        {
            get { return uri; }
        }

        /// <summary>The contacts feed of a user ("user@domain", or "default" for the signed-in one).</summary>
        public static ContactsFeedUri CreateContactsUri(string user)
        {
            return new ContactsFeedUri("http://www.google.com/m8/feeds/contacts/" + Uri.EscapeDataString((user ?? "").Trim()) + "/full");
        }
    }

    public class GroupsQuery
    {
        /// <summary>The contact groups feed of a user ("user@domain", or "default").</summary>
        public static string CreateGroupsUri(string user)
        {
            return "http://www.google.com/m8/feeds/groups/" + Uri.EscapeDataString((user ?? "").Trim()) + "/full";
        }
    }

    public class ContactsService : Service
    {
        public ContactsService(string applicationName)
            : base(applicationName)
        {
        }

        /// <summary>Saves a new contact into the account the feed URI names.</summary>
        public ContactEntry Insert(Uri feedUri, ContactEntry entry)
        {
            // Unlike the GData client, which posts the entry to the feed over HTTP and returns a
            // new entry parsed from the server's reply, this stub writes a numbered file in the
            // local store, sets the id on the passed entry and returns that same object.
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }
            string account = Store.TargetOfUri(feedUri, "feeds/contacts", SignedInAccount());
            ContactFiles.CheckGroups(account, entry);
            ContactFiles.Insert(account, entry);
            return entry;
        }

        /// <summary>Saves a new contact group into the account the feed URI names.</summary>
        public GroupEntry Insert(Uri feedUri, GroupEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }
            string account = Store.TargetOfUri(feedUri, "feeds/groups", SignedInAccount());
            if (String.IsNullOrEmpty(entry.Title.Text) || entry.Title.Text.Trim() == "")
            {
                throw new GDataRequestException("Bad Request: a group needs a title", "Missing title", 400);
            }
            string folder = Store.UserFolder(account, "groups");
            lock (Store.Sync)
            {
                int n = Store.WriteNumbered(folder, ".xml", "");
                entry.Id = new AtomId(ContactFiles.IdOf("groups", account, n));
                var xml = new XElement("group",
                    new XAttribute("id", entry.Id.AbsoluteUri),
                    new XElement("title", entry.Title.Text ?? ""),
                    new XElement("content", entry.Content.Content ?? ""));
                File.WriteAllText(Path.Combine(folder, n.ToString("0000") + ".xml"), xml.ToString() + "\n", Store.Utf8);
                File.WriteAllText(Path.Combine(folder, n.ToString("0000") + ".members"), "", Store.Utf8);
            }
            return entry;
        }

        /// <summary>Saves a changed contact (one read back from the store) over its file.</summary>
        public ContactEntry Update(ContactEntry entry)
        {
            // The GData client sends the changed entry back to the server with its ETag, so a
            // stale copy can be refused with a conflict; this stub has no version check, and the
            // last write of a contact's file wins.
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }
            string account = SignedInAccount();
            ContactFiles.CheckGroups(account, entry);
            ContactFiles.Update(account, entry);
            return entry;
        }

        /// <summary>Reads back the contacts of the account the query's URI names.</summary>
        public ContactsFeed Query(ContactsQuery query)
        {
            // The GData client returns one page of results per query and gives a link to the next
            // page; this stub returns every contact of the account at once.
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }
            string account = Store.TargetOfUri(query.Uri, "feeds/contacts", SignedInAccount());
            return new ContactsFeed(ContactFiles.ReadAll(account));
        }
    }

    /// <summary>Reading and writing the contact files of an account.</summary>
    internal static class ContactFiles
    {
        internal static string IdOf(string kind, string account, int n)
        {
            return "http://www.google.com/m8/feeds/" + kind + "/" + account + "/base/" + n.ToString("0000");
        }

        /// <summary>The file of a contact read back from or saved in the account; refuses others.</summary>
        internal static string FileOf(string account, ContactEntry entry)
        {
            string prefix = "http://www.google.com/m8/feeds/contacts/" + account + "/base/";
            if (entry.Id == null || !entry.Id.AbsoluteUri.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new GDataRequestException("Not found: the contact is not one of " + account, "Contact not found", 404);
            }
            string path = Path.Combine(Store.UserFolder(account, "contacts"), entry.Id.AbsoluteUri.Substring(prefix.Length) + ".xml");
            if (!File.Exists(path))
            {
                throw new GDataRequestException("Not found: " + entry.Id.AbsoluteUri, "Contact not found", 404);
            }
            return path;
        }

        /// <summary>Refuses a membership of a group the account does not have.</summary>
        internal static void CheckGroups(string account, ContactEntry entry)
        {
            foreach (GroupMembership membership in entry.GroupMembership)
            {
                string prefix = "http://www.google.com/m8/feeds/groups/" + account + "/base/";
                string href = membership.HRef ?? "";
                if (!href.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                    || !File.Exists(Path.Combine(Store.UserFolder(account, "groups"), href.Substring(prefix.Length) + ".xml")))
                {
                    throw new GDataRequestException("Bad Request: no group " + href + " in " + account, "Invalid group membership", 400);
                }
            }
        }

        internal static void Insert(string account, ContactEntry entry)
        {
            string folder = Store.UserFolder(account, "contacts");
            lock (Store.Sync)
            {
                int n = Store.WriteNumbered(folder, ".xml", "");
                entry.Id = new AtomId(IdOf("contacts", account, n));
                File.WriteAllText(Path.Combine(folder, n.ToString("0000") + ".xml"), ToXml(entry).ToString() + "\n", Store.Utf8);
                WriteGroupMembers(account, entry);
            }
        }

        internal static void Update(string account, ContactEntry entry)
        {
            lock (Store.Sync)
            {
                File.WriteAllText(FileOf(account, entry), ToXml(entry).ToString() + "\n", Store.Utf8);
                WriteGroupMembers(account, entry);
            }
        }

        internal static List<ContactEntry> ReadAll(string account)
        {
            var entries = new List<ContactEntry>();
            string folder = Store.UserFolder(account, "contacts");
            lock (Store.Sync)
            {
                foreach (string path in Directory.GetFiles(folder, "*.xml").OrderBy(p => p.Length).ThenBy(p => p, StringComparer.Ordinal))
                {
                    entries.Add(FromXml(XElement.Load(path)));
                }
            }
            return entries;
        }

        /// <summary>
        /// Brings each group's NNNN.members up to date for one contact: a line "NNNN title" (the
        /// contact's file number and title) for each contact in the group.
        /// </summary>
        private static void WriteGroupMembers(string account, ContactEntry entry)
        {
            string number = entry.Id.AbsoluteUri.Substring(entry.Id.AbsoluteUri.LastIndexOf('/') + 1);
            string groups = Store.UserFolder(account, "groups");
            foreach (string path in Directory.GetFiles(groups, "*.xml"))
            {
                string groupId = "http://www.google.com/m8/feeds/groups/" + account + "/base/" + Path.GetFileNameWithoutExtension(path);
                string membersPath = Path.ChangeExtension(path, ".members");
                List<string> lines = File.Exists(membersPath) ? File.ReadAllLines(membersPath).ToList() : new List<string>();
                int before = lines.Count;
                lines.RemoveAll(l => l.StartsWith(number + " ", StringComparison.Ordinal));
                bool member = entry.GroupMembership.Any(m => String.Equals(m.HRef, groupId, StringComparison.OrdinalIgnoreCase));
                if (member)
                {
                    lines.Add(number + " " + (entry.Title.Text ?? ""));
                }
                if (member || lines.Count != before)
                {
                    lines.Sort(StringComparer.Ordinal);
                    File.WriteAllText(membersPath, String.Concat(lines.Select(l => l + "\n")), Store.Utf8);
                }
            }
        }

        private static XElement ToXml(ContactEntry entry)
        {
            var xml = new XElement("contact",
                new XAttribute("id", entry.Id.AbsoluteUri),
                new XElement("title", entry.Title.Text ?? ""),
                new XElement("content", entry.Content.Content ?? ""));
            foreach (EMail mail in entry.Emails)
            {
                xml.Add(new XElement("email", Attr("rel", mail.Rel), Attr("primary", mail.Primary), Attr("address", mail.Address)));
            }
            foreach (PhoneNumber phone in entry.Phonenumbers)
            {
                xml.Add(new XElement("phoneNumber", Attr("rel", phone.Rel), Attr("primary", phone.Primary), phone.Value ?? ""));
            }
            foreach (PostalAddress address in entry.PostalAddresses)
            {
                xml.Add(new XElement("postalAddress", Attr("rel", address.Rel), Attr("primary", address.Primary), address.Value ?? ""));
            }
            foreach (Organization organization in entry.Organizations)
            {
                xml.Add(new XElement("organization", Attr("rel", organization.Rel), Attr("primary", organization.Primary),
                    new XElement("orgName", organization.Name ?? ""), new XElement("orgTitle", organization.Title ?? "")));
            }
            foreach (GroupMembership membership in entry.GroupMembership)
            {
                xml.Add(new XElement("groupMembershipInfo", Attr("href", membership.HRef)));
            }
            if (entry.PhotoFile != null)
            {
                xml.Add(new XElement("photo", Attr("file", entry.PhotoFile)));
            }
            return xml;
        }

        private static ContactEntry FromXml(XElement xml)
        {
            var entry = new ContactEntry();
            entry.Id = new AtomId((string)xml.Attribute("id"));
            entry.Title.Text = (string)xml.Element("title");
            entry.Content.Content = (string)xml.Element("content");
            foreach (XElement e in xml.Elements("email"))
            {
                entry.Emails.Add(new EMail((string)e.Attribute("address")) { Rel = (string)e.Attribute("rel"), Primary = IsTrue(e) });
            }
            foreach (XElement e in xml.Elements("phoneNumber"))
            {
                entry.Phonenumbers.Add(new PhoneNumber(e.Value) { Rel = (string)e.Attribute("rel"), Primary = IsTrue(e) });
            }
            foreach (XElement e in xml.Elements("postalAddress"))
            {
                entry.PostalAddresses.Add(new PostalAddress { Value = e.Value, Rel = (string)e.Attribute("rel"), Primary = IsTrue(e) });
            }
            foreach (XElement e in xml.Elements("organization"))
            {
                entry.Organizations.Add(new Organization
                {
                    Name = (string)e.Element("orgName"),
                    Title = (string)e.Element("orgTitle"),
                    Rel = (string)e.Attribute("rel"),
                    Primary = IsTrue(e)
                });
            }
            foreach (XElement e in xml.Elements("groupMembershipInfo"))
            {
                entry.GroupMembership.Add(new GroupMembership { HRef = (string)e.Attribute("href") });
            }
            XElement photo = xml.Element("photo");
            entry.PhotoFile = photo == null ? null : (string)photo.Attribute("file");
            return entry;
        }

        private static XAttribute Attr(string name, string value)
        {
            return value == null ? null : new XAttribute(name, value);
        }

        private static XAttribute Attr(string name, bool value)
        {
            return new XAttribute(name, value ? "true" : "false");
        }

        private static bool IsTrue(XElement e)
        {
            return (string)e.Attribute("primary") == "true";
        }

        /// <summary>Saves a photo beside the contact's file (NNNN.jpg, .png, ...) and notes it in the contact.</summary>
        internal static void SetPhoto(string account, ContactEntry entry, Stream photo)
        {
            if (photo == null)
            {
                throw new ArgumentNullException("photo");
            }
            var buffer = new MemoryStream();
            photo.CopyTo(buffer);
            byte[] bytes = buffer.ToArray();
            if (bytes.Length == 0)
            {
                throw new GDataRequestException("Bad Request: empty photo", "Empty photo", 400);
            }
            lock (Store.Sync)
            {
                string contactFile = FileOf(account, entry);
                ContactEntry stored = FromXml(XElement.Load(contactFile));
                string photoFile = Path.GetFileNameWithoutExtension(contactFile) + PhotoExtension(bytes);
                string folder = Path.GetDirectoryName(contactFile);
                if (stored.PhotoFile != null && stored.PhotoFile != photoFile)
                {
                    File.Delete(Path.Combine(folder, stored.PhotoFile));
                }
                File.WriteAllBytes(Path.Combine(folder, photoFile), bytes);
                stored.PhotoFile = photoFile;
                entry.PhotoFile = photoFile;
                File.WriteAllText(contactFile, ToXml(stored).ToString() + "\n", Store.Utf8);
            }
        }

        private static string PhotoExtension(byte[] b)
        {
            if (b.Length > 2 && b[0] == 0xFF && b[1] == 0xD8)
            {
                return ".jpg";
            }
            if (b.Length > 3 && b[0] == 0x89 && b[1] == (byte)'P' && b[2] == (byte)'N' && b[3] == (byte)'G')
            {
                return ".png";
            }
            if (b.Length > 2 && b[0] == (byte)'G' && b[1] == (byte)'I' && b[2] == (byte)'F')
            {
                return ".gif";
            }
            if (b.Length > 1 && b[0] == (byte)'B' && b[1] == (byte)'M')
            {
                return ".bmp";
            }
            return ".photo";
        }
    }
}

namespace Google.Contacts
{
    /// <summary>A contact read back from the store.</summary>
    public class Contact
    {
        private readonly ContactEntry entry;

        internal Contact(ContactEntry entry)
        {
            this.entry = entry;
        }

        /// <summary>The contact's title (its name as sent).</summary>
        public string Title
        {
            get { return entry.Title.Text; }
        }

        /// <summary>Everything stored for the contact; change it and hand it to ContactsService.Update.</summary>
        public ContactEntry ContactEntry
        {
            get { return entry; }
        }
    }

    public class ContactsRequest
    {
        private readonly RequestSettings settings;

        public ContactsRequest(RequestSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            this.settings = settings;
        }

        /// <summary>All contacts of the signed-in account, as stored.</summary>
        public Feed<Contact> GetContacts()
        {
            // In the GData client, the feed is fetched over HTTP and paged as the RequestSettings
            // ask (AutoPaging, PageSize); this stub ignores those settings and reads all of the
            // account's contact files at once.
            string account = settings.SignedInAccount();
            return new Feed<Contact>(ContactFiles.ReadAll(account).Select(e => new Contact(e)).ToList());
        }

        /// <summary>Saves the photo of a contact of the signed-in account.</summary>
        public void SetPhoto(Contact contact, Stream photo)
        {
            if (contact == null)
            {
                throw new ArgumentNullException("contact");
            }
            ContactFiles.SetPhoto(settings.SignedInAccount(), contact.ContactEntry, photo);
        }
    }
}
