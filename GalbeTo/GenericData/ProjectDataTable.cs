/*
 * Builds two empty DataTables of five string columns each: an action log and a contact-information
 * table. The enums t1 and t2 list the same columns in the same order but are numbered from 1,
 * while DataTable column indices start at 0. So t1.columnAction, valued 2, matches the column at
 * index 1.
 */
using System.Data;

namespace GalbeTo.GenericData
{
    public class ProjectDataTable
    {
        public enum t1 { columnProgrammer = 1, columnAction, columnStartTime, columnFinishTime, columnElapseTime }
        public enum t2 { columnName = 1, columnAddress, columnPhone, columnEmail, columnNotes }

        public static DataTable createActionTable()
        {
            DataTable dataTable = new DataTable("actionTable");

            // The column order here is the order that t1 follows; start, end and elapsed times are
            // all stored as strings.
            dataTable.Columns.Add("programmer", typeof(string));
            dataTable.Columns.Add("action", typeof(string));
            dataTable.Columns.Add("starttime", typeof(string));
            dataTable.Columns.Add("endtime", typeof(string));
            dataTable.Columns.Add("elapsetime", typeof(string));

            return dataTable;
        }

        public static DataTable createInfoTable()
        {
            DataTable dataTable = new DataTable("infoTable");

            // The column order here matches t2, from name at value 1 to notes at value 5.
            dataTable.Columns.Add("name", typeof(string));
            dataTable.Columns.Add("address", typeof(string));
            dataTable.Columns.Add("phone", typeof(string));
            dataTable.Columns.Add("email", typeof(string));
            dataTable.Columns.Add("notes", typeof(string));

            return dataTable;
        }
    }
}
