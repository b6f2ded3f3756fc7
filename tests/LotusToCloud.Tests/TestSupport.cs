using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program's forms share static state and one display: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LotusToCloud.Tests
{
    /// <summary>
    /// Answers the program's alerts while a test runs and keeps their texts. Modal windows other
    /// than alerts (file dialogs, the password form, ...) go to OtherForm.
    /// </summary>
    sealed class Alerts : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public Func<Form, bool> OtherForm;
        private readonly Func<string, DialogResult> m_answer;
        private readonly Timer m_timer = new Timer();
        private static readonly Type m_messageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        public Alerts(Func<string, DialogResult> answer)
        {
            m_answer = answer;
            m_timer.Interval = 100;
            m_timer.Tick += delegate { Answer(); };
            m_timer.Start();
        }

        public Alerts(DialogResult answer) : this(text => answer) { }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType() == m_messageBoxForm && form.Visible)
                {
                    string text = (string)m_messageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Texts.Add(text);
                    form.DialogResult = m_answer(text);
                }
                else if (OtherForm != null && form.Visible && form.Modal)
                {
                    OtherForm(form);
                }
            }
        }

        public void Dispose()
        {
            m_timer.Stop();
            m_timer.Dispose();
        }
    }

    /// <summary>
    /// The Google Apps stand-in's store (GOOGLEAPPS_STORE, which run.sh also hands to the web
    /// stand-in) and the program's state files beside the test host.
    /// </summary>
    static class TestSupport
    {
        public static string Store
        {
            get { return Environment.GetEnvironmentVariable("GOOGLEAPPS_STORE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GoogleAppsStore"); }
        }

        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        /// <summary>
        /// Adds the account to the store's accounts file and empties what the account holds.
        /// </summary>
        public static string Account(string address, string password)
        {
            Directory.CreateDirectory(Store);
            string accounts = Path.Combine(Store, "accounts");
            string line = address + " " + password;
            if (!File.Exists(accounts) || !File.ReadAllLines(accounts).Contains(line))
            {
                File.AppendAllText(accounts, line + "\n");
            }
            string folder = Path.Combine(Store, address);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            return folder;
        }

        /// <summary>
        /// The files of one kind ("mail", "contacts", "calendar", ...) an account holds, by their
        /// path below that kind's folder.
        /// </summary>
        public static Dictionary<string, string> Held(string accountFolder, string kind, string extension)
        {
            string folder = Path.Combine(accountFolder, kind);
            if (!Directory.Exists(folder))
            {
                return new Dictionary<string, string>();
            }
            return Directory.GetFiles(folder, "*" + extension, SearchOption.AllDirectories)
                .ToDictionary(f => f.Substring(folder.Length + 1).Replace('\\', '/'), File.ReadAllText);
        }

        /// <summary>
        /// Removes what earlier runs left beside the program and resets the shared state.
        /// </summary>
        public static void FreshStart()
        {
            foreach (string name in new[] { "MaintainBulkData.lnf", "FilterData.lnf", "Migration.xml" })
            {
                File.Delete(Path.Combine(Application.StartupPath, name));
            }
            foreach (string logFile in new[] { "Error.csv", "Report.csv" })
            {
                File.Delete(Path.Combine(Application.StartupPath, "Logs", logFile));
            }
            ObjectHolder.IsFileEncrypted = false;
            ObjectHolder.TotalUnmigratedMails = 0;
            ObjectHolder.UnmigratedMailFolderPath = null;
            NsfToEml.m_objNsfToGoogle = null;
            BulkMigrationUsrCntrl.selectedNSF.Clear();
            BulkMigrationUsrCntrl.selectedPST.Clear();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Saves the domain as the domain form does, into the .config that the program reads.
        /// </summary>
        public static void SaveDomain(string domain)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            config.AppSettings.Settings.Remove("Releam");
            if (domain != null)
            {
                config.AppSettings.Settings.Add("Releam", DomainNameValidationForm.EncodePasswordWithKey(domain, true));
            }
            config.Save(ConfigurationSaveMode.Modified, true);
        }

        /// <summary>
        /// The main window as Program opens it, shown.
        /// </summary>
        public static MainForm ShowMainForm()
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            Application.DoEvents();
            return mainForm;
        }

        /// <summary>
        /// Every control inside the parent.
        /// </summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Step 3 as Step 2's Next opens it, for the files (path, user, password) that Step 2
        /// signed in, with the option of Step 1.
        /// </summary>
        public static FilterUsrCntrl StepThree(MainForm mainForm, string option, string domain, params string[][] files)
        {
            DataTable table = new DataTable();
            table.Columns.Add("NSF Name", typeof(string));
            table.Columns.Add("Mailbox Name", typeof(string));
            table.Columns.Add("Password", typeof(string));
            foreach (string[] file in files)
            {
                table.Rows.Add(file);
            }
            OptionUsrControls.m_strOptionSelected = option;
            FilterUsrCntrl.m_strOptionSelected = option;
            ObjectHolder.DomainName = domain;
            BulkMigrationUsrCntrl.m_UserEmail = files.Last()[1] + "@" + domain;
            FilterUsrCntrl step3 = new FilterUsrCntrl(table, true, option, mainForm, domain);
            step3.Dock = DockStyle.Fill;
            mainForm.pnlMainBody.Controls.Clear();
            mainForm.pnlMainBody.Controls.Add(step3);
            Application.DoEvents();
            return step3;
        }

        /// <summary>
        /// The status window's mails, contacts, calendar entries and errors of the first file.
        /// </summary>
        public static string[] StatusCounts()
        {
            DataGridViewRow row = FilterUsrCntrl.m_objStatusReport.grdvwCurrent.Rows[0];
            return Enumerable.Range(2, 4).Select(i => Convert.ToString(row.Cells[i].Value)).ToArray();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// A private field of the program's object, such as a control's dialog.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
        }

        /// <summary>
        /// Picks the files in an open file dialog that is showing, as a user types them.
        /// </summary>
        public static void PickFiles(FileDialog dialog, params string[] files)
        {
            Field<ComboBox>(dialog, "fileNameComboBox").Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
            Field<Button>(dialog, "openSaveButton").PerformClick();
        }
    }
}
