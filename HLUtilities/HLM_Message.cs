namespace HLUtilities
{
  /// <summary>
  /// Schema version sent at the start of the login request body.
  /// </summary>
  public enum HL_SCHEMA
  {
    SCHEMA_LATEST = 360,
  };

  /// <summary>
  /// Message IDs on the wire; a request (_Q) is usually answered by the next number (_A).
  /// </summary>
  public enum HLM_Message
  {
    HLM_CLIENTLOGINREJECTED_A = 13,

    HLM_CHALLENGESTRING_Q = 14,
    HLM_CHALLENGESTRING_A = 15,

    HLM_CLIENTLOGIN_Q = 27,
    HLM_CLIENTLOGIN_A = 28,

		// Lock Installation Keys
		HLM_LOCK_INSTALLKEY_Q = 9062,
		HLM_LOCK_INSTALLKEY_A = 9063,

		// Lock Request installed keys
		HLM_LOCK_GETINSTALLEDKEYS_Q = 9064,
		HLM_LOCK_GETINSTALLEDKEYS_A = 9065,

		// Brasatec errors
		HLM_BRASATEC_ERROR = 18000,

		// Gateway Discovery service
		HLM_SERVICE_GDISCOVERY_GETGATEWAYDATA_Q = 18003,
		HLM_SERVICE_GDISCOVERY_GETGATEWAYDATA_A = 18004,

    HLM_KEYMANAGER_GETSYSTEMID_Q = 18501,
    HLM_KEYMANAGER_GETSYSTEMID_A = 18502,

    HLM_SERVICE_KEYMANAGER_ACTIVATEKEY_Q = 18151,
    HLM_SERVICE_KEYMANAGER_ACTIVATEKEY_A = 18152,

    HLM_SERVICE_KEYMANAGER_KEYINSTALLED_Q = 18153,
    HLM_SERVICE_KEYMANAGER_KEYINSTALLED_A = 18154,

    HLM_SERVICE_KEYMANAGER_EXISTINGKEYSDATA_Q = 18155,
    HLM_SERVICE_KEYMANAGER_EXISTINGKEYSDATA_A = 18156,

    HLM_SERVICE_KEYMANAGER_GETSYSTEMKEYSDATA_Q = 18159,
    HLM_SERVICE_KEYMANAGER_GETSYSTEMKEYSDATA_A = 18160,

    HLM_SERVICE_KEYMANAGER_KEYUNINSTALLED_Q = 18161,
    HLM_SERVICE_KEYMANAGER_KEYUNINSTALLED_A = 18162,

    HLM_SERVICE_KEYMANAGER_DEACTIVATEKEY_Q = 18163,
    HLM_SERVICE_KEYMANAGER_DEACTIVATEKEY_A = 18164,

    HLM_SERVICE_KEYMANAGER_REGISTERUSER_Q = 18165,
    HLM_SERVICE_KEYMANAGER_REGISTERUSER_A = 18166,

    HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_Q = 18167,
    HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_A = 18168,

    HLM_SERVICE_KEYMANAGER_GETREGIONLIST_Q = 18169,
    HLM_SERVICE_KEYMANAGER_GETREGIONLIST_A = 18170,

    HLM_SERVICE_KEYMANAGER_GETCOUNTRYLIST_Q = 18171,
    HLM_SERVICE_KEYMANAGER_GETCOUNTRYLIST_A = 18172,
  }

  /// <summary>
  /// Version number for the key manager schema; the comment on each value says what that version
  /// added.
  /// </summary>
  public enum KEYMANAGER_SCHEMA
  {
    SCHEMA_1 = 1, // INITIAL
    SCHEMA_2 = 2, // add temporary key expiration date
    SCHEMA_3 = 3, // add country-specific zip code max length, state max length
    SCHEMA_4 = 4, // add country list with valid zip code patterns
    /// <summary>
    /// Alias for the newest schema; move it when a new version is added.
    /// </summary>
    SCHEMA_LATEST = 4
  };

  public enum HLM
  {
    HLM_ADD_CLIENT51Q = 18503,
    HLM_ADD_CLIENT51A = 18504,
  };

  public enum GATEWAY_TYPE
  {
    HLM_GATEWAY_FULL = 1,             // embedded PC
    HLM_GATEWAY_BRICK_MASTER = 2,     // 3rd gen RF half gateway
    HLM_GATEWAY_BRICK_SLAVE = 3,      // 3rd gen RF HVAC-type gateway
    HLM_GATEWAY_BRICK_APRILAIRE = 4,  // April Aire Humidifier RF brick
    HLM_GATEWAY_BRICK_PASSTHROUGH = 5,// Passthrough brick
    HLM_GATEWAY_FULL_X86C = 6,
    HLM_GATEWAY_FULL_ARMV4IA = 7,
  };

  internal struct HLM_BRASATEC
  {
    public const string SERVER_DISPATCHER_URL = @"loginserver.example";
    public const string SERVER_DISPATCHER_DEFAULT_ADDRESS = @"203.0.113.20";
    /// <summary>
    /// Used only when Brasatec.dat gives no valid address.
    /// </summary>
    public const short SERVER_DISPATCHER_DEFAULT_PORT = 500;
  }
}
