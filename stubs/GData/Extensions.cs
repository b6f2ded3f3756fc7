// Stand-in for the GData .NET client's Google.GData.Extensions namespace: the contact and calendar
// parts that ContactMigration, CalendarMigration and ContactGroupMigrataion set, written from those
// callers. They are plain holders; the services save them into the local store (Store.cs).
using System;

namespace Google.GData.Extensions
{
    /// <summary>The "rel" values the callers give e-mails, phones, addresses and organizations.</summary>
    public static class ContactsRelationships
    {
        public const string IsHome = "http://schemas.google.com/g/2005#home";
        public const string IsWork = "http://schemas.google.com/g/2005#work";
        public const string IsOther = "http://schemas.google.com/g/2005#other";
        public const string IsMobile = "http://schemas.google.com/g/2005#mobile";
        public const string IsPager = "http://schemas.google.com/g/2005#pager";
        public const string IsHomeFax = "http://schemas.google.com/g/2005#home_fax";
        public const string IsWorkFax = "http://schemas.google.com/g/2005#work_fax";
    }

    public class EMail
    {
        public EMail(string address)
        {
            Address = address;
        }

        public string Address { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
    }

    public class PhoneNumber
    {
        public PhoneNumber(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
    }

    public class PostalAddress
    {
        public string Value { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
    }

    public class Organization
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
    }

    /// <summary>A contact's membership of a contact group: HRef is the group entry's id.</summary>
    public class GroupMembership
    {
        public string HRef { get; set; }
    }

    /// <summary>Start and end of an event; AllDay events are kept by date.</summary>
    public class When
    {
        public When(DateTime start, DateTime end, bool allDay)
        {
            StartTime = start;
            EndTime = end;
            AllDay = allDay;
        }

        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool AllDay { get; set; }
    }

    /// <summary>Where an event takes place.</summary>
    public class Where
    {
        public string ValueString { get; set; }
    }

    public class Reminder
    {
        public enum ReminderMethod
        {
            unspecified,
            email,
            sms
        }

        public int Minutes { get; set; }
        public ReminderMethod Method { get; set; }
    }

    /// <summary>The iCalendar recurrence text (DTSTART/DTEND/RRULE lines) of a repeating event.</summary>
    public class Recurrence
    {
        public string Value { get; set; }
    }
}
