/*
 * Keeps a single-file XML store in memory as a DataSet and writes the whole set back to the file
 * after every change. The constructor creates the folder, then either loads the file with its
 * schema or has the subclass's createFile build the initial tables and write them. The constructor
 * records success in IsValid and any exception text in LastError instead of throwing. Row methods
 * work on the first table by primary key, and the ones that change data call AcceptChanges and
 * then WriteXml. File reads and writes run under a lock shared by all instances and are retried up
 * to three times, half a second apart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;

namespace DatabaseXML
{
    public abstract class DatabaseXML
    {
        /// <summary>
        /// Static, so one lock serializes the file reads and writes of every DatabaseXML instance
        /// in the process, whatever subclass or file it uses.
        /// </summary>
        public static Object xmlLock = new Object();

        #region Private Members

        /// <summary>
        /// Set by the constructor (true once the file is loaded or created) and cleared by Close;
        /// later row methods throw on failure instead of changing it.
        /// </summary>
        private Boolean m_bValid = false;
        private String m_strLastError = null;

        #endregion

        #region Protected Members

        /// <summary>
        /// Path of the backing file, used both for loading and for every save.
        /// </summary>
        protected String m_strFileXML = null;
        protected DataSet m_Dataset = null;

        #endregion

        #region Public Properties

        public Boolean IsValid
        {
            get { return m_bValid; }
        }

        public String LastError
        {
            get { return m_strLastError; }
        }

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// dbName becomes the DataSet name. No exception leaves the constructor, so callers must
        /// check IsValid and LastError afterwards.
        /// </summary>
        public DatabaseXML(string strFileXML, String dbName)
        {
            try
            {
                m_strFileXML = strFileXML;
                m_Dataset = new DataSet(dbName);

                // Only a backslash counts as a separator: for "data\keys.xml" the folder "data" is
                // created, while a bare "keys.xml" has no slash and skips this step.
                int iLastSlash = m_strFileXML.LastIndexOf('\\');
                if (iLastSlash > -1)
                {
                    String strPathXML = m_strFileXML.Substring(0, iLastSlash);
                    if (!Directory.Exists(strPathXML))
                    {
                        Directory.CreateDirectory(strPathXML);
                    }
                }

                // An existing file is loaded with its schema, so it must have been written with
                // WriteSchema; otherwise createFile builds the tables and writes the first file.
                if (File.Exists(m_strFileXML))
                {
                    m_bValid = ReadXml();
                }
                else
                {
                    m_bValid = createFile();
                }
            }
            catch (Exception e)
            {
                m_bValid = false;
                m_strLastError = e.Message;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Drops the DataSet without saving; the other members use m_Dataset directly, so none of
        /// them may be called after Close.
        /// </summary>
        public void Close()
        {
            m_bValid = false;
            m_strLastError = "Database closed";
            m_Dataset = null;
        }

        /// <summary>
        /// Unlike the row methods, this looks the table up by name rather than taking the first
        /// one.
        /// </summary>
        public int ColumnCount(String strTableName)
        {
            return m_Dataset.Tables[strTableName].Columns.Count;
        }

        /// <summary>
        /// Uses the first table and a single key value, so the table needs a one-column primary
        /// key; a missing row throws rather than returning null.
        /// </summary>
        public Object ReadColumnValue(Object oRowIdValue, String strColumnName)
        {
            DataTable table = m_Dataset.Tables[0];
            DataRow row = table.Rows.Find(oRowIdValue);
            if (row == null)
            {
                throw new Exception("Record not found for " + oRowIdValue.ToString());
            }
            return row[strColumnName];
        }

        public void WriteColumnValue(Object oRowIdValue, String strColumnName, Object oColumnValue)
        {
            DataTable table = m_Dataset.Tables[0];
            DataRow row = table.Rows.Find(oRowIdValue);
            if (row == null)
            {
                throw new Exception("Record not found for " + oRowIdValue.ToString());
            }
            row[strColumnName] = oColumnValue;
            // AcceptChanges commits the edit in memory before the full DataSet is rewritten; if
            // the write still fails after its retries, the exception propagates and the in-memory
            // change stays.
            m_Dataset.AcceptChanges();
            WriteXml();
        }

        public Dictionary<String, Object> ReadRow(Object oRowIdValue)
        {
            DataTable table = m_Dataset.Tables[0];
            DataRow row = table.Rows.Find(oRowIdValue);
            if (row == null)
            {
                throw new Exception("Record not found for " + oRowIdValue.ToString());
            }

            // ItemArray order matches Columns order, so index i pairs each value with its column
            // name; null fields come back as DBNull.
            Dictionary<String, Object> dic = new Dictionary<String, Object>(table.Columns.Count);
            for (int iIndexArray = 0; iIndexArray < row.ItemArray.Length; iIndexArray++)
            {
                DataColumn column = table.Columns[iIndexArray];
                dic[column.ColumnName] = row.ItemArray[iIndexArray];
            }

            return dic;
        }

        /// <summary>
        /// Insert or update: every primary key column must appear in dicData under its column name.
        /// Columns left out keep their current values on an existing row, or their defaults on a
        /// new one. Example with the license types table: {KeyLicenseType: 1, KeyLicenseTypeName:
        /// "X"} finds row 1 and renames it, while key 3 adds a new row.
        /// </summary>
        public void SaveRow(Dictionary<String, Object> dicData)
        {
            DataTable table = m_Dataset.Tables[0];

            // Key values are gathered in PrimaryKey order because Rows.Find matches the array
            // position by position.
            Object[] aoPrimaryKeys = new Object[table.PrimaryKey.Length];
            for (int iIndexKey = 0; iIndexKey < table.PrimaryKey.Length; iIndexKey++)
            {
                if (!dicData.ContainsKey(table.PrimaryKey[iIndexKey].ColumnName))
                {
                    throw new Exception("Primary key value is not provided!");
                }

                aoPrimaryKeys[iIndexKey] = dicData[table.PrimaryKey[iIndexKey].ColumnName];
            }

            DataRow rowData = table.Rows.Find(aoPrimaryKeys);
            Boolean bIsNew = false;
            if (rowData == null)
            {
                bIsNew = true;
                rowData = table.NewRow();
            }
            // Values are set before Rows.Add, so a new row enters the table with its key already
            // filled.
            foreach (KeyValuePair<String, Object> keyValue in dicData)
            {
                rowData[keyValue.Key] = keyValue.Value;
            }
            if (bIsNew)
            {
                table.Rows.Add(rowData);
            }
            m_Dataset.AcceptChanges();
            WriteXml();
        }

        /// <summary>
        /// Only the primary key entries of dicPrimaryKeys are used; a key with no matching row is
        /// ignored and the file is not rewritten.
        /// </summary>
        public void RemoveRow(Dictionary<String, Object> dicPrimaryKeys)
        {
            DataTable table = m_Dataset.Tables[0];

            Object[] aoPrimaryKeys = new Object[table.PrimaryKey.Length];
            for (int iIndexKey = 0; iIndexKey < table.PrimaryKey.Length; iIndexKey++)
            {
                if (!dicPrimaryKeys.ContainsKey(table.PrimaryKey[iIndexKey].ColumnName))
                {
                    throw new Exception("Primary key value is not provided!");
                }

                aoPrimaryKeys[iIndexKey] = dicPrimaryKeys[table.PrimaryKey[iIndexKey].ColumnName];
            }

            DataRow rowData = table.Rows.Find(aoPrimaryKeys);
            if (rowData != null)
            {
                table.Rows.Remove(rowData);
                m_Dataset.AcceptChanges();
                WriteXml();
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Each subclass adds its tables to m_Dataset and writes the first file here; the return
        /// value becomes IsValid.
        /// </summary>
        protected abstract Boolean createFile();
        /// <summary>
        /// Three attempts in all: after the first and second failures it waits 500 ms and tries
        /// again, and the third failure is rethrown. Success returns true, and there is no path
        /// that returns false.
        /// </summary>
        protected Boolean ReadXml()
        {
            Boolean bResult = false;
            lock (xmlLock)
            {
                int iIndex = 0;
                for (;;)
                {
                    try
                    {
                        m_Dataset.ReadXml(m_strFileXML, XmlReadMode.ReadSchema);
                        bResult = true;
                        break;
                    }
                    catch
                    {
                        if (iIndex < 2)
                        {
                            iIndex++;
                            Thread.Sleep(500);
                            continue;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Same retry rule as ReadXml, under the same lock; the schema is written with the data so
        /// that ReadXml can rebuild column types and the primary key.
        /// </summary>
        protected void WriteXml()
        {
            lock (xmlLock)
            {
                int iIndex = 0;
                for (; ; )
                {
                    try
                    {
                        m_Dataset.WriteXml(m_strFileXML, XmlWriteMode.WriteSchema);
                        break;
                    }
                    catch
                    {
                        if (iIndex < 2)
                        {
                            iIndex++;
                            Thread.Sleep(500);
                            continue;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
