/*
 * Runs the migration end to end through Step 3 of the main form for one Notes mailbox, then checks
 * the contacts, groups, shared contacts and calendar events left in the test store. Each test
 * resets the account through TestSupport and builds a mailbox file with Mailbox. Mailbox's
 * callback may edit the example database through Document, Meetings, Set and Repeating. The file
 * goes to Migrate with the names of the boxes to tick, and Migrate returns the four status counts.
 * The results are read back as NNNN.xml elements through Stored and split apart with When and
 * Lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Google.GData.Contacts;
using Xunit;

namespace LotusToCloud.Tests
{
    /// <summary>
    /// The contacts, groups, shared contacts and calendar of a Notes mailbox, started from Step 3,
    /// into the store; then the rules they rest on.
    /// </summary>
    public class ContactsCalendarTests
    {
        /// <summary>
        /// User also names the mailbox file that Mailbox saves, and Account joins User and Domain
        /// for the contacts service login and TestSupport.Account.
        /// </summary>
        private const string User = "cc";
        private const string Domain = "contacts.test";
        private const string Password = "pw-contacts";
        private const string Account = User + "@" + Domain;

        [Fact]
        public void ContactsWithTheirPhotoAndTheirGroupMigrate()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account(Account, Password);

            // The empty change leaves the example database as it is. Only chkContacts is ticked,
            // so the mail and calendar counts stay 0.
            string[] counts = Migrate(Mailbox(db => { }), "chkContacts");

            List<XElement> contacts = Stored(account, "contacts");
            Assert.Equal(new[] { "[QUARENOR]Anna Berg", "[QUARENOR]Carl Diaz" }, contacts.Select(c => (string)c.Element("title")));
            XElement anna = contacts[0];
            Assert.Equal(new[] { "anna.berg@example.com" }, anna.Elements("email").Select(e => (string)e.Attribute("address")));
            // Each number becomes the part of its rel after '#' plus its value, sorted ordinally,
            // so the order in which the numbers are written does not matter. The addresses below
            // are compared in stored order.
            Assert.Equal(new[] { "home +46 8 555 0104", "mobile +46 70 555 0103", "work +46 8 555 0101", "work_fax +46 8 555 0109" },
                anna.Elements("phoneNumber").Select(p => ((string)p.Attribute("rel")).Split('#')[1] + " " + p.Value).OrderBy(p => p, StringComparer.Ordinal));
            Assert.Equal(new[] { "Stockholm,Sweden,111 22,Stockholm,Storgatan 1", "Solna,Sweden,171 45,Stockholm,Björkvägen 5" },
                anna.Elements("postalAddress").Select(a => a.Value));
            Assert.Equal("Acme Ltd", (string)anna.Element("organization").Element("orgName"));
            Assert.Equal("Project manager", (string)anna.Element("organization").Element("orgTitle"));
            // The photo element names a file relative to the account's contacts folder. Its bytes
            // must equal the decoded photo.png attachment of example document 916.
            Assert.Equal(Attachment("916", "photo.png"), File.ReadAllBytes(Path.Combine(account, "contacts", (string)anna.Element("photo").Attribute("file"))));
            Assert.Equal("carl.diaz@example.com", (string)contacts[1].Element("email").Attribute("address"));
            Assert.Null(contacts[1].Element("photo"));

            Assert.Equal("Project team", (string)Assert.Single(Stored(account, "groups")).Element("title"));
            // Each line of the member file is a four-digit number and a contact title, and 0001
            // and 0002 go with the first and second stored contacts.
            Assert.Equal(new[] { "0001 [QUARENOR]Anna Berg", "0002 [QUARENOR]Carl Diaz" }, File.ReadAllLines(Path.Combine(account, "groups", "0001.members")));
            // Mails, contacts (the two and the group), calendar, errors.
            Assert.Equal(new[] { "0", "3", "0", "0" }, counts);
        }

        [Fact]
        public void APhotoGoesOnlyOnTheContactMadeFromItsRow()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account(Account, Password);
            // A contact of the same name that the account holds already.
            ContactsService service = new ContactsService("");
            service.setUserCredentials(Account, Password);
            ContactEntry earlier = new ContactEntry();
            earlier.Title.Text = "[QUARENOR]Anna Berg";
            // The assertions below take this earlier contact to come first in Stored, ahead of the
            // one migrated from the Notes row, and expect the photo only on the migrated one.
            service.Insert(new Uri(ContactsQuery.CreateContactsUri(Account)), earlier);

            Migrate(Mailbox(db => { }), "chkContacts");

            List<XElement> annas = Stored(account, "contacts").Where(c => (string)c.Element("title") == "[QUARENOR]Anna Berg").ToList();
            Assert.Equal(2, annas.Count);
            Assert.Null(annas[0].Element("photo"));
            Assert.NotNull(annas[1].Element("photo"));
        }

        [Fact]
        public void SharedContactsGoToTheDomainThroughTheFeed()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account(Account, Password);
            string shared = Path.Combine(TestSupport.Store, Domain, "shared-contacts");
            // Removing the folder first means only this run's files are read. If the run wrote
            // none, Directory.GetFiles throws for the missing folder.
            if (Directory.Exists(shared))
            {
                Directory.Delete(shared, true);
            }

            string[] counts = Migrate(Mailbox(db => { }), "chkContacts", "chkSharedContacts");

            XNamespace gd = "http://schemas.google.com/g/2005";
            // Entries are sorted by file path, so entries[0] is Anna only while her file sorts
            // first.
            List<XElement> entries = Directory.GetFiles(shared, "*.xml").OrderBy(f => f).Select(f => XElement.Load(f)).ToList();
            Assert.Equal(new[] { "[QUARENOR]Anna Berg", "[QUARENOR]Carl Diaz" }, entries.Select(e => (string)e.Descendants(gd + "fullName").Single()));
            Assert.Equal("anna.berg@example.com", (string)entries[0].Elements(gd + "email").First().Attribute("address"));
            Assert.Equal("Storgatan 1", (string)entries[0].Descendants(gd + "street").Single());
            // The group's members are those contacts: none is posted twice, and nothing goes to the user.
            Assert.Empty(TestSupport.Held(account, "contacts", ".xml"));
            // The contacts count is 2 here, where the first test, which also counts the group,
            // expects 3.
            Assert.Equal("2", counts[1]);
        }

        [Fact]
        public void CalendarEntriesInTheDateRangeMigrateWithTimesReminderAndRecurrence()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account(Account, Password);
            string nsf = Mailbox(db =>
            {
                // A copy of the timed appointment, in February: outside the range picked below.
                XElement early = new XElement(Document(db, "922"));
                // The copy gets its new id before db.Add, so the Document(db, "922") call below,
                // which uses Single, still finds one match.
                early.SetAttributeValue("id", "9F2");
                Set(early, "ApptUNID", "5E1A0C3B7F2D4E6A8C9B0A1D2E3F4A99");
                Set(early, "Subject", "Kick-off lunch");
                foreach (string item in new[] { "StartDate", "StartTime", "StartDateTime", "CalendarDateTime" })
                {
                    Set(early, item, new DateTime(2024, 2, 20, 12, 0, 0));
                }
                foreach (string item in new[] { "EndDate", "EndTime", "EndDateTime" })
                {
                    Set(early, item, new DateTime(2024, 2, 20, 13, 0, 0));
                }
                db.Add(early);
                Meetings(db).Add(new XElement("doc", new XAttribute("id", "9F2")));
                // An entry whose ApptUNID is no text fails, first, and the others still go.
                XElement broken = new XElement(Document(db, "922"));
                broken.SetAttributeValue("id", "9F3");
                broken.Elements("item").Single(i => (string)i.Attribute("name") == "ApptUNID").ReplaceNodes(new XElement("number", 7));
                db.Add(broken);
                Meetings(db).AddFirst(new XElement("doc", new XAttribute("id", "9F3")));
            });

            // Besides the boxes, the two date pickers get the range's first and last day as
            // "name=yyyy-MM-dd" choices.
            string[] counts = Migrate(nsf, "chkCalendar", "chkCalendarDateRange", "dtpCalendarFrom=2024-03-01", "dtpCalendarTo=2024-03-31");

            // ToDictionary throws on a repeated title, so each of the four titles must be stored
            // once.
            Dictionary<string, XElement> events = Stored(account, "calendar").ToDictionary(e => (string)e.Element("title"));
            Assert.Equal(new[] { "[QUARENOR]Dentist", "[QUARENOR]Project review", "[QUARENOR]Team offsite", "[QUARENOR]Weekly status" }, events.Keys.OrderBy(k => k, StringComparer.Ordinal));
            XElement review = events["[QUARENOR]Project review"];
            Assert.Equal("false 2024-03-12T10:00:00Z 2024-03-12T11:00:00Z", When(review));
            Assert.Equal("Room 2", (string)review.Element("where"));
            Assert.Empty(review.Elements("reminder"));
            Assert.Equal("true 2024-03-14 2024-03-16", When(events["[QUARENOR]Team offsite"]));
            XElement dentist = events["[QUARENOR]Dentist"];
            Assert.Equal("false 2024-03-20T08:30:00Z 2024-03-20T09:00:00Z", When(dentist));
            Assert.Equal("15", (string)Assert.Single(dentist.Elements("reminder")).Attribute("minutes"));
            XElement weekly = events["[QUARENOR]Weekly status"];
            // A repeating entry has no when element, and When would throw on it. Its recurrence
            // text holds DTSTART, DTEND and then the RRULE.
            Assert.Null(weekly.Element("when"));
            string[] rule = Lines(weekly);
            Assert.Equal("DTSTART;VALUE=DATETIME:20240305T090000Z", rule[0]);
            Assert.Equal("DTEND;VALUE=DATETIME:20240305T093000Z", rule[1]);
            Assert.Equal("RRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=TU;UNTIL=20240326T090000Z", rule[2]);
            // The broken entry is the one error. The February copy, left out by the range, counts
            // neither as an event nor as an error.
            Assert.Equal(new[] { "0", "0", "4", "1" }, counts);
        }

        [Fact]
        public void DailyWeeklyAndCustomRepeatsBecomeRulesOrSingleEvents()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account(Account, Password);
            // Afternoon and midnight times: CalendarCreater converts the hour to 24-hour form.
            string nsf = Mailbox(db =>
            {
                // Emptying the view leaves only the four entries that Repeating adds, while the
                // example's documents stay in the database.
                Meetings(db).RemoveNodes();
                DateTime monday = new DateTime(2024, 4, 1);
                Repeating(db, "A01", "Stand-up", "D", "1", new string[0], TimeSpan.FromMinutes(15),
                    Enumerable.Range(0, 3).Select(d => monday.AddDays(d).AddHours(13).AddMinutes(15)));
                // Repeat days 1 and 4 are expected as BYDAY=MO,TH. Offsets 0, 3, 7 and 10 from the
                // Monday give Monday, Thursday, Monday and Thursday at 14:00, and UNTIL is day 10
                // at 14:00.
                Repeating(db, "A02", "Gym", "W", "1", new[] { "1", "4" }, TimeSpan.FromHours(1),
                    new[] { 0, 3, 7, 10 }.Select(d => monday.AddDays(d).AddHours(14)));
                // Unit C with an empty interval means custom dates, and each one is expected below
                // as a separate single event.
                Repeating(db, "A03", "Reading group", "C", "", new string[0], TimeSpan.FromHours(1),
                    new[] { 1, 8, 22 }.Select(d => monday.AddDays(d).AddHours(15)));
                Repeating(db, "A04", "Night backup", "D", "1", new string[0], TimeSpan.FromMinutes(20),
                    Enumerable.Range(0, 2).Select(d => monday.AddDays(d).AddMinutes(30)));
            });

            // A system culture of 24-hour times without AM/PM.
            CultureInfo culture = CultureInfo.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Migrate(nsf, "chkCalendar");
            }
            finally
            {
                // Restoring the culture in finally keeps a failing migration from leaving the
                // German culture on the thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // A lookup, since the custom entry yields several events with one title. Single below
            // checks that the others yield exactly one.
            ILookup<string, XElement> events = Stored(account, "calendar").ToLookup(e => (string)e.Element("title"));
            // Stand-up runs 15 minutes from 13:15, hence DTEND at 13:30. UNTIL carries the last
            // start's time of day, though RepeatUntil holds only its date.
            Assert.Equal(new[] { "DTSTART;VALUE=DATETIME:20240401T131500Z", "DTEND;VALUE=DATETIME:20240401T133000Z", "RRULE:FREQ=DAILY;INTERVAL=1;UNTIL=20240403T131500Z" },
                Lines(events["[QUARENOR]Stand-up"].Single()));
            Assert.Equal(new[] { "DTSTART;VALUE=DATETIME:20240401T140000Z", "DTEND;VALUE=DATETIME:20240401T150000Z", "RRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=MO,TH;UNTIL=20240411T140000Z" },
                Lines(events["[QUARENOR]Gym"].Single()));
            Assert.Equal(new[] { "DTSTART;VALUE=DATETIME:20240401T003000Z", "DTEND;VALUE=DATETIME:20240401T005000Z", "RRULE:FREQ=DAILY;INTERVAL=1;UNTIL=20240402T003000Z" },
                Lines(events["[QUARENOR]Night backup"].Single()));
            // Custom dates have no rule: each date is an event of its own, at the entry's times.
            Assert.Equal(new[] { "false 2024-04-02T15:00:00Z 2024-04-02T16:00:00Z", "false 2024-04-09T15:00:00Z 2024-04-09T16:00:00Z", "false 2024-04-23T15:00:00Z 2024-04-23T16:00:00Z" },
                events["[QUARENOR]Reading group"].Select(When));
            Assert.All(events["[QUARENOR]Reading group"], e => Assert.Null(e.Element("recurrence")));
        }

        [Fact]
        public void GroupWithAMemberWhoIsNoContactIsMadeWithoutTheStranger()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account(Account, Password);
            // Document 91E's Members item becomes two names, and one of them matches no contact in
            // the example.
            string nsf = Mailbox(db => Set(Document(db, "91E"), "Members", "Zed Stranger", "Carl Diaz"));

            Migrate(nsf, "chkContacts");

            Assert.Equal("Project team", (string)Assert.Single(Stored(account, "groups")).Element("title"));
            // Carl keeps his number 0002, and two contact files remain, so no contact is made for
            // the stranger.
            Assert.Equal(new[] { "0002 [QUARENOR]Carl Diaz" }, File.ReadAllLines(Path.Combine(account, "groups", "0001.members")));
            Assert.Equal(2, TestSupport.Held(account, "contacts", ".xml").Count);
        }

        /// <summary>
        /// Step 3 with one mailbox, as Steps 1 and 2 leave it: only the given boxes ticked (a
        /// "name=yyyy-MM-dd" sets a date picker), then Start. Returns the status window's mail,
        /// contact, calendar and error counts.
        /// </summary>
        private static string[] Migrate(string nsfPath, params string[] choices)
        {
            MainForm mainForm = TestSupport.ShowMainForm();
            try
            {
                // The three values are the mailbox path, user and password. StepThree returns the
                // control holding the boxes and pickers.
                FilterUsrCntrl filter = TestSupport.StepThree(mainForm, "NsfToGoogleApps", Domain, new[] { nsfPath, User, Password });
                // All three content boxes are cleared first, so only the boxes named in choices
                // end up ticked.
                foreach (string box in new[] { "chkMail", "chkContacts", "chkCalendar" })
                {
                    TestSupport.Find<CheckBox>(filter, box).Checked = false;
                }
                foreach (string choice in choices)
                {
                    // A choice without '=' names a check box. Otherwise parts[0] names a picker
                    // and parts[1] is its date, parsed in the invariant culture so that the thread
                    // culture does not matter.
                    string[] parts = choice.Split('=');
                    if (parts.Length == 1)
                    {
                        TestSupport.Find<CheckBox>(filter, choice).Checked = true;
                    }
                    else
                    {
                        TestSupport.Find<DateTimePicker>(filter, parts[0]).Value = DateTime.ParseExact(parts[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                }
                // The Alerts scope, made with DialogResult.Yes, is disposed right after the click
                // and so covers only the Start click.
                using (new Alerts(DialogResult.Yes))
                {
                    TestSupport.Click(filter, "btnStart");
                }
                return TestSupport.StatusCounts();
            }
            finally
            {
                // This runs even when StepThree, Find or Click throws, so every call ends with the
                // form closed.
                mainForm.m_bIsCompleted = true;
                mainForm.Close();
            }
        }

        /// <summary>The example database, changed, saved as the mailbox user's file.</summary>
        private static string Mailbox(Action<XElement> change)
        {
            // The example is loaded anew on each call, so one test's changes never reach another
            // test's mailbox.
            XElement db = XElement.Load(TestSupport.Data("mailbox.nsf"));
            change(db);
            string folder = Path.Combine(Path.GetTempPath(), "ContactsCalendarTests");
            Directory.CreateDirectory(folder);
            // The path is always the same temp file named after User, overwritten by each test.
            string path = Path.Combine(folder, User + ".nsf");
            db.Save(path);
            return path;
        }

        private static XElement Document(XElement db, string id)
        {
            // Single throws unless exactly one document has the id.
            return db.Elements("document").Single(d => (string)d.Attribute("id") == id);
        }

        private static XElement Meetings(XElement db)
        {
            return db.Elements("view").Single(v => (string)v.Attribute("name") == "($Meetings)");
        }

        private static byte[] Attachment(string id, string name)
        {
            XElement db = XElement.Load(TestSupport.Data("mailbox.nsf"));
            // The unchanged example is read again. Single throws if the document has no attachment
            // with that name or has several.
            return Convert.FromBase64String(Document(db, id).Elements("attachment").Single(a => (string)a.Attribute("name") == name).Value);
        }

        /// <summary>Gives an item of a document these values (text or date-time); none removes it.</summary>
        private static void Set(XElement document, string name, params object[] values)
        {
            // Existing items of that name go first, so Set replaces rather than adds, and with no
            // values it only removes.
            document.Elements("item").Where(i => (string)i.Attribute("name") == name).Remove();
            if (values.Length > 0)
            {
                // Each value becomes one child: a DateTime becomes a datetime child in invariant
                // yyyy-MM-ddTHH:mm:ss, and anything else becomes a text child. For example, two
                // names give an item with two text children.
                document.Add(new XElement("item", new XAttribute("name", name), values.Select(v => v is DateTime
                    ? new XElement("datetime", ((DateTime)v).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture))
                    : new XElement("text", v))));
            }
        }

        /// <summary>
        /// A repeating appointment as Notes keeps one (after the example's weekly entry): repeat
        /// unit D, W or C, interval, repeat days, and its instances' starts.
        /// </summary>
        private static void Repeating(XElement db, string id, string subject, string unit, string interval, string[] days, TimeSpan length, IEnumerable<DateTime> startsOf)
        {
            DateTime[] starts = startsOf.ToArray();
            // Boxing into object[] makes Set's params take each start as a separate value. A
            // DateTime[] cannot convert to object[] and would arrive as one value.
            object[] startValues = starts.Cast<object>().ToArray();
            object[] endValues = starts.Select(s => (object)(s + length)).ToArray();
            // This is a deep copy of example document 92E. It gets its new id before it is added,
            // so later Document(db, "92E") lookups still find one document.
            XElement entry = new XElement(Document(db, "92E"));
            entry.SetAttributeValue("id", id);
            // Appending the id keeps each entry's ApptUNID distinct.
            Set(entry, "ApptUNID", "5E1A0C3B7F2D4E6A8C9B0A1D2E3F4" + id);
            Set(entry, "Subject", subject);
            Set(entry, "StartDate", starts[0].Date);
            Set(entry, "StartTime", starts[0]);
            Set(entry, "EndDate", starts[0].Date);
            Set(entry, "EndTime", starts[0] + length);
            Set(entry, "StartDateTime", startValues);
            Set(entry, "CalendarDateTime", startValues);
            Set(entry, "EndDateTime", endValues);
            Set(entry, "RepeatUnit", unit);
            Set(entry, "RepeatInterval", interval);
            // An empty days array removes RepeatAdjust, as for the daily and custom entries.
            Set(entry, "RepeatAdjust", days.Cast<object>().ToArray());
            Set(entry, "RepeatForUnit", unit);
            Set(entry, "RepeatStartDate", starts[0]);
            Set(entry, "RepeatUntil", starts.Last().Date);
            Set(entry, "RepeatDates", startValues);
            Set(entry, "RepeatInstanceDates", startValues);
            db.Add(entry);
            Meetings(db).Add(new XElement("doc", new XAttribute("id", id)));
        }

        /// <summary>The NNNN.xml files of one kind of an account, in order.</summary>
        private static List<XElement> Stored(string account, string kind)
        {
            // Entries are ordered by key with ordinal comparison, which is numeric order for the
            // four-digit names, and each value is parsed as XML.
            return TestSupport.Held(account, kind, ".xml").OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => XElement.Parse(f.Value)).ToList();
        }

        private static string When(XElement calendarEvent)
        {
            // A missing when element throws NullReferenceException. A missing attribute gives an
            // empty part.
            XElement when = calendarEvent.Element("when");
            return (string)when.Attribute("allDay") + " " + (string)when.Attribute("start") + " " + (string)when.Attribute("end");
        }

        private static string[] Lines(XElement calendarEvent)
        {
            // Splitting on CR and LF, dropping the empty pieces of CR LF pairs and trimming
            // indentation makes index 0 the first rule line. A missing recurrence element gives
            // null, and Split then throws.
            return ((string)calendarEvent.Element("recurrence")).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();
        }
    }
}
