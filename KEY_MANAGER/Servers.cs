/*
 * Two request/response handlers for the key server. The first asks to activate a key for a
 * system's MAC and keeps the returned install code. The second fetches the server's key data for a
 * system's MAC and reconciles it with the local key database, sending follow-up installed or
 * uninstalled notices where the two disagree. Both override the same three CommunicatorBrasatec
 * hooks: build the outgoing message, turn a reply id and its bytes into a message object, and act
 * on that object.
 */
using System.Linq;
using System.Data;

using HLUtilities;
using System;

namespace KEY_MANAGER
{
    public class CommunicatorBrasatec_ActivateKey : CommunicatorBrasatec
    {
        private SystemDef system = null;
        private String sKey;
        private Int32 iActivatorUserID;
        /// <summary>
        /// Filled from the activation answer in ProcessResponse and read through InstallCode; null
        /// until then.
        /// </summary>
        private byte[] installCode;
        public byte[] InstallCode { get { return installCode; } }

        /// <summary>
        /// The request carries the key string, the system MAC and the activating user id.
        /// </summary>
        protected override MessageHL GenerateRequest()
        {
            OutputTrace(String.Format("Sending activation request for key: {0}", sKey));

            Message_ActivateKey_Q msgQ = new Message_ActivateKey_Q(0, sKey, system.MAC, iActivatorUserID);
            return msgQ;
        }
        /// <summary>
        /// Maps the reply's message id to the class that parses its bytes; any id other than the
        /// two listed yields null.
        /// </summary>
        protected override MessageHL UnpackResponse(Int16 shMessageID, Byte[] msgSocket)
        {
            switch (shMessageID)
            {
                case 18000:
                    return new Message_BrasatecError(msgSocket);

                case 18152:
                    return new Message_ActivateKey_A(msgSocket);
            }
            return null;
        }
        protected override void ProcessResponse(MessageHL msgA)
        {
            // The as cast gives null for a Message_BrasatecError reply, and the next line would
            // then throw.
            Message_ActivateKey_A msgKey = msgA as Message_ActivateKey_A;
            installCode = msgKey.InstallCode;
            OutputTrace(String.Format("Activated key: {0}\r\n", msgKey.ProductKey));
        }
    }
    public class CommunicatorBrasatec_GetSystemKeys : CommunicatorBrasatec
    {
        private SystemDef system = null;
        private Int32 iUserID = 0;
        
        /// <summary>
        /// Asks for all key data of the system identified by its MAC; the system name appears only
        /// in the trace.
        /// </summary>
        protected override MessageHL GenerateRequest()
        {
            OutputTrace(String.Format("Querying Keyhub server for keys data for system: {0}", system.Name));

            Message_GetSystemKeysData_Q msgQ = new Message_GetSystemKeysData_Q(0, system.MAC);

            return msgQ;
        }
        /// <summary>
        /// Besides the error and keys-data replies, two more ids map to the KeyInstalled and
        /// KeyUnInstalled answer classes; any other id yields null.
        /// </summary>
        protected override MessageHL UnpackResponse(Int16 shMessageID, Byte[] msgSocket)
        {
            switch (shMessageID)
            {
                case 18000:
                    return new Message_BrasatecError(msgSocket);

                case 18160:
                    return new Message_GetSystemKeysData_A(msgSocket);

                case 18154:
                    return new Message_KeyInstalled_A(msgSocket);

                case 18162:
                    return new Message_KeyUnInstalled_A(msgSocket);
            }
            return null;
        }
        /// <summary>
        /// Reconciles the server's keys with the local database one key at a time. An empty list is
        /// only logged. Local rows are read once for the MAC, and if that read fails, every server
        /// key goes to the insert branch.
        /// </summary>
        protected override void ProcessResponse(MessageHL msgA)
        {
            Message_GetSystemKeysData_A msgKeys = msgA as Message_GetSystemKeysData_A;
            LogSystemKeysData(msgKeys.Keys);

            if (msgKeys.Keys.Length > 0)
            {
                DatabaseManager_Keys modelKeys = new DatabaseManager_Keys();

                DataRow[] rowsKeysLocal;
                try
                {
                    rowsKeysLocal = modelKeys.ReadSystemKeysAll(system.MAC);
                }
                catch (Exception ex)
                {
                    OutputError(String.Format("ReadSystemKeysAll() failed with error: {0}", ex.Message));
                    rowsKeysLocal = null;
                }

                DataRow rowKey;
                KeyDef threadKeyLocal;
                Boolean bIsUpdated, bNotifyServerAgain;
                foreach (KeyDef threadKeyServer in msgKeys.Keys)
                {
                    rowKey = null;
                    if ((rowsKeysLocal != null) && (rowsKeysLocal.Length > 0))
                    {
                        try
                        {
                            // Matches on the key string column. First throws when nothing matches,
                            // and the catch turns that into "not found", so the key is inserted as
                            // new.
                            rowKey = rowsKeysLocal.Where(row => (String)row[DatabaseXML_Keys.NAME_COL_KEY] == threadKeyServer.Value).First();
                        }
                        catch
                        {
                            rowKey = null;
                        }
                    }
                    if (rowKey != null)
                    {
                        threadKeyLocal = new KeyDef(rowKey);

                        bIsUpdated = false;
                        bNotifyServerAgain = false;

                        // Installation code
                        if ((threadKeyLocal.InstallCode == null) && (threadKeyServer.InstallCode != null))
                        {
                            threadKeyLocal.InstallCode = threadKeyServer.InstallCode;
                            bIsUpdated = true;
                        }

                        // Activation date/time
                        if (threadKeyLocal.DateTimeActivated != threadKeyServer.DateTimeActivated)
                        {
                            threadKeyLocal.DateTimeActivated = threadKeyServer.DateTimeActivated;
                            bIsUpdated = true;
                        }

                        // Installation date/time
                        if ((threadKeyServer.DateTimeInstalled != System.DateTime.MinValue)
                            && (threadKeyLocal.DateTimeInstalled != threadKeyServer.DateTimeInstalled))
                        {
                            if (threadKeyLocal.LastError != "Demoted")
                            {
                                threadKeyLocal.DateTimeInstalled = threadKeyServer.DateTimeInstalled;
                                bIsUpdated = true;
                            }
                            else        // If the key was demoted removally, server could be restored the expired "Installed" date !!! THE KEY SHOULD BE UNINSTALLED !!!
                            {
                                threadKeyServer.DateTimeInstalled = System.DateTime.MinValue;
                                bNotifyServerAgain = true;
                            }
                        }
                        // When the server has no install time, or it was just cleared, and the
                        // local one differs, the local time is copied into the server object for
                        // the notice below. Example: a demoted key with server time D1 and local
                        // MinValue: the previous block clears the server time, this check finds
                        // both at MinValue and skips, and an uninstall notice is sent. If the
                        // local key held D2 instead, the server object gets D2 and an "installed"
                        // notice is sent.
                        if ((threadKeyServer.DateTimeInstalled == System.DateTime.MinValue) && (threadKeyLocal.DateTimeInstalled != threadKeyServer.DateTimeInstalled))
                        {
                            threadKeyServer.DateTimeInstalled = threadKeyLocal.DateTimeInstalled;
                            bNotifyServerAgain = true;
                        }


                        // Saving resets both flags and LastError, which also removes a "Demoted"
                        // mark. A failed save is recorded only on the in-memory KeyDef and logged,
                        // and the loop moves on to the next key.
                        if (bIsUpdated)
                        {
                            threadKeyLocal.ActivateFlag = false;
                            threadKeyLocal.InstallFlag = false;
                            threadKeyLocal.LastError = "";

                            try
                            {
                                modelKeys.SaveKey(threadKeyLocal);
                                OutputTrace(String.Format("Key updated in the local database: {0}", threadKeyLocal));
                            }
                            catch (Exception ex)
                            {
                                threadKeyLocal.LastError = ex.Message;
                                OutputError(String.Format("Key NOT updated in the local database: {0}\r\nERROR: {1}", threadKeyLocal, threadKeyLocal.LastError));
                            }
                        }
                        // The notice type follows the server object's final install time: MinValue
                        // sends KeyUnInstalled, and any other value sends KeyInstalled.
                        if (bNotifyServerAgain)
                        {
                            if (threadKeyServer.DateTimeInstalled == System.DateTime.MinValue)
                            {
                                OutputTrace(String.Format("Notifying server about \"demoted\" key: {0}", threadKeyServer));
                                Message_KeyUnInstalled_Q msgunQ = new Message_KeyUnInstalled_Q((Int16)0, threadKeyServer.Value, system.MAC, iUserID);
                                CallBrasatec(msgunQ);
                            }
                            else
                            {
                                OutputTrace(String.Format("Notifying server about \"already installed\" key: {0}", threadKeyServer));
                                Message_KeyInstalled_Q msgQ = new Message_KeyInstalled_Q((Int16)0, threadKeyServer.Value, system.MAC, iUserID);
                                CallBrasatec(msgQ);
                            }
                        }
                    }
                    else    // Key not in local database
                    {
                        try
                        {
                            // Unknown keys are stored as the server sent them; a failed save is
                            // logged and does not stop the loop.
                            modelKeys.SaveKey(threadKeyServer);
                            OutputTrace(String.Format("Key added to the local database: {0}", threadKeyServer));
                        }
                        catch (Exception ex)
                        {
                            threadKeyServer.LastError = ex.Message;
                            OutputError(String.Format("Key NOT added to the local database: {0}\r\nERROR: {1}", threadKeyServer, threadKeyServer.LastError));
                        }
                    }
                }
                OutputTrace("Local database updated.\r\n");
            }
        }

        /// <summary>
        /// Writes one header line with the key count, ending in a colon when keys follow, then one
        /// line per key. MinValue dates are reported as not activated or not installed.
        /// </summary>
        private void LogSystemKeysData(KeyDef[] keys)
        {
            OutputTrace(String.Format("Received data for {0} keys for system {1}{2}", 
                keys.Length, system.Name, (keys.Length > 0) ? ":" : "\r\n"));
            for(int i = 0; i < keys.Length; i++)
            {
                OutputTrace(String.Format("    {0} ( {1} and {2} )", 
                            keys[i].Value, 
                            (keys[i].DateTimeActivated != System.DateTime.MinValue) ? "Activated" : "Not Activated", 
                            (keys[i].DateTimeInstalled != System.DateTime.MinValue) ? "Installed" : "Not Installed"));
            }
        }
    }
}
