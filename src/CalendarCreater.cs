/*
 * Turns one appointment row into recurrence text for a Google calendar entry, or into separate
 * one-off entries. GenerateRecurData reads the start, end and repeat columns from the row given to
 * the constructor. It cuts each date and time out of its en-US text form into compact yyyyMMdd and
 * hhmmss pieces with CreateDateValue, CreateTimeValue and CreateUntillTimeValue, and maps the
 * repeat unit and adjust columns to rule parts through GetFrequecyValue and the BYDAY helpers.
 * CreateRucurData then joins these into DTSTART, DTEND and RRULE lines. Custom date lists, and
 * weekly rules with an interval above one, are instead created one date at a time through
 * CalendarMigration, flagged by the shared IsRepeateUnit field. Every method but the constructor
 * catches its exceptions, logs message and stack trace, and returns null.
 */
#region USING DIRECTIVES


using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using ClassCategory = System.Collections.Generic.List<System.Collections.Generic.List<string>>;
using Category = System.Collections.Generic.List<string>;


using System.Security.Authentication;
using System.Security.Principal;


using Google.GData.Client;
using Google.GData.Calendar;
using Google.GData.Apps;
using Google.GData.Extensions;
using System.ComponentModel;

using Google.GData.Contacts;
using Google.Contacts;

using Google.GData.Client.ResumableUpload;


using log4net;
using log4net.Config;
using log4net.Appender;
using System.Xml.Serialization;
using System.Xml.Xsl;


using Domino;

using Microsoft.Win32;




#endregion


namespace LotusToCloud
{
    /// <summary>
    /// Class to create calendar items to be migrated to google calendar
    /// </summary>
    class CalendarCreater
    {
        #region Local Members

        /// <summary>
        /// Member variable of the class
        /// </summary>
        private DataRow objDataRow;



        /// <summary>
        /// Member variable of the class
        /// </summary>
        private bool IsRepeateUnit;


        /// <summary>
        /// Member variable of the class
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("CalendarCreater class");

        /// <summary>
        /// The month/day/year and AM/PM form the date and time pieces below are cut from,
        /// whatever the system's culture.
        /// </summary>
        private static readonly CultureInfo m_objUSCulture = CultureInfo.GetCultureInfo("en-US");


        #endregion


        #region Constructor




        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="p_objDataRow"></param>
        public CalendarCreater(DataRow p_objDataRow)
        {
            // The row is kept for GenerateRecurData, which reads every date, time and repeat
            // column from it rather than from its own row argument.
            objDataRow = p_objDataRow;
        }





        #endregion


        #region Methods



        /// <summary>
        /// Returns the DTSTART/DTEND/RRULE text for the stored row, or null in three cases: the row
        /// has neither a repeat unit nor a repeat-for unit, its dates were written one by one as
        /// separate items, or a step threw. IsAllDay chooses date-only values over date-time
        /// values. obj_CalendarService and UserName are only passed on to CalendarMigration for the
        /// one-by-one items, which are built from m_objDataRow.
        /// </summary>
        public string GenerateRecurData(bool IsAllDay, DataRow m_objDataRow, CalendarService obj_CalendarService, string UserName)
        {
            try
            {
                string recuranceData = null;

                string recuranceDate = null;

                string recuranceDateEnding = null;

                string recuranceDateEnding1 = null;

                // Rule parts for CreateRucurData; only FREQ, BYDAY and BYMONTHDAY are assigned
                // below, and the rest stay null, so they are left out of the rule.
                string FREQ = null;

                string BYDAY = null;

                string UNTIL = null;

                string WKST = null;

                string BYMONTHDAY = null;

                string BYYEARDAY = null;

                string BYWEEKNO = null;

                string BYMONTH = null;

                string BYSETPOS = null;

                string BYMINUTE = null;

                string BYHOUR = null;

                string COUNT = null;

                string INTERVAL = null;

                string[] wordstemp = null;

                string[] wordstempEnding = null;

                string RepeatInterval = null;

                string RecuranceStartTime = null;

                string RecuranceEndTime = null;

                // Unboxing to DateTime throws if a column holds DBNull or another type; the catch
                // below then logs it and the method returns null.
                DateTime RepeatStartDate = (DateTime)objDataRow["RepeatStartDate"];

                DateTime RepeatUntill = (DateTime)objDataRow["RepeatUntil"];

                DateTime RepeatInstEndDateTime = (DateTime)objDataRow["RepeatInstEndDateTime"];

                DateTime RepeatForDate = (DateTime)objDataRow["RepeatDates"];

                object RepeatHow = objDataRow["RepeatHow"];

                // Splitting ToString() on spaces and then on '/' takes a month/day/year short
                // date followed by a time, so the dates are written in the en-US form.
                wordstemp = RepeatStartDate.ToString(m_objUSCulture).Split(' ');

                // Example: a start of 3/5/2012 2:30:00 PM gives wordstemp[0] "3/5/2012" and
                // wordstemp1 {"3", "5", "2012"}, month first.
                string[] wordstemp1 = wordstemp[0].Split('/');

                

                // CreateDateValue pads month and day to two digits and puts the year first, so
                // this example yields "20120305"; it also writes the padded parts back into
                // wordstemp1.
                recuranceDate = CreateDateValue(recuranceDate, wordstemp1);

                




                // From here recuranceData is the DTSTART value and recuranceDate the DTEND value;
                // for all-day items both stay the bare start date.
                recuranceData = recuranceDate;

                // The series end date comes from the first of RepeatDates, RepeatInstEndDateTime
                // and RepeatUntil that is not DateTime.MinValue, checked in that order;
                // RepeatUntil is used even when it is MinValue itself.
                if (RepeatForDate != DateTime.MinValue)
                {
                    wordstempEnding = null;
                    wordstempEnding = RepeatForDate.ToString(m_objUSCulture).Split(' ');

                    string[] wordstemp2 = wordstempEnding[0].Split('/');


                    recuranceDateEnding = CreateDateValue(recuranceDateEnding, wordstemp2);

                   
                    

                }
                else if (RepeatInstEndDateTime != DateTime.MinValue)
                {
                    wordstempEnding = null;
                    wordstempEnding = RepeatInstEndDateTime.ToString(m_objUSCulture).Split(' ');


                    string[] wordstemp2 = wordstempEnding[0].Split('/');


                    recuranceDateEnding = CreateDateValue(recuranceDateEnding, wordstemp2);

                   

                }
                else
                {
                    wordstempEnding = null;
                    wordstempEnding = RepeatUntill.ToString(m_objUSCulture).Split(' ');


                    string[] wordstemp2 = wordstempEnding[0].Split('/');


                    recuranceDateEnding = CreateDateValue(recuranceDateEnding, wordstemp2);
                    
                   


                }

                wordstempEnding = null;

               
                // Timed items get a T and an hhmmss time appended; all-day items keep date-only
                // values, which CreateRucurData marks with VALUE=DATE.
                if (!IsAllDay)
                {
                    RecuranceStartTime = CreateTimeValue((DateTime)objDataRow["StartTime"]);
                    RecuranceEndTime = CreateTimeValue((DateTime)objDataRow["EndTime"]);
                    // The until time is always taken from RepeatInstEndDateTime, whichever column
                    // supplied the end date above.
                    string RecuranceUntilTime = CreateUntillTimeValue(RepeatInstEndDateTime);
                    // Example: "20120305" and a 2:30:00 PM start give "20120305T143000Z".
                    recuranceData = (recuranceData + "T" + RecuranceStartTime).Trim();
                    // When AppointmentType is "1", DTEND is set to the same value as DTSTART; for
                    // any other type DTEND pairs the start date with the end time, e.g.
                    // "20120305T153000Z" for a 3:30 PM end.
                    if (objDataRow["AppointmentType"].ToString() == "1")
                    {
                        recuranceDate = recuranceData;
                    }
                    else
                    {
                        recuranceDate = (recuranceDate + "T" + RecuranceEndTime).Trim();
                    }
                    recuranceDateEnding = (recuranceDateEnding + "T" + RecuranceUntilTime).Trim();

                }

                // DBNull.ToString() is empty, so a row with both unit columns null or empty stops
                // here with no recurrence, after the date work above has been done.
                if ((string.IsNullOrEmpty(objDataRow["RepeatForUnit"].ToString())) && (string.IsNullOrEmpty(objDataRow["RepeatUnit"].ToString())))
                {
                    return null;
                }

                // Only a non-empty RepeatInterval is kept; left null, it adds no INTERVAL part to
                // the rule and converts to 0 in the weekly check below.
                if(!string.IsNullOrEmpty((string)objDataRow["RepeatInterval"]))
                {
                    
                    RepeatInterval = objDataRow["RepeatInterval"] as string;

                }

                string[] DatesTemp = null;


                // Each known unit code sets FREQ through GetFrequecyValue and, for some codes, a
                // BY part. An unlisted code, including an empty one when only RepeatForUnit is
                // set, leaves FREQ null, so the result has DTSTART and DTEND lines but no RRULE.
                switch (objDataRow["RepeatUnit"].ToString())
                {
                    case "D":
                        
                        FREQ = GetFrequecyValue(objDataRow["RepeatUnit"].ToString());
                        break;

                    case "W":
                        FREQ = GetFrequecyValue(objDataRow["RepeatUnit"].ToString());
                        if (!string.IsNullOrEmpty(objDataRow["RepeatAdjust"].ToString()))
                        {
                            // RepeatAdjust holds semicolon-separated day numbers, e.g. "1;3"
                            // becomes "MO,WE" under the NsfToGoogleApps option of
                            // CalculateWeeklyBDAy.
                            BYDAY = GetWeeklyMultipleBDayValue(objDataRow["RepeatAdjust"].ToString().Split(';'));
                            // Convert.ToInt16 gives 0 for a null interval, so only an interval of
                            // 2 or more switches to creating each date in RepeateDateCollection as
                            // its own item; a non-numeric interval throws and ends in a logged
                            // null.
                            if (Convert.ToInt16(RepeatInterval) > 1)
                            {
                                IsRepeateUnit = true;
                                DatesTemp = objDataRow["RepeateDateCollection"].ToString().Split(';');
                            }
                        }
                        break;

                    case "MD":
                        FREQ = GetFrequecyValue(objDataRow["RepeatUnit"].ToString());
                        if (!string.IsNullOrEmpty(objDataRow["RepeatAdjust"].ToString()))
                        {

                            // Day-of-month numbers are passed through with commas in place of
                            // semicolons, e.g. "1;15" becomes "1,15".
                            BYMONTHDAY = (objDataRow["RepeatAdjust"].ToString()).Replace(";", ",");
                        }
                        break;

                    case "MP":
                        FREQ = GetFrequecyValue(objDataRow["RepeatUnit"].ToString());
                        if (!string.IsNullOrEmpty(objDataRow["RepeatAdjust"].ToString()))
                        {
                            // Entries are week.day pairs turned into positional days by
                            // GetMPBDayValue, e.g. "2.1" becomes "2MO" under the NsfToGoogleApps
                            // option.
                            BYDAY = GetMPBDayValue(objDataRow["RepeatAdjust"].ToString().Split(';'));
                        }
                        break;

                    // Y and YD add no BY part, so the rule is YEARLY with only the interval and
                    // until parts.
                    case "Y":
                        FREQ = GetFrequecyValue(objDataRow["RepeatUnit"].ToString());
                        break;

                    case "YD":
                        FREQ = GetFrequecyValue(objDataRow["RepeatUnit"].ToString());
                        break;

                    // C builds no rule at all: every listed date becomes its own item in the loop
                    // below.
                    case "C":

                        IsRepeateUnit = true;
                        DatesTemp = objDataRow["RepeateDateCollection"].ToString().Split(';');
                        break;
                }

                // IsRepeateUnit is an instance field that nothing here resets, so once one call
                // sets it, later calls on the same instance also take this path; DatesTemp is only
                // filled by the two cases that set it.
                if (IsRepeateUnit)
                {
                    for(int i = 0;i < DatesTemp.Length;i++)
                    {
                        // Empty entries, such as the one after a trailing semicolon, are skipped.
                        if (!string.IsNullOrEmpty(DatesTemp[i]))
                        {
                            CalendarMigration objMigration = new CalendarMigration(m_objDataRow);
                            // Each date is given as both start and end of a one-off item, through
                            // a fresh CalendarMigration built from the row argument rather than
                            // the stored row.
                            objMigration.CreateNonRecurranceItem(Convert.ToDateTime(DatesTemp[i]), Convert.ToDateTime(DatesTemp[i]),obj_CalendarService,UserName);
                        }
                    }
                    // Null here means the items were already created, not that the row failed.
                    return null;
                }

                // The result reuses recuranceDate. recuranceDateEnding is passed as UNTIL, and
                // recuranceDateEnding1 fills the RecuranceData slot, which CreateRucurData
                // overwrites at once.
                recuranceDate = CreateRucurData(recuranceData, recuranceDate, FREQ, BYDAY, recuranceDateEnding, recuranceDateEnding1, WKST, BYMONTHDAY, BYYEARDAY, BYWEEKNO, BYMONTH, BYSETPOS, BYMINUTE, BYHOUR, COUNT, RepeatInterval, IsAllDay);



                return recuranceDate;


            }
            catch (Exception ex)
            {
                // Any failure, such as a bad cast or a split array that is too short, is logged as
                // message then stack trace and reported as null, the same value as the
                // no-recurrence cases.
                m_objLogFile.Error("CalendarCreater class -> GenerateRecurData() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> GenerateRecurData() : " + ex.StackTrace);
                return null;
            }

        }


        /// <summary>
        /// Method to create time part of recurrance calendar item
        /// </summary>
        /// <param name="TimeValue"></param>
        /// <returns></returns>
        private string CreateTimeValue(DateTime TimeValue)
        {
            // The date, time and AM/PM designator of the en-US form are the three space-separated
            // pieces.
            try
            {
                // Example: 2:30:00 PM on 3/5/2012 splits into {"3/5/2012", "2:30:00", "PM"}, so
                // TimeParts[1] is the time and TimeParts[2] the designator.
                string[] TimeParts = TimeValue.ToString(m_objUSCulture).Split(' ');

                string Timecomponent = null;

                string Hour = null;

                string TimePart = TimeParts[1];

                string AmPm = TimeParts[2];

                string[] HourMinuteSecond = TimePart.Split(':');

                // Morning hours are padded to two digits: 9:05:07 AM gives "090507Z" and 12:10:00
                // AM gives "001000Z".
                if (AmPm == "AM")
                {
                    // 12 AM is midnight, hour 00.
                    Hour = HourMinuteSecond[0] == "12" ? "00" : HourMinuteSecond[0];

                    if (Hour.Length == 1)
                    {
                        Hour = ("0" + Hour).Trim();
                    }

                    Timecomponent = (Hour + HourMinuteSecond[1] + HourMinuteSecond[2] + "Z").Trim();
                }
                else
                {
                    // The table adds twelve to hours 1 through 11 and keeps 12, e.g. 2:30:00 PM
                    // gives "143000Z" and 12:45:00 PM gives "124500Z".
                    switch (HourMinuteSecond[0])
                    {

                        case "1":
                            Hour = "13";
                            break;

                        case "2":
                            Hour = "14";
                            break;

                        case "3":
                            Hour = "15";
                            break;

                        case "4":
                            Hour = "16";
                            break;

                        case "5":
                            Hour = "17";
                            break;

                        case "6":
                            Hour = "18";
                            break;

                        case "7":
                            Hour = "19";
                            break;

                        case "8":
                            Hour = "20";
                            break;

                        case "9":
                            Hour = "21";
                            break;

                        case "10":
                            Hour = "22";
                            break;

                        case "11":
                            Hour = "23";
                            break;
                        case "12":
                            Hour = "12";
                            break;
                    }

                    Timecomponent = (Hour + HourMinuteSecond[1] + HourMinuteSecond[2] + "Z").Trim();

                }


                // The value is six digits and a Z, which GenerateRecurData joins after a T.
                return Timecomponent;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> CreateTimeValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> CreateTimeValue() : " + ex.StackTrace);

                return null;
            }

        }


        /// <summary>
        /// Method to create untill time value of recuranc calendar item
        /// </summary>
        /// <param name="RecuranceDate"></param>
        /// <returns></returns>
        private string CreateUntillTimeValue(DateTime RecuranceDate)
        {
            try
            {
                // Uses the same en-US split as CreateTimeValue, here on the series end time that
                // GenerateRecurData takes from RepeatInstEndDateTime.
                string[] UntilTimeParts = RecuranceDate.ToString(m_objUSCulture).Split(' ');
                string UntilTimeComponent = null;
                string UntilHour = null;
                string UntilTimePart = UntilTimeParts[1];

                string UntilAmPm = UntilTimeParts[2];

                string[] UntilHourMinuteSecond = UntilTimePart.Split(':');

                if (UntilAmPm == "AM")
                {
                    UntilHour = UntilHourMinuteSecond[0] == "12" ? "00" : UntilHourMinuteSecond[0];
                    if (UntilHour.Length == 1)
                    {
                        UntilHour = ("0" + UntilHour).Trim();
                    }

                    // Morning values drop their seconds and carry the Z in this piece: 9:15:42 AM
                    // gives "091500Z".
                    UntilHourMinuteSecond[2] = "00Z";
                    UntilTimeComponent = (UntilHour + UntilHourMinuteSecond[1] + UntilHourMinuteSecond[2]).Trim();
                }
                else
                {
                    // Afternoon values keep their seconds through the same plus-twelve table, e.g.
                    // 5:15:42 PM gives "171542Z".
                    switch (UntilHourMinuteSecond[0])
                    {

                        case "1":
                            UntilHour = "13";
                            break;

                        case "2":
                            UntilHour = "14";
                            break;

                        case "3":
                            UntilHour = "15";
                            break;

                        case "4":
                            UntilHour = "16";
                            break;

                        case "5":
                            UntilHour = "17";
                            break;

                        case "6":
                            UntilHour = "18";
                            break;

                        case "7":
                            UntilHour = "19";
                            break;

                        case "8":
                            UntilHour = "20";
                            break;

                        case "9":
                            UntilHour = "21";
                            break;

                        case "10":
                            UntilHour = "22";
                            break;

                        case "11":
                            UntilHour = "23";
                            break;
                        case "12":
                            UntilHour = "12";
                            break;
                    }

                    UntilTimeComponent = (UntilHour + UntilHourMinuteSecond[1] + UntilHourMinuteSecond[2] + "Z").Trim();

                }
                return UntilTimeComponent;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> CreateUntillTimeValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> CreateUntillTimeValue() : " + ex.StackTrace);

                return null;
            }
        }


        /// <summary>
        /// Method to get alternate weekly day
        /// </summary>
        /// <param name="Days"></param>
        /// <returns></returns>
        private string GetMPBDayValue(string[] Days)
        {

            try
            {
                string[] temp = null;
                string BYDAy = null;
                for (int i = 0; i < Days.Length; i++)
                {
                    // Each entry is a week number and a day number separated by a dot, so "3.2"
                    // splits into {"3", "2"}; an entry with no dot makes temp[1] throw and the
                    // method return null.
                    temp = Days[i].Split('.');

                    // The first entry starts the list and later ones are appended after a comma,
                    // e.g. {"1.1", "3.3"} gives "1MO,3WE" under NsfToGoogleApps.
                    if (i == 0)
                    {

                        // An entry containing "5." produces two positional days, the 4th and the
                        // 5th, e.g. "5.1" gives "4MO,5MO".
                        if (Days[i].Contains("5."))
                            {
                                BYDAy = "4" + CalculateWeeklyBDAy(temp[1]);
                                BYDAy = BYDAy + "," + temp[0] + CalculateWeeklyBDAy(temp[1]);
                            }
                        else
                        {
                            BYDAy = temp[0] + CalculateWeeklyBDAy(temp[1]);
                        }
                    }
                    else
                    {
                        if (Days[i].Contains("5."))
                        {
                            BYDAy = BYDAy + ",4" + CalculateWeeklyBDAy(temp[1]);
                            BYDAy = BYDAy + "," + temp[0] + CalculateWeeklyBDAy(temp[1]);
                        }
                        else
                        {
                            BYDAy = BYDAy + "," + temp[0] + CalculateWeeklyBDAy(temp[1]);
                        }
                    }
                }

                return BYDAy;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> GetMPBDayValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> GetMPBDayValue() : " + ex.StackTrace);
                return null;
            }

        }

        /// <summary>
        /// Method to get bday values in case of having multiple BDay values
        /// </summary>
        /// <param name="Days"></param>
        /// <returns></returns>
        private string GetWeeklyMultipleBDayValue(string[] Days)
        {
            try
            {
                string BYDAy = null;

                // Builds a comma list of two-letter days, e.g. {"1", "3", "5"} gives "MO,WE,FR"
                // under NsfToGoogleApps. An unmapped number adds nothing between its commas, and
                // an empty array returns null.
                for (int i = 0; i < Days.Length; i++)
                {
                    if (i == 0)
                    {
                        BYDAy = CalculateWeeklyBDAy(Days[i]);
                    }
                    else
                    {
                        BYDAy = BYDAy + "," + CalculateWeeklyBDAy(Days[i]);
                    }
                }

                return BYDAy;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> GetWeeklyMultipleBDayValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> GetWeeklyMultipleBDayValue() : " + ex.StackTrace);
                return null;
            }
        }


        /// <summary>
        /// method for calculating weekly BDAY in case od nsf ot google and vice versa
        /// </summary>
        /// <param name="DayNumber"></param>
        /// <returns></returns>
        private string CalculateWeeklyBDAy(string DayNumber)
        {

            string BYDAy = null;

            try
            {


                // Day numbers start at 0 for Sunday under NsfToGoogleApps but at 1 for Sunday
                // under OutlookToGoogleApps, so "1" maps to MO in the first and to SU in the
                // second.
                if (FilterUsrCntrl.m_strOptionSelected == "NsfToGoogleApps")
                {
                    switch (DayNumber)
                    {
                        case "0": BYDAy = "SU";
                            break;
                        case "1": BYDAy = "MO";
                            break;
                        case "2": BYDAy = "TU";
                            break;
                        case "3": BYDAy = "WE";
                            break;
                        case "4": BYDAy = "TH";
                            break;
                        case "5": BYDAy = "FR";
                            break;
                        case "6": BYDAy = "SA";
                            break;

                    }


                }
                else if (FilterUsrCntrl.m_strOptionSelected == "OutlookToGoogleApps")
                {
                    switch (DayNumber)
                    {
                        case "1": BYDAy = "SU";
                            break;
                        case "2": BYDAy = "MO";
                            break;
                        case "3": BYDAy = "TU";
                            break;
                        case "4": BYDAy = "WE";
                            break;
                        case "5": BYDAy = "TH";
                            break;
                        case "6": BYDAy = "FR";
                            break;
                        case "7": BYDAy = "SA";
                            break;
                    }

                }

                // Any other option, or a number outside the chosen range, returns null.
                return BYDAy;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> CalculateWeeklyBDAy() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> CalculateWeeklyBDAy() : " + ex.StackTrace);
                return null;
            }

        }



        /// <summary>
        /// Method to get Multiple BDay values into string in case of nsf files to google apps migration
        /// </summary>
        /// <param name="Days"></param>
        /// <returns></returns>
        private string GetMultipleBDayValue(string[] Days)
        {
            try
            {
                string BYDAy = null;

                // Joins the entries unchanged with commas, e.g. {"MO", "WE"} gives "MO,WE"; an
                // empty array gives null.
                for (int i = 0; i < Days.Length; i++)
                {
                    if (i == 0)
                    {
                        BYDAy = Days[i].ToString();
                    }
                    else
                    {
                        BYDAy = BYDAy + "," + Days[i].ToString();
                    }
                }

                return BYDAy;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> GetMultipleBDayValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> GetMultipleBDayValue() : " + ex.StackTrace);
                return null;
            }
        }


        /// <summary>
        /// Method to get date part of recurrance calendar item
        /// </summary>
        /// <param name="DateValue"></param>
        /// <param name="DateParts"></param>
        /// <returns></returns>
        private static string CreateDateValue(string DateValue, string[] DateParts)
        {
            try
            {
                // Expects {month, day, year} from an en-US short date and ignores the incoming
                // DateValue. Month and day are padded to two digits in place in DateParts, and the
                // result is year, month, day, e.g. {"12", "5", "2012"} gives "20121205".
                if (DateParts[0].Length < 2)
                {
                    DateParts[0] = "0" + DateParts[0];
                    DateValue = DateParts[2] + DateParts[0];
                }
                else
                {
                    DateValue = DateParts[2] + DateParts[0];
                }

                if (DateParts[1].Length < 2)
                {
                    DateParts[1] = "0" + DateParts[1];
                    DateValue += DateParts[1];
                }
                else
                {
                    DateValue += DateParts[1];
                }

                return DateValue;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> CreateDateValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> CreateDateValue() : " + ex.StackTrace);
                return null;
            }
        }



        /// <summary>
        /// Method to create recuranc data
        /// </summary>
        /// <param name="DTSTART"></param>
        /// <param name="DTEND"></param>
        /// <param name="FREQ"></param>
        /// <param name="BYDAY"></param>
        /// <param name="UNTIL"></param>
        /// <param name="RecuranceData"></param>
        /// <param name="WKST"></param>
        /// <param name="BYMONTHDAY"></param>
        /// <param name="BYYEARDAY"></param>
        /// <param name="BYWEEKNO"></param>
        /// <param name="BYMONTH"></param>
        /// <param name="BYSETPOS"></param>
        /// <param name="BYMINUTE"></param>
        /// <param name="BYHOUR"></param>
        /// <param name="COUNT"></param>
        /// <param name="INTERVAL"></param>
        /// <returns></returns>
        private static string CreateRucurData(string DTSTART, string DTEND, string FREQ, string BYDAY, string UNTIL, string RecuranceData, string WKST, string BYMONTHDAY, string BYYEARDAY, string BYWEEKNO, string BYMONTH, string BYSETPOS, string BYMINUTE, string BYHOUR, string COUNT, string INTERVAL , bool IsAllDay)
        {
            try
            {
                // Timed values are marked VALUE=DATETIME and all-day ones VALUE=DATE, each line
                // ending in CR LF; the incoming RecuranceData is discarded here.
                if (!IsAllDay)
                {
                    RecuranceData = "DTSTART;VALUE=DATETIME:" + DTSTART + "\r\nDTEND;VALUE=DATETIME:" + DTEND + "\r\n";
                }
                else
                {
                    RecuranceData = "DTSTART;VALUE=DATE:" + DTSTART + "\r\nDTEND;VALUE=DATE:" + DTEND + "\r\n";
                }

                // Without a frequency only the DTSTART and DTEND lines are returned. Each rule
                // part below ends with a semicolon and is skipped when null or empty, always in
                // this fixed order.
                if (!string.IsNullOrEmpty(FREQ))
                {
                    
                    RecuranceData = RecuranceData + "RRULE:FREQ=" + FREQ + ";";

                    if (!string.IsNullOrEmpty(COUNT))
                    {
                        RecuranceData = RecuranceData + "COUNT=" + COUNT + ";";
                    }

                    if (!string.IsNullOrEmpty(INTERVAL))
                    {
                        RecuranceData = RecuranceData + "INTERVAL=" + INTERVAL + ";";

                    }
                    if (!string.IsNullOrEmpty(BYDAY))
                    {
                        RecuranceData = RecuranceData + "BYDAY=" + BYDAY + ";";

                    }
                    if (!string.IsNullOrEmpty(BYMONTH))
                    {
                        RecuranceData = RecuranceData + "BYMONTH=" + BYMONTH + ";";

                    }
                    if (!string.IsNullOrEmpty(BYMONTHDAY))
                    {
                        RecuranceData = RecuranceData + "BYMONTHDAY=" + BYMONTHDAY + ";";
                    }
                    if (!string.IsNullOrEmpty(BYYEARDAY))
                    {
                        RecuranceData = RecuranceData + "BYYEARDAY=" + BYYEARDAY + ";";

                    }
                    if (!string.IsNullOrEmpty(BYWEEKNO))
                    {
                        RecuranceData = RecuranceData + "BYWEEKNO=" + BYWEEKNO + ";";

                    }
                    if (!string.IsNullOrEmpty(BYSETPOS))
                    {
                        RecuranceData = RecuranceData + "BYSETPOS=" + BYSETPOS + ";";
                    }
                    if (!string.IsNullOrEmpty(BYMINUTE))
                    {
                        RecuranceData = RecuranceData + "BYMINUTE=" + BYMINUTE + ";";

                    }
                    if (!string.IsNullOrEmpty(BYHOUR))
                    {
                        RecuranceData = RecuranceData + "BYHOUR=" + BYHOUR + ";";

                    }
                    if (!string.IsNullOrEmpty(WKST))
                    {
                        RecuranceData = RecuranceData + "WKST=" + WKST + ";";

                    }

                    // UNTIL closes the rule, e.g.
                    // "RRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=MO,WE;UNTIL=20120430T153000Z" followed
                    // by CR LF.
                    if (!string.IsNullOrEmpty(UNTIL))
                    {
                        RecuranceData = RecuranceData + "UNTIL=" + UNTIL + "\r\n";
                    }
                    else
                    {
                        // Without UNTIL the last semicolon is cut off and the line ends in CR LF
                        // and a space, e.g. "RRULE:FREQ=DAILY;INTERVAL=1".
                        RecuranceData = RecuranceData.Remove(RecuranceData.Length - 1, 1);
                        RecuranceData = RecuranceData + "\r\n ";
                    }

                }

                return RecuranceData;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> CreateRucurData() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> CreateRucurData() : " + ex.StackTrace);
                return null;
            }


        }



        /// <summary>
        /// Method to return single entry values for weekly recurranc calendar items
        /// </summary>
        /// <param name="DayName"></param>
        /// <returns></returns>
        private string GetSingleEntryBDayValue(string DayName)
        {
            try
            {
                string BYDAY = null;
                // Maps full English day names to two-letter days; any other text, including
                // abbreviations or other casing, returns null.
                switch (DayName)
                {
                    case "Sunday":
                        BYDAY = "SU";
                        break;

                    case "Monday":
                        BYDAY = "MO";

                        break;

                    case "Tuesday":
                        BYDAY = "TU";

                        break;

                    case "Wednesday":
                        BYDAY = "WE";

                        break;

                    case "Thursday":
                        BYDAY = "TH";

                        break;


                    case "Friday":
                        BYDAY = "FR";

                        break;


                    case "Saturday":
                        BYDAY = "SA";

                        break;


                }

                return BYDAY;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> GetSingleEntryBDayValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> GetSingleEntryBDayValue() : " + ex.StackTrace);
                return null;
            }

        }


        /// <summary>
        /// Method to convert frequency word into short from
        /// </summary>
        /// <param name="FREQ"></param>
        /// <returns></returns>
        private string GetFrequecyValue(string FREQ)
        {
            try
            {
                string recuranceType = null;

                // MD, MP and M all map to MONTHLY, and Y and YD both map to YEARLY; any code not
                // listed returns null, which leaves the RRULE line out in CreateRucurData.
                switch (FREQ)
                {
                    case "D":
                        recuranceType = "DAILY";
                        break;

                    case "W":
                        recuranceType = "WEEKLY";
                        break;

                    case "MD":
                        recuranceType = "MONTHLY";
                        break;

                    case "MP":
                        recuranceType = "MONTHLY";

                        break;

                    case "M":
                        recuranceType = "MONTHLY";

                        break;

                    case "Y":
                        recuranceType = "YEARLY";

                        break;
                    case "YD":
                        recuranceType = "YEARLY";

                        break;
                }
                return recuranceType;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CalendarCreater class -> GetFrequecyValue() : " + ex.Message);
                m_objLogFile.Error("CalendarCreater class -> GetFrequecyValue() : " + ex.StackTrace);
                return null;
            }
        }


        #endregion


    }
}
