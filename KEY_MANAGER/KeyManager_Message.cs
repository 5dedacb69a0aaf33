/*
 * Declares the shared vocabulary of the key manager protocol: numeric message identifiers, schema
 * numbers written at the start of payloads, gateway type codes, callback signatures and fixed
 * dispatcher connection defaults. Message classes pass an HLM_Message value to their base
 * constructor and write a schema value as the first int of their payload.
 */
using System;
using System.Security.Cryptography;
using System.Net.Sockets;

namespace KEY_MANAGER
{
    #region HLM_Message
    /// <summary>
    /// Each query (_Q) has its answer (_A) at the next number, e.g. 14 and 15 or 18151 and 18152;
    /// HLM_CLIENTLOGINREJECTED_A has no matching query.
    /// </summary>
    public enum HLM_Message
    {
        HLM_CLIENTLOGINREJECTED_A = 13,
        HLM_CHALLENGESTRING_Q = 14,
        HLM_CHALLENGESTRING_A = 15,

        HLM_CLIENTLOGIN_Q = 27,
        HLM_CLIENTLOGIN_A = 28,

        HLM_LOCK_INSTALLKEY_Q = 9062,
        HLM_LOCK_INSTALLKEY_A = 9063,

        HLM_LOCK_GETINSTALLEDKEYS_Q = 9064,
        HLM_LOCK_GETINSTALLEDKEYS_A = 9065,

        HLM_BRASATEC_ERROR = 18000,

        // gateway discovery
        HLM_SERVICE_GDISCOVERY_GETGATEWAYDATA_Q = 18003,
        HLM_SERVICE_GDISCOVERY_GETGATEWAYDATA_A = 18004,
        // key manager
        HLM_KEYMANAGER_GETSYSTEMID_Q = 18501,
        HLM_KEYMANAGER_GETSYSTEMID_A = 18502,

        HLM_SERVICE_KEYMANAGER_ACTIVATEKEY_Q     = 18151,
        HLM_SERVICE_KEYMANAGER_ACTIVATEKEY_A     = 18152,
        HLM_SERVICE_KEYMANAGER_KEYINSTALLED_Q    = 18153,
        HLM_SERVICE_KEYMANAGER_KEYINSTALLED_A    = 18154,
        HLM_SERVICE_KEYMANAGER_EXISTINGKEYSDATA_Q    = 18155,
        HLM_SERVICE_KEYMANAGER_EXISTINGKEYSDATA_A    = 18156,
        HLM_SERVICE_KEYMANAGER_GETSYSTEMKEYSDATA_Q   = 18159,
        HLM_SERVICE_KEYMANAGER_GETSYSTEMKEYSDATA_A   = 18160,
        HLM_SERVICE_KEYMANAGER_KEYUNINSTALLED_Q  = 18161,
        HLM_SERVICE_KEYMANAGER_KEYUNINSTALLED_A  = 18162,
        HLM_SERVICE_KEYMANAGER_DEACTIVATEKEY_Q   = 18163,
        HLM_SERVICE_KEYMANAGER_DEACTIVATEKEY_A   = 18164,
        HLM_SERVICE_KEYMANAGER_REGISTERUSER_Q    = 18165,
        HLM_SERVICE_KEYMANAGER_REGISTERUSER_A    = 18166,
        HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_Q = 18167,
        HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_A = 18168,
    }
    #endregion

    #region HL_VERSION
    public enum HL_SCHEMA
    {
        /// <summary>
        /// Written as the first int of the client login payload.
        /// </summary>
        SCHEMA_LATEST = 327
    }
    #endregion


    #region GATEWAY TYPE
    // message for gateway initialization function
    public enum GATEWAY_TYPE
    {
        HLM_GATEWAY_FULL = 1,
        HLM_GATEWAY_BRICK_MASTER = 2,
        HLM_GATEWAY_BRICK_SLAVE = 3,
        HLM_GATEWAY_BRICK_APRILAIRE = 4,
        HLM_GATEWAY_BRICK_PASSTHROUGH = 5,
        HLM_GATEWAY_FULL_X86C = 6,
        HLM_GATEWAY_FULL_ARMV4IA = 7,
    }
    #endregion

    #region CALLBACK DELEGATE
    /// <summary>
    /// CallbackDone receives the Communicator it reports on; CallbackTraceOutput pairs each text
    /// with a delay in seconds.
    /// </summary>
    public delegate void CallbackDone(Communicator communicator);
    public delegate void CallbackTraceOutput(string message, int iDelaySec);
    #endregion

    #region BRASATEC
    internal struct HLM_BRASATEC
    {
        /// <summary>
        /// Host name, fallback address and port for reaching the dispatcher; as const values they
        /// are copied into each use at compile time.
        /// </summary>
        public const string SERVER_DISPATCHER_URL = "loginserver.example";
        public const string SERVER_DISPATCHER_DEFAULT_ADDRESS = "203.0.113.20";
        public const Int16 SERVER_DISPATCHER_DEFAULT_PORT = 500;
    }
    #endregion

    #region HLM
    public enum HLM
    {
        /// <summary>
        /// 0x4847 and 0x4848 are 18503 and 18504, right after the GETSYSTEMID pair in HLM_Message.
        /// </summary>
        HLM_ADD_CLIENT51Q = 0x4847,
        HLM_ADD_CLIENT51A = 0x4848,
    }
    #endregion

    #region KEYMANAGER_SCHEMA
    public enum KEYMANAGER_SCHEMA
    {
        SCHEMA_1 = 1,
        SCHEMA_2,
        /// <summary>
        /// SCHEMA_2 takes 2 implicitly and SCHEMA_LATEST is an alias of it, so both cast to the
        /// same int.
        /// </summary>
        SCHEMA_LATEST = SCHEMA_2,

    };
    #endregion

}
