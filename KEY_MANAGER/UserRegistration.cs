/*
 * Keeps the user's registration ID under the current user's registry key; the constructor loads it
 * once and the ID setter writes it back, so the in-memory value follows what was stored.
 */
using Microsoft.Win32;

namespace KEY_MANAGER
{
    class UserRegistration
    {
        private const string REGSUBKEY = @"Software\Contoso Devices\Registration";        
        private const string REGENTRY = "ID";

        public int ID // user identifier in the Registration Database
        {
            get { return iUserID; }
            // The field changes only after the registry write; if the key can't be opened or
            // created, the assignment is dropped without error.
            set
            {
                // Create (or open existing) registration registry subkey
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(REGSUBKEY, true);
                if (rkey == null)
                {
                    rkey = Registry.CurrentUser.CreateSubKey(REGSUBKEY);
                }
                // Write user identifier
                if (rkey != null)
                {
                    using (rkey)
                    {
                        rkey.SetValue(REGENTRY, value);
                        iUserID = value;
                    }
                }
            }
        }

        public bool Registered 
        { 
            // Both the -1 default and a stored 0 count as not registered.
            get { return iUserID > 0; } 
        }

        private int iUserID = -1;   //User identifier in the Registration Database

        public UserRegistration()
        {
            // Open registry subkey
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGSUBKEY, false))
            {
                if (key != null)
                {
                    object storedID = key.GetValue(REGENTRY);
                    if (storedID != null) iUserID = (int)storedID;
                }
            }
        }
    }
}
