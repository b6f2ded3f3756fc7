using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace LotusToCloud.Tests
{
    /// <summary>
    /// The mail of a Notes database goes through Step 3's Start (NSFReader and
    /// EmlToGoogleApps) into the store, under the labels of its folders, with the filters of Step 3.
    /// </summary>
    public class MailTests
    {
        private const string User = "mailuser";
        private const string Domain = "mail.test";
        private const string Password = "pw-mail";
        private const string BigSubject = "Site scans";
        private static readonly string Account = Path.Combine(TestSupport.Store, User + "@" + Domain);

        [Fact]
        public void MailboxMigratesUnderItsLabelsAndKeepsTheBigMailBack()
        {
            XDocument db = XDocument.Load(TestSupport.Data("mailbox.nsf"));
            AddToInbox(db, "A00", BigSubject, "2024-03-06T12:00:00", "scans.bin", new byte[3 * 1024 * 1024]);

            List<string> alerts;
            string[] status = Migrate(db, filter => { }, out alerts);

            Dictionary<string, string> held = TestSupport.Held(Account, "mail", ".eml");
            Assert.Equal(Sorted(
                "Archive: Dummy Mail of : Archive  Folder",
                "IS_INBOX: [QUARENOR]Agenda for Tuesday",
                "IS_INBOX: [QUARENOR]Budget 2024 figures",
                "IS_SENT: [QUARENOR]Re: Agenda for Tuesday",
                "IS_DRAFT: [QUARENOR]Trip report (draft)",
                "IS_TRASH: [QUARENOR]February newsletter",
                "JunkMail: [QUARENOR]You have won!",
                "Projects: [QUARENOR]Kick-off notes",
                "Projects/2024: [QUARENOR]Budget 2024 figures",
                "Projects/2024: [QUARENOR]Re: Q1 plan"), Listed(held));
            string agenda = held.Values.Single(eml => Subject(eml) == "[QUARENOR]Agenda for Tuesday");
            Assert.Contains("agenda.txt", agenda);
            Assert.Contains("QWdlbmRhLCAxMiBNYXJjaCAyMDI0", agenda);

            // The big mail: not uploaded, in Error.csv with its reason, kept in UnmigratedMails.
            string[] error = File.ReadAllLines(Path.Combine(Application.StartupPath, "Logs", "Error.csv")).Skip(1).Single().Split(',');
            Assert.Equal(new[] { User, "Inbox", BigSubject, "Mail size exceeds the limit of Google Apps." }, new[] { error[0], error[3], error[4], error[6] });
            string kept = Directory.GetFiles(ObjectHolder.UnmigratedMailFolderPath).Single();
            Assert.StartsWith("QUARENOR_EXCLUDEDMAIL", Path.GetFileName(kept));
            Assert.Equal("[QUARENOR]" + BigSubject, Subject(File.ReadAllText(kept)));
            Assert.Equal(1, ObjectHolder.TotalUnmigratedMails);

            // The status window: the uploaded mails (the empty folder's placeholder is no mail) and the error.
            Assert.Equal(new[] { "9", "1" }, status);
            Assert.Empty(alerts);
        }

        /// <summary>
        /// Exclude Sent items and Exclude Deleted items with the mail date range (both ends
        /// inclusive, by day). The example's mails: Inbox 4 March 09:00 and 5 March 14:20, Sent
        /// posted 5 March, Drafts without a date (created 6 March), Trash 20 February, JunkMail
        /// 1 March, Projects 10 January, Projects\2024 5 March and 15 January; Archive is empty.
        /// In the first run JunkMail and Projects keep none of their mails.
        /// </summary>
        [Theory]
        [InlineData(true, false, "2024-03-04", "2024-03-05", new[] {
            "Archive: Dummy Mail of : Archive  Folder",
            "IS_INBOX: [QUARENOR]Agenda for Tuesday",
            "IS_INBOX: [QUARENOR]Budget 2024 figures",
            "Projects/2024: [QUARENOR]Budget 2024 figures" })]
        [InlineData(false, true, "2024-02-20", "2024-03-05", new[] {
            "Archive: Dummy Mail of : Archive  Folder",
            "IS_INBOX: [QUARENOR]Agenda for Tuesday",
            "IS_INBOX: [QUARENOR]Budget 2024 figures",
            "IS_SENT: [QUARENOR]Re: Agenda for Tuesday",
            "JunkMail: [QUARENOR]You have won!",
            "Projects/2024: [QUARENOR]Budget 2024 figures" })]
        public void ExclusionsAndDateRangeLeaveOutWhatTheySay(bool excludeSent, bool excludeDeleted, string from, string to, string[] expected)
        {
            List<string> alerts;
            string[] status = Migrate(XDocument.Load(TestSupport.Data("mailbox.nsf")), filter =>
            {
                TestSupport.Find<CheckBox>(filter, "chkExcludeSentItems").Checked = excludeSent;
                TestSupport.Find<CheckBox>(filter, "chkExcludeDeletedItems").Checked = excludeDeleted;
                TestSupport.Find<CheckBox>(filter, "chkMailDateRange").Checked = true;
                TestSupport.Find<DateTimePicker>(filter, "dtpMailFrom").Value = DateTime.Parse(from);
                TestSupport.Find<DateTimePicker>(filter, "dtpMailTo").Value = DateTime.Parse(to);
            }, out alerts);

            Assert.Equal(Sorted(expected), Listed(TestSupport.Held(Account, "mail", ".eml")));
            Assert.Equal(new[] { (expected.Length - 1).ToString(), "0" }, status);
            Assert.Empty(alerts);
        }

        /// <summary>
        /// Writes the database as mailuser.nsf, starts Step 3 on it (opened as Step 2's Next opens
        /// it, mail only) and returns the status window's mail and error counts.
        /// </summary>
        private static string[] Migrate(XDocument db, Action<FilterUsrCntrl> chooseFilters, out List<string> alertTexts)
        {
            TestSupport.FreshStart();
            TestSupport.Account(User + "@" + Domain, Password);
            string work = Path.Combine(Path.GetTempPath(), "MailTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            string nsfPath = Path.Combine(work, User + ".nsf");
            db.Save(nsfPath);
            if (Directory.Exists(Path.Combine(Application.StartupPath, User + "_NSF")))
            {
                Directory.Delete(Path.Combine(Application.StartupPath, User + "_NSF"), true);
            }

            MainForm mainForm = TestSupport.ShowMainForm();
            try
            {
                FilterUsrCntrl filter = TestSupport.StepThree(mainForm, "NsfToGoogleApps", Domain, new[] { nsfPath, User, Password });
                TestSupport.Find<CheckBox>(filter, "chkContacts").Checked = false;
                TestSupport.Find<CheckBox>(filter, "chkCalendar").Checked = false;
                chooseFilters(filter);

                bool hung = false;
                using (ManualResetEvent finished = new ManualResetEvent(false))
                using (Alerts alerts = new Alerts(DialogResult.Yes))
                {
                    // Start blocks the window while NSFReader waits for its workers; should that
                    // wait never end, release it once, so that the test fails instead of hanging.
                    Thread watchdog = new Thread(() =>
                    {
                        if (!finished.WaitOne(TimeSpan.FromSeconds(60)) && ObjectHolder.obj_NsfReader != null)
                        {
                            hung = true;
                            TestSupport.Field<ManualResetEvent>(ObjectHolder.obj_NsfReader, "m_ResetEvent").Set();
                        }
                    });
                    watchdog.IsBackground = true;
                    watchdog.Start();
                    TestSupport.Click(filter, "btnStart");
                    finished.Set();
                    watchdog.Join();
                    alertTexts = alerts.Texts;
                }
                Assert.False(hung, "Start did not end: NSFReader waited for mails that were never queued.");
                string[] counts = TestSupport.StatusCounts();
                return new[] { counts[0], counts[3] };
            }
            finally
            {
                mainForm.m_bIsCompleted = true;
                mainForm.Close();
                Directory.Delete(work, true);
            }
        }

        /// <summary>
        /// Adds a mail with one attachment to the database's ($Inbox).
        /// </summary>
        private static void AddToInbox(XDocument db, string id, string subject, string delivered, string fileName, byte[] content)
        {
            db.Root.Add(new XElement("document", new XAttribute("id", id), new XAttribute("created", delivered),
                Item("Form", "text", "Memo"),
                Item("From", "text", "anna.berg@example.com"),
                Item("SendTo", "text", "eva.lund@example.com"),
                Item("Subject", "text", subject),
                Item("Body", "text", "See the attached file."),
                Item("DeliveredDate", "datetime", delivered),
                Item("$FILE", "text", fileName),
                new XElement("attachment", new XAttribute("name", fileName), Convert.ToBase64String(content))));
            db.Root.Elements("view").Single(v => (string)v.Attribute("name") == "($Inbox)").Add(new XElement("doc", new XAttribute("id", id)));
        }

        private static XElement Item(string name, string kind, string value)
        {
            return new XElement("item", new XAttribute("name", name), new XElement(kind, value));
        }

        private static string Subject(string eml)
        {
            return Regex.Match(eml, @"^Subject: ([^\r\n]*)", RegexOptions.Multiline).Groups[1].Value;
        }

        /// <summary>
        /// "folder: subject" of each mail the store holds, where the folder is the label
        /// (nested with '/') or, for a mail without one, its first property.
        /// </summary>
        private static List<string> Listed(Dictionary<string, string> held)
        {
            return Sorted(held.Select(mail => mail.Key.Substring(0, mail.Key.LastIndexOf('/')) + ": " + Subject(mail.Value)).ToArray());
        }

        private static List<string> Sorted(params string[] lines)
        {
            return lines.OrderBy(line => line, StringComparer.Ordinal).ToList();
        }
    }
}
