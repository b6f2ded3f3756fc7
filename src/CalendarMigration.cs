/*
 * Turns one calendar item, read from a DataRow, into a Google Calendar event and inserts it
 * through the GData CalendarService that is passed in. ProcessCalendarMigration picks the source
 * by the static FilterUsrCntrl.m_strOptionSelected: for "NsfToGoogleApps" it reads the row given
 * to the constructor, and for "OutlookToGoogleApps" it reads the static NsfToEml.objCalenderRow.
 * It fills in title, body, visibility and location. A repeating item is handed to CalendarCreater
 * for a recurrence string and posted through CreateRecuranceItem; a single item gets one When and
 * is posted directly. CreateNonRecurranceItem builds one event for caller-given dates, SetAlarm
 * adds a reminder from the constructor's row, and each public method logs and swallows its
 * exceptions.
 */
using System;
using System.Web;
using System.Data;
using System.Windows.Forms;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.GData.Calendar;

using log4net;

namespace LotusToCloud
{
    /// <summary>
    /// Each instance is built around one source row and keeps the address and service from its last
    /// ProcessCalendarMigration call.
    /// </summary>
    class CalendarMigration
    {
        #region "Feild Declarations"

        /// <summary>
        /// Row given to the constructor; the NsfToGoogleApps paths, SetAlarm and the AlarmSet check
        /// in CreateRecuranceItem read their columns from it.
        /// </summary>
        private DataRow m_objDataRow;
        /// <summary>
        /// Static, so every instance writes to the same log4net logger.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("CalendarMigration class");
        /// <summary>
        /// Full address, the user name plus "@" plus ObjectHolder.DomainName, set by
        /// ProcessCalendarMigration and used to build the feed URI.
        /// </summary>
        private string UserName;
        /// <summary>
        /// Service saved by ProcessCalendarMigration; the other methods take their service as a
        /// parameter instead.
        /// </summary>
        CalendarService obj_CalendarService;

        #endregion

        #region "Public Methods"

        //Constructor take datarow as parameter
        public CalendarMigration(DataRow p_objDataRow)
        {
            // Only stores the row; nothing is read from it until a migration method runs.
            m_objDataRow = p_objDataRow;
        }

        //this method Process the calendar migration from nsf file to Google Calendar, Here We are using Calendar Service in which we are refering to Google Calendar URL
        //so that we can upload the calendar items.
        public void ProcessCalendarMigration(string m_UserName, string Password, CalendarService p_objCalendarService)
        {
            // Any exception is logged below and not rethrown, so the caller cannot tell whether
            // the event was created. Examples are a missing column, a DBNull cast to DateTime or a
            // failed Insert.
            try
            {
                // Chooses the source row by the option picked in the UI; any other value leaves
                // the method without doing anything.
                if (FilterUsrCntrl.m_strOptionSelected == "NsfToGoogleApps")
                {
        
                    // Trim only removes spaces at the ends; spaces inside the address are taken
                    // out of the URI further down.
                    UserName = (m_UserName + "@" + ObjectHolder.DomainName).Trim();
                    obj_CalendarService = p_objCalendarService;
                    
                    EventEntry newEntry = new EventEntry();
                    
                    // Set the title and content of the entry.
                    newEntry.Title.Text = (m_objDataRow["Subject"] as string);
                    // The "as string" casts yield null when the column holds DBNull or a
                    // non-string value.
                    newEntry.Content.Content = (m_objDataRow["Body"] as string);

                    //Whether you can see it or not
                    string strConfidential = (m_objDataRow["OrgConfidential"] as string);
                    // Only a value of exactly "1" makes the event private; any other value leaves
                    // the visibility the entry had when it was created.
                    if (!string.IsNullOrEmpty(strConfidential))
                    {
                        if (strConfidential == "1")
                        {
                            newEntry.EventVisibility = EventEntry.Visibility.PRIVATE;
                        }
                    }
                    
                   // Set a location for the Event.
                   Where eventLocation;
                   // ToString of a DBNull is empty, so a null location adds no Where to the entry.
                   if (!(string.IsNullOrEmpty(m_objDataRow["Location"].ToString()))&&m_objDataRow["Location"].ToString()!="")
                   {
                       eventLocation = new Where();
                       eventLocation.ValueString = m_objDataRow["Location"].ToString(); // No address for this location 
                       newEntry.Locations.Add(eventLocation);
                   }

                    // URI is Depend upon user Calendar
                    string postSchema = ("http://www.google.com/calendar/feeds/" + UserName + "/private/full").Trim();
                   // Spaces inside the address would break the feed URI, so they are removed; for
                   // example "a b@domain" becomes "ab@domain".
                   if (postSchema.Contains(" "))
                   {
                       postSchema = postSchema.Replace(" ", "");
                   }
                   
                    // The Uri constructor throws on a malformed string, and that exception lands
                    // in the catch below.
                    Uri postUri = new Uri(postSchema);
                    string recurData = null;
                    //Recurring items
                   if (m_objDataRow["Repeats"].ToString() == "1")
                    {
                        // Only AppointmentType "2" is passed on as all-day to the recurrence
                        // builder.
                        bool AllDay = false;
                        //Here AppointmentType value equal to 2 means for allday recurring appointment
                        if (m_objDataRow["AppointmentType"].ToString() == "2")
                        {
                            AllDay = true;
                        }
                        CalendarCreater objCalendarCreator = new CalendarCreater(m_objDataRow);

                        recurData = objCalendarCreator.GenerateRecurData(AllDay, m_objDataRow, obj_CalendarService, UserName);
                        // A null recurrence string skips the insert, so no event is written for
                        // this item and nothing is logged.
                        if (recurData != null)
                        {
                            // CreateRecuranceItem attaches the recurrence, adds the alarm when
                            // AlarmSet is "1" and inserts the entry, which is why no When is set
                            // on this path.
                            CreateRecuranceItem(newEntry, postUri, recurData, obj_CalendarService);
                        }
                    }
                    else
                    {
                        
                        //Here We are Fetching the Datetimes from Database
                        DateTime StartDate = (DateTime)m_objDataRow["STARTDATETIME"];
                        // SpecifyKind only relabels the value as UTC without shifting the clock,
                        // so 9:00 in the row stays 9:00 UTC.
                        StartDate = DateTime.SpecifyKind(StartDate, DateTimeKind.Utc);
                        DateTime EndDate = (DateTime)m_objDataRow["EndDateTime"];
                        EndDate = DateTime.SpecifyKind(EndDate, DateTimeKind.Utc);
                        When eventTime;
                        //Here we are checking whether the calendar item is for Allday event or not
                        if (m_objDataRow["AppointmentType"].ToString() == "2")
                        {
                            if (StartDate.Date != EndDate.Date)
                            {
                                // For an all-day item spanning several dates, the end is moved one
                                // day past the last date. For example, start 3/5 and end 3/7 are
                                // sent as 3/5 to 3/8.
                                eventTime = new When(StartDate, EndDate.AddDays(1), true);
                            }
                            else
                            {
                                // An all-day item on a single date keeps its own start and end.
                                eventTime = new When(StartDate, EndDate, true);
                            }
                        }
                        else if (m_objDataRow["AppointmentType"].ToString() == "1")
                        {
                            // AppointmentType "1" is also sent with the all-day flag, but without
                            // the extra day.
                            eventTime = new When(StartDate, EndDate, true);
                        }
                        else
                        {
                            // Every other type becomes a timed event with the exact start and end.
                            eventTime = new When(StartDate, EndDate, false);
                        }

                        newEntry.Times.Add(eventTime);
                        // SetAlarm adds one reminder from AlarmOffset and AlarmSendTo and catches
                        // its own errors, so a bad alarm still lets the insert run.
                        if (m_objDataRow["AlarmSet"].ToString() == "1")
                        {
                            SetAlarm(newEntry);
                        }
                        if (newEntry != null)
                        {
                            // Posts the finished entry to the user's private feed; the entry
                            // returned by Insert is not kept.
                            obj_CalendarService.Insert(postUri, newEntry);
                        }
                    }
                }
                else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    // Same steps as the branch above, but the fields come from the static
                    // NsfToEml.objCalenderRow, which must already hold the current item.
                    UserName = (m_UserName + "@" + ObjectHolder.DomainName).Trim();
                    obj_CalendarService = p_objCalendarService;

                    EventEntry newEntry = new EventEntry();

                    // Set the title and content of the entry.
                    newEntry.Title.Text = (NsfToEml.objCalenderRow["Subject"].ToString());
                    newEntry.Content.Content = (NsfToEml.objCalenderRow["Body"].ToString());

                    //Whether you can see it or not
                    string strConfidential = (NsfToEml.objCalenderRow["OrgConfidential"] as string);
                    // Here any value other than "1" sets the event to public instead of leaving
                    // the default.
                    if (!string.IsNullOrEmpty(strConfidential))
                    {
                        if (strConfidential == "1")
                        {
                            newEntry.EventVisibility = EventEntry.Visibility.PRIVATE;
                        }
                        else
                        {
                            newEntry.EventVisibility = EventEntry.Visibility.PUBLIC;
                        }
                    }

                    // Set a location for the Event.
                    Where eventLocation;
                    if (!(string.IsNullOrEmpty(m_objDataRow["Location"].ToString()))&&NsfToEml.objCalenderRow["Location"].ToString() != "")
                    {
                        eventLocation = new Where();
                        eventLocation.ValueString = m_objDataRow["Location"].ToString(); // No address for this location 
                        newEntry.Locations.Add(eventLocation);
                    }

                    // URI is Depend upon user Calendar
                    string postSchema = ("http://www.google.com/calendar/feeds/" + UserName + "/private/full").Trim();
                    if (postSchema.Contains(" "))
                    {
                        postSchema = postSchema.Replace(" ", "");
                    }

                    Uri postUri = new Uri(postSchema);
                    string recurData = null;
                    //Recurring items
                    if (NsfToEml.objCalenderRow["Repeats"].ToString() == "1")
                    {
                        bool AllDay = false;
                        //Here AppointmentType value equal to 2 means for allday recurring appointment
                        if (NsfToEml.objCalenderRow["AppointmentType"].ToString() == "2")
                        {
                            AllDay = true;
                        }
                        // The Outlook row is given to CalendarCreater both at construction and in
                        // the GenerateRecurData call.
                        CalendarCreater objCalendarCreator = new CalendarCreater(NsfToEml.objCalenderRow);

                        recurData = objCalendarCreator.GenerateRecurData(AllDay, NsfToEml.objCalenderRow, obj_CalendarService, UserName);
                        if (recurData != null)
                        {
                            CreateRecuranceItem(newEntry, postUri, recurData, obj_CalendarService);
                        }
                    }
                    else
                    {

                        //Here We are Fetching the Datetimes from Database
                        DateTime StartDate = (DateTime)NsfToEml.objCalenderRow["StartDate"];
                        // The Outlook row names its times StartDate and EndDate, unlike
                        // STARTDATETIME and EndDateTime in the NSF row; both are relabelled as UTC
                        // the same way.
                        StartDate = DateTime.SpecifyKind(StartDate, DateTimeKind.Utc);
                        DateTime EndDate = (DateTime)NsfToEml.objCalenderRow["EndDate"];
                        EndDate = DateTime.SpecifyKind(EndDate, DateTimeKind.Utc);
                        When eventTime;
                        //Here we are checking whether the calendar item is for Allday event or not
                        if (NsfToEml.objCalenderRow["AppointmentType"].ToString() == "2")
                        {
                            if (StartDate.Date != EndDate.Date)
                            {
                                // Same one-day extension as the NSF branch: 3/5 to 3/7 all-day is
                                // sent as 3/5 to 3/8.
                                eventTime = new When(StartDate, EndDate.AddDays(1), true);
                            }
                            else
                            {
                                eventTime = new When(StartDate, EndDate, true);
                            }
                        }
                        else if (NsfToEml.objCalenderRow["AppointmentType"].ToString() == "1")
                        {
                            eventTime = new When(StartDate, EndDate, true);
                        }
                        else
                        {
                            eventTime = new When(StartDate, EndDate, false);
                        }

                        newEntry.Times.Add(eventTime);
                        if (NsfToEml.objCalenderRow["AlarmSet"].ToString() == "1")
                        {
                            SetAlarm(newEntry);
                        }
                        if (newEntry != null)
                        {
                            // Inserted into the same private feed address as in the NSF branch.
                            obj_CalendarService.Insert(postUri, newEntry);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Message and stack trace are logged as two separate entries.
                m_objLogFile.Error("CalendarMigration class -> ProcessCalendarMigration() : " + ex.Message);
                m_objLogFile.Error("CalendarMigration class -> ProcessCalendarMigration() : " + ex.StackTrace);
            }
        }

        //while migrating non recurrance item this method play role 
        public void CreateNonRecurranceItem(DateTime StartDate, DateTime EndDate, CalendarService m_obj_CalendarService, string UserNm)
        {
           // Creates one event from a start date and an end date supplied by the caller, but takes
           // the end time of day from the source row or from OutlookToGoogleApps.m_dtAppointmentEnd.
           try
            {
                // Not called within this class. The option flag again picks the source row, and
                // the feed address comes from UserNm rather than the UserName field.
                if (FilterUsrCntrl.m_strOptionSelected == "NsfToGoogleApps")
                {
                    // The cast throws if EndDateTime is DBNull; the outer catch then logs it and
                    // no event is made.
                    DateTime dtEnd = (DateTime)m_objDataRow["EndDateTime"];
                    // The time of day of the entry's end on the date of EndDate. For example,
                    // 3/5/2012 4:30 PM as the end and 3/7/2012 as EndDate give 3/7/2012 4:30 PM.
                    EndDate = EndDate.Date + dtEnd.TimeOfDay;
                    // Both dates are relabelled as UTC after the end has been assembled, so the
                    // kind of the incoming dates does not matter.
                    StartDate = DateTime.SpecifyKind(StartDate, DateTimeKind.Utc);
                    EndDate = DateTime.SpecifyKind(EndDate, DateTimeKind.Utc);
                    
           
                        EventEntry newEntry = new EventEntry();

                        // Set the title and content of the entry.
                        newEntry.Title.Text = (m_objDataRow["Subject"] as string);
                        newEntry.Content.Content = (m_objDataRow["Body"] as string);

                        //Whether you can see it or not
                        string strConfidential = (m_objDataRow["OrgConfidential"] as string);
                        if (!string.IsNullOrEmpty(strConfidential))
                        {
                            if (strConfidential == "1")
                            {
                                newEntry.EventVisibility = EventEntry.Visibility.PRIVATE;
                            }
                        }

                        // Set a location for the Event.
                        Where eventLocation;
                        if (!string.IsNullOrEmpty(m_objDataRow["Location"].ToString()) && m_objDataRow["Location"].ToString() != "")
                        {
                            eventLocation = new Where();
                            eventLocation.ValueString = m_objDataRow["Location"].ToString(); // No address for this location 
                            newEntry.Locations.Add(eventLocation);
                        }
                        
                        // URI is Depend upon user Calendar
                        string postSchema = ("http://www.google.com/calendar/feeds/" + UserNm + "/private/full").Trim();
                       if (postSchema.Contains(" "))
                       {
                           postSchema = postSchema.Replace(" ", "");
                       }
                       
                        Uri postUri = new Uri(postSchema);
                        When eventTime;
                        //Here we are checking if the calendar item is for Allday event or not
                        if (m_objDataRow["AppointmentType"].ToString() == "2")
                        {
                            // Same type rules as ProcessCalendarMigration: "2" spanning dates
                            // gains one day, "1" is all-day as given, and anything else is timed.
                            if (StartDate.Date != EndDate.Date)
                            {
                                eventTime = new When(StartDate, EndDate.AddDays(1), true);
                            }
                            else
                            {
                                eventTime = new When(StartDate, EndDate, true);
                            }
                        }
                        else if (m_objDataRow["AppointmentType"].ToString() == "1")
                        {
                            eventTime = new When(StartDate, EndDate, true);
                        }
                        else
                        {
                            eventTime = new When(StartDate, EndDate, false);
                        }

                        newEntry.Times.Add(eventTime);
                        //Here we are checkin whether the clander item has alarm or not
                        try
                        {
                            // This inner try keeps a failing AlarmSet lookup, such as a missing
                            // column, from stopping the insert below; the failure is logged under
                            // its own label.
                            if (m_objDataRow["AlarmSet"].ToString() == "1")
                            {
                                SetAlarm(newEntry);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("CalendarMigration class -> AlarmSet : CreateNonRecurranceItem() : " + ex.Message);
                            m_objLogFile.Error("CalendarMigration class -> AlarmSet : CreateNonRecurranceItem() : " + ex.StackTrace);
                        }
                        if (newEntry != null)
                        {
                            // Uses the service passed in, not the stored field.
                            m_obj_CalendarService.Insert(postUri, newEntry);
                        }
                }
                else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    // In the Outlook case the end time of day comes from the static
                    // OutlookToGoogleApps.m_dtAppointmentEnd, which must already be set for this
                    // appointment. For example, 11:00 there and EndDate 4/2 give an end of 4/2
                    // 11:00.
                    DateTime dtEnd = OutlookToGoogleApps.m_dtAppointmentEnd;
                    EndDate = EndDate.Date + dtEnd.TimeOfDay;
                    StartDate = DateTime.SpecifyKind(StartDate, DateTimeKind.Utc);
                    EndDate = DateTime.SpecifyKind(EndDate, DateTimeKind.Utc);


                    EventEntry newEntry = new EventEntry();

                    // Set the title and content of the entry.
                    newEntry.Title.Text = (NsfToEml.objCalenderRow["Subject"] as string);
                    // Unlike the Outlook branch of ProcessCalendarMigration, title and body use
                    // "as string" here, so DBNull yields null.
                    newEntry.Content.Content = (NsfToEml.objCalenderRow["Body"] as string);

                    //Whether you can see it or not
                    string strConfidential = (NsfToEml.objCalenderRow["OrgConfidential"] as string);
                    // There is no PUBLIC case here; a value other than "1" keeps the default
                    // visibility.
                    if (!string.IsNullOrEmpty(strConfidential))
                    {
                        if (strConfidential == "1")
                        {
                            newEntry.EventVisibility = EventEntry.Visibility.PRIVATE;
                        }
                    }

                    // Set a location for the Event.
                    Where eventLocation;
                    if (!string.IsNullOrEmpty(NsfToEml.objCalenderRow["Location"].ToString()) && m_objDataRow["Location"].ToString() != "")
                    {
                        eventLocation = new Where();
                        eventLocation.ValueString = m_objDataRow["Location"].ToString(); // No address for this location 
                        newEntry.Locations.Add(eventLocation);
                    }

                    // URI is Depend upon user Calendar
                    string postSchema = ("http://www.google.com/calendar/feeds/" + UserNm + "/private/full").Trim();
                    if (postSchema.Contains(" "))
                    {
                        postSchema = postSchema.Replace(" ", "");
                    }

                    Uri postUri = new Uri(postSchema);
                    When eventTime;
                    //Here we are checking if the calendar item is for Allday event or not
                    if (NsfToEml.objCalenderRow["AppointmentType"].ToString() == "2")
                    {
                        if (StartDate.Date != EndDate.Date)
                        {
                            eventTime = new When(StartDate, EndDate.AddDays(1), true);
                        }
                        else
                        {
                            eventTime = new When(StartDate, EndDate, true);
                        }
                    }
                    else if (NsfToEml.objCalenderRow["AppointmentType"].ToString() == "1")
                    {
                        eventTime = new When(StartDate, EndDate, true);
                    }
                    else
                    {
                        eventTime = new When(StartDate, EndDate, false);
                    }

                    newEntry.Times.Add(eventTime);
                    //Here we are checkin whether the clander item has alarm or not
                    try
                    {
                        if (NsfToEml.objCalenderRow["AlarmSet"].ToString() == "1")
                        {
                            SetAlarm(newEntry);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error("CalendarMigration class -> AlarmSet : CreateNonRecurranceItem() : " + ex.Message);
                        m_objLogFile.Error("CalendarMigration class -> AlarmSet : CreateNonRecurranceItem() : " + ex.StackTrace);
                    }
                    if (newEntry != null)
                    {
                        // Inserted with the service passed in; any failure is logged by the outer
                        // catch.
                        m_obj_CalendarService.Insert(postUri, newEntry);
                    }
                }


            }
            catch (Exception ex)
            {
                // Reached for any error outside the alarm step, including a failed Insert.
                m_objLogFile.Error("CalendarMigration class -> CreateNonRecurranceItem() : " + ex.Message);
                m_objLogFile.Error("CalendarMigration class -> CreateNonRecurranceItem() : " + ex.StackTrace);
            }
        }

       //while migrating recurrance Item this method play role 
        public void CreateRecuranceItem(EventEntry entry, Uri postUri, string recurData, CalendarService m_obj_CalendarService)
        {
           // ProcessCalendarMigration calls this only after checking that recurData is not null.
           // The entry arrives with title, body, visibility and location set, but with no When.
           try
            {
                
                    // A non-empty string is wrapped in a GData Recurrence and set on the entry.
                    if (!string.IsNullOrEmpty(recurData))
                    {
                        Recurrence recurrance = new Recurrence();
                        recurrance.Value = recurData;
                        entry.Recurrence = recurrance;
                    }
                    else if (recurData == null)
                    {
                        // Null ends the method with nothing inserted. An empty string falls
                        // through instead, and the entry is inserted with neither recurrence nor
                        // time.
                        return;
                    }
                    // AlarmSet is read from the constructor's row whichever source option is
                    // active.
                    if (m_objDataRow["AlarmSet"].ToString() == "1")
                    {
                        SetAlarm(entry);
                    }
                    if (entry != null)
                    {
                        // Insert errors, like all others here, are logged and swallowed.
                        m_obj_CalendarService.Insert(postUri, entry);
                    }
               
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarMigration class -> CreateRecuranceItem() : " + ex.Message);
                m_objLogFile.Error("CalendarMigration class -> CreateRecuranceItem() : " + ex.StackTrace);
            }
        }
        
        #endregion


        #region "Private Methods"

        //If Particular calendar item has alarm this method play role to set alarm during 
        //calendar migration from nsf file to Google Calendar
        private void SetAlarm(EventEntry entry)
        {
            // Errors here are logged and no reminder is added, but the callers still go on to
            // insert the event. For example, a DBNull AlarmOffset fails the int cast.
            try
            {
                //Setting the Reminder for the Event when nsf calendar items have alarm set
                int alarmOffset = 0;
                int alarmoff = 0;
                //Define the AlarmOffset Minutes
                alarmOffset = (int)m_objDataRow["AlarmOffset"];
                Reminder alarm = null;
                //When the AlarmOffset is in negetive (i.e Means before the event actually occur) we have to 
                // modify the alarmoffset to positive here
                if (alarmOffset < 0)
                {
                    alarmoff = Math.Abs(alarmOffset);
                    alarm = new Reminder();
                    alarm.Minutes = alarmoff;
                    // A non-empty AlarmSendTo chooses an SMS reminder; an empty value or a DBNull,
                    // whose ToString is empty, chooses email.
                    if (!string.IsNullOrEmpty(m_objDataRow["AlarmSendTo"].ToString()))
                    {
                        alarm.Method = Reminder.ReminderMethod.sms;
                    }
                    else
                    {
                        alarm.Method = Reminder.ReminderMethod.email;
                    }
                    // Each call adds one reminder, so calling SetAlarm twice on the same entry
                    // adds two.
                    entry.Reminders.Add(alarm);
                }
                else
                {
                    alarmoff = Math.Abs(alarmOffset);
                    alarm = new Reminder();
                    alarm.Minutes = alarmoff;
                    //Choosing the sendTo item for maintaining Method value
                    if (!string.IsNullOrEmpty(m_objDataRow["AlarmSendTo"].ToString()))
                    {
                        alarm.Method = Reminder.ReminderMethod.sms;
                    }
                    else
                    {
                        alarm.Method = Reminder.ReminderMethod.email;
                    }
                    entry.Reminders.Add(alarm);
                }                
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarMigration class -> SetAlarm() : " + ex.Message);
                m_objLogFile.Error("CalendarMigration class -> SetAlarm() : " + ex.StackTrace);
            }         
        }
        #endregion
    }
}
