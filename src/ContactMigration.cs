/*
 * Builds one Google contact from a single DataRow of address-book fields and inserts it into one
 * user's contact feed. The constructor only stores the row; ProcessContactMigration reads the
 * row's named columns and maps the name, e-mails, phones, company, notes and three comma-joined
 * postal addresses onto a new ContactEntry, then inserts it through the ContactsService the caller
 * passes in. If the row names an image file, the method then fetches that user's contacts through
 * a separate ContactsRequest, finds the entry it just inserted, and uploads the file as its photo.
 * RemoveCNValue cleans the assembled name before it becomes the title. Failures are written to a
 * shared log4net logger, not thrown to the caller.
 */
#region Using directives
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.Contacts;
using Google.GData.Contacts;
using Google.GData.Apps;
using Google.GData.Calendar;
using log4net;
#endregion
namespace LotusToCloud
{
    /// <summary>
    /// Each instance wraps exactly one source row, so the caller creates one ContactMigration per
    /// contact and calls ProcessContactMigration on it once.
    /// </summary>
    class ContactMigration
    {
        /// <summary>
        /// Only the reference to the row is kept, so the row's values are read when
        /// ProcessContactMigration runs, not when the object is built. The row must have every
        /// column the method reads; an absent column makes the DataRow indexer throw, which the
        /// method's outer catch logs.
        /// </summary>
        private DataRow m_objDataRow;
        /// <summary>
        /// Receives the name after RemoveCNValue has run, as the contact title does.
        /// </summary>
        string ContactVal;
        /// <summary>
        /// Set from the caller's parameter on every ProcessContactMigration call, and used only for
        /// the insert. The photo upload goes through its own ContactsRequest built from the user
        /// name and password.
        /// </summary>
        ContactsService service = null;
        /// <summary>
        /// Static, so every instance and the static RemoveCNValue write to the same logger, whose
        /// name is the string passed here.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("ContactMigrataion class");
        #region public Variables for class calling
        #endregion
        #region public Variables
        #endregion
        #region Public Functions
        /// <summary>
        /// NoInlining stops the JIT from folding the constructor into its callers, so it shows as
        /// its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContactMigration(DataRow f_objDataRow)
        {
            // The row is not copied or checked here; a null row only fails later, on the first
            // column read inside ProcessContactMigration, and is then logged by its catch.
            m_objDataRow = f_objDataRow;
        }

        /// <summary>
        /// Takes the user's short name and password plus an authenticated ContactsService, and
        /// returns nothing; success or failure is visible only in the log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProcessContactMigration(string UserName, string Password,ContactsService obj_ContactService)
        {
            // This outer try covers the whole build, so a missing column or other error while
            // mapping fields means nothing is inserted, and the exception is only logged.
            try
            {
                UserName = UserName + "@" + ObjectHolder.DomainName;                
                UserName = UserName.Trim();
                // Stored in the field only for this call's insert below.
                service = obj_ContactService;

                // The entry is filled step by step below and sent in one Insert call; nothing
                // reaches the server until every field has been mapped.
                ContactEntry contact = new ContactEntry();
                // Reused for every e-mail added; each EMail object is created fresh before it is
                // added, so earlier entries are unaffected.
                EMail primaryMail;
                // Reused for every phone added; each PhoneNumber is a new object, so reassigning
                // the variable does not change numbers already added.
                PhoneNumber phoneNumber = null;


                #region addtitle
                // Parts are appended in the order first, middle, last, each after a single space.
                string ContactName = null;
                // A DBNull column gives an empty string from ToString, so null and empty columns
                // are both skipped here.
                if (!String.IsNullOrEmpty(m_objDataRow["FirstName"].ToString()))
                {
                    ContactName = m_objDataRow["FirstName"].ToString();
                }

                // When FirstName is empty, ContactName is still null and null + " " yields " ", so
                // the name starts with a space: MiddleInitial "Q" and LastName "Lee" give " Q
                // Lee".
                if (!String.IsNullOrEmpty(m_objDataRow["MiddleInitial"].ToString()))
                {
                    ContactName = ContactName + " " + m_objDataRow["MiddleInitial"].ToString();
                }
                // Whitespace-only parts are not filtered, so a LastName of "  " is appended as is.
                if (!String.IsNullOrEmpty(m_objDataRow["LastName"].ToString()))
                {
                    ContactName = ContactName + " " + m_objDataRow["LastName"].ToString();
                }

                // Strips CN=/O=/OU= markup before the name becomes the title.
                ContactName = RemoveCNValue(ContactName);
                // The title is never left empty. With no name parts it is a single space.
                if (!String.IsNullOrEmpty(ContactName))
                {
                    // The name is used as it came back from RemoveCNValue, which trims only when
                    // it removed a "CN=" marker.
                    contact.Title.Text = ContactName;
                }
                else
                {
                    contact.Title.Text = " ";
                }
                ContactVal = ContactName;
                #endregion

                #region PersonalEmail
                // The MailAddress value is added unchanged (not trimmed) once it has some
                // non-space text.
                if (!String.IsNullOrEmpty(m_objDataRow["MailAddress"].ToString()) && m_objDataRow["MailAddress"].ToString().Trim() != "")
                {
                    primaryMail = new EMail(m_objDataRow["MailAddress"].ToString());
                    // No e-mail is ever marked primary, in this block or the Misc ones below.
                    primaryMail.Primary = false;
                    // MailAddress is filed with the generic "other" relation, not home or work.
                    primaryMail.Rel = ContactsRelationships.IsOther;
                    contact.Emails.Add(primaryMail);
                }
                #endregion
                #region Misc 1 as Email or Phone n
                // Each of the three Misc slots pairs a value column with a label column; the label
                // decides whether the value is added as an e-mail or as a phone and with which
                // relation. The value is checked only for null or empty, so a whitespace-only
                // value still gets added when its label matches.
                if (!String.IsNullOrEmpty(m_objDataRow["MiscPhone1"].ToString()))
                {
                    // The label is upper-cased first, so matching ignores case: "work2email" and
                    // "Work2Email" both hit the first case. Any label not listed, including an
                    // empty one, falls through the switch and the value is dropped without a log
                    // entry.
                    switch ((m_objDataRow["MiscLabel1"].ToString()).ToUpper())
                    {
                        // Both WORK2EMAIL and WORK3EMAIL become work e-mails; the number in the
                        // label does not change the result.
                        case "WORK2EMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone1"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsWork;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "WORK3EMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone1"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsWork;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "HOMEEMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone1"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsHome;
                            contact.Emails.Add(primaryMail);
                            break;
                        // School e-mails have no relation of their own here and are filed as
                        // "other".
                        case "SCHOOLEMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone1"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsOther;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "OTHEREMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone1"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsOther;
                            contact.Emails.Add(primaryMail);
                            break;
                        // Numbered work, home and work-fax labels map to the plain work, home and
                        // work-fax relations, so WORK2PHONE and WORK3PHONE end up
                        // indistinguishable.
                        case "WORK2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWork;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORK3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWork;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "HOME2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsHome;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "HOME3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsHome;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORKFAX2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORKFAX3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        // Assistant, school, ISDN and plain other phones all collapse to the
                        // "other" relation.
                        case "ASSISTANTPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANT2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANT3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "OTHERPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "OTHERFAXPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            // This is the only relation in the Misc blocks written as a literal
                            // string rather than a ContactsRelationships constant.
                            phoneNumber.Rel = "http://schemas.google.com/g/2005#fax";
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "SCHOOLPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ISDNPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone1"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                    }
                }
                #endregion
                #region Misc 2 as Email or Phone n
                // Same mapping as the first slot, applied to MiscPhone2 and MiscLabel2. The slots
                // are independent: if two slots carry the same value and label, the contact gets
                // two identical entries.
                if (!String.IsNullOrEmpty(m_objDataRow["MiscPhone2"].ToString()))
                {
                    switch ((m_objDataRow["MiscLabel2"].ToString()).ToUpper())
                    {
                        case "WORK2EMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone2"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsWork;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "WORK3EMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone2"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsWork;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "HOMEEMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone2"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsHome;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "SCHOOLEMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone2"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsOther;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "OTHEREMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone2"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsOther;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "WORK2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWork;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORK3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWork;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "HOME2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsHome;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "HOME3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsHome;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORKFAX2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORKFAX3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANTPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANT2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANT3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "OTHERPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "OTHERFAXPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = "http://schemas.google.com/g/2005#fax";
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "SCHOOLPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ISDNPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone2"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                    }
                }
                #endregion
                #region Misc 3 as Email or Phone n
                // Same mapping again for the third slot, MiscPhone3 with MiscLabel3; a fourth slot
                // would need another block like these three.
                if (!String.IsNullOrEmpty(m_objDataRow["MiscPhone3"].ToString()))
                {
                    switch ((m_objDataRow["MiscLabel3"].ToString()).ToUpper())
                    {
                        case "WORK2EMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone3"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsWork;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "WORK3EMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone3"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsWork;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "HOMEEMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone3"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsHome;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "SCHOOLEMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone3"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsOther;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "OTHEREMAIL":
                            primaryMail = new EMail(m_objDataRow["MiscPhone3"].ToString());
                            primaryMail.Primary = false;
                            primaryMail.Rel = ContactsRelationships.IsOther;
                            contact.Emails.Add(primaryMail);
                            break;
                        case "WORK2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWork;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORK3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWork;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "HOME2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsHome;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "HOME3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsHome;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORKFAX2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "WORKFAX3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANTPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANT2PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ASSISTANT3PHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "OTHERPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "OTHERFAXPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = "http://schemas.google.com/g/2005#fax";
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "SCHOOLPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                        case "ISDNPHONE":
                            phoneNumber = new PhoneNumber(m_objDataRow["MiscPhone3"].ToString());
                            phoneNumber.Primary = false;
                            phoneNumber.Rel = ContactsRelationships.IsOther;
                            contact.Phonenumbers.Add(phoneNumber);
                            break;
                    }
                }
                #endregion

                #region company
                // Declared outside the if and assigned only inside it; at most one organization is
                // added per contact.
                Organization organization;
                // A company is added only when CompanyName has non-space text. It becomes the
                // primary work organization, and its Title field holds the job title.
                if (!String.IsNullOrEmpty(m_objDataRow["CompanyName"].ToString()) && m_objDataRow["CompanyName"].ToString().Trim() != "")
                {
                    organization = new Organization();
                    organization.Name = m_objDataRow["CompanyName"].ToString();
                    organization.Primary = true;
                    // JobTitle is copied even when empty, since a DBNull column reads as an empty
                    // string, so a company without a job title still gets an organization with an
                    // empty title.
                    organization.Title = m_objDataRow["JobTitle"].ToString();
                    organization.Rel = ContactsRelationships.IsWork;
                    contact.Organizations.Add(organization);
                }
                #endregion Company

                #region notes
                // The comment text becomes the entry's content body, unchanged and untrimmed.
                if (!String.IsNullOrEmpty(m_objDataRow["Comment"].ToString()) && m_objDataRow["Comment"].ToString().Trim() != "")
                {
                    contact.Content.Content = m_objDataRow["Comment"].ToString();
                }
                #endregion
                #region Pager
                // PersPager is handled on its own, independent of the dspPager/PhoneNumber_6 pair
                // further down, so a row with both can produce two pager numbers.
                if (!String.IsNullOrEmpty(m_objDataRow["PersPager"].ToString()) && m_objDataRow["PersPager"].ToString().Trim() != "")
                {
                    phoneNumber = new PhoneNumber(m_objDataRow["PersPager"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsPager;
                    contact.Phonenumbers.Add(phoneNumber);
                }
                #endregion


                #region Mobile Phone
                // CellPhoneNumber wins over dspCellPhone, and the fallback is taken only when
                // CellPhoneNumber is null or empty. If CellPhoneNumber holds only spaces, this
                // branch is entered, the inner check rejects it, and dspCellPhone is never
                // consulted, so no mobile number is added from either column.
                if (!String.IsNullOrEmpty(m_objDataRow["CellPhoneNumber"].ToString()))
                {
                    if ((m_objDataRow["CellPhoneNumber"].ToString()).Trim() != "")
                    {
                        phoneNumber = new PhoneNumber(m_objDataRow["CellPhoneNumber"].ToString());
                        phoneNumber.Primary = false;
                        phoneNumber.Rel = ContactsRelationships.IsMobile;
                        contact.Phonenumbers.Add(phoneNumber);
                    }

                }
                else if (!String.IsNullOrEmpty(m_objDataRow["dspCellPhone"].ToString()) && m_objDataRow["dspCellPhone"].ToString().Trim() != "")
                {
                    // Reached only when CellPhoneNumber was empty or DBNull; the value is added as
                    // a non-primary mobile number.
                    phoneNumber = new PhoneNumber(m_objDataRow["dspCellPhone"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsMobile;
                    contact.Phonenumbers.Add(phoneNumber);
                }
                #endregion

                #region Primary PhoneNumber as Mobile Number
                // This is the one number marked Primary, and it is also given the mobile relation;
                // with a cell phone present as well, the contact ends up with two mobile entries.
                if (!String.IsNullOrEmpty(m_objDataRow["primaryPhoneNumber"].ToString()) && m_objDataRow["primaryPhoneNumber"].ToString().Trim() != "")
                {
                    phoneNumber = new PhoneNumber(m_objDataRow["primaryPhoneNumber"].ToString());
                    phoneNumber.Primary = true;
                    phoneNumber.Rel = ContactsRelationships.IsMobile;
                    contact.Phonenumbers.Add(phoneNumber);
                }
                #endregion
                #region Pager
                // Same precedence rule as the mobile block: a non-empty dspPager blocks the
                // PhoneNumber_6 fallback even when dspPager is only whitespace and is itself
                // rejected.
                if (!String.IsNullOrEmpty(m_objDataRow["dspPager"].ToString()))
                {
                    if (m_objDataRow["dspPager"].ToString().Trim() != "")
                    {
                        phoneNumber = new PhoneNumber(m_objDataRow["dspPager"].ToString());
                        phoneNumber.Primary = false;
                        phoneNumber.Rel = ContactsRelationships.IsPager;
                        contact.Phonenumbers.Add(phoneNumber);
                    }
                }
                else if (!String.IsNullOrEmpty(m_objDataRow["PhoneNumber_6"].ToString()) && m_objDataRow["PhoneNumber_6"].ToString().Trim() != "")
                {
                    // Reached only when dspPager was empty; PhoneNumber_6 then becomes a pager
                    // number.
                    phoneNumber = new PhoneNumber(m_objDataRow["PhoneNumber_6"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsPager;
                    contact.Phonenumbers.Add(phoneNumber);
                }
                #endregion
                #region Work Phone
                // OfficePhoneNumber has precedence over dspPhone by the same rule: dspPhone is
                // read only when OfficePhoneNumber is null or empty, not when it is blank.
                if (!String.IsNullOrEmpty(m_objDataRow["OfficePhoneNumber"].ToString()))
                {
                    if ((m_objDataRow["OfficePhoneNumber"].ToString()).Trim() != "")
                    {
                        phoneNumber = new PhoneNumber(m_objDataRow["OfficePhoneNumber"].ToString());
                        phoneNumber.Primary = false;
                        phoneNumber.Rel = ContactsRelationships.IsWork;
                        contact.Phonenumbers.Add(phoneNumber);
                    }
                }
                else if (!String.IsNullOrEmpty(m_objDataRow["dspPhone"].ToString()) && m_objDataRow["dspPhone"].ToString().Trim() != "")
                {
                    phoneNumber = new PhoneNumber(m_objDataRow["dspPhone"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsWork;
                    contact.Phonenumbers.Add(phoneNumber);
                }
                #endregion

                #region Work Fax
                // Office fax follows the same pattern, with dspFax as the fallback used only when
                // OfficeFAXPhoneNumber is empty.
                if (!String.IsNullOrEmpty(m_objDataRow["OfficeFAXPhoneNumber"].ToString()))
                {
                    if ((m_objDataRow["OfficeFAXPhoneNumber"].ToString()).Trim() != "")
                    {
                        phoneNumber = new PhoneNumber(m_objDataRow["OfficeFAXPhoneNumber"].ToString());
                        phoneNumber.Primary = false;
                        phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                        contact.Phonenumbers.Add(phoneNumber);
                    }
                }
                else if (!String.IsNullOrEmpty(m_objDataRow["dspFax"].ToString()) && m_objDataRow["dspFax"].ToString().Trim() != "")
                {
                    phoneNumber = new PhoneNumber(m_objDataRow["dspFax"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsWorkFax;
                    contact.Phonenumbers.Add(phoneNumber);
                }
                #endregion

                #region Business Address fields
                #region OfficeAddress
                // The office address is built as one comma-joined string, not as separate street,
                // city and postcode fields. Parts go in the order city, country, zip, state,
                // street, with no space after the commas: city "Springfield", zip "12345" and
                // street "1 Main St" give "Springfield,12345,1 Main St".
                string OfficeAddress = null;


                // The null check on OfficeAddress decides whether a comma is needed; the first
                // non-empty part starts the string without one.
                if (!String.IsNullOrEmpty(m_objDataRow["OfficeCity"].ToString()))
                {
                    if (OfficeAddress != null)
                    {
                        OfficeAddress = OfficeAddress + "," + m_objDataRow["OfficeCity"].ToString();
                    }
                    else
                    {
                        OfficeAddress = m_objDataRow["OfficeCity"].ToString();
                    }
                }
                // Whitespace-only parts pass this test and are joined as they are, so a country of
                // " " yields "Springfield, " from city "Springfield".
                if (!String.IsNullOrEmpty(m_objDataRow["OfficeCountry"].ToString()))
                {
                    if (OfficeAddress != null)
                    {
                        OfficeAddress = OfficeAddress + "," + m_objDataRow["OfficeCountry"].ToString();
                    }
                    else
                    {
                        OfficeAddress = m_objDataRow["OfficeCountry"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["OfficeZip"].ToString()))
                {
                    if (OfficeAddress != null)
                    {
                        OfficeAddress = OfficeAddress + "," + m_objDataRow["OfficeZip"].ToString();
                    }
                    else
                    {
                        OfficeAddress = m_objDataRow["OfficeZip"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["OfficeState"].ToString()))
                {
                    if (OfficeAddress != null)
                    {
                        OfficeAddress = OfficeAddress + "," + m_objDataRow["OfficeState"].ToString();
                    }
                    else
                    {
                        OfficeAddress = m_objDataRow["OfficeState"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["OfficeStreetAddress"].ToString()))
                {
                    if (OfficeAddress != null)
                    {
                        OfficeAddress = OfficeAddress + "," + m_objDataRow["OfficeStreetAddress"].ToString();
                    }
                    else
                    {
                        OfficeAddress = m_objDataRow["OfficeStreetAddress"].ToString();
                    }
                }
                PostalAddress officeAddress;
                // The trimmed test drops an address made only of spaces, but a string such as "
                // ,12345" with real text in it is kept.
                if (!String.IsNullOrEmpty(OfficeAddress) && OfficeAddress.Trim() != "")
                {
                    officeAddress = new PostalAddress();
                    // The whole joined string goes into Value as a single text line.
                    officeAddress.Value = OfficeAddress;
                    officeAddress.Primary = false;
                    officeAddress.Rel = ContactsRelationships.IsWork;
                    contact.PostalAddresses.Add(officeAddress);
                }
                #endregion

                #region HomePhone
                // The phone_1 column is added with the work relation.
                if (!String.IsNullOrEmpty(m_objDataRow["phone_1"].ToString()) && m_objDataRow["phone_1"].ToString().Trim() != "")
                {
                    phoneNumber = new PhoneNumber(m_objDataRow["phone_1"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsWork;
                    contact.Phonenumbers.Add(phoneNumber);
                }

                #endregion Home Work
                #region homephone
                // Trimming inside IsNullOrEmpty already rejects whitespace-only values, so the
                // second comparison never changes the outcome; the untrimmed value is what gets
                // stored.
                if (!String.IsNullOrEmpty(m_objDataRow["PhoneNumber"].ToString().Trim()) && m_objDataRow["PhoneNumber"].ToString().Trim() != "")
                {
                    phoneNumber = new PhoneNumber(m_objDataRow["PhoneNumber"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsHome;
                    contact.Phonenumbers.Add(phoneNumber);
                }
                #endregion
                #region HomeFax
                // A home fax is added only when the column has non-space text, using the same
                // double check as the PhoneNumber block above.
                if (!String.IsNullOrEmpty(m_objDataRow["HomeFaxPhoneNumber"].ToString().Trim()) && m_objDataRow["HomeFaxPhoneNumber"].ToString().Trim() != "")
                {
                    phoneNumber = new PhoneNumber(m_objDataRow["HomeFaxPhoneNumber"].ToString());
                    phoneNumber.Primary = false;
                    phoneNumber.Rel = ContactsRelationships.IsHomeFax;
                    contact.Phonenumbers.Add(phoneNumber);
                }
               

                #endregion
                #region HomeAdderss Others
                // Home address uses the same city, country, zip, state, street order and comma
                // joining as the office address, reading the unprefixed column names.
                string HomeAddress = null;


                if (!String.IsNullOrEmpty(m_objDataRow["City"].ToString()))
                {
                    if (HomeAddress != null)
                    {
                        HomeAddress = HomeAddress + "," + m_objDataRow["City"].ToString();
                    }
                    else
                    {
                        HomeAddress = m_objDataRow["City"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["Country"].ToString()))
                {
                    if (HomeAddress != null)
                    {
                        HomeAddress = HomeAddress + "," + m_objDataRow["Country"].ToString();
                    }
                    else
                    {
                        HomeAddress = m_objDataRow["Country"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["Zip"].ToString()))
                {
                    if (HomeAddress != null)
                    {
                        HomeAddress = HomeAddress + "," + m_objDataRow["Zip"].ToString();
                    }
                    else
                    {
                        HomeAddress = m_objDataRow["Zip"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["State"].ToString()))
                {
                    if (HomeAddress != null)
                    {
                        HomeAddress = HomeAddress + "," + m_objDataRow["State"].ToString();
                    }
                    else
                    {
                        HomeAddress = m_objDataRow["State"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["StreetAddress"].ToString()))
                {
                    if (HomeAddress != null)
                    {
                        HomeAddress = HomeAddress + "," + m_objDataRow["StreetAddress"].ToString();
                    }
                    else
                    {
                        HomeAddress = m_objDataRow["StreetAddress"].ToString();
                    }
                }
                PostalAddress homeAddress;
                // Added with the home relation and never marked primary.
                if (!String.IsNullOrEmpty(HomeAddress) && HomeAddress.Trim() != "")
                {
                    homeAddress = new PostalAddress();
                    homeAddress.Value = HomeAddress;
                    homeAddress.Primary = false;
                    homeAddress.Rel = ContactsRelationships.IsHome;
                    contact.PostalAddresses.Add(homeAddress);
                }
                #endregion
                #region Other Address
                // The third address reads the columns prefixed with "Other" and is filed with the
                // "other" relation; the same joining rules apply.
                string OtherAddress = null;


                if (!String.IsNullOrEmpty(m_objDataRow["OtherCity"].ToString()))
                {
                    if (OtherAddress != null)
                    {
                        OtherAddress = OtherAddress + "," + m_objDataRow["OtherCity"].ToString();
                    }
                    else
                    {
                        OtherAddress = m_objDataRow["OtherCity"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["OtherCountry"].ToString()))
                {
                    if (OtherAddress != null)
                    {
                        OtherAddress = OtherAddress + "," + m_objDataRow["OtherCountry"].ToString();
                    }
                    else
                    {
                        OtherAddress = m_objDataRow["OtherCountry"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["OtherZip"].ToString()))
                {
                    if (OtherAddress != null)
                    {
                        OtherAddress = OtherAddress + "," + m_objDataRow["OtherZip"].ToString();
                    }
                    else
                    {
                        OtherAddress = m_objDataRow["OtherZip"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["OtherState"].ToString()))
                {
                    if (OtherAddress != null)
                    {
                        OtherAddress = OtherAddress + "," + m_objDataRow["OtherState"].ToString();
                    }
                    else
                    {
                        OtherAddress = m_objDataRow["OtherState"].ToString();
                    }
                }
                if (!String.IsNullOrEmpty(m_objDataRow["OtherStreetAddress"].ToString()))
                {
                    if (OtherAddress != null)
                    {
                        OtherAddress = OtherAddress + "," + m_objDataRow["OtherStreetAddress"].ToString();
                    }
                    else
                    {
                        OtherAddress = m_objDataRow["OtherStreetAddress"].ToString();
                    }
                }
                PostalAddress otherAddress;
                if (!String.IsNullOrEmpty(OtherAddress) && OtherAddress.Trim() != "")
                {
                    otherAddress = new PostalAddress();
                    otherAddress.Value = OtherAddress;
                    otherAddress.Primary = false;
                    otherAddress.Rel = ContactsRelationships.IsOther;
                    contact.PostalAddresses.Add(otherAddress);
                }
                #endregion
                #endregion Business Address fields


                // Both stay null if the insert throws, and a null insertedContact is what skips
                // the photo step below.
                Uri feedUri = null;
                ContactEntry insertedContact = null;

                // An insert failure is logged here and does not stop the method. The photo step
                // below then has no entry to set the photo on.
                try
                {
                    // The feed URI is derived from the full user address built at the top of the
                    // method, so the contact lands in that user's own contact list.
                    feedUri = new Uri(ContactsQuery.CreateContactsUri(UserName));
                    // Insert sends the entry and returns the server's copy; it is that returned
                    // entry whose Id is matched below.
                    insertedContact = service.Insert(feedUri, contact);
                }

                catch (Exception insertException)
                {
                    // Only the message and stack trace are logged; the contact's name is not, so a
                    // failed row can't be identified from these lines alone.
                    m_objLogFile.Error("ContactMigration class -> ProcessContactMigration() : createdEntry :" + insertException.Message);
                    m_objLogFile.Error("ContactMigration class -> ProcessContactMigration() : " + insertException.StackTrace);
                }

                #region Image
                // A photo is attempted only when the insert succeeded and ContactImage holds some
                // non-space text.
                if (insertedContact != null && !String.IsNullOrEmpty(m_objDataRow["ContactImage"].ToString()) && m_objDataRow["ContactImage"].ToString().Trim() != "")
                {
                    // The photo path uses a separate request object authenticated with the user
                    // address and password, independent of the ContactsService passed in.
                    RequestSettings rsettings = new RequestSettings("", UserName, Password);
                    // With AutoPaging on, GetContacts pages through the user's whole contact list,
                    // so this step gets slower as the list grows and repeats in full for each row
                    // that has an image.
                    rsettings.AutoPaging = true;

                    ContactsRequest cr = new ContactsRequest(rsettings);
                    // Errors in building this request or fetching the feed are not caught by the
                    // inner try; they reach the outer catch and are logged there, after the
                    // contact has already been inserted.
                    Feed<Google.Contacts.Contact> contactsFeed = cr.GetContacts();

                    FileStream fileStream = null;

                    // Matching is by the id of the entry inserted above, so other contacts of the
                    // same name keep their own photos. If none match, no photo is set and nothing
                    // is logged.
                    foreach (Google.Contacts.Contact feedContact in contactsFeed.Entries)
                    {
                        // Comparing absolute Id URIs identifies the exact entry returned by
                        // Insert.
                        if (feedContact.ContactEntry.Id.AbsoluteUri == insertedContact.Id.AbsoluteUri)
                        {
                            try
                            {
                                // ContactImage is read as a local file path; the @ before the
                                // field name is only an identifier prefix and does not change the
                                // string. FileMode.Open throws when the file does not exist, which
                                // lands in the catch below.
                                fileStream = new FileStream(@m_objDataRow["ContactImage"].ToString(), FileMode.Open);
                                cr.SetPhoto(feedContact, fileStream);
                                // Closed right after the upload because SetPhoto reads from the
                                // open stream.
                                fileStream.Close();
                            }
                            catch (Exception exException)
                            {
                                // The stream is null here when the file could not be opened, so it
                                // is closed only if opening succeeded and the upload failed.
                                if (fileStream != null)
                                {
                                    fileStream.Close();
                                }
                                // A failed photo does not undo the insert: the contact stays on
                                // the server without its image.
                                m_objLogFile.Error("Error in Image: " + exException.Message);
                            }

                        }
                    }
                }
                #endregion
            }
            catch (Exception objException)
            {
                // Reached for any failure outside the inner try blocks; the method returns
                // normally, so the caller cannot tell a skipped or half-finished contact from a
                // success.
                m_objLogFile.Error("ContactMigration class -> ProcessContactMigration() : " + objException.Message);
                m_objLogFile.Error("ContactMigration class -> ProcessContactMigration() : " + objException.StackTrace);
            }
        }
        #endregion
        #region Private Functions

        /// <summary>
        /// Strips Notes-style "CN=" and "/O=" or "/OU=" markers from a name. For "CN=Ann
        /// Lee/OU=Sales/O=Org", removing "CN=" gives "Ann Lee/OU=Sales/O=Org", then the "/O=" test
        /// splits on '/' and keeps "Ann Lee". A null name is returned as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string RemoveCNValue(string ContactName)
        {
            try
            {
                // Null is passed straight back, which lets the caller apply its single-space
                // title.
                if (ContactName != null)
                {
                    if (ContactName.Contains("CN="))
                    {
                        // Replace removes every "CN=" in the string, not only a leading one, and
                        // the result is trimmed only in this branch.
                        ContactName = ContactName.Replace("CN=", "").Trim();
                    }
                    // Keeping the text before the first '/' drops all the org parts at once; a
                    // slash that occurs earlier, inside the name itself, would cut the name there
                    // too.
                    if (ContactName.Contains("/O="))
                    {
                        ContactName = ContactName.Split('/')[0];
                    }
                    // After the "/O=" step there is normally no '/' left, so this matters when the
                    // name has "/OU=" but no "/O=", e.g. "Ann Lee/OU=Sales" becomes "Ann Lee".
                    if (ContactName.Contains("/OU="))
                    {
                        ContactName = ContactName.Split('/')[0];
                    }
                }
                // A name without these markers comes back unchanged, including any leading or
                // trailing spaces.
                return ContactName;
            }
            catch (Exception objException)
            {
                m_objLogFile.Error("ContactMigration class -> RemoveCNValue() : " + objException.Message);
                m_objLogFile.Error("ContactMigration class -> RemoveCNValue() : " + objException.StackTrace);
                // On an exception the caller gets null, which makes the contact title fall back to
                // a single space.
                return null;
            }
        }
        #endregion
        #region Public Class
        #endregion
    }
}
