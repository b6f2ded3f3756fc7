/*
 * Holds static fields shared across the assembly: references to the main form, the filter and
 * bulk-migration controls and the NSF reader, an NSF list table, and names, counters and flags for
 * the current run. None of the fields has an initializer, so each stays null, zero or false until
 * other code assigns it, and every reader sees the same single value.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using log4net;
using System.Security.Principal;

using System.ComponentModel;
using System.Data.OleDb;
using ClassCategory = System.Collections.Generic.List<System.Collections.Generic.List<string>>;
using Category = System.Collections.Generic.List<string>;

#region USING DIRECTIVES FOR GOOGLE API'S

using Google.GData.Contacts;
using Google.GData.Client;
using Google.GData.Apps;
using Google.GData.Extensions;
using Google.GData.Extensions.Apps;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


#region USING FOR GOOGLE MAIL

using Google.GData.Extensions.MediaRss;

#endregion




#endregion



namespace LotusToCloud
{
    public class ObjectHolder
    {
        internal static FilterUsrCntrl obj_FilterUsrCntrl;
        internal static MainForm obj_MainForm;
        internal static BulkMigrationUsrCntrl obj_bulkMigrationUsrCntrl;
        internal static NSFReader obj_NsfReader;
        internal static DataTable obj_NsfList;
        internal static bool IsRestart;
        internal static string CurrentNsfName;
        internal static string DomainName;

        internal static int TotalUnmigratedMails;
        internal static int OtherUnmigratedMails;


        internal static int TotalNsfFilesSelected;
        internal static bool IsFileEncrypted;
        internal static string UnmigratedMailFolderPath;

    }
}
