using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace KEY_MANAGER
{
    /// <summary>
    /// System keys database implementation.
    /// </summary>
    public sealed class DatabaseXML_Keys : DatabaseXML.DatabaseXML
    {
        private const string NAME_DATABASE = "KEYS_DATA";           // Database name

        public const string NAME_TABLE = "KeysData";                // Table name
        public const string NAME_COL_ROWID = "ID";                  // Column name
        public const string NAME_COL_KEY = "Key";                   // Column name
        public const string NAME_COL_MAC = "MAC";                   // Column name
        public const string NAME_COL_INSTALL_CODE = "InstallCode";  // Column name
        public const string NAME_COL_DATETIME_ACTIVATED = "DateTimeActivated";  // Column name
        public const string NAME_COL_DATETIME_INSTALLED = "DateTimeInstalled";  // Column name
        public const string NAME_COL_ACTIVATE_FLAG = "ActivateFlag";    // Column name
        public const string NAME_COL_INSTALL_FLAG = "InstallFlag";      // Column name
        public const string NAME_COL_LAST_ERROR = "LastError";          // Column name

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="strFileXML">Filename of database.</param>
        public DatabaseXML_Keys(string strFileXML)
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
        /// CREATE TABLE "KeysData" (
        ///   ( ID  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, 
        ///     Key TEXT NOT NULL UNIQUE,
        ///     MAC TEXT NOT NULL,
        ///     InstallCode BLOB,
        ///     DateTimeActivated TEXT,
        ///     DateTimeInstalled TEXT,
        ///     ActivateFlag TEXT,
        ///     InstallFlag TEXT,
        ///     LastError TEXT ) ;
        /// </remarks>
        protected override bool createFile()
        {
            // Builds the only table in this database. Every other method reaches it as Tables[0],
            // so no table may be added before it.
            DataTable table = new DataTable(NAME_TABLE);

            DataColumn dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_ROWID;
            dataCol.DataType = Type.GetType("System.Int32");
            dataCol.AllowDBNull = false;
            // SaveKey gives every row an explicit ID, and its computed IDs start at 1.
            dataCol.DefaultValue = 0;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_KEY;
            dataCol.DataType = Type.GetType("System.String");
            // Fourteen characters is the length of the default "00-000000-0000" and the exact
            // length SaveKey requires. Change all three together.
            dataCol.MaxLength = 14;
            dataCol.AllowDBNull = false;
            dataCol.DefaultValue = "00-000000-0000";
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_MAC;
            dataCol.DataType = Type.GetType("System.String");
            // Twelve characters is the length of the default and the exact length SaveKey requires
            // for MAC.
            dataCol.MaxLength = 12;
            dataCol.AllowDBNull = false;
            dataCol.DefaultValue = "000000000000";
            table.Columns.Add(dataCol);
            
            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_INSTALL_CODE;
            // A null InstallCode is what separates new keys from activated ones in
            // ReadSystemKeysNew and ReadSystemKeysActivated.
            dataCol.DataType = Type.GetType("System.Byte[]");
            dataCol.AllowDBNull = true;
            dataCol.DefaultValue = null;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_DATETIME_ACTIVATED;
            dataCol.DataType = Type.GetType("System.DateTime");
            dataCol.AllowDBNull = true;
            dataCol.DefaultValue = null;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_DATETIME_INSTALLED;
            // The read methods treat an install date on the DateTime.MinValue day as "not
            // installed".
            dataCol.DataType = Type.GetType("System.DateTime");
            dataCol.AllowDBNull = true;
            dataCol.DefaultValue = null;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_ACTIVATE_FLAG;
            dataCol.DataType = Type.GetType("System.Boolean");
            dataCol.AllowDBNull = true;
            dataCol.DefaultValue = false;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_INSTALL_FLAG;
            dataCol.DataType = Type.GetType("System.Boolean");
            dataCol.AllowDBNull = true;
            dataCol.DefaultValue = false;
            table.Columns.Add(dataCol);

            dataCol = new DataColumn();
            dataCol.ColumnName = NAME_COL_LAST_ERROR;
            dataCol.DataType = Type.GetType("System.String");
            // SaveKey cuts LastError to this length first, because a longer value would be
            // rejected by the column.
            dataCol.MaxLength = 1024;
            dataCol.AllowDBNull = true;
            dataCol.DefaultValue = "";
            table.Columns.Add(dataCol);

            // Define a Primary Key:
            DataColumn[] primaryKeyColumns = new DataColumn[1];
            // The primary key is ID, not Key. Key uniqueness rests only on SaveKey's lookup by key
            // value.
            primaryKeyColumns[0] = table.Columns[NAME_COL_ROWID];
            table.PrimaryKey = primaryKeyColumns;

            m_Dataset.Tables.Add(table);
            // Writing the schema keeps the DateTime, Byte[] and Boolean column types in the file,
            // so they are not read back as plain strings.
            m_Dataset.WriteXml(m_strFileXML, XmlWriteMode.WriteSchema);

            return true;
        }

        /// <summary>
        /// Gets all keys assigned to a controller (SystemID).
        /// </summary>
        /// <returns>Rows opulated from returned recordset.</returns>
        /// <remarks>
        /// SQL equivalent:
        /// SELECT  
        ///     KeysData.KEY 
        ///     FROM KeysData
        ///     WHERE KeysData.SystemID = "<< sSystemID >>"
        /// </remarks>
        public DataRow[] ReadSystemKeysAll(string sMAC)
        {
            // Single quotes are doubled so a quote in the value cannot end the filter literal. A
            // null MAC is matched as an empty string. Select follows the table's CaseSensitive
            // setting, which is false by default, unlike the == comparisons below.
            string selectCriteria = string.Format("{0}='{1}'", NAME_COL_MAC, (sMAC ?? string.Empty).Replace("'", "''"));
            return m_Dataset.Tables[0].Select(selectCriteria);
        }

        /// <summary>
        /// Gets keys assigned to a controller (SystemID) that have not been activated.
        /// </summary>
        /// <param name="sMAC">System ID.</param>
        public DataRow[] ReadSystemKeysNew(string sMAC)
        {
            // The three read methods split a controller's rows into groups. New rows have no
            // InstallCode and no install date. Activated rows have an InstallCode but no install
            // date. Installed rows have any install date, whatever their InstallCode.
            List<DataRow> listRows = new List<DataRow>();

            DataTable table = m_Dataset.Tables[0];
            foreach (DataRow row in table.Rows)
            {
                KeyDef keyLocal = new KeyDef(row);
                // This is an exact, case-sensitive comparison, so "00aabb..." and "00AABB..." are
                // different controllers here.
                if (keyLocal.MAC == sMAC)
                {
                    if (keyLocal.InstallCode == null)
                    {
                        // Only the date part is compared, so any time of day on the MinValue day
                        // still counts as not installed.
                        if (keyLocal.DateTimeInstalled.Date == DateTime.MinValue.Date)
                        {
                            listRows.Add(row);
                        }
                    }
                }
            }
            return listRows.ToArray();
        }

        /// <summary>
        /// Gets keys assigned to a controller (SystemID) that have not been installed.
        /// </summary>
        /// <param name="sMAC">System ID.</param>
        public DataRow[] ReadSystemKeysActivated(string sMAC)
        {
            List<DataRow> listRows = new List<DataRow>();

            DataTable table = m_Dataset.Tables[0];
            foreach (DataRow row in table.Rows)
            {
                KeyDef keyLocal = new KeyDef(row);
                if (keyLocal.MAC == sMAC)
                {
                    if (keyLocal.InstallCode != null)
                    {
                        if (keyLocal.DateTimeInstalled.Date == DateTime.MinValue.Date)
                        {
                            listRows.Add(row);
                        }
                    }
                }
            }
            return listRows.ToArray();
        }

        /// <summary>
        /// Gets keys assigned to a controller (SystemID) that have been installed.
        /// </summary>
        /// <param name="sMAC">System ID.</param>
        public DataRow[] ReadSystemKeysInstalled(string sMAC)
        {
            List<DataRow> listRows = new List<DataRow>();

            DataTable table = m_Dataset.Tables[0];
            foreach (DataRow row in table.Rows)
            {
                KeyDef keyLocal = new KeyDef(row);
                if (keyLocal.MAC == sMAC)
                {
                    // An install date alone decides this, even if InstallCode is null.
                    if (keyLocal.DateTimeInstalled.Date != DateTime.MinValue.Date)
                    {
                        listRows.Add(row);
                    }
                }
            }
            return listRows.ToArray();
        }

        /// <summary>
        /// Saves a row to the database.
        /// </summary>
        /// <param name="key">
        /// KeyDef.RowID:
        /// Saves a new row if RowID = -1, else the the row specified in RowID.
        /// KeyDef.Value:
        /// Cannot be empty.
        /// KeyDef.MAC:
        /// Cannot be empty.
        /// </param>
        /// <returns>The systems RowID value.</returns>
        /// <remarks>
        /// SQL equivalent:
        /// If RowID &lt; 0:
        /// INSERT INTO [KeysData] (Key,SystemID,DateTimeActivated,DateTimeInstalled,ActivateFlag,InstallFlag,LastError)
        ///   VALUES('key.Key','key.MAC','key.InstallCode','key.DateTimeActivated',key.DateTimeInstalled,key.ActivateFlag,key.InstallFlag,key.LastError)
        /// Else
        /// UPDATE [KeysData] SET
        ///     Key='key.Key',
        ///     MAC='key.SystemID',
        ///     InstallCode='key.InstallCode',
        ///     DateTimeActivated='key.DateTimeActivated',
        ///     DateTimeInstalled='key.DateTimeInstalled',
        ///     ActivateFlag=key.ActivateFlag,
        ///     InstallFlag=key.InstallFlag,
        ///     LastError='key.LastError'
        ///   WHERE ID=key.RowID
        /// </remarks>
        public int SaveKey(KeyDef key)
        {
            if (key.Value.Length != 14)
            {
                throw new Exception("Cannot save key: invalid Key value.");
            }

            // An exact length is required, not just a non-empty value. For example, an
            // 11-character MAC is refused.
            if (key.MAC.Length != 12)
            {
                throw new Exception("Cannot save key: invalid System ID value.");
            }

            string sLastError = key.LastError;
            if (sLastError != null)
            {
                // For example, a 1500-character error is stored as its first 1024 characters.
                if (sLastError.Length > 1024)
                {
                    sLastError = sLastError.Substring(0, 1024);
                }
            }

            // Resolve row ID:
            int iRowID;
            // With no row ID given, the key value is looked up first. Saving an existing key then
            // updates its row instead of adding a duplicate.
            if (key.RowID < 0)
            {
                string selectKey = string.Format("{0}='{1}'", NAME_COL_KEY, key.Value.Replace("'", "''"));
                DataRow[] matches = m_Dataset.Tables[0].Select(selectKey);
                if ((matches == null) || (matches.Length < 1))
                {
                    // This is a new record, so determine next new ID to use:
                    string expression = string.Format("Max({0})", NAME_COL_ROWID);
                    // Max over an empty table returns DBNull, not 0.
                    object objMaxRowidValue = m_Dataset.Tables[0].Compute(expression, null);
                    if (!Convert.IsDBNull(objMaxRowidValue))
                    {
                        int iMaxRowidValue = (int)objMaxRowidValue;
                        // At int.MaxValue the next ID restarts at 1 instead of overflowing.
                        if (iMaxRowidValue < int.MaxValue)
                        {
                            iRowID = iMaxRowidValue + 1;
                        }
                        else
                        {
                            iRowID = 1;
                        }
                    }
                    else
                    {
                        // Nothing in the recordset, so this will be the first ID:
                        iRowID = 1;
                    }
                }
                else if (matches.Length == 1)
                {
                    // This is an existing record, use the ID:
                    iRowID = (int)matches[0][NAME_COL_ROWID];
                }
                else
                {
                    // Two rows holding the same key leave no single row to update, so nothing is
                    // saved.
                    throw new Exception(string.Format("Data corrupted, more than one record found for key: {0}", key.Value));
                }
            }
            else
            {
                // A given row ID is used as is. It is not checked against the key value or against
                // existing rows.
                iRowID = key.RowID;
            }

            // Build data set:
            Dictionary<string, object> dictRow = new Dictionary<string, object>(3);
            // Every column is supplied, using the column names as keys.
            dictRow[NAME_COL_ROWID] = iRowID;
            dictRow[NAME_COL_KEY] = key.Value;
            dictRow[NAME_COL_MAC] = key.MAC;
            dictRow[NAME_COL_INSTALL_CODE] = key.InstallCode;
            dictRow[NAME_COL_DATETIME_ACTIVATED] = key.DateTimeActivated;
            dictRow[NAME_COL_DATETIME_INSTALLED] = key.DateTimeInstalled;
            dictRow[NAME_COL_ACTIVATE_FLAG] = key.ActivateFlag;
            dictRow[NAME_COL_INSTALL_FLAG] = key.InstallFlag;
            dictRow[NAME_COL_LAST_ERROR] = sLastError;

            // Save to database:
            SaveRow(dictRow);

            // The caller can put this ID back into RowID so that later saves update the same row.
            return iRowID;
        }

        /// <summary>
        /// Deletes a key row from the database.
        /// </summary>
        /// <param name="oRowID">ID of row to delete.</param>
        /// <remarks>
        /// SQL equivalent:
        /// DELETE FROM KeysData WHERE KeysData.ID = "<< oRowID >>"
        /// </remarks>
        public void RemoveKey(object oRowID)
        {
            if (oRowID != null)
            {
                // oRowID must be a boxed int, because unboxing any other type, such as a long,
                // throws here. Zero is accepted.
                if ((int)oRowID > -1)
                {
                    // Build data set:
                    Dictionary<string, object> dictRow = new Dictionary<string, object>(1);
                    dictRow[NAME_COL_ROWID] = oRowID;

                    // Remove from database:
                    RemoveRow(dictRow);

                    return;
                }
            }

            throw new Exception("Invalid row ID");
        }

        /// <summary>
        /// Determines if a Key has been Activated.
        /// </summary>
        /// <param name="sKey">Key to check.</param>
        /// <returns>Success.</returns>
        public bool IsActivated(string sMAC, string sKey)
        {
            DataRow row = null;
            // Only rows with an InstallCode and no install date count. Once a key is installed,
            // IsActivated returns false for it.
            DataRow[] rowsAll = ReadSystemKeysActivated(sMAC);
            if ((rowsAll != null) && (rowsAll.Length > 0))
            {
                try
                {
                    // First throws when no row matches, and the catch turns that into false.
                    row = rowsAll.First((DataRow row1) => ((string)row1[NAME_COL_KEY]) == sKey);
                }
                catch
                {
                    row = null;
                }
            }

            return (row == null) ? false : true;
        }

        /// <summary>
        /// Determines if a Key has been Installed.
        /// </summary>
        /// <param name="sKey">Key to check.</param>
        /// <returns>Success.</returns>
        public bool IsInstalled(string sMAC, string sKey)
        {
            DataRow row = null;
            // Only the install date is checked, so a key can be installed here without an
            // InstallCode.
            DataRow[] rowsAll = ReadSystemKeysInstalled(sMAC);
            if ((rowsAll != null) && (rowsAll.Length > 0))
            {
                try
                {
                    row = rowsAll.First((DataRow row1) => ((string)row1[NAME_COL_KEY]) == sKey);
                }
                catch
                {
                    row = null;
                }
            }

            return (row == null) ? false : true;
        }
    }
}
