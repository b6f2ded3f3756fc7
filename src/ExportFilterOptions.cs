using System;

namespace LotusToCloud
{
    /// <summary>
    /// The choices of Step 3 that the readers of one mailbox follow: which item kinds go, the
    /// Sent and Deleted items exclusions and the mail and calendar date ranges.
    /// </summary>
    public class ExportFilterOptions
    {
        public bool MailSelected;
        public bool ContactSelected;
        public bool CalendarSelected;
        public bool ToDoSelected;

        public bool Email_SentItems;
        public bool Email_DeletedItems;

        public bool EmailDateFilter;
        public DateTime Email_ReceivedOn_From;
        public DateTime Email_ReceivedOn_To;

        public bool CalendarDateFilter;
        public DateTime Calendar_CreatedOn_From;
        public DateTime Calendar_CreatedOn_To;

        public bool ToDoDateFilter;
    }
}
