using System;
using System.Collections.Generic;
using System.Data;
using System.Net.NetworkInformation;

namespace KEY_MANAGER
{
    /// <summary>
    /// System keys database implementation.
    /// </summary>
    public sealed class DatabaseXML_Systems : DatabaseXML.DatabaseXML
    {
        private const string NAME_DATABASE = "DEALER_DATA";     // Database name

        public const string NAME_TABLE = "SystemsData";         // Table name
        public const string NAME_COL_MAC = "MAC";               // Column name
        public const string NAME_COL_SYSTEM_NAME = "SystemName";        // Column name
        public const string NAME_COL_SYSTEM_DESCRIPTION = "Description";// Column name
        public const string NAME_COL_ADDRESS_EXTERNAL = "AddressExternal";// Column name
        public const string NAME_COL_PORT_EXTERNAL = "PortExternal";    // Column name
        public const string NAME_COL_RELAY_ON_FLAG = "RelayOnFlag";    // Column name
        public const string NAME_COL_LAST_CONNECTED = "LastConnected";  // Column name

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="strFileXML">Filename of database.</param>
        public DatabaseXML_Systems(string strFileXML)
            : base(strFileXML, NAME_DATABASE)
        {
        }

        /// <summary>
        /// Creates/overwrites empty database.
        /// </summary>
        /// <returns>Success</returns>
        /// <remarks>
        /// SQL equivalent:
        /// -- --------------------------------------------------
        /// --   PRODUCT KEY SCHEMA
        /// -- --------------------------------------------------
        /// CREATE TABLE "SystemsData" (
        ///   ( MAC TEXT PRIMARY KEY,
        ///     SystemName TEXT NOT NULL,
        ///     Description TEXT,
        ///     AddressExternal TEXT NOT NULL,
        ///     PortExternal INTEGER NOT NULL,
        ///     RelayOnFlag BOOLEAN NOT NULL,
        ///     LastConnected TEXT NOT NULL ) ;
        /// </remarks>
        protected override bool createFile()
        {
            // Builds the only table in this database. GetTable and the base class see it as
            // Tables[0].
            DataTable table = new DataTable(NAME_TABLE);

            DataColumn dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_MAC;
            dataCol.DataType = Type.GetType("System.String");
            // The length matches the MAC column of the keys file, but Save only checks that MAC is
            // not empty. A longer MAC is rejected by the column.
            dataCol.MaxLength = 12;
            dataCol.AllowDBNull = false;
            dataCol.DefaultValue = "000000000000";
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_SYSTEM_NAME;
            dataCol.DataType = Type.GetType("System.String");
            dataCol.MaxLength = 50;
            dataCol.AllowDBNull = false;
            dataCol.DefaultValue = "";
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_SYSTEM_DESCRIPTION;
            dataCol.DataType = Type.GetType("System.String");
            dataCol.MaxLength = 255;
            dataCol.AllowDBNull = true;
            dataCol.DefaultValue = "";
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_ADDRESS_EXTERNAL;
            dataCol.DataType = Type.GetType("System.String");
            dataCol.MaxLength = 15;
            dataCol.AllowDBNull = false;
            dataCol.DefaultValue = "0.0.0.0";
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_PORT_EXTERNAL;
            // Int32 holds every port, 0 to 65535.
            dataCol.DataType = Type.GetType("System.Int32");
            dataCol.AllowDBNull = false;
            dataCol.DefaultValue = 0;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_RELAY_ON_FLAG;
            dataCol.DataType = Type.GetType("System.Boolean");
            dataCol.AllowDBNull = false;
            dataCol.DefaultValue = false;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_LAST_CONNECTED;
            dataCol.DataType = Type.GetType("System.DateTime");
            dataCol.AllowDBNull = false;
            // DateTime.MinValue stands for "never connected". Save always overwrites it with the
            // current time.
            dataCol.DefaultValue = DateTime.MinValue;
            table.Columns.Add(dataCol);

            // Define a Primary Key:
            DataColumn[] primaryKeyColumns = new DataColumn[1];
            // MAC is the primary key, so two systems can never share one in this table.
            primaryKeyColumns[0] = table.Columns[NAME_COL_MAC];
            table.PrimaryKey = primaryKeyColumns;

            m_Dataset.Tables.Add(table);
            m_Dataset.WriteXml(m_strFileXML, XmlWriteMode.WriteSchema);

            return true;
        }

        /// <summary>
        /// Gets table.
        /// </summary>
        /// <returns>Copy of internal table.</returns>
        public DataTable GetTable()
        {
            // The whole DataSet is copied, schema and rows, so callers can edit or bind the
            // returned table without changing the stored data.
            DataSet copy = this.m_Dataset.Copy();
            return copy.Tables[0];
        }

        /// <summary>
        /// Saves a row to the database.
        /// </summary>
        /// <param name="system">
        /// SystemDef.MAC cannot be empty.
        /// </param>
        public void Save(HLUtilities.SystemDef system)
        {
            if (system.MAC.Length < 1)
            {
                throw new Exception("Cannot save system: ID is missing.");
            }

            // Build data set:
            Dictionary<string, object> dictRow = new Dictionary<string, object>(6);
            dictRow[NAME_COL_MAC] = system.MAC;
            dictRow[NAME_COL_SYSTEM_NAME] = system.Name;
            dictRow[NAME_COL_SYSTEM_DESCRIPTION] = system.Description;
            dictRow[NAME_COL_ADDRESS_EXTERNAL] = system.IP;
            dictRow[NAME_COL_PORT_EXTERNAL] = system.Port;
            dictRow[NAME_COL_RELAY_ON_FLAG] = system.RelayOn;
            // This is stamped with local time on every save, whatever the system object holds.
            dictRow[NAME_COL_LAST_CONNECTED] = DateTime.Now;

            // Save to database:
            SaveRow(dictRow);
        }
    }
}
