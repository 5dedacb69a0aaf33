/*
 * Builds the empty in-memory shape for the list of known systems: a DataSet holding one table of
 * six typed columns, keyed on the MAC column. The public name constants let other code read and
 * write those columns by name without repeating the strings. Each call returns a fresh DataSet
 * with no rows, so callers add the rows themselves.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.DirectoryServices;
using System.Security;

using HLUtilities;

namespace KEY_MANAGER
{
    public static class DataViewSystems
    {
        private const string NAME_DATABASE = "DEALER_VIEW";

        public const string NAME_TABLE = "Systems";

        /// <summary>
        /// These are the exact column names in the table, spaces included, and must match exactly
        /// when a row is indexed by name.
        /// </summary>
        public const string NAME_COL_MAC                = "MAC";
        public const string NAME_COL_SYSTEM_NAME        = "System Name";
        public const string NAME_COL_SYSTEM_DESCRIPTION = "Description";
        public const string NAME_COL_LAST_CONNECTED     = "Last Connected";
        public const string NAME_COL_STATUS             = "Key Management Status";
        public const string NAME_COL_DATA               = "Data";
            
        public static DataSet CreateDataset()
        {
            DataTable systems = new DataTable(NAME_TABLE);

            DataColumn column;
            column = new DataColumn();
            column.ColumnName   = NAME_COL_MAC;
            column.DataType     = System.Type.GetType("System.String");
            // Setting a string longer than 12 characters into this column throws; the default of
            // twelve zeros fills exactly that limit.
            column.MaxLength    = 12;
            column.AllowDBNull  = false;
            column.DefaultValue = "000000000000";
            systems.Columns.Add(column);
            
            column = new DataColumn();
            column.ColumnName   = NAME_COL_SYSTEM_NAME;
            column.DataType     = System.Type.GetType("System.String");
            column.MaxLength    = 50;
            column.AllowDBNull  = false;
            column.DefaultValue = "";
            systems.Columns.Add(column);
            
            column = new DataColumn();
            column.ColumnName   = NAME_COL_SYSTEM_DESCRIPTION;
            column.DataType     = System.Type.GetType("System.String");
            column.MaxLength    = 50;
            column.AllowDBNull  = true;
            column.DefaultValue = "";
            systems.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName   = NAME_COL_LAST_CONNECTED;
            column.DataType     = System.Type.GetType("System.DateTime");
            column.AllowDBNull  = false;
            // The column forbids null, so a row left without a value carries DateTime.MinValue
            // instead.
            column.DefaultValue = DateTime.MinValue;
            systems.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName   = NAME_COL_STATUS;
            column.DataType     = System.Type.GetType("System.String");
            column.MaxLength    = 50;
            column.AllowDBNull  = true;
            column.DefaultValue = "";
            systems.Columns.Add(column);
            
            column = new DataColumn();
            column.ColumnName   = NAME_COL_DATA;
            column.DataType     = System.Type.GetType("System.Object");
            // With no DefaultValue and nulls forbidden, a row must be given a Data value before it
            // is added to the table, or the add throws.
            column.AllowDBNull  = false;
            systems.Columns.Add(column);

            //set the unique fields
            DataColumn[] colsUnique = new DataColumn[1];
            colsUnique[0] = systems.Columns[NAME_COL_MAC];
            // Making MAC the primary key makes it unique: adding a second row whose MAC is already
            // present throws, and rows can be looked up by MAC with Rows.Find.
            systems.PrimaryKey = colsUnique;

            DataSet set = new DataSet(NAME_DATABASE);
            set.Tables.Add(systems);

            return set;
        }
    }
}
