/*
 * Holds fixed strings shared across the forms: CompanyName and ProductName head every
 * Util.ShowAlert call, and strAppTitle becomes the StatusReport window title.
 */
namespace LotusToCloud
{
    internal static class MessageClass
    {
        /// <summary>
        /// These are mutable statics, so a change at run time is seen by every later reader.
        /// </summary>
        public static string strAppTitle = "QUARENOR Express Migrator For Google Apps v3.1";
        internal static string CompanyName = "QUARENOR";
        internal static string Caption = "QUARENOR Express Migrator For Google Apps ";
        internal static string ProductName = "Express Migrator For Google Apps";
        internal static string ProductVersion = "v3.1";
        internal static string ProductWebsite = "http://www.quarenor.example";
        internal static string InboxFolderName = "Inbox1";
        internal static string DraftFolderName = "Draft1";
        internal static string SentItemFolderName = "Sent Items1";
        internal static string DeletedItemFolderName = "Deleted Items1";
        internal static string MigrationOption = "OutlookOption.txt";
    }
}
