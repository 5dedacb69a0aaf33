/*
 * Gives the rest of the program one-call access to the stored license keys of each system, kept in
 * an XML file under the current user's application-data folder. Every public method follows the
 * same sequence: create a new database object for the file, check IsValid, forward the request,
 * then close. Calls therefore share no state beyond the field that holds the current database
 * object. An invalid database makes the method throw an Exception with the database's LastError
 * text instead of returning a result.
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
    class DatabaseManager_Keys
    {
        /// <summary>
        /// This field is replaced on each OpenDatabase call and is only meaningful between that
        /// call and the matching CloseDatabase.
        /// </summary>
        private DatabaseXML_Keys database;

        /*-------------------------------------------------------------------------------------------*/

        private void OpenDatabase()
        {
            // The path is built from the current user's application-data folder, so each Windows
            // user has a separate keys file.
            database = new DatabaseXML_Keys(
                string.Format("{0}\\{1}\\{2}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fabrikam Automation\\DB_DEALER", "db_dealer_keys.xml")
            );
        }

        /*-------------------------------------------------------------------------------------------*/

        private void CloseDatabase()
        {
            database.Close();
        }

        /*-------------------------------------------------------------------------------------------*/

        public DataRow[] ReadSystemKeysAll(string sMAC)
        {
            // Returns every key row stored for the system with this MAC. The next three methods
            // follow the same pattern but ask the database for the new, activated or installed
            // subsets instead.
            DataRow[] rows = null;
            OpenDatabase();
            if (database.IsValid)
            {
                rows = database.ReadSystemKeysAll(sMAC);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
            return rows;
        }

        /*-------------------------------------------------------------------------------------------*/

        public DataRow[] ReadSystemKeysNew(string sMAC)
        {
            DataRow[] rows = null;
            OpenDatabase();
            if (database.IsValid)
            {
                rows = database.ReadSystemKeysNew(sMAC);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
            return rows;
        }

        /*-------------------------------------------------------------------------------------------*/

        public DataRow[] ReadSystemKeysActivated(string sMAC)
        {
            DataRow[] rows = null;
            OpenDatabase();
            if (database.IsValid)
            {
                rows = database.ReadSystemKeysActivated(sMAC);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
            return rows;
        }

        /*-------------------------------------------------------------------------------------------*/

        public DataRow[] ReadSystemKeysInstalled(string sMAC)
        {
            DataRow[] rows = null;
            OpenDatabase();
            if (database.IsValid)
            {
                rows = database.ReadSystemKeysInstalled(sMAC);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
            return rows;
        }

        /*-------------------------------------------------------------------------------------------*/

        public int SaveKey(KeyDef key)
        {
            // Passes the key through and hands back whatever integer the database's SaveKey
            // reports.
            OpenDatabase();

            int     iResult;
            if (database.IsValid)
            {
                iResult = database.SaveKey(key);
            }else{
				throw new Exception(database.LastError);
			}

            CloseDatabase();
            return iResult;
        }

        /*-------------------------------------------------------------------------------------------*/

        public void RemoveKey(object oRowID)
        {
            // The row identifier is passed through untyped as object; the type it must have is set
            // by the database's RemoveKey.
            OpenDatabase();
            if (database.IsValid)
            {
                database.RemoveKey(oRowID);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
        }

        /*-------------------------------------------------------------------------------------------*/

        public bool IsActivated(string sMAC, string sKey)
        {
            // Answers whether the given key is recorded as activated for the system with this MAC;
            // IsInstalled below does the same for the installed state.
            OpenDatabase();
            bool bResult;
            if (database.IsValid)
            {
                bResult = database.IsActivated(sMAC, sKey);
            }else{
				throw new Exception(database.LastError);
			}

            CloseDatabase();
            return bResult;
        }

        /*-------------------------------------------------------------------------------------------*/

        public bool IsInstalled(string sMAC, string sKey)
        {
            OpenDatabase();
            bool bResult;
            if( database.IsValid)
            {
                bResult = database.IsInstalled(sMAC, sKey);
            }else{
				throw new Exception(database.LastError);
			}
            CloseDatabase();
            return bResult;
        }
    }
}
