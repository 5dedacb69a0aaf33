/*
 * Defines the license-type table, with an Int16 key and a name of up to 64 characters. When the
 * file does not exist yet, it seeds the table with two entries. It also adds insert-or-update and
 * read-all helpers over the base XML store.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace KEY_MANAGER
{
    sealed class DatabaseXML_KeyLicenseTypes: DatabaseXML.DatabaseXML
    {
        #region Private Constants

        const String NAME_DATABASE = "KEY_LICENCE_TYPES";
        public const String NAME_TABLE = "KeyLicenseTypesData";
        #endregion

        #region Definition of the database fields

        public const String NAME_COL_KEY_LICENSE_TYPE = "KeyLicenseType";
        public const String NAME_COL_KEY_LICENSE_TYPE_NAME = "KeyLicenseTypeName";
        #endregion

        #region Constructors & Destructors

        public DatabaseXML_KeyLicenseTypes(String strFileXML)
            : base(strFileXML, NAME_DATABASE)
        {
        }
        #endregion

        #region DatabaseXML Members

        /// <summary>
        /// Runs from the base constructor when the file is missing. The primary key on the type
        /// column is what lets SaveRow and Rows.Find locate rows. The int literals 1 and 2 are
        /// converted to Int16 by the column type. The file is written with its schema so that the
        /// next start can load it through ReadXml.
        /// </summary>
        protected override bool createFile()
        {
            DataTable dataTable = new DataTable(NAME_TABLE);

            DataColumn column;
            
            column = new DataColumn();
            column.ColumnName = NAME_COL_KEY_LICENSE_TYPE;
            column.DataType = System.Type.GetType("System.Int16");
            column.AllowDBNull = false;
            column.DefaultValue = 0;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = NAME_COL_KEY_LICENSE_TYPE_NAME;
            column.DataType = System.Type.GetType("System.String");
            // With MaxLength 64, assigning a longer name to a row throws.
            column.MaxLength = 64;
            column.AllowDBNull = false;
            column.DefaultValue = "";
            dataTable.Columns.Add(column);

            DataColumn[] pk = new DataColumn[1];
            pk[0] = dataTable.Columns[NAME_COL_KEY_LICENSE_TYPE];
            dataTable.PrimaryKey = pk;

            m_Dataset.Tables.Add(dataTable);

            // Add line for "Pro App" key
            m_Dataset.Tables[0].Rows.Add(new Object[] { 1, "Pro App" });
            // Add line for "Viewer" key
            m_Dataset.Tables[0].Rows.Add(new Object[] { 2, "Viewer" });

            m_Dataset.WriteXml(m_strFileXML, XmlWriteMode.WriteSchema);
            
            return true;
        }
        #endregion

        #region Publisc Methods

        /// <summary>
        /// Insert or update by type number: an existing type is renamed, a new one is added, and
        /// the file is rewritten either way.
        /// </summary>
        public void SaveType(Int16 shType, String sName)
        {
            Dictionary<String, Object> dicData = new Dictionary<String, Object>(2);
            dicData[DatabaseXML_KeyLicenseTypes.NAME_COL_KEY_LICENSE_TYPE] = shType;
            dicData[DatabaseXML_KeyLicenseTypes.NAME_COL_KEY_LICENSE_TYPE_NAME] = sName;
            SaveRow(dicData);
        }

        /// <summary>
        /// Copies the first table's row references into a new array, so later adds or removals
        /// leave it unchanged, though the rows themselves are the live ones.
        /// </summary>
        public DataRow[] GetAll()
        {
            DataRow[] rows = new DataRow[m_Dataset.Tables[0].Rows.Count];
            m_Dataset.Tables[0].Rows.CopyTo(rows, 0);
            return rows;
        }


        #endregion

    }
}
