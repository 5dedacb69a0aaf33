/*
 * Reads and writes the key license types, which are numeric codes paired with display names, kept
 * in an XML file under the current user's application-data folder. Each public method opens a new
 * database object on that file, checks that it is valid, does one operation and closes it again,
 * so no open database outlives a call. When the database is not valid, the method throws an
 * Exception carrying the database's last error text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.DirectoryServices;
using System.Security;

using HLUtilities;


namespace KEY_MANAGER{
    public class DatabaseManager_KeyLicenseTypes
    {
        private DatabaseXML_KeyLicenseTypes database;

        /*-------------------------------------------------------------------------------------------*/

        private void OpenDatabase()
        {
            database = new DatabaseXML_KeyLicenseTypes(
                string.Format("{0}\\{1}\\{2}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fabrikam Automation\\DB_DEALER", "db_dealer_licensetypes.xml")
            );
        }

        /*-------------------------------------------------------------------------------------------*/

        private void CloseDatabase()
        {
            database.Close();
        }

        /*-------------------------------------------------------------------------------------------*/

        public void SaveType(Int16 shType, string sName)
        {
            OpenDatabase();
            if (database.IsValid)
            {
                database.SaveType(shType, sName);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
        }

        /*-------------------------------------------------------------------------------------------*/

        public Dictionary<Int16, string> GetAll()
        {
            Dictionary<Int16, string> types = new Dictionary<Int16, string>(); 
            OpenDatabase();
            if (database.IsValid)
            {
                DataRow[] rows;
                rows = database.GetAll();
                foreach( DataRow row in rows ) {
                    // The unbox to Int16 needs the stored code to be exactly an Int16. A row whose
                    // code repeats an earlier one overwrites that entry, so the last such row
                    // wins.
                    types[(Int16)row[DatabaseXML_KeyLicenseTypes.NAME_COL_KEY_LICENSE_TYPE]] = (string)row[DatabaseXML_KeyLicenseTypes.NAME_COL_KEY_LICENSE_TYPE_NAME];
                }
            }else{
                throw new Exception(database.LastError);
            }
            CloseDatabase();
            return types;
        }
    }
}
