/*
 * Runs a .pst file through Step 3's Start and checks what reaches the store. Pst trims the sample
 * file to a few items and saves it under the mailbox user's name. Migrate opens the main window,
 * sets up Step 3, clicks Start, and answers the password window through Alerts' OtherForm; it
 * returns the status counts. With the right password, two mails, one contact and one appointment
 * land in the account's folders. With a wrong one nothing is stored, every count is zero and the
 * log gains a line about the file's password.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace LotusToCloud.Tests
{
    /// <summary>
    /// Outlook .pst files (the Redemption stand-in's files) picked in Step 1 and started
    /// from Step 3, with the password asked in PasswordForm, into the store.
    /// </summary>
    public class OutlookTests
    {
        private const string User = "ol";
        private const string Domain = "outlook.test";
        private const string Password = "pw-outlook";
        private const string Account = User + "@" + Domain;
        private const string PstPassword = "outlook2024";

        [Fact]
        public void PstMailContactAndAppointmentMigrateWithTheRightPassword()
        {
            TestSupport.FreshStart();
            // Account returns the account's folder in the store, which Held reads by kind and
            // extension.
            string account = TestSupport.Account(Account, Password);

            string[] counts = Migrate(Pst(), PstPassword);

            Dictionary<string, string> mails = TestSupport.Held(account, "mail", ".eml");
            Assert.Equal(2, mails.Count);
            // Outlook's Inbox is the label MessageClass.InboxFolderName, its subfolder below it.
            string inbox = MessageClass.InboxFolderName + "/";
            // Keys are label path then file, so two parts means a mail directly in Inbox rather
            // than in Inbox/Work.
            string agenda = Assert.Single(mails, m => m.Key.StartsWith(inbox) && m.Key.Split('/').Length == 2).Value;
            Assert.Contains("Subject: [QUARENOR]Agenda for Tuesday", agenda);
            Assert.Contains("agenda.txt", agenda);
            Assert.Contains("Subject: [QUARENOR]Project plan draft", Assert.Single(mails, m => m.Key.StartsWith(inbox + "Work/")).Value);

            XElement contact = XElement.Parse(Assert.Single(TestSupport.Held(account, "contacts", ".xml")).Value);
            Assert.Equal("[QUARENOR]Anna Berg", (string)contact.Element("title"));
            // Both addresses must come through, in this order.
            Assert.Equal(new[] { "anna.berg@example.com", "anna@home.example.org" }, contact.Elements("email").Select(e => (string)e.Attribute("address")));
            Assert.Equal("Acme", (string)contact.Element("organization").Element("orgName"));
            Assert.Equal("Buyer", (string)contact.Element("organization").Element("orgTitle"));

            XElement appointment = XElement.Parse(Assert.Single(TestSupport.Held(account, "calendar", ".xml")).Value);
            Assert.Equal("[QUARENOR]Budget review", (string)appointment.Element("title"));
            // Start and end are written in UTC, so 10:00 to 11:30 appear with the Z suffix.
            Assert.Equal("2024-03-12T10:00:00Z", (string)appointment.Element("when").Attribute("start"));
            Assert.Equal("2024-03-12T11:30:00Z", (string)appointment.Element("when").Attribute("end"));
            Assert.Equal("15", (string)Assert.Single(appointment.Elements("reminder")).Attribute("minutes"));
            // Mails, contacts, calendar, errors.
            Assert.Equal(new[] { "2", "1", "1", "0" }, counts);
        }

        [Fact]
        public void PstWithAWrongPasswordIsLeftUnmigratedWithItsErrorLogged()
        {
            TestSupport.FreshStart();
            string account = TestSupport.Account(Account, Password);
            string pst = Pst();
            string log = Path.Combine(Application.StartupPath, "Logs", "LotusToCloud.log");
            // Remembers the log's length before the run, so only lines this run appends are
            // searched.
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;

            string[] counts = Migrate(pst, "outlook2023");

            // A failed run may not create the account folder at all; a missing folder counts as
            // empty.
            Assert.Empty(Directory.Exists(account) ? Directory.GetFiles(account, "*", SearchOption.AllDirectories) : new string[0]);
            Assert.Equal(new[] { "0", "0", "0", "0" }, counts);
            string newLog;
            // ReadWrite sharing lets the log be read while the program may still hold it open for
            // writing.
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // If the log is now shorter than before, it was replaced, so it is read from the
                // start.
                stream.Seek(stream.Length >= logged ? logged : 0, SeekOrigin.Begin);
                newLog = new StreamReader(stream).ReadToEnd();
            }
            // The entry must come from convertPSTToEml and name both the file path and the
            // password.
            Assert.Contains(newLog.Split('\n'), line => line.Contains("OutlookToGoogleApps class -> convertPSTToEml()") && line.Contains(pst) && line.Contains("password"));
        }

        /// <summary>
        /// Step 3 for one .pst, as Steps 1 (Outlook picked) and 2 leave it, everything ticked; Start,
        /// and the password typed into PasswordForm. Returns the status window's mail, contact,
        /// calendar and error counts.
        /// </summary>
        private static string[] Migrate(string pstPath, string pstPassword)
        {
            MainForm mainForm = TestSupport.ShowMainForm();
            try
            {
                // Step 3 is reached with the .pst path, the mailbox user and the account password,
                // with every item kind left ticked.
                FilterUsrCntrl filter = TestSupport.StepThree(mainForm, "OutlookToGoogleApps", Domain, new[] { pstPath, User, Password });
                List<string> asked = new List<string>();
                // Message boxes are answered Yes; other windows go to OtherForm, which returns
                // true for each.
                using (Alerts alerts = new Alerts(DialogResult.Yes))
                {
                    alerts.OtherForm = form =>
                    {
                        if (form is PasswordForm)
                        {
                            asked.Add(form.Text);
                            // Typing the password and pressing OK lets Start continue with that
                            // password.
                            form.Controls.Find("PSTPasswordTextBox", true).Single().Text = pstPassword;
                            ((Button)form.Controls.Find("OKBtn", true).Single()).PerformClick();
                        }
                        return true;
                    };
                    TestSupport.Click(filter, "btnStart");
                }
                // The password must be asked exactly once, in a window titled "Step 4 : Password".
                Assert.Equal(new[] { "Step 4 : Password" }, asked);
                return TestSupport.StatusCounts();
            }
            finally
            {
                // Runs even when an assertion fails, so the next test starts without this main
                // window.
                mainForm.m_bIsCompleted = true;
                mainForm.Close();
            }
        }

        /// <summary>
        /// The example .pst cut down to mail in two folders (Inbox with the attachment mail, and
        /// Inbox\Work), one contact and one appointment, saved as the mailbox user's file.
        /// </summary>
        private static string Pst()
        {
            XElement pst = XElement.Load(TestSupport.Data("outlook.pst"));
            // Removes these folders from the sample, leaving Inbox and its Work subfolder as the
            // only mail.
            pst.Elements("folder").Where(f => new[] { "Sent Items", "Deleted Items", "Drafts" }.Contains((string)f.Attribute("name"))).Remove();
            XElement inbox = pst.Elements("folder").Single(f => (string)f.Attribute("name") == "Inbox");
            // Keeps only Inbox's first direct mail, the one with agenda.txt; mails in Work are
            // nested deeper and stay.
            inbox.Elements("mail").Skip(1).Remove();
            // Removing distribution lists leaves the single contact the first test expects.
            pst.Descendants("distlist").Remove();
            pst.Descendants("appointment").Skip(1).Remove();
            string folder = Path.Combine(Path.GetTempPath(), "OutlookTests");
            Directory.CreateDirectory(folder);
            // Named after the user, so the file matches the mailbox user passed to Step 3.
            string path = Path.Combine(folder, User + ".pst");
            pst.Save(path);
            return path;
        }
    }
}
