// Stand-in for the GData .NET client's Google.GData.Calendar namespace (CalendarService,
// EventEntry), written from LotusToCloud's callers (CalendarMigration, CalendarCreater, NsfToEml).
// An inserted event is saved as <store>/<user@domain>/calendar/NNNN.xml in the local store
// (Store.cs), under the user the post URI names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Google.GData;
using Google.GData.Client;
using Google.GData.Extensions;

namespace Google.GData.Calendar
{
    public class EventEntry : AtomEntry
    {
        /// <summary>Who may see an event.</summary>
        public class Visibility
        {
            public static readonly Visibility PRIVATE = new Visibility("private");
            public static readonly Visibility PUBLIC = new Visibility("public");

            private readonly string value;

            private Visibility(string value)
            {
                this.value = value;
            }

            public override string ToString()
            {
                return value;
            }
        }

        private readonly List<When> times = new List<When>();
        private readonly List<Where> locations = new List<Where>();
        private readonly List<Reminder> reminders = new List<Reminder>();

        public List<When> Times
        {
            get { return times; }
        }

        public List<Where> Locations
        {
            get { return locations; }
        }

        public List<Reminder> Reminders
        {
            get { return reminders; }
        }

        /// <summary>Null leaves the calendar's default visibility.</summary>
        public Visibility EventVisibility { get; set; }

        /// <summary>Set for a repeating event instead of Times.</summary>
        public Recurrence Recurrence { get; set; }
    }

    public class CalendarService : Service
    {
        public CalendarService(string applicationName)
            : base(applicationName)
        {
        }

        /// <summary>
        /// Saves an event into the calendar of the user the URI names
        /// (http://www.google.com/calendar/feeds/USER/private/full). An event needs a time or a
        /// recurrence, and may not end before it starts.
        /// </summary>
        public EventEntry Insert(Uri feedUri, EventEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }
            string account = Store.TargetOfUri(feedUri, "calendar/feeds", SignedInAccount());
            bool recurring = entry.Recurrence != null && !String.IsNullOrEmpty(entry.Recurrence.Value);
            if (entry.Times.Count == 0 && !recurring)
            {
                throw new GDataRequestException("Bad Request: an event needs a time or a recurrence", "Missing time", 400);
            }
            foreach (When when in entry.Times)
            {
                if (when.EndTime < when.StartTime)
                {
                    throw new GDataRequestException("Bad Request: the event ends before it starts", "Invalid time range", 400);
                }
            }

            var xml = new XElement("event",
                new XElement("title", entry.Title.Text ?? ""),
                new XElement("content", entry.Content.Content ?? ""),
                new XElement("visibility", entry.EventVisibility == null ? "default" : entry.EventVisibility.ToString()));
            foreach (When when in entry.Times)
            {
                xml.Add(new XElement("when",
                    new XAttribute("allDay", when.AllDay ? "true" : "false"),
                    new XAttribute("start", Format(when.StartTime, when.AllDay)),
                    new XAttribute("end", Format(when.EndTime, when.AllDay))));
            }
            foreach (Where where in entry.Locations)
            {
                xml.Add(new XElement("where", where.ValueString ?? ""));
            }
            foreach (Reminder reminder in entry.Reminders)
            {
                xml.Add(new XElement("reminder",
                    new XAttribute("minutes", reminder.Minutes),
                    new XAttribute("method", reminder.Method.ToString())));
            }
            if (recurring)
            {
                xml.Add(new XElement("recurrence", entry.Recurrence.Value));
            }

            string folder = Store.UserFolder(account, "calendar");
            lock (Store.Sync)
            {
                int n = Store.WriteNumbered(folder, ".xml", "");
                entry.Id = new AtomId("http://www.google.com/calendar/feeds/" + account + "/private/full/" + n.ToString("0000"));
                xml = new XElement("event", new XAttribute("id", entry.Id.AbsoluteUri), xml.Nodes());
                File.WriteAllText(Path.Combine(folder, n.ToString("0000") + ".xml"), xml.ToString() + "\n", Store.Utf8);
            }
            return entry;
        }

        /// <summary>An all-day time as its date; another as date and time, with Z when it is UTC.</summary>
        private static string Format(DateTime time, bool allDay)
        {
            if (allDay)
            {
                return time.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            string text = time.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            if (time.Kind == DateTimeKind.Utc)
            {
                return text + "Z";
            }
            if (time.Kind == DateTimeKind.Local)
            {
                return text + time.ToString("zzz", CultureInfo.InvariantCulture);
            }
            return text;
        }
    }
}
