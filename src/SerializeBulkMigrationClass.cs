using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections.Specialized;

namespace LotusToCloud
{
	/// <summary>
	/// This class represents the object that is to be serialized.
	/// </summary>
	[Serializable()]
	public class SerializeBulkMigrationClass : ISerializable
	{
        /// <summary>
        /// Holds the saved bulk migration settings; the keys written in GetObjectData must match
        /// the ones read in the deserializing constructor.
        /// </summary>
        public ListDictionary objLstOfNsf;
        public DataTable objSelNsfDataTable;
        public DataTable objInavalidDataTable ;
        public bool b_isDemoVer;
        public string DomainName;
        public static log4net.ILog m_objLogFile =
            log4net.LogManager.GetLogger("SerializeBulkMigrationClass");

        /// <summary>
        /// Constructor.
        /// </summary>
        public SerializeBulkMigrationClass()
        {
            objSelNsfDataTable = null;
            objLstOfNsf = null;
            objInavalidDataTable = null;
            // Configures log4net on each construction, so creating instances repeatedly reloads
            // the logging configuration.
            log4net.Config.XmlConfigurator.Configure();
        }

		/// <summary>
		/// Method to serialize the object
		/// </summary>
		/// <param name="info">Serialization Information</param>
		/// <param name="cntxt">Streaming Context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext cntxt)
        {
            try
            {
                // Key names, including the spelling "InavalidDataTable", are part of the stored
                // format; renaming one breaks loading of settings saved earlier.
                info.AddValue("SelectedNsfFiles", this.objSelNsfDataTable);
                info.AddValue("InavalidDataTable", this.objInavalidDataTable);
                info.AddValue("IsDemoVersion",this.b_isDemoVer);
                info.AddValue("LstOfNsfFiles",this.objLstOfNsf );
                info.AddValue("DomainName", this.DomainName);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("SerializeBulkMigrationClass -> GetObjectData() :  On " + ex.Message);
            }
        }

		/// <summary>
		/// Constructor to deserialize this class. Since this class implements ISerializable,
		/// the implementation of this constructor is mandatory
		/// </summary>
		/// <param name="info">Serialization Information</param>
		/// <param name="cntxt">Streaming Context</param>
        public SerializeBulkMigrationClass(SerializationInfo info, StreamingContext cntxt)
        {
            // Fields are read in order, so a missing key stops the reads after it; fields that
            // were not reached stay at their defaults.
            try
            {
                this.objSelNsfDataTable = (DataTable)info.GetValue("SelectedNsfFiles", typeof(DataTable));
                this.objInavalidDataTable =  (DataTable)info.GetValue("InavalidDataTable", typeof(DataTable));
                this.b_isDemoVer = (bool)info.GetValue("IsDemoVersion", typeof(bool));
                this.objLstOfNsf = (ListDictionary)info.GetValue("LstOfNsfFiles", typeof(ListDictionary));
                this.DomainName = (string)info.GetValue("DomainName", typeof(string));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("SerializeBulkMigrationClass -> SerializeBulkMigrationClass()[Deserialization] :  On " + ex.Message);
            }
        }
	}
}
