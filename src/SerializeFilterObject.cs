/*
 * Holds the migration filter settings and the bulk-migration data so they can be saved and
 * restored through .NET serialization. GetObjectData writes each field under a fixed key, and the
 * deserialization constructor reads the same keys back. A key renamed on only one side therefore
 * breaks restoring. Both sides log and swallow errors, so a failed read leaves the remaining
 * fields at their defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Data;
using log4net.Config;
using log4net;

namespace LotusToCloud
{
    /// <summary>
    /// With [Serializable] and ISerializable together, the formatter calls GetObjectData and the
    /// two-argument constructor instead of copying fields itself.
    /// </summary>
    [Serializable()]
    class SerializeFilterObject : ISerializable
    {
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("SerializeFilterObject");

        public bool b_isDemoVer;
        public string strMigrationOptionSel;
        public int i_FileCounter;

        public bool b_MailSelected;
        public bool b_Email_DeletedItems, b_Email_SentItems, b_EmailDateFilter;
        public DateTime dt_Email_ReceivedOn_From, dt_Email_ReceivedOn_To;
        public string DomainName;

        /// <summary>
        /// Stored as a whole DataTable, so its schema and rows are saved with the object.
        /// </summary>
        public DataTable NsfDataTable;
        /// <summary>
        /// A user control stored by reference; the formatter can write it only if its type is
        /// serializable.
        /// </summary>
        public BulkMigrationUsrCntrl obj_BulkMigrationUsrCntrl;

        //Default Constructor
        public SerializeFilterObject()
        {
            // Loads the log4net settings from the application configuration; the deserialization
            // constructor does not make this call.
            XmlConfigurator.Configure();
        }

        //To set object state during Serialization Process 
        public void GetObjectData(SerializationInfo info, StreamingContext cntxt)
        {
            try
            {
                info.AddValue("IsDemoVersion", b_isDemoVer);
                info.AddValue("MigrationOptionSelected", strMigrationOptionSel);
                info.AddValue("Email_DeletedItems", b_Email_DeletedItems);
                info.AddValue("Email_SentItems", b_Email_SentItems);
                info.AddValue("Email_ReceivedOn_From", dt_Email_ReceivedOn_From);
                info.AddValue("Email_ReceivedOn_To", dt_Email_ReceivedOn_To);
                info.AddValue("EmailDateFilter", b_EmailDateFilter);
                info.AddValue("DomainName", DomainName);
                info.AddValue("FileCounter", i_FileCounter);
                info.AddValue("NsfDataTable", NsfDataTable);
                // The key "BulCntrlS_Obj" must match the one read back in the constructor.
                info.AddValue("BulCntrlS_Obj", obj_BulkMigrationUsrCntrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("SerializeBulkMigrationClass -> GetObjectData() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        // Constructor used during deserialization. 
        public SerializeFilterObject(SerializationInfo info, StreamingContext cntxt)
        {
            try
            {
                // Values are read in a different order from the writes, which works because lookup
                // is by key. An absent key throws, though, and stops the reads that follow it.
                b_isDemoVer = (Boolean)info.GetValue("IsDemoVersion", typeof(System.Boolean));
                strMigrationOptionSel = (String)info.GetValue("MigrationOptionSelected", typeof(System.String));
                DomainName = (String)info.GetValue("DomainName", typeof(System.String));
                b_Email_DeletedItems = (Boolean)info.GetValue("Email_DeletedItems", typeof(bool));
                b_Email_SentItems = (Boolean)info.GetValue("Email_SentItems", typeof(bool));
                dt_Email_ReceivedOn_From = (DateTime)info.GetValue("Email_ReceivedOn_From", typeof(DateTime));
                dt_Email_ReceivedOn_To = (DateTime)info.GetValue("Email_ReceivedOn_To", typeof(DateTime));
                b_EmailDateFilter = (Boolean)info.GetValue("EmailDateFilter", typeof(bool));
                i_FileCounter = (int)info.GetValue("FileCounter", typeof(int));
                NsfDataTable = (DataTable)info.GetValue("NsfDataTable", typeof(DataTable));
                obj_BulkMigrationUsrCntrl = (BulkMigrationUsrCntrl)info.GetValue("BulCntrlS_Obj", typeof(BulkMigrationUsrCntrl));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("SerializeFilterObject -> SerializeFilterObject() [Deserialization]: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
    }
}
