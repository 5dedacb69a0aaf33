/*
 * Loads and saves the table of known systems, kept in an XML file under the current user's
 * application-data folder. Each public method opens a fresh database object on that file, performs
 * one operation and closes it. An invalid database raises an Exception with its LastError text.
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
    public class DatabaseManager_Systems
    {
        private DatabaseXML_Systems database;

        /*-------------------------------------------------------------------------------------------*/

        private void OpenDatabase()
        {
            database = new DatabaseXML_Systems(
                string.Format("{0}\\{1}\\{2}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fabrikam Automation\\DB_DEALER", "db_dealer_systems.xml")
            );
        }

        /*-------------------------------------------------------------------------------------------*/

        private void CloseDatabase()
        {
            database.Close();
        }

        /*-------------------------------------------------------------------------------------------*/

        public DataTable GetTable()
        {
            // Fetches the whole systems table in one call; the database object is closed before
            // the table is returned.
            DataTable tableSystems = null;
            OpenDatabase();
            if (database.IsValid)
            {
                tableSystems = database.GetTable();
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
            return tableSystems;
        }

        /*-------------------------------------------------------------------------------------------*/

        public void SaveSystem(SystemDef system)
        {
            // Hands the whole SystemDef to the database's Save, which decides how it is stored.
            OpenDatabase();
            if (database.IsValid)
            {
                database.Save(system);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
        }
    }
}
