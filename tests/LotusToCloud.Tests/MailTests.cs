using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace LotusToCloud.Tests
{
    /// <summary>
    /// Job 6: the mail of a Notes database goes through Step 3's Start (NSFReader and
    /// EmlToGoogleApps) into the store, under the labels of its folders, with the filters of Step 3.
    /// </summary>
    public class MailTests
    {
        private const string User = "mailuser";
        private const string Domain = "mail6.test";
        private const string Password = "pw6";
        private const string BigSubject = "Site scans";

        [Fact]
        public void MailboxMigratesUnderItsLabelsAndKeepsTheBigMailBack()
        {
            XDocument db = XDocument.Load(TestSupport.Data("mailbox.nsf"));
            AddToInbox(db, "A00", BigSubject, "2024-03-06T12:00:00", "scans.bin", new byte[3 * 1024 * 1024]);

            List<string> alerts;
            string[] status = Migrate(db, filter => { }, out alerts);

            Dictionary<string, string> held = TestSupport.Held(Path.Combine(TestSupport.Store, User + "@" + Domain), "mail", ".eml");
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
            string kept = Directory.GetFiles(ObjectHolder.CurrentFilePath).Single();
            Assert.StartsWith("QUARENOR_EXCLUDEDMAIL", Path.GetFileName(kept));
            Assert.Equal("[QUARENOR]" + BigSubject, Subject(File.ReadAllText(kept)));
            Assert.Equal(1, ObjectHolder.TotalUnmigratedMails);

            // The status window: the uploaded mails (the empty folder's placeholder is no mail) and the error.
            Assert.Equal(new[] { "9", "1" }, status);
            Assert.Empty(alerts);
        }

        /// <summary>
        /// Exclude Sent items, Exclude Deleted items and the mail date range (both ends inclusive,
        /// by day). The example's mails: Inbox 4 and 5 March, Sent posted 5 March, Drafts without a
        /// date (created 6 March), Trash 20 February, JunkMail 1 March, Projects 10 January,
        /// Projects\2024 5 March and 15 January; Archive is empty.
        /// </summary>
        [Theory]
        [InlineData(true, false, "2024-03-01", "2024-03-05", new[] {
            "Archive: Dummy Mail of : Archive  Folder",
            "IS_INBOX: [QUARENOR]Agenda for Tuesday",
            "IS_INBOX: [QUARENOR]Budget 2024 figures",
            "JunkMail: [QUARENOR]You have won!",
            "Projects/2024: [QUARENOR]Budget 2024 figures" })]
        [InlineData(false, false, "2024-03-01", "2024-03-05", new[] {
            "Archive: Dummy Mail of : Archive  Folder",
            "IS_INBOX: [QUARENOR]Agenda for Tuesday",
            "IS_INBOX: [QUARENOR]Budget 2024 figures",
            "IS_SENT: [QUARENOR]Re: Agenda for Tuesday",
            "JunkMail: [QUARENOR]You have won!",
            "Projects/2024: [QUARENOR]Budget 2024 figures" })]
        [InlineData(false, true, null, null, new[] {
            "Archive: Dummy Mail of : Archive  Folder",
            "IS_INBOX: [QUARENOR]Agenda for Tuesday",
            "IS_INBOX: [QUARENOR]Budget 2024 figures",
            "IS_SENT: [QUARENOR]Re: Agenda for Tuesday",
            "IS_DRAFT: [QUARENOR]Trip report (draft)",
            "JunkMail: [QUARENOR]You have won!",
            "Projects: [QUARENOR]Kick-off notes",
            "Projects/2024: [QUARENOR]Budget 2024 figures",
            "Projects/2024: [QUARENOR]Re: Q1 plan" })]
        public void FiltersLeaveOutWhatTheySay(bool excludeSent, bool excludeDeleted, string from, string to, string[] expected)
        {
            List<string> alerts;
            string[] status = Migrate(XDocument.Load(TestSupport.Data("mailbox.nsf")), filter =>
            {
                TestSupport.Find<CheckBox>(filter, "chkExcludeSentItems").Checked = excludeSent;
                TestSupport.Find<CheckBox>(filter, "chkExcludeDeletedItems").Checked = excludeDeleted;
                if (from != null)
                {
                    TestSupport.Find<CheckBox>(filter, "chkMailDateRange").Checked = true;
                    TestSupport.Find<DateTimePicker>(filter, "dtpMailFrom").Value = DateTime.Parse(from);
                    TestSupport.Find<DateTimePicker>(filter, "dtpMailTo").Value = DateTime.Parse(to);
                }
            }, out alerts);

            Assert.Equal(Sorted(expected), Listed(TestSupport.Held(Path.Combine(TestSupport.Store, User + "@" + Domain), "mail", ".eml")));
            Assert.Equal(new[] { (expected.Length - 1).ToString(), "0" }, status);
            Assert.Empty(alerts);
        }

        /// <summary>
        /// Writes the database as mailuser.nsf, starts Step 3 on it with one row (as Step 2's Next
        /// opens it, mail only) and returns the status window's mail and error counts.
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
                // What Steps 1 and 2 leave behind for Step 3.
                OptionUsrControls.m_strOptionSelected = "NsfToGoogleApps";
                ObjectHolder.DomainName = Domain;
                DataTable files = new DataTable();
                files.Columns.Add("NSF Name", typeof(string));
                files.Columns.Add("Mailbox Name", typeof(string));
                files.Columns.Add("Password", typeof(string));
                files.Rows.Add(nsfPath, User, Password);
                FilterUsrCntrl filter = new FilterUsrCntrl(files, MainForm.m_bIsDemoVersion, "NsfToGoogleApps", mainForm, Domain);
                mainForm.pnlMainBody.Controls.Clear();
                filter.Dock = DockStyle.Fill;
                mainForm.pnlMainBody.Controls.Add(filter);
                Application.DoEvents();
                TestSupport.Find<CheckBox>(filter, "chkContacts").Checked = false;
                TestSupport.Find<CheckBox>(filter, "chkCalendar").Checked = false;
                chooseFilters(filter);

                using (Alerts alerts = new Alerts(DialogResult.Yes))
                {
                    TestSupport.Click(filter, "btnStart");
                    alertTexts = alerts.Texts;
                }
                DataGridViewRow row = FilterUsrCntrl.m_objStatusReport.grdvwCurrent.Rows[0];
                Assert.Equal(nsfPath, row.Cells[1].Value);
                return new[] { row.Cells[2].Value.ToString(), row.Cells[5].Value.ToString() };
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
