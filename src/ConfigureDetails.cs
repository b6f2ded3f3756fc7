/*
 * Holds the settings the migration reads from the application's appSettings: the Notes password,
 * the e-mail address, a contact CN value, a thread-pool limit and a Unicode flag. The constructor
 * fills them from the config file, and the properties let callers read or override them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using log4net;
using Microsoft.Win32;
using System.Configuration;

namespace LotusToCloud
{
    /// <summary>
    /// Class to set the configuration values
    /// </summary>
    public class ConfigureDetails
    {
        #region "Variable Declaration"

        /// <summary>
        /// Each field keeps its initialiser only until the constructor overwrites it, so these
        /// defaults survive only for settings the constructor never reaches.
        /// </summary>
        private string strConfigureNotesPwd = "";
        private string strConfigureEmailId = "";
        private string strConfigureCNValue = "";
        private decimal dConfigureThreadCnt = 4;
        private bool bConfigureUnicodeType = true;

        public static ILog m_objLogFile = LogManager.GetLogger("FilterUsrCntrl class");

        #endregion

        #region Methods

        /// <summary>
        /// Class constructor function
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigureDetails()
        {
            // The assignments run in order and share one try block, so a conversion failure stops
            // the rest. For example, a non-numeric ThreadPoolLimit leaves EmailAddress loaded but
            // NotesPassword, IsUnicode and ContactCNValue at their initial values.
            try
            {
                // AppSettings gives null for a missing key, so a missing string setting replaces
                // the empty-string default with null.
                strConfigureEmailId = ConfigurationManager.AppSettings["EmailAddress"];
                // A missing key yields Convert.ToDecimal(null), which is 0 and not the initial 4.
                // Only text that does not parse throws and reaches the catch.
                dConfigureThreadCnt = Convert.ToDecimal(ConfigurationManager.AppSettings["ThreadPoolLimit"]);
                strConfigureNotesPwd = ConfigurationManager.AppSettings["NotesPassword"];
                // A missing key converts to false; only text other than true or false (in any
                // casing) throws.
                bConfigureUnicodeType = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUnicode"]);
                strConfigureCNValue = ConfigurationManager.AppSettings["ContactCNValue"];
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the object is still built with
                // whatever was loaded before the failure.
                m_objLogFile.Error("ConfigureDetails Class -> ConfigureDetails()[Constructor] :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        #endregion

        #region Properties

        public string NotesPwd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strConfigureNotesPwd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strConfigureNotesPwd = value; }
        }

        public string EmailId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strConfigureEmailId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strConfigureEmailId = value; }
        }

        public decimal ThreadCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dConfigureThreadCnt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { dConfigureThreadCnt = value; }
        }

        public bool IsUnicode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bConfigureUnicodeType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bConfigureUnicodeType = value; }
        }

        public string ContactCNValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strConfigureCNValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strConfigureCNValue = value; }
        }

        #endregion
    }
}
