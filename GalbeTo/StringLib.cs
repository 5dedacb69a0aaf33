/*
 * Turns resource keys into display text for the user's culture, and also supplies a few fixed file
 * names, column names and filter patterns. Every localized property calls GetStr, which holds
 * cLock while it creates the single StringLib on first use and passes the key to the overridden
 * GetString. That override stores the key in lastNameCalled, then reads the resources in either
 * the culture captured at construction or en-US, depending on useEnglish. GetEnglishString relies
 * on this order: it must run right after the property whose English text is wanted, because it
 * only repeats the stored key with the flag raised. GetPackageVersion stands apart and reads a
 * version string from the local machine registry.
 */
using System;
using System.IO;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace GalbeTo
{
	/// <summary>
	/// Supplies every user-facing string in the program. It is a ResourceManager over the resources
	/// embedded in the assembly that holds BrivelorResourceLibrary.ResourceLib. One shared instance
	/// is used, created on the first GetStr call. Each property below does a fresh lookup on every
	/// get and caches nothing itself; ResourceManager keeps its own loaded resource sets per
	/// culture. Properties that return literals never touch the resources.
	/// </summary>
	public class StringLib: ResourceManager
	{
		//static vars
		private static string libName = "BrivelorResourceLibrary.BrivelorResourceLib";
		/// <summary>
		/// Key of the most recent lookup. GetString writes it before reading the resources, and
		/// that includes the en-US repeat, so two GetEnglishString calls in a row return the same
		/// text. Literal properties and ApplicationCurrentDirectory never write it, so after them
		/// it still names the key looked up before. Every read and write of it happens inside
		/// cLock, which keeps it matched to the text just returned.
		/// </summary>
		private static string lastNameCalled ="";
		/// <summary>
		/// Set once by GetStr and never reset or replaced. The culture stored in pmCultureInfo at
		/// that first call therefore holds for the rest of the process.
		/// </summary>
		static StringLib instance = null;
		/// <summary>
		/// Culture used for normal lookups. It comes from whichever thread makes the first GetStr
		/// call, and changing CurrentCulture later, on that thread or any other, does not change
		/// the language returned. For example, if the first call runs under fr-CA, later lookups
		/// try fr-CA, then fr, then the neutral resources, even on a thread set to de-DE.
		/// </summary>
		CultureInfo pmCultureInfo;
		/// <summary>
		/// Read only while useEnglish is true. A lookup in this culture tries en-US, then en, then
		/// the neutral resources, following the usual ResourceManager fallback.
		/// </summary>
		CultureInfo englishCulture;
		/// <summary>
		/// Monitor shared by GetStr and GetEnglishString. It covers the creation of instance, every
		/// lookup, and both writes of useEnglish, so no lookup ever sees the flag or lastNameCalled
		/// half updated.
		/// </summary>
		static object cLock = typeof(StringLib);
		/// <summary>
		/// Chooses englishCulture inside GetString. It is true only between the two assignments in
		/// GetEnglishString.
		/// </summary>
		private static bool useEnglish = false;
		/// <summary>
		/// The constructor is private, so the only instance is the one GetStr builds. The base
		/// constructor records libName as the base name along with the given assembly.
		/// ResourceManager then expects an embedded resource named libName plus ".resources" there,
		/// and satellite assemblies for other cultures. Nothing is read until the first lookup, so
		/// a wrong base name only shows up then, as a MissingManifestResourceException.
		/// </summary>
		private StringLib(Assembly assembly)
			:base(libName, assembly)
		{
			// Taken from the calling thread. That is always the thread running the first GetStr,
			// because GetStr is the only caller of this constructor.
			pmCultureInfo = Thread.CurrentThread.CurrentCulture;
			// A specific culture, so an en-US satellite assembly is used when one exists, before
			// fallback to en and then to the neutral set.
			englishCulture = new CultureInfo("en-US");
		}

		#region static
		/// <summary>
		/// Shared lookup behind every localized property. It returns whatever the overridden
		/// GetString returns: the text in the captured culture, or null when the key is in neither
		/// that culture, its parent cultures nor the neutral resources.
		/// </summary>
		public static string GetStr(string name)
		{
			// The null check, the construction and the lookup share one critical section. Two
			// threads making their first call together still create a single instance, and one
			// lookup's write to lastNameCalled never interleaves with another's.
			lock(cLock)
			{
				// Lazy creation: nothing is built or loaded until some localized property is first
				// read.
				if (instance==null)
				{
					// Assembly.GetAssembly returns the assembly that defines the ResourceLib type
					// named here, so the resources have to be embedded in that assembly rather
					// than in this one. Naming the type also makes the runtime load that assembly.
					instance= new StringLib(Assembly.GetAssembly(typeof(BrivelorResourceLibrary.ResourceLib)));
				}
				// Virtual call into the override below, which records the key and picks the
				// culture. Calling base.GetString here instead would skip both steps.
				return instance.GetString(name);
			}
		}

        /// <summary>
        /// Reads the registry for the value of the package version
        /// stored on the client computer.
        /// </summary>
        /// <returns>The package version number in Visual Studio string format.</returns>
        public static string GetPackageVersion()
        {
            // Subkey path under HKEY_LOCAL_MACHINE. OpenSubKey with a single argument opens it
            // read-only.
            string registryKey = @"Software\BrivelorTools";
            string keyName = "Package_Version";
            // Returned unchanged when the subkey is missing, or when something throws before the
            // assignment below completes.
            string retValue = "0.0.0.0"; // Initialize.
            try
            {
                // OpenSubKey returns null instead of throwing when the subkey does not exist. A
                // permission failure throws instead, and the catch below handles it.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey);
                if (key != null)
                {
                    retValue = (string)key.GetValue(keyName);
                }
            }
            catch (Exception ex)
            {
                // The logged text is the MethodBase's ToString, for example "System.String
                // GetPackageVersion()", with the exception message appended directly and no
                // separator. Every exception type is caught, so no exception leaves this method.
                Logger.Log(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message);
            }
            return retValue; 
        }

        #endregion

        #region Translatable methods
        /// <summary>
        /// Overriden method to get globalized strings
        /// </summary>
        /// <param name="name">resource ID</param>
        /// <returns></returns>
        override public string GetString(string name)
        {
            // Stored before the lookup, so the key is kept even when the lookup returns null or
            // throws. GetEnglishString later repeats exactly this key.
            lastNameCalled = name;
            // The flag is raised only inside GetEnglishString, so every call that arrives through
            // GetStr takes the else branch and uses the culture captured in the constructor.
            if(useEnglish)
                return base.GetString(name,englishCulture);	
            else
                return base.GetString(name,pmCultureInfo);	
        }

        /// <summary>
        /// Gets the last English String used by the StringLib
        /// </summary>
        /// <param name="englishString"></param>
        /// <returns></returns>
        public static string GetEnglishString(string englishString)
        {
            // Repeats the most recent lookup in en-US. Call it straight after the property whose
            // English text is wanted; any GetStr call in between replaces lastNameCalled. It needs
            // the shared instance, so some GetStr call must have run before it.
            // Under cLock, so no other thread's lookup sees the flag set.
            lock(cLock)
            {
                useEnglish = true;
                // This runs the same override, which writes the same key back into lastNameCalled.
                // The stored key is therefore unchanged afterwards, and another GetEnglishString
                // returns the same English text.
                string retStr = instance.GetString(lastNameCalled);
                useEnglish = false;
                return retStr; 
            }
        }
        #endregion

        #region Translatable strings
		/// <summary>
		/// Every localized getter works the same way. It calls GetStr with a fixed key, which takes
		/// cLock, builds the shared instance if no lookup has run yet, stores the key for
		/// GetEnglishString and returns the text. Keys are matched case-sensitively, because
		/// IgnoreCase keeps its default of false. The string literal, not the property name, must
		/// therefore match the resource entry exactly.
		/// </summary>
		public static string stringCanNotImprtTWCmdOnAPgOnly
		{
			get {return GetStr("strCanNotImprtTWCmdOnAPgOnly");}
		}

		/// <summary>
		/// No text is cached in this class: reading this property twice performs two lookups.
		/// ResourceManager does keep the resource set it has loaded for each culture, so only the
		/// first lookup per culture reads from the assembly.
		/// </summary>
		public static string stringCanNotAssign
		{
			get {return GetStr("strCanNotAssign");}
		}

		/// <summary>
		/// When the captured culture's satellite lacks this key, the neutral resources supply it.
		/// When the neutral set lacks it too, the getter returns null; concatenating null in C#
		/// adds nothing, so a sentence built around it just loses that part.
		/// </summary>
		public static string stringOleXLLayers
		{
			get {return GetStr("strOleXLLayers");}
		}

		/// <summary>
		/// Messages like this one come back as plain text. Nothing here shows, logs or formats
		/// them, so any placeholders inside the stored text stay as they are for the caller to
		/// fill.
		/// </summary>
		public static string stringThereWasAnExceptionBuildingAutoCmd
		{
			get {return GetStr("strThereWasAnExceptionBuildingAutoCmd");}
		}

		/// <summary>
		/// A long key works the same as a short one. The literal must match the resource name
		/// exactly, character for character, or the lookup misses and returns null.
		/// </summary>
		public static string stringWasNotAddedBCAValidDeviceWasNotAssocInTheImportWizardFor
		{
			get {return GetStr("strWasNotAddedBCAValidDeviceWasNotAssocInTheImportWizardFor");}
		}

		public static string stringNoPageSelected
		{
			get {return GetStr("strNoPageSelected");}
		}

		public static string stringAssDevOnNextPage
		{
			get {return GetStr("strAssDevOnNextPage");}
		}

		/// <summary>
		/// Text that reads like the start of a sentence is returned exactly as stored. Nothing here
		/// appends a space, an ending or the next part.
		/// </summary>
		public static string stringEitherAssTheDevToDevInProjCtrlOr
		{
			get {return GetStr("strEitherAssTheDevToDevInProjCtrlOr");}
		}

		public static string stringTheFolDevsDoNotExistsInTheDB
		{
			get {return GetStr("strTheFolDevsDoNotExistsInTheDB");}
		}

		public static string stringLocalSSIP8Support
		{
			get {return GetStr("strLocalSSIP8Support");}
		}

		/// <summary>
		/// This key and the one read by stringImportWizrdHasCompleted further down are different
		/// entries, so a translation may word them differently even though their meanings look
		/// close.
		/// </summary>
		public static string stringTheWizardHasFinished
		{
			get {return GetStr("strTheWizardHasFinished");}
		}

		/// <summary>
		/// The property name and the key are spelled the same way here. Changing either one alone
		/// would make the lookup miss and return null.
		/// </summary>
		public static string stringSelectLightingAddess
		{
			get {return GetStr("strSelectLightingAddess");}
		}

		public static string stringLightingAddress
		{
			get {return GetStr("strLightingAddress");}
		}

		public static string stringImportWizrdHasCompleted
		{
			get {return GetStr("strImportWizrdHasCompleted");}
		}

		public static string stringCanNotAssocBCBrandModelDoNotMatch
		{
			get {return GetStr("strCanNotAssocBCBrandModelDoNotMatch");}
		}

		/// <summary>
		/// Each read also overwrites lastNameCalled, so a GetEnglishString call placed after this
		/// getter returns the English form of this message and of no other.
		/// </summary>
		public static string stringDeviceAlreadyAssociated
		{
			get {return GetStr("strDeviceAlreadyAssociated");}
		}

		/// <summary>
		/// The key is in lower case after its prefix. Because matching is case-sensitive, an entry
		/// named with capitals would not be found, and the getter would return null.
		/// </summary>
		public static string stringthatwerenotassociated
		{
			get {return GetStr("strthatwerenotassociated");}
		}

		public static string stringAssociatingImportingDeviceObjectToADeviceInProject
		{
			get {return GetStr("strAssociatingImportingDeviceObjectToADeviceInProject");}
		}

		public static string stringDevicesNotAssociated
		{
			get {return GetStr("strDevicesNotAssociated");}
		}

		/// <summary>
		/// This name and the description read a few properties below are two separate entries. Each
		/// can be translated or left missing independently of the other.
		/// </summary>
		public static string stringIRPortRouter
		{
			get {return GetStr("strIRPortRouter");}
		}

		public static string stringNewNameOldName
		{
			get {return GetStr("strNewNameOldName");}
		}

		public static string stringImportDeviceFolderDescription
		{
			get {return GetStr("strImportDeviceFolderDescription");}
		}

		public static string stringTheModelNamesHaveBeenChanged
		{
			get {return GetStr("strTheModelNamesHaveBeenChanged");}
		}

		/// <summary>
		/// Error captions are ordinary lookups. If the resources fail to load entirely, reading one
		/// throws MissingManifestResourceException like any other property.
		/// </summary>
		public static string stringCommandError
		{
			get {return GetStr("strCommandError");}
		}

		public static string stringthecommandwillnotbeavailable
		{
			get {return GetStr("strthecommandwillnotbeavailable");}
		}

		/// <summary>
		/// Another all-lower-case key. The exact letters of the literal decide whether the entry is
		/// found.
		/// </summary>
		public static string stringandnotto
		{
			get {return GetStr("strandnotto");}
		}

		public static string stringbelongsTo
		{
			get {return GetStr("strbelongsTo");}
		}

		/// <summary>
		/// Fragment text: whatever precedes or follows it is added outside this class. Nothing here
		/// joins fragments or inserts spacing between them.
		/// </summary>
		public static string stringBecauseTheOverlayPage
		{
			get {return GetStr("strBecauseTheOverlayPage");}
		}

		public static string stringTheFollowingImportedDevicesWhereAlrdyNDB
		{
			get {return GetStr("strTheFollowingImportedDevicesWhereAlrdyNDB");}
		}

		public static string stringIRPortRouterDescription
		{
			get {return GetStr("strIRPortRouterDescription");}
		}

		/// <summary>
		/// Every read takes cLock, so many threads reading texts at once are served one lookup at a
		/// time.
		/// </summary>
		public static string stringAssociatingAButtonToAFBObject
		{
			get {return GetStr("strAssociatingAButtonToAFBObject");}
		}

		public static string stringDevicesInProject
		{
			get {return GetStr("strDevicesInProject");}
		}

		public static string stringCreateNewDevice
		{
			get {return GetStr("strCreateNewDevice");}
		}

		/// <summary>
		/// Status texts such as this are looked up afresh on each read. A change to the resources
		/// takes effect only through ResourceManager's own loading, not through any state kept
		/// here.
		/// </summary>
		public static string stringExportCancelledByUser
		{
			get {return GetStr("strExportCancelledByUser");}
		}

		public static string stringDevicesNeedingAssociated
		{
			get {return GetStr("strDevicesNeedingAssociated");}
		}

		/// <summary>
		/// This key and the one behind stringButtonName are distinct, so the two can carry
		/// different texts in the same culture.
		/// </summary>
		public static string stringButton
		{
			get {return GetStr("strButton");}
		}

		/// <summary>
		/// The A and An variants of this phrase read separate keys. Choosing between them is left
		/// to the caller.
		/// </summary>
		public static string stringWasNotFoundAsA
		{
			get {return GetStr("strWasNotFoundAsA");}
		}

		/// <summary>
		/// The six editability texts that follow, for groups, sub-groups and single items, each
		/// have their own key. The editable and not-editable forms are chosen by the caller, not
		/// derived here.
		/// </summary>
		public static string stringCmdGrpIsEditable
		{
			get {return GetStr("strCmdGrpIsEditable");}
		}

		public static string stringCmdGrpIsNotEditable
		{
			get {return GetStr("strCmdGrpIsNotEditable");}
		}

		public static string stringCmdSubGrpIsEditable
		{
			get {return GetStr("strCmdSubGrpIsEditable");}
		}

		public static string stringCmdSubGrpIsNotEditable
		{
			get {return GetStr("strCmdSubGrpIsNotEditable");}
		}

		public static string stringIsEditable
		{
			get {return GetStr("strIsEditable");}
		}

		public static string stringIsNotEditable
		{
			get {return GetStr("strIsNotEditable");}
		}

		public static string stringWasNotFoundAsAn
		{
			get {return GetStr("strWasNotFoundAsAn");}
		}

		/// <summary>
		/// Explanatory fragment. Any device or command name that belongs with it is inserted by the
		/// caller, because this getter takes no arguments.
		/// </summary>
		public static string stringWasNotBuiltBCWasAssgndAsAnAutoTypeof
		{
			get {return GetStr("strWasNotBuiltBCWasAssgndAsAnAutoTypeof");}
		}

		public static string stringHowever
		{
			get {return GetStr("strHowever");}
		}

		public static string stringWasNotBuiltBCItsIRespNotFound
		{
			get {return GetStr("strWasNotBuiltBCItsIRespNotFound");}
		}

		/// <summary>
		/// An empty string in the resources comes back as empty, and a missing entry as null.
		/// Callers that test the result need to handle both.
		/// </summary>
		public static string stringWasNotAssignedToACommPort
		{
			get {return GetStr("strWasNotAssignedToACommPort");}
		}

		public static string stringDoesNothaveSerCmdsAssToIt
		{
			get {return GetStr("strDoesNothaveSerCmdsAssToIt");}
		}

		public static string stringButtonTypeInTheSystemController
		{
			get {return GetStr("strButtonTypeInTheSystemController");}
		}

		/// <summary>
		/// Wizard titles are spread across this region rather than grouped together. Each is an
		/// independent lookup, so a culture lacking one of them falls back to neutral text for that
		/// title only.
		/// </summary>
		public static string stringTWFBObjectWizard
		{
			get {return GetStr("strTWFBObjectWizard");}
		}

		public static string stringAllControls
		{
			get {return GetStr("strAllControls");}
		}

		public static string stringNoDriver
		{
			get {return GetStr("strNoDriver");}
		}

		/// <summary>
		/// The progress texts from here on carry no counts or percentages. Nothing in this class
		/// adds numbers to them.
		/// </summary>
		public static string stringCleaningConditionalCmds
		{
			get {return GetStr("strCleaningConditionalCmds");}
		}

		public static string stringCleaningCmds
		{
			get {return GetStr("strCleaningCmds");}
		}

		/// <summary>
		/// Each of these getters returns a new reference to the stored string. No concatenation
		/// happens for a single key, so no extra allocation is made here.
		/// </summary>
		public static string stringSavingFileExtension
		{
			get {return GetStr("strSavingFileExtension");}
		}

		public static string stringRemovingMirroredObjects
		{
			get {return GetStr("strRemovingMirroredObjects");}
		}

		public static string stringClearingAutoCmdGrps
		{
			get {return GetStr("strClearingAutoCmdGrps");}
		}

		/// <summary>
		/// The driver-assignment hint is one entry. The names of the port or device it refers to
		/// are not part of the lookup.
		/// </summary>
		public static string stringThisDriverNeedsToBeAssignedTo
		{
			get {return GetStr("strThisDriverNeedsToBeAssignedTo");}
		}

		public static string stringCopyingObjComplete
		{
			get {return GetStr("strCopyingObjComplete");}
		}

		public static string stringInitializing
		{
			get {return GetStr("strInitializing");}
		}

		/// <summary>
		/// Key and property name share the same letters apart from the prefix. Both must change
		/// together for the lookup to keep finding the entry.
		/// </summary>
		public static string stringToVidOuputBCVidOuputBCThe
		{
			get {return GetStr("strToVidOuputBCVidOuputBCThe");}
		}

		/// <summary>
		/// Reads the same key as stringVideoController further down, so the two always return
		/// identical text in every culture.
		/// </summary>
		public static string stringVideo_Controller
		{
			get {return GetStr("strVideoController");}
		}

		/// <summary>
		/// Reads the same key as stringSystemController further down, so the two always return the
		/// same text.
		/// </summary>
		public static string stringSystem_Controller
		{
			get {return GetStr("strSystemController");}
		}

		public static string stringCanNotBeFound
		{
			get {return GetStr("strCanNotBeFound");}
		}

		public static string stringWasNotAssignedToAnVideoOuput
		{
			get {return GetStr("strWasNotAssignedToAnVideoOuput");}
		}

		/// <summary>
		/// The question and the two explanations after it, for No and Yes, are three separate
		/// entries. Their order on screen is set by the caller.
		/// </summary>
		public static string stringDoYouWantToCopyAllCommands
		{
			get {return GetStr("strDoYouWantToCopyAllCommands");}
		}

		public static string stringClickNoToRemoveAllCmdsAndCopyCriticalCmdsOnly
		{
			get {return GetStr("strClickNoToRemoveAllCmdsAndCopyCriticalCmdsOnly");}
		}

		public static string stringClickYesToRemoveAllCmdsFromOldSrcButtToNew
		{
			get {return GetStr("strClickYesToRemoveAllCmdsFromOldSrcButtToNew");}
		}

		/// <summary>
		/// Looked up through the captured culture. A language switch at run time does not reach
		/// this text, because that culture never changes after the first GetStr.
		/// </summary>
		public static string stringSelectCameraAutoBldCmdGrpsToButtonsBC
		{
			get {return GetStr("strSelectCameraAutoBldCmdGrpsToButtonsBC");}
		}

		public static string stringToVidOutputBCVidOuputNotFound
		{
			get {return GetStr("strToVidOutputBCVidOuputNotFound");}
		}

		/// <summary>
		/// The key literal keeps exactly the letters of the resource entry. It is the literal, not
		/// the property name, that ResourceManager compares.
		/// </summary>
		public static string stringToVidOutputBCVidOuputIsAlreadiedAssigned
		{
			get {return GetStr("strToVidOutputBCVidOuputIsAlreadiedAssigned");}
		}

		public static string stringToVidOutputBCChassisNotFound
		{
			get {return GetStr("strToVidOutputBCChassisNotFound");}
		}

		public static string stringToVidOuputBCMatrixSwitcherNotFound
		{
			get {return GetStr("strToVidOuputBCMatrixSwitcherNotFound");}
		}

		/// <summary>
		/// Warning texts are returned in the same way as labels. The getter does not know or record
		/// how serious the message is.
		/// </summary>
		public static string stringThisCmdWillNotBeDownloaded
		{
			get {return GetStr("strThisCmdWillNotBeDownloaded");}
		}

		public static string stringDeviceFlattenedTwoWayCmdsWillNotWork
		{
			get {return GetStr("strDeviceFlattenedTwoWayCmdsWillNotWork");}
		}

		public static string stringDevAutoAddedNotInDB
		{
			get {return GetStr("strDevAutoAddedNotInDB");}
		}

		public static string stringItOnlyContainsImportedCommands
		{
			get {return GetStr("strItOnlyContainsImportedCommands");}
		}

		/// <summary>
		/// Several device-wizard titles follow, each reading its own key, so translations of them
		/// need not stay in step.
		/// </summary>
		public static string stringNapcoDeviceWizard
		{
			get {return GetStr("strNapcoDeviceWizard");}
		}

		/// <summary>
		/// The selection prompts in this stretch are plain text. The list of items being selected
		/// from does not come from this class.
		/// </summary>
		public static string stringSelectingAPartition
		{
			get {return GetStr("strSelectingAPartition");}
		}

		public static string stringAdventDeviceWizard
		{
			get {return GetStr("strAdventDeviceWizard");}
		}

		public static string stringConcordDeviceWizard
		{
			get {return GetStr("strConcordDeviceWizard");}
		}

		public static string stringNetworxDeviceWizard
		{
			get {return GetStr("strNetworxDeviceWizard");}
		}

		public static string stringSelectingAnArea
		{
			get {return GetStr("strSelectingAnArea");}
		}

		/// <summary>
		/// If the neutral resources lack this entry but a satellite has it, only users of that
		/// culture see text; everyone else gets null.
		/// </summary>
		public static string stringCodeRequiredForArming
		{
			get {return GetStr("strCodeRequiredForArming");}
		}

		public static string stringPanelSecurityCode
		{
			get {return GetStr("strPanelSecurityCode");}
		}

		public static string stringAddingAPanelSecurityCode
		{
			get {return GetStr("strAddingAPanelSecurityCode");}
		}

		public static string stringAddLightsToggleCommandtoLightButton
		{
			get {return GetStr("strAddLightsToggleCommandtoLightButton");}
		}

		public static string stringA	// article
		{
			get {return GetStr("strA");}
		}

		/// <summary>
		/// Help-style texts can be long, but they are still single resource entries. Any line
		/// breaks come from the stored text itself.
		/// </summary>
		public static string stringAssociatingAPresetAndAreaToButton
		{
			get {return GetStr("strAssociatingAPresetAndAreaToButton");}
		}

		public static string stringArea
		{
			get {return GetStr("strArea");}
		}

		public static string stringElkDeviceWizard
		{
			get {return GetStr("strElkDeviceWizard");}
		}

		public static string stringPartition
		{
			get {return GetStr("strPartition");}
		}

		public static string stringApexDeviceWizard
		{
			get {return GetStr("strApexDeviceWizard");}
		}

		public static string stringNoDelay
		{
			get {return GetStr("strNoDelay");}
		}

		/// <summary>
		/// The one-letter key is looked up like any other. The returned text is whatever the
		/// resources hold under it.
		/// </summary>
		public static string stringB
		{
			get {return GetStr("strB");}
		}

		public static string stringAegisDeviceTWWizard
		{
			get {return GetStr("strAegisDeviceTWWizard");}
		}

		public static string stringOnQDeviceTWWizard
		{
			get {return GetStr("strOnQDeviceTWWizard");}
		}

		/// <summary>
		/// The model entries that follow are ordinary lookups, so each culture may render or keep
		/// each model name on its own.
		/// </summary>
		public static string stringHMS800
		{
			get {return GetStr("strHMS800");}
		}

		public static string stringHMS925
		{
			get {return GetStr("strHMS925");}
		}

		public static string stringHMS1050
		{
			get {return GetStr("strHMS1050");}
		}

		public static string stringHMS950
		{
			get {return GetStr("strHMS950");}
		}

		public static string stringHMS1100
		{
			get {return GetStr("strHMS1100");}
		}

		public static string stringAegis1000
		{
			get {return GetStr("strAegis1000");}
		}

		public static string stringAegis1500
		{
			get {return GetStr("strAegis1500");}
		}

		public static string stringAegis2000
		{
			get {return GetStr("strAegis2000");}
		}

		public static string stringAegis3000
		{
			get {return GetStr("strAegis3000");}
		}

		public static string stringHAIDeviceTWWizard
		{
			get {return GetStr("strHAIDeviceTWWizard");}
		}

		public static string stringUT	// unable to
		{
			get {return GetStr("strUT");}
		}

		/// <summary>
		/// This wording is held only in the resources. Nothing in the getter reflects any setting
		/// it may describe.
		/// </summary>
		public static string stringUpdateUponAudioAssignment
		{
			get {return GetStr("strUpdateUponAudioAssignment");}
		}

		public static string stringWillNot
		{
			get {return GetStr("strWillNot");}
		}

		/// <summary>
		/// The "any", "next" and "previous" command entries in this stretch each read their own
		/// key. None of them is built from another.
		/// </summary>
		public static string stringAnyCommand
		{
			get {return GetStr("strAnyCommand");}
		}

		public static string stringAnyIRCmd
		{
			get {return GetStr("strAnyIRCmd");}
		}

		public static string stringAlways
		{
			get {return GetStr("strAlways");}
		}

		public static string stringAnySerialCmd
		{
			get {return GetStr("strAnySerialCmd");}
		}

		public static string stringNextIRCmd
		{
			get {return GetStr("strNextIRCmd");}
		}

		public static string stringNextSerialCmd
		{
			get {return GetStr("strNextSerialCmd");}
		}

		public static string stringPreviousIRCmd
		{
			get {return GetStr("strPreviousIRCmd");}
		}

		public static string stringPreviousSerialCmd
		{
			get {return GetStr("strPreviousSerialCmd");}
		}

		/// <summary>
		/// Reading any property may be the very first lookup in the process. In that case the
		/// shared instance is created during this read, while cLock is held.
		/// </summary>
		public static string stringHomePage
		{
			get {return GetStr("strHomePage");}
		}

		public static string stringChooseMirroringForEachPage
		{
			get {return GetStr("strChooseMirroringForEachPage");}
		}

		/// <summary>
		/// A single short word, still fetched through the full ResourceManager path with culture
		/// fallback.
		/// </summary>
		public static string stringResult
		{
			get {return GetStr("strResult");}
		}

		public static string stringChoosingMirroringForPages
		{
			get {return GetStr("strChoosingMirroringForPages");}
		}

		/// <summary>
		/// Instructional text for an editing step. It is returned whole; nothing here trims or
		/// wraps it.
		/// </summary>
		public static string stringHereYouCanModifySelSrcButton
		{
			get {return GetStr("strHereYouCanModifySelSrcButton");}
		}

		public static string stringEnterTextToPlaceOnSelSrcButton
		{
			get {return GetStr("strEnterTextToPlaceOnSelSrcButton");}
		}

		public static string stringHereIsHowTheButAndTextWillLook
		{
			get {return GetStr("strHereIsHowTheButAndTextWillLook");}
		}

		public static string stringRemAnyExistPagesInThisDeviceGroup
		{
			get {return GetStr("strRemAnyExistPagesInThisDeviceGroup");}
		}

		public static string stringOtherOptions
		{
			get {return GetStr("strOtherOptions");}
		}

		public static string stringModifySelSrcButton
		{
			get {return GetStr("strModifySelSrcButton");}
		}

		/// <summary>
		/// The key ends in a short form of a longer phrase. The full and short texts are separate
		/// entries, so each can be worded on its own.
		/// </summary>
		public static string stringSwitchToVideoAndJumpToAbrv
		{
			get {return GetStr("strSwitchToVideoAndJumpToAbrv");}
		}

		public static string stringAvailableOverlays
		{
			get {return GetStr("strAvailableOverlays");}
		}

		public static string stringSelectingTheTypesOfCommandsToAssign
		{
			get {return GetStr("strSelectingTheTypesOfCommandsToAssign");}
		}

		public static string stringSpecialComponentsWizard
		{
			get {return GetStr("strSpecialComponentsWizard");}
		}

		/// <summary>
		/// The merge and replace texts below are siblings with separate keys. Choosing one of them
		/// is not done here.
		/// </summary>
		public static string stringMergingOrReplacingPreviousCommandsOnCurrentPage
		{
			get {return GetStr("strMergingOrReplacingPreviousCommandsOnCurrentPage");}
		}

		public static string stringMergeReplaceCommands
		{
			get {return GetStr("strMergeReplaceCommands");}
		}

		public static string stringMergePreviousCommands
		{
			get {return GetStr("strMergePreviousCommands");}
		}

		public static string stringReplacePreviousCommands
		{
			get {return GetStr("strReplacePreviousCommands");}
		}

		public static string stringSelectingADriverForTheFBObject
		{
			get {return GetStr("strSelectingADriverForTheFBObject");}
		}

		public static string stringSelectingAnAprilZoneToEmulate
		{
			get {return GetStr("strSelectingAnAprilZoneToEmulate");}
		}

		/// <summary>
		/// Reading this getter leaves lastNameCalled on this key, ready for GetEnglishString.
		/// </summary>
		public static string stringAutoBuildOrder
		{
			get {return GetStr("strAutoBuildOrder");}
		}

		public static string stringAprlDeviceTWWizard
		{
			get {return GetStr("strAprlDeviceTWWizard");}
		}

		public static string stringAdemcoDeviceTWWizard
		{
			get {return GetStr("strAdemcoDeviceTWWizard");}
		}

		public static string stringAprlCommPortTWWizard
		{
			get {return GetStr("strAprlCommPortTWWizard");}
		}

		/// <summary>
		/// The setup prompts from here to the sensor entries are independent lookups. Their order
		/// in this file has no effect at run time.
		/// </summary>
		public static string stringSelectingTempScaleType
		{
			get {return GetStr("strSelectingTempScaleType");}
		}

		public static string stringSelectingNumberOfZones
		{
			get {return GetStr("strSelectingNumberOfZones");}
		}

		public static string stringSelectingTheRemoteSensorZone
		{
			get {return GetStr("strSelectingTheRemoteSensorZone");}
		}

		/// <summary>
		/// One-word labels such as this are likely to be reused by callers in several places. Each
		/// read still performs its own locked lookup.
		/// </summary>
		public static string stringDirect
		{
			get {return GetStr("strDirect");}
		}

		public static string stringSelectingSystemType
		{
			get {return GetStr("strSelectingSystemType");}
		}

		public static string stringMain
		{
			get {return GetStr("strMain");}
		}

		public static string stringHeatPump
		{
			get {return GetStr("strHeatPump");}
		}

		public static string stringHCNormal
		{
			get {return GetStr("strHCNormal");}
		}

		public static string stringControlEmulation
		{
			get {return GetStr("strControlEmulation");}
		}

		public static string stringRemote
		{
			get {return GetStr("strRemote");}
		}

		public static string stringNoSensor
		{
			get {return GetStr("strNoSensor");}
		}

		public static string stringMaster
		{
			get {return GetStr("strMaster");}
		}

		/// <summary>
		/// The found and not-found texts come in "but" and "and" forms, each under its own key.
		/// Choosing and joining the right pair happens outside this class.
		/// </summary>
		public static string stringCurrentlyInProject
		{
			get {return GetStr("strCurrentlyInProject");}
		}

		public static string stringbutFoundOnYourComputer
		{
			get {return GetStr("strbutFoundOnYourComputer");}
		}

		public static string stringandNotFoundOnYourComputer
		{
			get {return GetStr("strandNotFoundOnYourComputer");}
		}

		public static string stringbutNotFoundOnYourComputer
		{
			get {return GetStr("strbutNotFoundOnYourComputer");}
		}

		public static string stringandFoundOnYourComputer
		{
			get {return GetStr("strandFoundOnYourComputer");}
		}

		public static string stringNotInProject
		{
			get {return GetStr("strNotInProject");}
		}

		/// <summary>
		/// Texts that warn of deletion are only returned here. No deletion or check happens in this
		/// getter.
		/// </summary>
		public static string stringAllTwoWayCommandsWillBeDeleted
		{
			get {return GetStr("strAllTwoWayCommandsWillBeDeleted");}
		}

		public static string stringDataBaseDevices
		{
			get {return GetStr("strDataBaseDevices");}
		}

		public static string stringDeviceWillBeAddedButNotAsAOneWayDevice
		{
			get {return GetStr("strDeviceWillBeAddedButNotAsAOneWayDevice");}
		}

		public static string stringDeviceWillBeAddedButNotAsATwoWayDevice
		{
			get {return GetStr("strDeviceWillBeAddedButNotAsATwoWayDevice");}
		}

		public static string stringbutFoundInYourDataBase
		{
			get {return GetStr("strbutFoundInYourDataBase");}
		}

		public static string stringandNotFoundInYourDataBase
		{
			get {return GetStr("strandNotFoundInYourDataBase");}
		}

		/// <summary>
		/// The underscore key and the capitalised key read by stringDimmer are different entries,
		/// so their texts may differ in case or wording.
		/// </summary>
		public static string string_dimmer
		{
			get {return GetStr("str_dimmer");}
		}

		public static string stringDimmer
		{
			get {return GetStr("strDimmer");}
		}

		/// <summary>
		/// Underscore-prefixed keys follow the same rule: the exact literal, underscore included,
		/// must be present in the resources.
		/// </summary>
		public static string string_flash
		{
			get {return GetStr("str_flash");}
		}

		public static string stringTimed
		{
			get {return GetStr("strTimed");}
		}

		public static string stringMomentary
		{
			get {return GetStr("strMomentary");}
		}

		public static string stringSwitch
		{
			get {return GetStr("strSwitch");}
		}

		public static string stringModule
		{
			get {return GetStr("strModule");}
		}

		public static string stringStation
		{
			get {return GetStr("strStation");}
		}

		public static string stringLoadLevel
		{
			get {return GetStr("strLoadLevel");}
		}

		public static string stringLoadLevelFade
		{
			get {return GetStr("strLoadLevelFade");}
		}

		/// <summary>
		/// Press, release, press-release and hold are four separate words in the resources. None is
		/// built from another.
		/// </summary>
		public static string stringPress
		{
			get {return GetStr("strPress");}
		}

		public static string stringRelease
		{
			get {return GetStr("strRelease");}
		}

		public static string stringPressRelease
		{
			get {return GetStr("strPressRelease");}
		}

		public static string stringHold
		{
			get {return GetStr("strHold");}
		}

		public static string stringWithA
		{
			get {return GetStr("strWithA");}
		}

		public static string stringMasterList
		{
			get {return GetStr("strMasterList");}
		}

		public static string stringNoFade
		{
			get {return GetStr("strNoFade");}
		}

		public static string stringButtonNumber
		{
			get {return GetStr("strButtonNumber");}
		}

		public static string stringState
		{
			get {return GetStr("strState");}
		}

		public static string stringDelayTime
		{
			get {return GetStr("strDelayTime");}
		}

		/// <summary>
		/// This pair of texts differs only by a prefix in the key. Each is fetched on its own.
		/// </summary>
		public static string stringChronos
		{
			get {return GetStr("strChronos");}
		}

		public static string stringNoChronos
		{
			get {return GetStr("strNoChronos");}
		}

		/// <summary>
		/// The short numbered keys here are fetched as literal names. No number is formatted into
		/// them.
		/// </summary>
		public static string stringS1
		{
			get {return GetStr("strS1");}
		}

		public static string stringS2
		{
			get {return GetStr("strS2");}
		}

		public static string stringIO
		{
			get {return GetStr("strIO");}
		}

		public static string stringFavorites
		{
			get {return GetStr("strFavorites");}
		}

		public static string stringDirectAccess
		{
			get {return GetStr("strDirectAccess");}
		}

		public static string stringRemovingConditionalGroups
		{
			get {return GetStr("strRemovingConditionalGroups");}
		}

		/// <summary>
		/// Progress wording for loading. The getter does not know which file or object is being
		/// loaded.
		/// </summary>
		public static string stringLoading
		{
			get {return GetStr("strLoading");}
		}

		public static string stringGettingListOfDevicesToBeAdded
		{
			get {return GetStr("strGettingListOfDevicesToBeAdded");}
		}

		public static string stringFromFile
		{
			get {return GetStr("strFromFile");}
		}

		public static string stringRemovingNetworkTriggers
		{
			get {return GetStr("strRemovingNetworkTriggers");}
		}

		public static string stringAdding
		{
			get {return GetStr("strAdding");}
		}

		public static string stringDevicesNotFound
		{
			get {return GetStr("strDevicesNotFound");}
		}

		/// <summary>
		/// Command-style labels are returned as stored, including any accelerator marks or ellipses
		/// in the resource text.
		/// </summary>
		public static string stringAddSystemAutomation
		{
			get {return GetStr("strAddSystemAutomation");}
		}

		public static string stringProjectRS232Devices
		{
			get {return GetStr("strProjectRS232Devices");}
		}

		public static string stringRemoveOtherDriversFromCommPort
		{
			get {return GetStr("strRemoveOtherDriversFromCommPort");}
		}

		public static string stringSerialDevicesNotAssigned
		{
			get {return GetStr("strSerialDevicesNotAssigned");}
		}

		/// <summary>
		/// The reason text is separate from the object it names. The caller supplies whatever names
		/// go with it.
		/// </summary>
		public static string stringTwoWayDriverCanNotBeAssigned
		{
			get {return GetStr("strTwoWayDriverCanNotBeAssigned");}
		}

		public static string stringToProject
		{
			get {return GetStr("strToProject");}
		}

		public static string stringRefreshingPageThemes
		{
			get {return GetStr("strRefreshingPageThemes");}
		}

		public static string stringRemovingSysCntCondCommands
		{
			get {return GetStr("strRemovingSysCntCondCommands");}
		}

		public static string stringRemovingAutobuildCommands
		{
			get {return GetStr("strRemovingAutobuildCommands");}
		}

		public static string stringRemovingJumpToLinks
		{
			get {return GetStr("strRemovingJumpToLinks");}
		}

		public static string stringRemovingButtonMirroring
		{
			get {return GetStr("strRemovingButtonMirroring");}
		}

		public static string stringSavingToFile
		{
			get {return GetStr("strSavingToFile");}
		}

		/// <summary>
		/// The numbered keys that follow are separate entries; adding another one needs both a new
		/// property and a new resource entry.
		/// </summary>
		public static string stringSelectingDTNR
		{
			get {return GetStr("strSelectingDTNR");}
		}

		public static string stringDTNR1
		{
			get {return GetStr("strDTNR1");}
		}

		public static string stringDTNR2
		{
			get {return GetStr("strDTNR2");}
		}

		public static string stringOI
		{
			get {return GetStr("strOI");}
		}

		/// <summary>
		/// Prompts like this one fall back to the neutral resources when the user's culture has no
		/// translation.
		/// </summary>
		public static string stringSelectAudioInputsForDevice
		{
			get {return GetStr("strSelectAudioInputsForDevice");}
		}

		public static string stringMergingDevices
		{
			get {return GetStr("strMergingDevices");}
		}

		public static string stringTWCommPortWizard
		{
			get {return GetStr("strTWCommPortWizard");}
		}

		public static string stringTWDeviceWizard
		{
			get {return GetStr("strTWDeviceWizard");}
		}

		/// <summary>
		/// The two "select the output or input" prompts here use different keys, so their wording
		/// can differ even though their names look parallel.
		/// </summary>
		public static string stringSelectTheOutputInputForQuad
		{
			get {return GetStr("strSelectTheOutputInputForQuad");}
		}

		public static string stringSelectTheOutputInputForTGM
		{
			get {return GetStr("strSelectTheOutputInputForTGM");}
		}

		public static string stringSelectDeviceHasVideo
		{
			get {return GetStr("strSelectDeviceHasVideo");}
		}

		public static string stringAddingANewVideoSwitcher
		{
			get {return GetStr("strAddingANewVideoSwitcher");}
		}

		public static string stringAssignDeviceToVideoInputs
		{
			get {return GetStr("strAssignDeviceToVideoInputs");}
		}

		public static string stringButtonTypeInOutDefaultName
		{
			get {return GetStr("strButtonTypeInOutDefaultName");}
		}

		public static string stringAddText
		{
			get {return GetStr("strAddText");}
		}

		public static string stringButtonTypeInOutDefaultDescription
		{
			get {return GetStr("strButtonTypeInOutDefaultDescription");}
		}

		public static string stringNotCompatibleWithCurrentAutomationDevice
		{
			get {return GetStr("strNotCompatibleWithCurrentAutomationDevice");}
		}

		public static string stringNormal
		{
			get {return GetStr("strNormal");}
		}

		/// <summary>
		/// Reads the same key as stringIr near the end of this region, so both return the same
		/// text.
		/// </summary>
		public static string stringIR
		{
			get {return GetStr("strIR");}
		}

		public static string stringPort
		{
			get {return GetStr("strPort");}
		}

		public static string stringSense
		{
			get {return GetStr("strSense");}
		}

		/// <summary>
		/// The capitalised variant has its own key, so its letter case comes from the resources
		/// rather than from converting the text.
		/// </summary>
		public static string stringIRCaps
		{
			get {return GetStr("strIRCaps");}
		}

		public static string stringSerial
		{
			get {return GetStr("strSerial");}
		}

		public static string stringSerialDriver
		{
			get {return GetStr("strSerialDriver");}
		}

		/// <summary>
		/// Same pattern as the earlier capitalised variant: a distinct entry, not an upper-case
		/// copy made here.
		/// </summary>
		public static string stringSerialCaps
		{
			get {return GetStr("strSerialCaps");}
		}

		public static string stringIRCommandA
		{
			get {return GetStr("strIRCommandA");}
		}

		public static string stringIRCommandB
		{
			get {return GetStr("strIRCommandB");}
		}

		/// <summary>
		/// Name and Description entries come in pairs from here on. Each half is its own key, so
		/// one can be present while the other is missing and returns null.
		/// </summary>
		public static string stringMatricesName
		{
			get {return GetStr("strMatricesName");}
		}

		public static string stringMatricesDescription
		{
			get {return GetStr("strMatricesDescription");}
		}

		public static string stringMatrixSwitcherName
		{
			get {return GetStr("strMatrixSwitcherName");}
		}

		public static string stringMatrixSwitcherDescription
		{
			get {return GetStr("strMatrixSwitcherDescription");}
		}

		public static string stringSerialMatrixName
		{
			get {return GetStr("strSerialMatrixName");}
		}

		public static string stringSerialMatrixDescription
		{
			get {return GetStr("strSerialMatrixDescription");}
		}

		public static string stringIRMatrixName
		{
			get {return GetStr("strIRMatrixName");}
		}

		public static string stringIRMatrixDescription
		{
			get {return GetStr("strIRMatrixDescription");}
		}

		public static string stringButtonSerialMatrixName
		{
			get {return GetStr("strButtonSerialMatrixName");}
		}

		public static string stringButtonSerialMatrixDescription
		{
			get {return GetStr("strButtonSerialMatrixDescription");}
		}

		public static string stringButtonIRMatrixName
		{
			get {return GetStr("strButtonIRMatrixName");}
		}

		public static string stringButtonIRMatrixDescription
		{
			get {return GetStr("strButtonIRMatrixDescription");}
		}

		public static string stringMatrixArrayName
		{
			get {return GetStr("strMatrixArrayName");}
		}

		public static string stringMatrixArrayDescription
		{
			get {return GetStr("strMatrixArrayDescription");}
		}

		/// <summary>
		/// This and the short form read by stringGrp are separate entries. The shorter text is not
		/// derived from the longer one.
		/// </summary>
		public static string stringGroupName
		{
			get {return GetStr("strGroupName");}
		}

		public static string stringGrp
		{
			get {return GetStr("strGrp");}
		}

		public static string stringZoneGroup
		{
			get {return GetStr("strZoneGroup");}
		}

		public static string stringGroupDescription
		{
			get {return GetStr("strGroupDescription");}
		}

		/// <summary>
		/// Singular and plural forms, such as the input and inputs entries here, are separate keys.
		/// Nothing in this class chooses between them by count.
		/// </summary>
		public static string stringGenericInputsDescription
		{
			get {return GetStr("strGenericInputsDescription");}
		}

		public static string stringGenericInputsName
		{
			get {return GetStr("strGenericInputsName");}
		}

		public static string stringGenericOutputsDescription
		{
			get {return GetStr("strGenericOutputsDescription");}
		}

		public static string stringGenericOutputsName
		{
			get {return GetStr("strGenericOutputsName");}
		}

		public static string stringGenericInputDescription
		{
			get {return GetStr("strGenericInputDescription");}
		}

		public static string stringLocalSourceInputName
		{
			get {return GetStr("strLocalSourceInputName");}
		}

		public static string stringLocalSourceInputDescription
		{
			get {return GetStr("strLocalSourceInputDescription");}
		}

		public static string stringGenericInputName
		{
			get {return GetStr("strGenericInputName");}
		}

		public static string stringGenericOutputDescription
		{
			get {return GetStr("strGenericOutputDescription");}
		}

		public static string stringGenericOutputName
		{
			get {return GetStr("strGenericOutputName");}
		}

		/// <summary>
		/// The words from stringEven down to stringTwo are each looked up on their own. Their
		/// meanings are whatever the resources give them.
		/// </summary>
		public static string stringEven
		{
			get {return GetStr("strEven");}
		}

		public static string stringOdd
		{
			get {return GetStr("strOdd");}
		}

		public static string stringNone
		{
			get {return GetStr("strNone");}
		}

		public static string stringOne
		{
			get {return GetStr("strOne");}
		}

		/// <summary>
		/// stringOnePtFive and stringOnePointFive read two different keys, so a culture can give
		/// them different texts.
		/// </summary>
		public static string stringOnePtFive
		{
			get {return GetStr("strOnePtFive");}
		}

		public static string stringOnePointFive
		{
			get {return GetStr("strOnePointFive");}
		}

		public static string stringTwo
		{
			get {return GetStr("strTwo");}
		}

		/// <summary>
		/// Returns the text stored under this key, not a null reference, unless the entry is
		/// missing.
		/// </summary>
		public static string stringNull
		{
			get {return GetStr("strNull");}
		}

		/// <summary>
		/// Labels for levels and volumes carry no numbers of their own. Any values shown beside
		/// them come from the caller.
		/// </summary>
		public static string stringMinimumVolume
		{
			get {return GetStr("strMinimumVolume");}
		}

		public static string stringInputLevel
		{
			get {return GetStr("strInputLevel");}
		}

		public static string stringDBVolume
		{
			get {return GetStr("strDBVolume");}
		}

		public static string stringLevel
		{
			get {return GetStr("strLevel");}
		}

		public static string stringLocalSource
		{
			get {return GetStr("strLocalSource");}
		}

		public static string stringLocal
		{
			get {return GetStr("strLocal");}
		}

		public static string stringAudioInputLevels
		{
			get {return GetStr("strAudioInputLevels");}
		}

		public static string stringMiscellaneous
		{
			get {return GetStr("strMiscellaneous");}
		}

		public static string stringMaximumVolume
		{
			get {return GetStr("strMaximumVolume");}
		}

		public static string stringPageVolume
		{
			get {return GetStr("strPageVolume");}
		}

		/// <summary>
		/// Reads the same key as stringWhm further down, so the two always agree.
		/// </summary>
		public static string stringWHM
		{
			get {return GetStr("strWHM");}
		}

		public static string stringLoudness
		{
			get {return GetStr("strLoudness");}
		}

		public static string stringTreble
		{
			get {return GetStr("strTreble");}
		}

		public static string stringBass
		{
			get {return GetStr("strBass");}
		}

		/// <summary>
		/// Abbreviated labels are stored as they are, without expansion. The displayed text is
		/// exactly what the resources hold.
		/// </summary>
		public static string stringDRC
		{
			get {return GetStr("strDRC");}
		}

		public static string stringDND
		{
			get {return GetStr("strDND");}
		}

		/// <summary>
		/// These two words are independent entries, like every word in this list.
		/// </summary>
		public static string stringMark
		{
			get {return GetStr("strMark");}
		}

		public static string stringSpace
		{
			get {return GetStr("strSpace");}
		}

		public static string stringXonXoff
		{
			get {return GetStr("strXonXoff");}
		}

		public static string stringHardware
		{
			get {return GetStr("strHardware");}
		}

		/// <summary>
		/// The assign-command labels in this stretch come in IR and serial forms, each with its own
		/// key.
		/// </summary>
		public static string stringAssignSerialCmds
		{
			get {return GetStr("strAssignSerialCmds");}
		}

		public static string stringAssignIRCmds
		{
			get {return GetStr("strAssignIRCmds");}
		}

		public static string stringAssignIRCmdsButton
		{
			get {return GetStr("strAssignIRCmdsButton");}
		}

		public static string stringAssignSerialCmdsButton
		{
			get {return GetStr("strAssignSerialCmdsButton");}
		}

		/// <summary>
		/// A heading-style text; the items it heads are produced elsewhere.
		/// </summary>
		public static string stringAddRemoveNameMatrices
		{
			get {return GetStr("strAddRemoveNameMatrices");}
		}

		public static string stringAssignTypeNameDesc
		{
			get {return GetStr("strAssignTypeNameDesc");}
		}

		public static string stringVideoMatrices
		{
			get {return GetStr("strVideoMatrices");}
		}

		public static string stringFunction
		{
			get {return GetStr("strFunction");}
		}

		public static string stringVideo
		{
			get {return GetStr("strVideo");}
		}

		public static string stringOther
		{
			get {return GetStr("strOther");}
		}

		/// <summary>
		/// Singular and plural video input and output labels are four separate entries.
		/// </summary>
		public static string stringVideoInput
		{
			get {return GetStr("strVideoInput");}
		}

		public static string stringVideoInputs
		{
			get {return GetStr("strVideoInputs");}
		}

		public static string stringVideoOutput
		{
			get {return GetStr("strVideoOutput");}
		}

		public static string stringVideoOutputs
		{
			get {return GetStr("strVideoOutputs");}
		}

		public static string stringVideoName
		{
			get {return GetStr("strVideoName");}
		}

		public static string stringVideoDescription
		{
			get {return GetStr("strVideoDescription");}
		}

		public static string stringZoneDescription
		{
			get {return GetStr("strZoneDescription");}
		}

		public static string stringMonitor
		{
			get {return GetStr("strMonitor");}
		}

		public static string stringMonitorDescription
		{
			get {return GetStr("strMonitorDescription");}
		}

		public static string stringZoneName
		{
			get {return GetStr("strZoneName");}
		}

		public static string stringAudio
		{
			get {return GetStr("strAudio");}
		}

		/// <summary>
		/// The underscore key here is distinct from the capitalised key behind stringAudio. Both
		/// can exist with different casing or wording.
		/// </summary>
		public static string string_audio
		{
			get {return GetStr("str_audio");}
		}

		/// <summary>
		/// Likewise separate from the key behind stringVideo.
		/// </summary>
		public static string string_video
		{
			get {return GetStr("str_video");}
		}

		public static string stringToTheDataBase
		{
			get {return GetStr("strToTheDataBase");}
		}

		public static string stringAssignedCommands
		{
			get {return GetStr("strAssignedCommands");}
		}

		public static string stringButtonTypes
		{
			get {return GetStr("strButtonTypes");}
		}

		public static string stringAddingButtonTypesAssignIRCmds
		{
			get {return GetStr("strAddingButtonTypesAssignIRCmds");}
		}

		public static string stringAddingButtonTypesAssignSerialCmds
		{
			get {return GetStr("strAddingButtonTypesAssignSerialCmds");}
		}

		public static string stringSelectingPortSettings
		{
			get {return GetStr("strSelectingPortSettings");}
		}

		public static string stringSelectingCommandOrder
		{
			get {return GetStr("strSelectingCommandOrder");}
		}

		/// <summary>
		/// A message about missing commands, returned without the names of those commands. The
		/// caller adds any names.
		/// </summary>
		public static string stringCmdsDoNotExistsInSystemController
		{
			get {return GetStr("strCmdsDoNotExistsInSystemController");}
		}

		public static string stringCommandOrder
		{
			get {return GetStr("strCommandOrder");}
		}

		/// <summary>
		/// These two direction texts are opposite-order phrasings with separate keys. Neither is
		/// computed from the other.
		/// </summary>
		public static string stringInputToOutput
		{
			get {return GetStr("strInputToOutput");}
		}

		public static string stringOutputToInput
		{
			get {return GetStr("strOutputToInput");}
		}

		public static string stringHasGanularCmds
		{
			get {return GetStr("strHasGanularCmds");}
		}

		public static string stringCommands
		{
			get {return GetStr("strCommands");}
		}

		public static string stringAvailableCommands
		{
			get {return GetStr("strAvailableCommands");}
		}

		public static string stringAssignIRCmdsInputs
		{
			get {return GetStr("strAssignIRCmdsInputs");}
		}

		public static string stringAssignIRCmdsOutputs
		{
			get {return GetStr("strAssignIRCmdsOutputs");}
		}

		public static string stringAssignSerialCmdsInputs
		{
			get {return GetStr("strAssignSerialCmdsInputs");}
		}

		public static string stringAssignSerialCmdsOutputs
		{
			get {return GetStr("strAssignSerialCmdsOutputs");}
		}

		/// <summary>
		/// Short key, looked up unchanged. Whatever the resources store under it is returned.
		/// </summary>
		public static string stringZT
		{
			get {return GetStr("strZT");}
		}

		/// <summary>
		/// One-letter key; its text is taken as stored.
		/// </summary>
		public static string stringC
		{
			get {return GetStr("strC");}
		}

		public static string stringCHost
		{
			get {return GetStr("strCHost");}
		}

		public static string stringSelectingNbrOfChassis
		{
			get {return GetStr("strSelectingNbrOfChassis");}
		}

		public static string stringNumberOfZones
		{
			get {return GetStr("strNumberOfZones");}
		}

		public static string stringNumberOfChassis
		{
			get {return GetStr("strNumberOfChassis");}
		}

		/// <summary>
		/// A single connecting word, returned with no added spaces around it.
		/// </summary>
		public static string stringFor
		{
			get {return GetStr("strFor");}
		}

		public static string stringCommandsWillBeDisposed
		{
			get {return GetStr("strCommandsWillBeDisposed");}
		}

		public static string stringWasNotFound
		{
			get {return GetStr("strWasNotFound");}
		}

		public static string stringChassis
		{
			get {return GetStr("strChassis");}
		}

		public static string stringYouMustSelectAnOutputInput
		{
			get {return GetStr("strYouMustSelectAnOutputInput");}
		}

		public static string stringMatrices
		{
			get {return GetStr("strMatrices");}
		}

		public static string stringChassisDescription
		{
			get {return GetStr("strChassisDescription");}
		}

		/// <summary>
		/// The naming entries that follow, for inputs, outputs and their groups, are all separate
		/// keys. The "String" suffixed pair, stringInputNameString and stringOutputNameString,
		/// reads keys of its own.
		/// </summary>
		public static string stringSelectingNumInputsOutputs
		{
			get {return GetStr("strSelectingNumInputsOutputs");}
		}

		public static string stringOutputs
		{
			get {return GetStr("strOutputs");}
		}

		public static string stringOutput
		{
			get {return GetStr("strOutput");}
		}

		public static string stringOutputName
		{
			get {return GetStr("strOutputName");}
		}

		public static string stringInputsName
		{
			get {return GetStr("strInputsName");}
		}

		public static string stringOutputsName
		{
			get {return GetStr("strOutputsName");}
		}

		public static string stringInputs
		{
			get {return GetStr("strInputs");}
		}

		public static string stringInput
		{
			get {return GetStr("strInput");}
		}

		public static string stringInputName
		{
			get {return GetStr("strInputName");}
		}

		public static string stringInputGroup
		{
			get {return GetStr("strInputGroup");}
		}

		public static string stringOutputGroup
		{
			get {return GetStr("strOutputGroup");}
		}

		public static string stringGroups
		{
			get {return GetStr("strGroups");}
		}

		public static string stringInputNameString
		{
			get {return GetStr("strInputNameString");}
		}

		public static string stringOutputNameString
		{
			get {return GetStr("strOutputNameString");}
		}

		public static string stringSelectSwitcherTypeNameDesc
		{
			get {return GetStr("strSelectSwitcherTypeNameDesc");}
		}

		public static string stringSelectingNumberOfMatrices
		{
			get {return GetStr("strSelectingNumberOfMatrices");}
		}

		/// <summary>
		/// The download and upload texts here are two entries with no shared part.
		/// </summary>
		public static string stringDownloadSystemStation
		{
			get {return GetStr("strDownloadSystemStation");}
		}

		public static string stringNumberOfMatrices
		{
			get {return GetStr("strNumberOfMatrices");}
		}

		public static string stringUploadSystemStation
		{
			get {return GetStr("strUploadSystemStation");}
		}

		/// <summary>
		/// Finishing and status words are kept as single entries, so their translations are
		/// independent.
		/// </summary>
		public static string stringDone
		{
			get {return GetStr("strDone");}
		}

		public static string stringTransfer
		{
			get {return GetStr("strTransfer");}
		}

		public static string stringOnThreshold
		{
			get {return GetStr("strOnThreshold");}
		}

		public static string stringOffThreshold
		{
			get {return GetStr("strOffThreshold");}
		}

		public static string stringProgrammed
		{
			get {return GetStr("strProgrammed");}
		}

		public static string stringModel
		{
			get {return GetStr("strModel");}
		}

		public static string stringType
		{
			get {return GetStr("strType");}
		}

		public static string stringSelect
		{
			get {return GetStr("strSelect");}
		}

		public static string stringAddedDevices
		{
			get {return GetStr("strAddedDevices");}
		}

		public static string stringDTNR230
		{
			get {return GetStr("strDTNR230");}
		}

		public static string stringAdded
		{
			get {return GetStr("strAdded");}
		}

		/// <summary>
		/// Long key names still match exactly. A difference of one letter makes the lookup return
		/// null.
		/// </summary>
		public static string stringSwappedSysCtlrCmdWithOneInThisSysCtlrUsingName
		{
			get {return GetStr("strSwappedSysCtlrCmdWithOneInThisSysCtlrUsingName");}
		}

		public static string stringCommandCouldNotBeFoundInCurrentSysCtrlr
		{
			get {return GetStr("strCommandCouldNotBeFoundInCurrentSysCtrlr");}
		}

		public static string stringDTNR
		{
			get {return GetStr("strDTNR");}
		}

		public static string stringSelectingDTNRType
		{
			get {return GetStr("strSelectingDTNRType");}
		}

		public static string stringAssigningFlatDeviceDetailsAndToDataBase
		{
			get {return GetStr("strAssigningFlatDeviceDetailsAndToDataBase");}
		}

		public static string stringAssignedModelTypes
		{
			get {return GetStr("strAssignedModelTypes");}
		}

		public static string stringAvailModelTypes
		{
			get {return GetStr("strAvailModelTypes");}
		}

		/// <summary>
		/// Selection-step captions such as this one are stored as complete phrases.
		/// </summary>
		public static string stringDeviceSelection
		{
			get {return GetStr("strDeviceSelection");}
		}

		public static string stringLocationToAddDevice
		{
			get {return GetStr("strLocationToAddDevice");}
		}

		public static string stringSelectionLocationToAddDevice
		{
			get {return GetStr("strSelectionLocationToAddDevice");}
		}

		public static string stringDevices
		{
			get {return GetStr("strDevices");}
		}

		public static string stringAssigningCommPortSettingsToFlattenDevices
		{
			get {return GetStr("strAssigningCommPortSettingsToFlattenDevices");}
		}

		public static string stringAudioInput
		{
			get {return GetStr("strAudioInput");}
		}

		public static string stringthatwerenotfound
		{
			get {return GetStr("strthatwerenotfound");}
		}

		public static string stringAvailableDevices
		{
			get {return GetStr("strAvailableDevices");}
		}

		public static string stringDeviceFilter
		{
			get {return GetStr("strDeviceFilter");}
		}

		/// <summary>
		/// A single-word label. Reusing it in several places means a change to the resource entry
		/// reaches all of them.
		/// </summary>
		public static string stringBrand
		{
			get {return GetStr("strBrand");}
		}

		public static string stringPortSettings
		{
			get {return GetStr("strPortSettings");}
		}

		public static string stringOneWay
		{
			get {return GetStr("strOneWay");}
		}

		public static string stringSpecialComponents
		{
			get {return GetStr("strSpecialComponents");}
		}

		/// <summary>
		/// Name and description labels for commands are separate entries, as they are for every
		/// other object type here.
		/// </summary>
		public static string stringCommandName
		{
			get {return GetStr("strCommandName");}
		}

		public static string stringCategoryNameGroup
		{
			get {return GetStr("strCategoryNameGroup");}
		}

		public static string stringCategory
		{
			get {return GetStr("strCategory");}
		}

		public static string stringCategoryNameGroupDescription
		{
			get {return GetStr("strCategoryNameGroupDescription");}
		}

		public static string stringHomeProjectName
		{
			get {return GetStr("strHomeProjectName");}
		}

		public static string stringHomeProjectDescription
		{
			get {return GetStr("strHomeProjectDescription");}
		}

		public static string stringCommandDescription
		{
			get {return GetStr("strCommandDescription");}
		}

		public static string stringResources
		{
			get {return GetStr("strResources");}
		}

		public static string stringSpecialCommands
		{
			get {return GetStr("strSpecialCommands");}
		}

		public static string stringSSCommands
		{
			get {return GetStr("strSSCommands");}
		}

		public static string stringSSCommandsDescription
		{
			get {return GetStr("strSSCommandsDescription");}
		}

		public static string stringSpecialCommandsDescription
		{
			get {return GetStr("strSpecialCommandsDescription");}
		}

		/// <summary>
		/// The response and conditional texts from here are individual entries. The paired
		/// Description keys can each be translated on their own.
		/// </summary>
		public static string stringResponse
		{
			get {return GetStr("strResponse");}
		}

		public static string stringConditional
		{
			get {return GetStr("strConditional");}
		}

		public static string stringConditionalDescription
		{
			get {return GetStr("strConditionalDescription");}
		}

		public static string stringConditionals
		{
			get {return GetStr("strConditionals");}
		}

		public static string stringConditionalsDescription
		{
			get {return GetStr("strConditionalsDescription");}
		}

		public static string stringConditionalVIA
		{
			get {return GetStr("strConditionalVIA");}
		}

		public static string stringConditionalVIADescription
		{
			get {return GetStr("strConditionalVIADescription");}
		}

		public static string stringConditionalCollection
		{
			get {return GetStr("strConditionalCollection");}
		}

		public static string stringConditionalCollectionDescription
		{
			get {return GetStr("strConditionalCollectionDescription");}
		}

		public static string stringAdd
		{
			get {return GetStr("strAdd");}
		}

		/// <summary>
		/// stringAND and stringOR keep their own keys. stringSmallAnd and stringAndLowerCase,
		/// further down, are separate entries again, so the connector words do not share text.
		/// </summary>
		public static string stringAND
		{
			get {return GetStr("strAND");}
		}

		public static string stringOR
		{
			get {return GetStr("strOR");}
		}

		/// <summary>
		/// The number-base labels are three independent lookups; none formats or converts anything.
		/// </summary>
		public static string stringASCII
		{
			get {return GetStr("strASCII");}
		}

		public static string stringDec
		{
			get {return GetStr("strDec");}
		}

		public static string stringHex
		{
			get {return GetStr("strHex");}
		}

		public static string stringInsert
		{
			get {return GetStr("strInsert");}
		}

		public static string stringTest
		{
			get {return GetStr("strTest");}
		}

		/// <summary>
		/// Serial setting labels. The setting values themselves come from the BAUD and BIT entries
		/// near the end or from the caller.
		/// </summary>
		public static string stringBaudRate
		{
			get {return GetStr("strBaudRate");}
		}

		public static string stringDataBits
		{
			get {return GetStr("strDataBits");}
		}

		public static string stringStopBits
		{
			get {return GetStr("strStopBits");}
		}

		public static string stringFlowControl
		{
			get {return GetStr("strFlowControl");}
		}

		public static string stringParity
		{
			get {return GetStr("strParity");}
		}

		public static string stringAddRemove
		{
			get {return GetStr("strAddRemove");}
		}

		public static string stringAddsSerialCommands
		{
			get {return GetStr("strAddsSerialCommands");}
		}

		public static string stringRemovesSelectedSerialCommands
		{
			get {return GetStr("strRemovesSelectedSerialCommands");}
		}

		public static string stringRemovesAllSerialCommands
		{
			get {return GetStr("strRemovesAllSerialCommands");}
		}

		public static string stringDescription
		{
			get {return GetStr("strDescription");}
		}

		public static string stringGeneral
		{
			get {return GetStr("strGeneral");}
		}

		public static string stringTwoWay
		{
			get {return GetStr("strTwoWay");}
		}

		/// <summary>
		/// Unlike its neighbours, this property name starts with str and matches its key letter for
		/// letter; lookup works the same way.
		/// </summary>
		public static string strCanNotDisplayOneWayDrivers
		{
			get {return GetStr("strCanNotDisplayOneWayDrivers");}
		}

		public static string stringObjIsTWDevAndDoesNotExistNDB
		{
			get {return GetStr("strObjIsTWDevAndDoesNotExistNDB");}
		}

		public static string stringDriverDoesNotExistForThisTWDevice
		{
			get {return GetStr("strDriverDoesNotExistForThisTWDevice");}
		}

		public static string stringCheckingIfImportIsViable
		{
			get {return GetStr("strCheckingIfImportIsViable");}
		}

		public static string stringMaxFunctPgReachedIfThisImported
		{
			get {return GetStr("strMaxFunctPgReachedIfThisImported");}
		}

		public static string stringThisObjIsNotOfTheCorrectType
		{
			get {return GetStr("strThisObjIsNotOfTheCorrectType");}
		}

		/// <summary>
		/// A message fragment to be placed around a file name. No file name is passed in here.
		/// </summary>
		public static string stringTheFile
		{
			get {return GetStr("strTheFile");}
		}

		public static string stringHasBeenChangedTo
		{
			get {return GetStr("strHasBeenChangedTo");}
		}

		/// <summary>
		/// Same naming form as the other driver-display message above; it reads its own key.
		/// </summary>
		public static string strCanNotDisplayTwoWayDrivers
		{
			get {return GetStr("strCanNotDisplayTwoWayDrivers");}
		}

		public static string stringVerifyingObjForCorrectType
		{
			get {return GetStr("strVerifyingObjForCorrectType");}
		}

		public static string stringBCauseFollowingPathNotExists
		{
			get {return GetStr("strBCauseFollowingPathNotExists");}
		}

		public static string stringAll
		{
			get {return GetStr("strAll");}
		}

		/// <summary>
		/// The application title is translatable, so it can differ per culture like any other
		/// entry.
		/// </summary>
		public static string stringAppTitle
		{
			get {return GetStr("strAppTitle");}
		}

		public static string stringTGMServerMustBeAddedToCommPort
		{
			get {return GetStr("strTGMServerMustBeAddedToCommPort");}
		}

		public static string stringAutobuildNameMustBeCompleted
		{
			get {return GetStr("strAutobuildNameMustBeCompleted");}
		}

		public static string stringAutobuildTypeMustBeAssigned
		{
			get {return GetStr("strAutobuildTypeMustBeAssigned");}
		}

		public static string stringStandAlone
		{
			get {return GetStr("strStandAlone");}
		}

		/// <summary>
		/// This single word is separate from the longer "add new" entries further on.
		/// </summary>
		public static string stringNew
		{
			get {return GetStr("strNew");}
		}

		public static string stringAddedVideoSwitchers
		{
			get {return GetStr("strAddedVideoSwitchers");}
		}

		public static string stringNewVideoSwitchers
		{
			get {return GetStr("strNewVideoSwitchers");}
		}

		public static string stringPreviouslyAddedVideoSwitchers
		{
			get {return GetStr("strPreviouslyAddedVideoSwitchers");}
		}

		public static string stringLoad
		{
			get {return GetStr("strLoad");}
		}

		public static string stringSave
		{
			get {return GetStr("strSave");}
		}

		public static string stringDelete
		{
			get {return GetStr("strDelete");}
		}

		public static string stringisAlreadyAssocTo
		{
			get {return GetStr("strisAlreadyAssocTo");}
		}

		public static string stringYouMustRemove
		{
			get {return GetStr("strYouMustRemove");}
		}

		public static string stringAllCmdsAssToButsWithTheseDevBrandModelWillDelUponFinish
		{
			get {return GetStr("strAllCmdsAssToButsWithTheseDevBrandModelWillDelUponFinish");}
		}

		public static string stringCreateDevWSubsetOfCmds
		{
			get {return GetStr("strCreateDevWSubsetOfCmds");}
		}

		/// <summary>
		/// The is, are, it and they entries are individual words. Agreement between them is up to
		/// whoever combines them.
		/// </summary>
		public static string stringIs
		{
			get {return GetStr("strIs");}
		}

		public static string stringAre
		{
			get {return GetStr("strAre");}
		}

		public static string stringit
		{
			get {return GetStr("strit");}
		}

		public static string stringthey
		{
			get {return GetStr("strthey");}
		}

		public static string stringCmdsWillBeRemoveUponFinishBC
		{
			get {return GetStr("strCmdsWillBeRemoveUponFinishBC");}
		}

		public static string stringNotAssToCommPort
		{
			get {return GetStr("strNotAssToCommPort");}
		}

		public static string stringNotAccocToDevice
		{
			get {return GetStr("strNotAccocToDevice");}
		}

		public static string stringfromAddedDevicesBeforeReassociating
		{
			get {return GetStr("strfromAddedDevicesBeforeReassociating");}
		}

		/// <summary>
		/// Menu words from here on are ordinary lookups, fetched fresh on every read.
		/// </summary>
		public static string stringClose
		{
			get {return GetStr("strClose");}
		}

		public static string stringHelp
		{
			get {return GetStr("strHelp");}
		}

		public static string stringContents
		{
			get {return GetStr("strContents");}
		}

		public static string stringIndex
		{
			get {return GetStr("strIndex");}
		}

		public static string stringSearch
		{
			get {return GetStr("strSearch");}
		}

		public static string stringCheckForUpdates
		{
			get {return GetStr("strCheckForUpdates");}
		}

		public static string stringExit
		{
			get {return GetStr("strExit");}
		}

		public static string stringProjectName
		{
			get {return GetStr("strProjectName");}
		}

		public static string stringAddSystemController
		{
			get {return GetStr("strAddSystemController");}
		}

		public static string stringAddDevice
		{
			get {return GetStr("strAddDevice");}
		}

		public static string stringDeviceMustBeAssignToCommPort
		{
			get {return GetStr("strDeviceMustBeAssignToCommPort");}
		}

		public static string stringAddConditional
		{
			get {return GetStr("strAddConditional");}
		}

		public static string stringAddBrand
		{
			get {return GetStr("strAddBrand");}
		}

		public static string stringAddSubController
		{
			get {return GetStr("strAddSubController");}
		}

		public static string stringAddZone
		{
			get {return GetStr("strAddZone");}
		}

		public static string stringAddSource
		{
			get {return GetStr("strAddSource");}
		}

		public static string stringAddVIAPanel
		{
			get {return GetStr("strAddVIAPanel");}
		}

		public static string stringAddZPad
		{
			get {return GetStr("strAddZPad");}
		}

		public static string stringAddPage
		{
			get {return GetStr("strAddPage");}
		}

		public static string stringAddFunction
		{
			get {return GetStr("strAddFunction");}
		}

		public static string stringAddButton
		{
			get {return GetStr("strAddButton");}
		}

		public static string stringAddCommand
		{
			get {return GetStr("strAddCommand");}
		}

		public static string stringProperties
		{
			get {return GetStr("strProperties");}
		}

		public static string stringName
		{
			get {return GetStr("strName");}
		}

		public static string stringThreshold
		{
			get {return GetStr("strThreshold");}
		}

		public static string stringProgramType
		{
			get {return GetStr("strProgramType");}
		}

		public static string stringCreateNewProject
		{
			get {return GetStr("strCreateNewProject");}
		}

		/// <summary>
		/// The controller labels that follow are one entry each. Their texts need not match the
		/// model names stored elsewhere.
		/// </summary>
		public static string stringControllerS6
		{
			get {return GetStr("strControllerS6");}
		}

		public static string stringControllerS12
		{
			get {return GetStr("strControllerS12");}
		}

		public static string stringControllerZ630
		{
			get {return GetStr("strControllerZ630");}
		}

		public static string stringControllerHD
		{
			get {return GetStr("strControllerHD");}
		}

		public static string stringControllerSC4
		{
			get {return GetStr("strControllerSC4");}
		}

		public static string stringControllerSR1
		{
			get {return GetStr("strControllerSR1");}
		}

		public static string stringControllerSS
		{
			get {return GetStr("strControllerSS");}
		}

		public static string stringControllerZ880
		{
			get {return GetStr("strControllerZ880");}
		}

		/// <summary>
		/// The keypad Name and Description entries come in pairs, each half with its own key.
		/// </summary>
		public static string stringZPadZ100Name
		{
			get {return GetStr("strZPadZ100Name");}
		}

		public static string stringZPadZ100Description
		{
			get {return GetStr("strZPadZ100Description");}
		}

		public static string stringZPadZ150Name
		{
			get {return GetStr("strZPadZ150Name");}
		}

		public static string stringZPadZ150Description
		{
			get {return GetStr("strZPadZ150Description");}
		}

		public static string stringZPadZ200Name
		{
			get {return GetStr("strZPadZ200Name");}
		}

		public static string stringZPadZ200Description
		{
			get {return GetStr("strZPadZ200Description");}
		}

		public static string stringZPadZ250Name
		{
			get {return GetStr("strZPadZ250Name");}
		}

		public static string stringZPadZ250Description
		{
			get {return GetStr("strZPadZ250Description");}
		}

		/// <summary>
		/// The shortest labels still go through the lock and the culture fallback.
		/// </summary>
		public static string stringOK
		{
			get {return GetStr("strOK");}
		}

		public static string stringFirstPairLines
		{
			get {return GetStr("strFirstPairLines");}
		}

		public static string stringSecondPairLines
		{
			get {return GetStr("strSecondPairLines");}
		}

		public static string stringOn
		{
			get {return GetStr("strOn");}
		}

		public static string stringToggle
		{
			get {return GetStr("strToggle");}
		}

		public static string stringFadeDelay
		{
			get {return GetStr("strFadeDelay");}
		}

		public static string stringOnDescription
		{
			get {return GetStr("strOnDescription");}
		}

		/// <summary>
		/// The counter texts here are separate entries. Counts or values that go with them are
		/// supplied elsewhere.
		/// </summary>
		public static string stringSetCounterTo
		{
			get {return GetStr("strSetCounterTo");}
		}

		public static string stringIncrementCounterBy
		{
			get {return GetStr("strIncrementCounterBy");}
		}

		public static string stringDecrementCounterBy
		{
			get {return GetStr("strDecrementCounterBy");}
		}

		public static string stringSetCounterValue
		{
			get {return GetStr("strSetCounterValue");}
		}

		public static string stringBy
		{
			get {return GetStr("strBy");}
		}

		public static string stringToValue
		{
			get {return GetStr("strToValue");}
		}

		public static string stringIncrementCounter
		{
			get {return GetStr("strIncrementCounter");}
		}

		public static string stringSetIncrementDecrement
		{
			get {return GetStr("strSetIncrementDecrement");}
		}

		public static string stringDecrementCounter
		{
			get {return GetStr("strDecrementCounter");}
		}

		/// <summary>
		/// Key with underscores on both sides. It must exist in the resources with exactly these
		/// characters.
		/// </summary>
		public static string string_s_
		{
			get {return GetStr("str_s_");}
		}

		public static string stringSetCounter
		{
			get {return GetStr("strSetCounter");}
		}

		public static string stringTrueDescription
		{
			get {return GetStr("strTrueDescription");}
		}

		public static string stringSendCommands
		{
			get {return GetStr("strSendCommands");}
		}

		public static string stringNoCommandsProgrammed
		{
			get {return GetStr("strNoCommandsProgrammed");}
		}

		public static string stringIfConditionals
		{
			get {return GetStr("strIfConditionals");}
		}

		public static string stringTrue
		{
			get {return GetStr("strTrue");}
		}

		public static string stringFalseDescription
		{
			get {return GetStr("strFalseDescription");}
		}

		public static string stringFalse
		{
			get {return GetStr("strFalse");}
		}

		/// <summary>
		/// The single-letter keys in this stretch are fetched as literal names; what each stands
		/// for is set only by the resources.
		/// </summary>
		public static string stringLast
		{
			get {return GetStr("strLast");}
		}

		public static string stringL
		{
			get {return GetStr("strL");}
		}

		public static string stringBalanced
		{
			get {return GetStr("strBalanced");}
		}

		public static string stringBalance
		{
			get {return GetStr("strBalance");}
		}

		public static string stringR
		{
			get {return GetStr("strR");}
		}

		public static string stringP
		{
			get {return GetStr("strP");}
		}

		/// <summary>
		/// A two-letter key that reads its own entry and is not built from the single-letter ones
		/// around it.
		/// </summary>
		public static string stringAP
		{
			get {return GetStr("strAP");}
		}

		public static string stringDisabled
		{
			get {return GetStr("strDisabled");}
		}

		public static string stringBright
		{
			get {return GetStr("strBright");}
		}

		public static string stringDim
		{
			get {return GetStr("strDim");}
		}

		public static string stringLEDTimeOut
		{
			get {return GetStr("strLEDTimeOut");}
		}

		public static string stringDownFiringLEDState
		{
			get {return GetStr("strDownFiringLEDState");}
		}

		public static string stringOff
		{
			get {return GetStr("strOff");}
		}

		public static string stringOffDescription
		{
			get {return GetStr("strOffDescription");}
		}

		public static string stringCancel
		{
			get {return GetStr("strCancel");}
		}

		public static string stringItemCanNotBeAdded
		{
			get {return GetStr("strItemCanNotBeAdded");}
		}

		/// <summary>
		/// Navigation words for wizards; each is a separate entry, so Back, Next and Finish can be
		/// translated independently.
		/// </summary>
		public static string stringBack
		{
			get {return GetStr("strBack");}
		}

		public static string stringADeviceTypeMustBeChecked
		{
			get {return GetStr("strADeviceTypeMustBeChecked");}
		}

		public static string stringFinish
		{
			get {return GetStr("strFinish");}
		}

		public static string stringNext
		{
			get {return GetStr("strNext");}
		}

		public static string stringProjectFiles
		{
			get {return GetStr("strProjectFiles");}
		}

		public static string stringAllFiles
		{
			get {return GetStr("strAllFiles");}
		}

		/// <summary>
		/// Built from two reads of stringProjectFileExtDefault, so GetStr runs twice and
		/// lastNameCalled ends on that extension key. With an extension of abc this yields
		/// "(*.abc)|*.abc|". The trailing bar lets another description and pattern pair follow:
		/// appending stringAllFileFilter gives "(*.abc)|*.abc|(*.*)|*.*", four bar-separated parts.
		/// </summary>
		public static string stringProjectFileFilter
		{
			get {return "(*." + stringProjectFileExtDefault + ")|*." + stringProjectFileExtDefault + "|";} 
		}

		/// <summary>
		/// A fixed literal, the same in every culture. It does not call GetStr and leaves
		/// lastNameCalled unchanged.
		/// </summary>
		public static string stringAllFileFilter
		{
			get {return "(*.*)|*.*";} 
		}

		public static string stringCurrentProject
		{
			get {return GetStr("strCurrentProject");}
		}

		public static string stringNumberOfProjects
		{
			get {return GetStr("strNumberOfProjects");}
		}

		public static string stringFile
		{
			get {return GetStr("strFile");}
		}

		public static string stringSaveAs
		{
			get {return GetStr("strSaveAs");}
		}

		public static string stringPrint
		{
			get {return GetStr("strPrint");}
		}

		public static string stringSaveProject
		{
			get {return GetStr("strSaveProject");}
		}

		public static string stringSaveProjectAs
		{
			get {return GetStr("strSaveProjectAs");}
		}

		/// <summary>
		/// The extension is a resource entry, so a culture could change it, and
		/// stringProjectFileFilter would change with it.
		/// </summary>
		public static string stringProjectFileExtDefault
		{
			get {return GetStr("strProjectFileExtDefault");}
		}

		/// <summary>
		/// The default path is translatable text too; nothing here checks that it exists or
		/// combines it with another folder.
		/// </summary>
		public static string stringProjectFilePathDefault
		{
			get {return GetStr("strProjectFilePathDefault");}
		}

		/// <summary>
		/// Returns the process's working directory at the moment of the read, not a stored value.
		/// Anything that changes the working directory changes what this returns. It takes no lock
		/// and does not touch lastNameCalled.
		/// </summary>
		public static string ApplicationCurrentDirectory
		{
			get {return Directory.GetCurrentDirectory();}
		}

		/// <summary>
		/// The driver-rule messages that follow are returned one at a time. None of them carries
		/// the name of the port involved.
		/// </summary>
		public static string stringDriverDoesNotAllAssingedWithTwoWayDriver
		{
			get {return GetStr("strDriverDoesNotAllAssingedWithTwoWayDriver");}
		}

		public static string stringDriverDoesNotAllowTwoWayIfOtherDriversAssigned
		{
			get {return GetStr("strDriverDoesNotAllowTwoWayIfOtherDriversAssigned");}
		}

		public static string stringDriverCanNotBeAddedBCOnlyOneTwoWayDriverOnCommPort
		{
			get {return GetStr("strDriverCanNotBeAddedBCOnlyOneTwoWayDriverOnCommPort");}
		}

		public static string stringCommPortSettingsDoNotMatch
		{
			get {return GetStr("strCommPortSettingsDoNotMatch");}
		}

		public static string stringDoYouWantToSaveChangesTo
		{
			get {return GetStr("strDoYouWantToSaveChangesTo");}
		}

		/// <summary>
		/// Both dock-layout messages are separate keys, one for the default case and one for the
		/// custom case.
		/// </summary>
		public static string stringCanNotOpenDefaultDockXML
		{
			get {return GetStr("strCanNotOpenDefaultDockXML");}
		}

		public static string stringCanNotOpenCustomDockXML
		{
			get {return GetStr("strCanNotOpenCustomDockXML");}
		}

		public static string stringClickSetCustomDisplay
		{
			get {return GetStr("strClickSetCustomDisplay");}
		}

		public static string stringCommPortSettingsHaveChanged
		{
			get {return GetStr("strCommPortSettingsHaveChanged");}
		}

		public static string stringTwoWayDriverAssigned
		{
			get {return GetStr("strTwoWayDriverAssigned");}
		}

		public static string stringOneWayDriverAssigned
		{
			get {return GetStr("strOneWayDriverAssigned");}
		}

		/// <summary>
		/// Transfer-related errors come back as text only. No file or network check happens in the
		/// getter.
		/// </summary>
		public static string stringCanNotFindTransfFiles
		{
			get {return GetStr("strCanNotFindTransfFiles");}
		}

		public static string stringEthernetDeviceNotEnabledForTransfer
		{
			get {return GetStr("strEthernetDeviceNotEnabledForTransfer");}
		}

		public static string stringEnableEthernetDevicePriorTransfer
		{
			get {return GetStr("strEnableEthernetDevicePriorTransfer");}
		}

		public static string stringFileError
		{
			get {return GetStr("strFileError");}
		}

		public static string stringFilePath
		{
			get {return GetStr("strFilePath");}
		}

		public static string stringDeleting
		{
			get {return GetStr("strDeleting");}
		}

		public static string stringAutoAddSysController
		{
			get {return GetStr("strAutoAddSysController");}
		}

		public static string stringGenSwitcherDeviceChange
		{
			get {return GetStr("strGenSwitcherDeviceChange");}
		}

		public static string stringNumberMatricesChanged
		{
			get {return GetStr("strNumberMatricesChanged");}
		}

		public static string stringNoSwitchersInDataBase
		{
			get {return GetStr("strNoSwitchersInDataBase");}
		}

		/// <summary>
		/// A prompt about ordering steps, returned as stored. The order it describes is not
		/// enforced here.
		/// </summary>
		public static string stringAddAButtonTypeFirst
		{
			get {return GetStr("strAddAButtonTypeFirst");}
		}

		public static string stringMatrixSwitcherExists
		{
			get {return GetStr("strMatrixSwitcherExists");}
		}

		public static string stringMatrixSwitcherDataObjectNotExists
		{
			get {return GetStr("strMatrixSwitcherDataObjectNotExists");}
		}

		public static string stringOverWriteObject
		{
			get {return GetStr("strOverWriteObject");}
		}

		public static string stringCheckUnCheckSingleDevice
		{
			get {return GetStr("strCheckUnCheckSingleDevice");}
		}

		public static string stringSingleCommands
		{
			get {return GetStr("strSingleCommands");}
		}

		public static string stringGroupIsBlank
		{
			get {return GetStr("strGroupIsBlank");}
		}

		public static string stringAssignDriverToCommPortFirst
		{
			get {return GetStr("strAssignDriverToCommPortFirst");}
		}

		public static string stringDriverAssignment
		{
			get {return GetStr("strDriverAssignment");}
		}

		public static string stringCanNotAdd
		{
			get {return GetStr("strCanNotAdd");}
		}

		public static string stringTo
		{
			get {return GetStr("strTo");}
		}

		/// <summary>
		/// Field labels like this one are single words or short phrases, looked up separately.
		/// </summary>
		public static string stringZoneNumber
		{
			get {return GetStr("strZoneNumber");}
		}

		public static string stringScene
		{
			get {return GetStr("strScene");}
		}

		public static string stringPercent
		{
			get {return GetStr("strPercent");}
		}

		public static string stringAssignment
		{
			get {return GetStr("strAssignment");}
		}

		public static string stringPermanentlyDelete
		{
			get {return GetStr("strPermanentlyDelete");}
		}

		public static string stringContactTechSupport
		{
			get {return GetStr("strContactTechSupport");}
		}

		public static string stringConnectionIDName
		{
			get {return GetStr("strConnectionIDName");}
		}

		public static string stringOpen
		{
			get {return GetStr("strOpen");}
		}

		public static string stringAddItem
		{
			get {return GetStr("strAddItem");}
		}

		public static string stringEditItem
		{
			get {return GetStr("strEditItem");}
		}

		public static string stringAvailableDrivers
		{
			get {return GetStr("strAvailableDrivers");}
		}

		public static string stringDriverWizard
		{
			get {return GetStr("strDriverWizard");}
		}

		public static string stringDriver
		{
			get {return GetStr("strDriver");}
		}

		public static string stringAddDriver
		{
			get {return GetStr("strAddDriver");}
		}

		/// <summary>
		/// Edit-menu words are independent entries and read the resources on every call.
		/// </summary>
		public static string stringCopy
		{
			get {return GetStr("strCopy");}
		}

		public static string stringPaste
		{
			get {return GetStr("strPaste");}
		}

		public static string stringEdit
		{
			get {return GetStr("strEdit");}
		}

		public static string stringStartPage
		{
			get {return GetStr("strStartPage");}
		}

		public static string stringAppSettings
		{
			get {return GetStr("strAppSettings");}
		}

		public static string stringWhatWouldYouLikeToDo
		{
			get {return GetStr("strWhatWouldYouLikeToDo");}
		}

		public static string stringProjectExplorer
		{
			get {return GetStr("strProjectExplorer");}
		}

		public static string stringCommandExplorer
		{
			get {return GetStr("strCommandExplorer");}
		}

		public static string stringView
		{
			get {return GetStr("strView");}
		}

		public static string stringSystemControllers
		{
			get {return GetStr("strSystemControllers");}
		}

		/// <summary>
		/// Reads the same key as stringSystem_Controller near the top, so both properties always
		/// return the same text.
		/// </summary>
		public static string stringSystemController
		{
			get {return GetStr("strSystemController");}
		}

		public static string stringBuildOrder
		{
			get {return GetStr("strBuildOrder");}
		}

		/// <summary>
		/// The one-letter keys U and F are fetched as named. Their meaning lives in the resources
		/// alone.
		/// </summary>
		public static string stringU
		{
			get {return GetStr("strU");}
		}

		public static string stringF
		{
			get {return GetStr("strF");}
		}

		public static string stringExIR
		{
			get {return GetStr("strExIR");}
		}

		public static string stringSysSta
		{
			get {return GetStr("strSysSta");}
		}

		public static string stringSystemControllerDescription
		{
			get {return GetStr("strSystemControllerDescription");}
		}

		/// <summary>
		/// Reads the same key as stringVideo_Controller near the top; the two cannot differ.
		/// </summary>
		public static string stringVideoController
		{
			get {return GetStr("strVideoController");}
		}

		public static string stringUserControllers
		{
			get {return GetStr("strUserControllers");}
		}

		/// <summary>
		/// The three component labels and the composite label are four separate entries.
		/// </summary>
		public static string stringComponentPb
		{
			get {return GetStr("strComponentPb");}
		}

		public static string stringComponentPr
		{
			get {return GetStr("strComponentPr");}
		}

		public static string stringComponentY
		{
			get {return GetStr("strComponentY");}
		}

		public static string stringComposite
		{
			get {return GetStr("strComposite");}
		}

		public static string stringIRController
		{
			get {return GetStr("strIRController");}
		}

		public static string stringVNETCommands
		{
			get {return GetStr("strVNETCommands");}
		}

		public static string stringVNETControllerDescription
		{
			get {return GetStr("strVNETControllerDescription");}
		}

		public static string stringIRControllerDescription
		{
			get {return GetStr("strIRControllerDescription");}
		}

		public static string stringSerialController
		{
			get {return GetStr("strSerialController");}
		}

		public static string stringSerialControllerDescription
		{
			get {return GetStr("strSerialControllerDescription");}
		}

		/// <summary>
		/// The plural command labels are separate from the singular stringSerialCommand below and
		/// from the earlier IR and serial labels.
		/// </summary>
		public static string stringIRCommands
		{
			get {return GetStr("strIRCommands");}
		}

		public static string stringSerialCommands
		{
			get {return GetStr("strSerialCommands");}
		}

		public static string stringSerialCommand
		{
			get {return GetStr("strSerialCommand");}
		}

		public static string stringRefresh
		{
			get {return GetStr("strRefresh");}
		}

		public static string stringIPAddress
		{
			get {return GetStr("strIPAddress");}
		}

		public static string stringServerName
		{
			get {return GetStr("strServerName");}
		}

		public static string stringSystemName
		{
			get {return GetStr("strSystemName");}
		}

		public static string stringSystemDescription
		{
			get {return GetStr("strSystemDescription");}
		}

		/// <summary>
		/// Name and Description pairs again, each half with its own entry.
		/// </summary>
		public static string stringDevicesName
		{
			get {return GetStr("strDevicesName");}
		}

		public static string stringDevicesDescription
		{
			get {return GetStr("strDevicesDescription");}
		}

		public static string stringThisMergeSourceIsFor
		{
			get {return GetStr("strThisMergeSourceIsFor");}
		}

		public static string stringDeviceName
		{
			get {return GetStr("strDeviceName");}
		}

		public static string stringSelected
		{
			get {return GetStr("strSelected");}
		}

		public static string stringComponent
		{
			get {return GetStr("strComponent");}
		}

		public static string stringPanelMonitor
		{
			get {return GetStr("strPanelMonitor");}
		}

		public static string stringDeviceDescription
		{
			get {return GetStr("strDeviceDescription");}
		}

		public static string stringMemory
		{
			get {return GetStr("strMemory");}
		}

		public static string stringMemoryDescription
		{
			get {return GetStr("strMemoryDescription");}
		}

		public static string stringSingleDeviceName
		{
			get {return GetStr("strSingleDeviceName");}
		}

		public static string stringSingleDeviceDescription
		{
			get {return GetStr("strSingleDeviceDescription");}
		}

		public static string stringDeviceTypeName
		{
			get {return GetStr("strDeviceTypeName");}
		}

		public static string stringDeviceTypeDescription
		{
			get {return GetStr("strDeviceTypeDescription");}
		}

		public static string stringButtonName
		{
			get { return GetStr("strButtonName"); }
		}

		public static string stringButtonDescription
		{
			get { return GetStr("strButtonDescription"); }
		}

		/// <summary>
		/// The button-event Name and Description entries that follow are individual keys. Some of
		/// them are spaced with braces in this file, but all resolve the same way.
		/// </summary>
		public static string stringButtonPressName
		{
			get {return GetStr("strButtonPressName");}
		}

		public static string stringRF82
		{
			get {return GetStr("strRF82");}
		}

		public static string stringButtonDoubleTap
		{
			get {return GetStr("strButtonDoubleTap");}
		}

		public static string stringButtonPressDescription
		{
			get { return GetStr("strButtonPressDescription"); }
		}

		public static string stringButtonOlePressHoldDescription
		{
			get { return GetStr("strButtonOlePressHoldDescription"); }
		}

		public static string stringButtonOlePressDescription
		{
			get { return GetStr("strButtonOlePressDescription"); }
		}

		public static string stringButtonHoldName
		{
			get { return GetStr("strButtonHoldName"); }
		}

		public static string stringButtonHoldDescription
		{
			get { return GetStr("strButtonHoldDescription"); }
		}

		public static string stringButtonReleaseName
		{
			get { return GetStr("strButtonReleaseName"); }
		}

		public static string stringButtonReleaseDescription
		{
			get { return GetStr("strButtonReleaseDescription"); }
		}

		public static string stringGenericMatricesName
		{
			get {return GetStr("strGenericMatricesName");}
		}

		public static string stringGenericMatricesDescription
		{
			get {return GetStr("strGenericMatricesDescription");}
		}

		public static string stringNetworkControllers
		{
			get {return GetStr("strNetworkControllers");}
		}

		/// <summary>
		/// Even punctuation such as a question mark is a resource entry, so a culture can supply
		/// its own form.
		/// </summary>
		public static string stringQuestionMark
		{
			get {return GetStr("strQuestionMark");}
		}

		public static string stringFindParentDevice
		{
			get {return GetStr("strFindParentDevice");}
		}

		public static string stringRename
		{
			get {return GetStr("strRename");}
		}

		public static string stringCut
		{
			get {return GetStr("strCut");}
		}

		public static string stringProject
		{
			get {return GetStr("strProject");}
		}

		/// <summary>
		/// Reads the same key as stringSystemStation further down, so both return identical text.
		/// </summary>
		public static string stringSS
		{
			get {return GetStr("strSS");}
		}

		public static string stringLocalSystemStation
		{
			get {return GetStr("strLocalSystemStation");}
		}

		public static string stringTurnOnSettings
		{
			get {return GetStr("strTurnOnSettings");}
		}

		public static string stringLockedOutSources
		{
			get {return GetStr("strLockedOutSources");}
		}

		public static string stringIRRouting
		{
			get {return GetStr("strIRRouting");}
		}

		public static string stringNetworkSettings
		{
			get {return GetStr("strNetworkSettings");}
		}

		public static string stringLeds
		{
			get {return GetStr("strLeds");}
		}

		/// <summary>
		/// A short form stored as its own entry, separate from the full zone label below.
		/// </summary>
		public static string stringZn
		{
			get {return GetStr("strZn");}
		}

		public static string stringZone
		{
			get {return GetStr("strZone");}
		}

		public static string stringZones
		{
			get {return GetStr("strZones");}
		}

		public static string stringSources
		{
			get {return GetStr("strSources");}
		}

		public static string stringSource
		{
			get {return GetStr("strSource");}
		}

		public static string stringSourceDescription
		{
			get {return GetStr("strSourceDescription");}
		}

		public static string stringSourceIcon
		{
			get {return GetStr("strSourceIcon");}
		}

		/// <summary>
		/// The add-existing and add-new entries, with their Object variants, are four independent
		/// texts.
		/// </summary>
		public static string stringAddExisting
		{
			get {return GetStr("strAddExisting");}
		}

		public static string stringAddNew
		{
			get {return GetStr("strAddNew");}
		}

		public static string stringAddNewObject
		{
			get {return GetStr("strAddNewObject");}
		}

		public static string stringAddExistingObject
		{
			get {return GetStr("strAddExistingObject");}
		}

		public static string stringSaveAll
		{
			get {return GetStr("strSaveAll");}
		}

		public static string stringProjectMngr
		{
			get {return GetStr("strProjectMngr");}
		}

		public static string stringWindow
		{
			get {return GetStr("strWindow");}
		}

		public static string stringOpenProject
		{
			get {return GetStr("strOpenProject");}
		}

		public static string stringSaveAllProjects
		{
			get {return GetStr("strSaveAllProjects");}
		}

		public static string stringDisplayProjectExplorer
		{
			get {return GetStr("strDisplayProjectExplorer");}
		}

		public static string stringSetDefaultDisplay
		{
			get {return GetStr("strSetDefaultDisplay");}
		}

		public static string stringShowDefaultDisplay
		{
			get {return GetStr("strShowDefaultDisplay");}
		}

		public static string stringSetCustomDisplay
		{
			get {return GetStr("strSetCustomDisplay");}
		}

		public static string stringShowCustomDisplay
		{
			get {return GetStr("strShowCustomDisplay");}
		}

		public static string stringToolBoxExplorer
		{
			get {return GetStr("strToolBoxExplorer");}
		}

		public static string stringAliasExplorer
		{
			get {return GetStr("strAliasExplorer");}
		}

		/// <summary>
		/// The parity keys from the next property on spell "with" in lower case while the property
		/// names use "With". Since matching is case-sensitive, only the literals decide what is
		/// found.
		/// </summary>
		public static string stringNoParity
		{
			get {return GetStr("strNoParity");}
		}

		public static string stringParityOddWithZero
		{
			get {return GetStr("strParityOddwithZero");}
		}

		public static string stringParityOddWithOne
		{
			get {return GetStr("strParityOddwithOne");}
		}

		public static string stringParityEvenWithZero
		{
			get {return GetStr("strParityEvenwithZero");}
		}

		public static string stringParityEvenWithOne
		{
			get {return GetStr("strParityEvenwithOne");}
		}

		/// <summary>
		/// A heading text; which resources it heads is decided elsewhere.
		/// </summary>
		public static string stringNetworkResources
		{
			get {return GetStr("strNetworkResources");}
		}

		public static string stringButtons
		{
			get {return GetStr("strButtons");}
		}

		public static string stringTools
		{
			get {return GetStr("strTools");}
		}

		public static string stringConversionTool
		{
			get {return GetStr("strConversionTool");}
		}

		public static string stringOptions
		{
			get {return GetStr("strOptions");}
		}

		public static string stringConversionProgress
		{
			get {return GetStr("strConversionProgress");}
		}

		/// <summary>
		/// The conversion-tool texts that follow are separate entries and do not drive the
		/// conversion.
		/// </summary>
		public static string stringSelectFolder
		{
			get {return GetStr("strSelectFolder");}
		}

		public static string stringConvert
		{
			get {return GetStr("strConvert");}
		}

		public static string stringStop
		{
			get {return GetStr("strStop");}
		}

		public static string stringResume
		{
			get {return GetStr("strResume");}
		}

		/// <summary>
		/// The default data path is translatable, unlike the file names just below, which are fixed
		/// literals.
		/// </summary>
		public static string stringDataFilePathDefault
		{
			get {return GetStr("strDataFilePathDefault");}
		}

		/// <summary>
		/// From here to the IR command file name, the values are fixed literals: they are the same
		/// in every culture, never touch the resources and leave lastNameCalled as it was. A
		/// GetEnglishString call made straight after one of these repeats an earlier key instead.
		/// </summary>
		public static string stringDBBrandFileName
		{
			get {return "brands.xml";}
		}

		public static string stringDBCommandFileName
		{
			get {return "serialcommands.xml";}
		}

		public static string stringDBComsettingsFileName
		{
			get {return "comportsettings.xml";}
		}

		/// <summary>
		/// Column name literals, all lower case and culture-independent. Changing one changes what
		/// name is used wherever it is read.
		/// </summary>
		public static string stringDBColumnID
		{
			get {return "id";}
		}

		public static string stringDBColumnName
		{
			get {return "name";}
		}

		public static string stringDBColumnContent
		{
			get {return "content";}
		}

		public static string stringDBColumnBrand
		{
			get {return "brand";}
		}

		public static string stringDBColumnComset
		{
			get {return "comset";}
		}

		/// <summary>
		/// More fixed file names, all lower case and returned without any path.
		/// </summary>
		public static string stringDBModelFileName
		{
			get {return "models.xml";}
		}

		public static string stringDBIRBrandFileName
		{
			get {return "irbrands.xml";}
		}

		public static string stringDBIRModelFileName
		{
			get {return "irmodels.xml";}
		}

		public static string stringDBIRTimeFileName
		{
			get {return "irtime.xml";}
		}

		public static string stringDBIRFreqFileName
		{
			get {return "irfreq.xml";}
		}

		public static string stringDBIRCommandFileName
		{
			get {return "ircommand.xml";}
		}

		/// <summary>
		/// Back to resource lookups: from this entry onward, values go through GetStr again and
		/// update lastNameCalled.
		/// </summary>
		public static string stringFrequency
		{
			get {return GetStr("strFrequency");}
		}

		public static string stringFrequencyName
		{
			get {return GetStr("strFrequencyName");}
		}

		public static string stringPreset
		{
			get {return GetStr("strPreset");}
		}

		public static string stringFM
		{
			get {return GetStr("strFM");}
		}

		public static string stringProgrammablePresets
		{
			get {return GetStr("strProgrammablePresets");}
		}

		public static string stringRefreshList
		{
			get {return GetStr("strRefreshList");}
		}

		public static string stringDeviceType
		{
			get {return GetStr("strDeviceType");}
		}

		public static string stringSelectedDevice
		{
			get {return GetStr("strSelectedDevice");}
		}

		/// <summary>
		/// The transfer and status words that follow are looked up individually. None of them
		/// reflects an actual transfer state.
		/// </summary>
		public static string stringStart
		{
			get {return GetStr("strStart");}
		}

		public static string stringIdentifiedAs
		{
			get {return GetStr("strIdentifiedAs");}
		}

		public static string stringCouldNotWriteDataTo
		{
			get {return GetStr("strCouldNotWriteDataTo");}
		}

		public static string stringOrder
		{
			get {return GetStr("strOrder");}
		}

		public static string stringNo
		{
			get {return GetStr("strNo");}
		}

		public static string stringYes
		{
			get {return GetStr("strYes");}
		}

		public static string stringDoesTheDeviceHaveVideo
		{
			get {return GetStr("strDoesTheDeviceHaveVideo");}
		}

		public static string stringUnknown
		{
			get {return GetStr("strUnknown");}
		}

		public static string stringDownload
		{
			get {return GetStr("strDownload");}
		}

		public static string stringUpload
		{
			get {return GetStr("strUpload");}
		}

		public static string stringStatus
		{
			get {return GetStr("strStatus");}
		}

		public static string stringObjectType
		{
			get {return GetStr("strObjectType");}
		}

		public static string stringConnectionType
		{
			get {return GetStr("strConnectionType");} 
		}

		public static string stringConnectionID
		{
			get {return GetStr("strConnectionID");}
		}

		public static string stringTransferFrom
		{
			get {return GetStr("strTransferFrom");}
		}

		public static string stringTransferTo
		{
			get {return GetStr("strTransferTo");}
		}

		public static string stringCanceled
		{
			get {return GetStr("strCanceled");}
		}

		public static string stringTransferComplete
		{
			get {return GetStr("strTransferComplete");}
		}

		public static string stringComplete
		{
			get {return GetStr("strComplete");}
		}

		public static string stringCopying
		{
			get {return GetStr("strCopying");}
		}

		public static string stringTransferFailed
		{
			get {return GetStr("strTransferFailed");}
		}

		public static string stringTransfering
		{
			get {return GetStr("strTransfering");}
		}

		public static string stringCanceling
		{
			get {return GetStr("strCanceling");}
		}

		public static string stringTransferCanceled
		{
			get {return GetStr("strTransferCanceled");}
		}

		public static string stringCancelingTransfer
		{
			get {return GetStr("strCancelingTransfer");}
		}

		public static string stringTransferFilesNotFound
		{
			get {return GetStr("strTransferFilesNotFound");}
		}

		/// <summary>
		/// The time unit words here use separate keys, even where the property names differ only by
		/// case, such as stringseconds and stringSeconds.
		/// </summary>
		public static string stringTime
		{
			get {return GetStr("strTime");}
		}

		public static string stringHrs
		{
			get {return GetStr("strHrs");}
		}

		public static string stringHour
		{
			get {return GetStr("strHour");}
		}

		public static string stringMins
		{
			get {return GetStr("strMins");}
		}

		public static string stringSecs
		{
			get {return GetStr("strSecs");}
		}

		public static string stringseconds
		{
			get {return GetStr("strseconds");}
		}

		/// <summary>
		/// This key starts with an underscore after the prefix, unlike stringseconds just above.
		/// The two entries are separate and may differ.
		/// </summary>
		public static string stringSeconds
		{
			get {return GetStr("str_Seconds");}
		}

		public static string stringsecond
		{
			get {return GetStr("strsecond");}
		}

		public static string stringMinute
		{
			get {return GetStr("strMinute");}
		}

		public static string stringMinutes
		{
			get {return GetStr("strMinutes");}
		}

		/// <summary>
		/// The lighting command texts that follow are individual entries. No level or value is
		/// inserted into them.
		/// </summary>
		public static string stringSetSwitchLevel
		{
			get {return GetStr("strSetSwitchLevel");}
		}

		public static string stringProcessor
		{
			get {return GetStr("strProcessor");}
		}

		public static string stringKeypad
		{
			get {return GetStr("strKeypad");}
		}

		public static string stringLower
		{
			get {return GetStr("strLower");}
		}

		public static string stringRaise
		{
			get {return GetStr("strRaise");}
		}

		public static string stringFlashMode
		{
			get {return GetStr("strFlashMode");}
		}

		public static string stringSolidMode
		{
			get {return GetStr("strSolidMode");}
		}

		public static string stringStopRaiseLower
		{
			get {return GetStr("strStopRaiseLower");}
		}

		public static string stringSetGrafixEye
		{
			get {return GetStr("strSetGrafixEye");}
		}

		public static string stringSetDimLevel
		{
			get {return GetStr("strSetDimLevel");}
		}

		public static string stringSECMode
		{
			get {return GetStr("strSECMode");}
		}

		public static string stringRaiseLowerStopRL
		{
			get {return GetStr("strRaiseLowerStopRL");}
		}

		/// <summary>
		/// Shares its key with a property a few entries below that reads the same key, so both
		/// always return identical text.
		/// </summary>
		public static string stringWirelessVIAPanel
		{
			get {return GetStr("strVIAWireless");}
		}

		public static string stringZ600Comm2
		{
			get { return GetStr("strZ600Comm2"); }
		}

		public static string stringZ600Description
		{
			get {return GetStr("strZ600Description");}
		}

		public static string stringZ630
		{
			get {return GetStr("strZ630");}
		}

		public static string stringZ630Description
		{
			get {return GetStr("strZ630Description");}
		}

		public static string stringZ880
		{
			get {return GetStr("strZ880");}
		}

		public static string stringVIAPanel
		{
			get {return GetStr("strVIAPanel");}
		}

		public static string stringVIAWireless
		{
			get {return GetStr("strVIAWireless");}
		}

		public static string stringDeleteCurrent
		{
			get {return GetStr("strDeleteCurrent");}
		}

		public static string stringUpdatingTimeLeft
		{
			get {return GetStr("strUpdatingTimeLeft");}
		}

		/// <summary>
		/// Collection, single-item and description entries for ports are all separate keys.
		/// </summary>
		public static string stringCommPortsCollection
		{
			get {return GetStr("strCommPortsCollection");}
		}

		public static string stringBrivelorRS232
		{
			get {return GetStr("strBrivelorRS232");}
		}

		public static string stringCommPorts
		{
			get {return GetStr("strCommPorts");}
		}

		public static string stringCommPortsDescription
		{
			get { return GetStr("strCommPortsDescription"); }
		}

		public static string stringCommPort
		{
			get { return GetStr("strCommPort"); }
		}

		public static string stringCommPortDescription
		{
			get { return GetStr("strCommPortDescription"); }
		}

		public static string stringBrivelorDriverDescription
		{
			get { return GetStr("strBrivelorDriverDescription"); }
		}

		public static string stringBrivelorDriverName
		{
			get { return GetStr("strBrivelorDriverName"); }
		}

		public static string stringCommPortSettingsName
		{
			get { return GetStr("strCommPortSettingsName"); }
		}

		public static string stringCommPortSettingsDescription
		{
			get { return GetStr("strCommPortSettingsDescription"); }
		}

		public static string stringIRPorts
		{
			get { return GetStr("strIRPorts"); }
		}

		public static string stringIRAllPort
		{
			get { return GetStr("strIRAllPort"); }
		}

		public static string stringIRPort
		{
			get { return GetStr("strIRPort"); }
		}

		/// <summary>
		/// The relay and port description entries from here are independent lookups, each with its
		/// own fallback.
		/// </summary>
		public static string stringRelays
		{
			get {return GetStr("strRelays");}
		}

		public static string stringRelaysDescription
		{
			get {return GetStr("strRelaysDescription");}
		}

		public static string stringIRPortsDescription
		{
			get {return GetStr("strIRPortsDescription");}
		}

		public static string stringIRPortDescription
		{
			get {return GetStr("strIRPortDescription");}
		}

		public static string stringAllIRPortDescription
		{
			get {return GetStr("strAllIRPortDescription");}
		}

		public static string stringAllIRPort
		{
			get {return GetStr("strAllIRPort");}
		}

		public static string stringRelayDescription
		{
			get {return GetStr("strRelayDescription");}
		}

		/// <summary>
		/// Model Name and Description pairs follow, each half reading its own key.
		/// </summary>
		public static string stringS12
		{
			get {return GetStr("strS12");}
		}

		public static string stringS12Description
		{
			get {return GetStr("strS12Description");}
		}

		public static string stringS8
		{
			get {return GetStr("strS8");}
		}

		public static string stringS8Description
		{
			get {return GetStr("strS8Description");}
		}

		public static string stringS6
		{
			get {return GetStr("strS6");}
		}

		public static string stringS6Description
		{
			get {return GetStr("strS6Description");}
		}

		public static string stringSC4
		{
			get {return GetStr("strSC4");}
		}

		public static string stringSC4Description
		{
			get {return GetStr("strSC4Description");}
		}

		public static string stringRelay
		{
			get {return GetStr("strRelay");}
		}

		/// <summary>
		/// Flag and counter labels with their descriptions come in separate singular, plural and
		/// description keys.
		/// </summary>
		public static string stringFlag
		{
			get {return GetStr("strFlag");}
		}

		public static string stringFlagDescription
		{
			get {return GetStr("strFlagDescription");}
		}

		public static string stringFlags
		{
			get {return GetStr("strFlags");}
		}

		public static string stringFlagsDescription
		{
			get {return GetStr("strFlagsDescription");}
		}

		public static string stringCounter
		{
			get {return GetStr("strCounter");}
		}

		public static string stringCounterDescription
		{
			get {return GetStr("strCounterDescription");}
		}

		public static string stringZoneAVDetect
		{
			get {return GetStr("strZoneAVDetect");}
		}

		public static string stringZoneAVDetectDescription
		{
			get {return GetStr("strZoneAVDetectDescription");}
		}

		public static string stringZoneDNDDetect
		{
			get {return GetStr("strZoneDNDDetect");}
		}

		public static string stringZoneDNDDetectDescription
		{
			get {return GetStr("strZoneDNDDetectDescription");}
		}

		public static string stringDisplayOptionDescription
		{
			get {return GetStr("strDisplayOptionDescription");}
		}

		public static string stringDisplayOption
		{
			get {return GetStr("strDisplayOption");}
		}

		public static string stringCounters
		{
			get { return GetStr("strCounters"); }
		}

		public static string stringCountersDescription
		{
			get {return GetStr("strCountersDescription");}
		}

		public static string stringMemoryIRRoutingDescription
		{
			get {return GetStr("strMemoryIRRoutingDescription");}
		}

		/// <summary>
		/// Its key is the same short key read by stringSS, so the two always return the same text.
		/// </summary>
		public static string stringSystemStation
		{
			get {return GetStr("strSS");}
		}

		public static string stringSR1
		{
			get {return GetStr("strSR1");}
		}

		public static string stringSR1Description
		{
			get {return GetStr("strSR1Description");}
		}

		/// <summary>
		/// The sense-port and trigger entries that follow are split into Name and Description keys.
		/// Some names also appear without the Name suffix, for example stringSensePort beside
		/// stringSensePortName, and those read different entries.
		/// </summary>
		public static string stringSensePortName
		{
			get {return GetStr("strSensePortName");}
		}

		public static string stringSensePort
		{
			get {return GetStr("strSensePort");}
		}

		public static string stringSensePorts
		{
			get {return GetStr("strSensePorts");}
		}

		public static string stringSensePortDescription
		{
			get {return GetStr("strSensePortDescription");}
		}

		public static string stringSensePortsName
		{
			get {return GetStr("strSensePortsName");}
		}

		public static string stringSensePortsDescription
		{
			get {return GetStr("strSensePortsDescription");}
		}

		public static string stringZoneTriggerName
		{
			get {return GetStr("strZoneTriggerName");}
		}

		public static string stringZoneTriggerDescription
		{
			get {return GetStr("strZoneTriggerDescription");}
		}

		public static string stringUnitTriggerName
		{
			get {return GetStr("strUnitTriggerName");}
		}

		public static string stringUnitTriggerDescription
		{
			get {return GetStr("strUnitTriggerDescription");}
		}

		public static string stringTriggerName
		{
			get {return GetStr("strTriggerName");}
		}

		public static string stringTriggerDescription
		{
			get {return GetStr("strTriggerDescription");}
		}

		public static string stringPageDoorBellTrigger
		{
			get {return GetStr("strPageDoorBellTrigger");}
		}

		public static string stringPageDoorBellTriggerDescription
		{
			get {return GetStr("strPageDoorBellTriggerDescription");}
		}

		public static string stringTriggersName
		{
			get {return GetStr("strTriggersName");}
		}

		public static string stringTriggersDescription
		{
			get {return GetStr("strTriggersDescription");}
		}

		public static string stringZoneTriggersName
		{
			get {return GetStr("strZoneTriggersName");}
		}

		public static string stringZoneTriggersDescription
		{
			get {return GetStr("strZoneTriggersDescription");}
		}

		/// <summary>
		/// Group labels for special page kinds; each is a plain lookup.
		/// </summary>
		public static string stringLightsGroup
		{
			get {return GetStr("strLightsGroup");}
		}

		public static string stringCameraGroup
		{
			get {return GetStr("strCameraGroup");}
		}

		public static string stringOffGroup
		{
			get {return GetStr("strOffGroup");}
		}

		public static string stringOverlayGroup
		{
			get {return GetStr("strOverlayGroup");}
		}

		/// <summary>
		/// Unlike the fixed file-name literals above, these data-file names are resource entries
		/// and may vary by culture.
		/// </summary>
		public static string stringSerialCommandsDBFile
		{
			get {return GetStr("strSerialCommandsDBFile");}
		}

		public static string stringIRCommandsDBFile
		{
			get {return GetStr("strIRCommandsDBFile");}
		}

		public static string stringSSTransferDataFile
		{
			get {return GetStr("strSSTransferDataFile");}
		}

		public static string stringToolbars
		{
			get {return GetStr("strToolbars");}
		}

		public static string stringWindows
		{
			get {return GetStr("strWindows");}
		}

		public static string stringDisplays
		{
			get {return GetStr("strDisplays");}
		}

		public static string stringStandard
		{
			get {return GetStr("strStandard");}
		}

		public static string stringDeviceIsNotEnabled
		{
			get {return GetStr("strDeviceIsNotEnabled");}
		}

		public static string stringProgrammer
		{
			get {return GetStr("strProgrammer");}
		}

		/// <summary>
		/// Column-style labels for timing information; the times themselves are not produced here.
		/// </summary>
		public static string stringAction
		{
			get {return GetStr("strAction");}
		}

		public static string stringStartTime
		{
			get {return GetStr("strStartTime");}
		}

		public static string stringFinishTime
		{
			get {return GetStr("strFinishTime");}
		}

		public static string stringElapseTime
		{
			get {return GetStr("strElapseTime");}
		}

		public static string stringAddress
		{
			get {return GetStr("strAddress");}
		}

		public static string stringPhone
		{
			get {return GetStr("strPhone");}
		}

		public static string stringEmail
		{
			get {return GetStr("strEmail");}
		}

		public static string stringNotes
		{
			get {return GetStr("strNotes");}
		}

		public static string stringProjectNotes
		{
			get {return GetStr("strProjectNotes");}
		}

		public static string stringContactInformation
		{
			get {return GetStr("strContactInformation");}
		}

		/// <summary>
		/// Undo and redo texts are plain labels. No edit history is touched.
		/// </summary>
		public static string stringUndo
		{
			get { return GetStr("strUndo"); }
		}

		public static string stringRedo
		{
			get { return GetStr("strRedo"); }
		}

		public static string stringSelectAll
		{
			get { return GetStr("strSelectAll"); }
		}

		public static string stringDeSelectAll
		{
			get { return GetStr("strDeSelectAll"); }
		}

		/// <summary>
		/// The key is the plural form while the property name is singular; the literal is what is
		/// matched.
		/// </summary>
		public static string stringGuide
		{
			get { return GetStr("strGuides"); }
		}

		public static string stringLock
		{
			get { return GetStr("strLock"); }
		}

		public static string stringShow
		{
			get { return GetStr("strShow"); }
		}

		public static string stringSnap
		{
			get { return GetStr("strSnap"); }
		}

		public static string stringSystem
		{
			get { return GetStr("strSystem"); }
		}

		public static string stringSystemDevicesName
		{
			get { return GetStr("strSystemDevicesName"); }
		}

		public static string stringSystemDevicesDescription
		{
			get { return GetStr("strSystemDevicesDescription"); }
		}

		public static string stringLocalDevicesName
		{
			get { return GetStr("strLocalDevicesName"); }
		}

		/// <summary>
		/// The external-command entries that follow come in Name and Description pairs, stored as
		/// separate keys.
		/// </summary>
		public static string stringExternalIRCommandDescription
		{
			get { return GetStr("strExternalIRCommandDescription"); }
		}

		public static string stringExternalIRCommand
		{
			get { return GetStr("strExternalIRCommand"); }
		}

		public static string stringExternalIRInput
		{
			get { return GetStr("strExternalIRInput"); }
		}

		public static string stringExternalIRInputDescription
		{
			get { return GetStr("strExternalIRInputDescription"); }
		}

		public static string stringLocalDevicesDescription
		{
			get { return GetStr("strLocalDevicesDescription"); }
		}

		public static string stringLinksName
		{
			get { return GetStr("strLinksName"); }
		}

		public static string stringLinksDescription
		{
			get { return GetStr("strLinksDescription"); }
		}

		public static string stringSystemDevice
		{
			get { return GetStr("strSystemDevice"); }
		}

		public static string stringLink
		{
			get { return GetStr("strLink"); }
		}

		public static string stringControl
		{
			get { return GetStr("strControl"); }
		}

		public static string stringAddControl
		{
			get { return GetStr("strAddControl"); }
		}

		/// <summary>
		/// Command labels for building and clearing, returned as text only.
		/// </summary>
		public static string stringAutobuild
		{
			get { return GetStr("strAutobuild"); }
		}

		public static string stringClearAutobuild
		{
			get { return GetStr("strClearAutobuild"); }
		}

		/// <summary>
		/// The row and column check labels are four separate entries.
		/// </summary>
		public static string stringUnCheckRow
		{
			get { return GetStr("strUnCheckRow"); }
		}

		public static string stringCheckRow
		{
			get {return GetStr("strCheckRow");}
		}

		public static string stringUnCheckColumn
		{
			get {return GetStr("strUnCheckColumn");}
		}

		public static string stringCheckColumn
		{
			get {return GetStr("strCheckColumn");}
		}

		public static string stringShowTwoWayWindow
		{
			get {return GetStr("strShowTwoWayWindow");}
		}

		public static string stringControlType
		{
			get {return GetStr("strControlType");}
		}

		public static string stringControlName
		{
			get {return GetStr("strControlName");}
		}

		public static string stringControlDescription
		{
			get {return GetStr("strControlDescription");}
		}

		/// <summary>
		/// Panel type names and their descriptions follow, one key each. Underscores and digits in
		/// the keys must match the resource names exactly.
		/// </summary>
		public static string stringOle
		{
			get {return GetStr("strOle");}
		}

		public static string stringOle2Name
		{
			get {return GetStr("strOle2Name");}
		}

		public static string stringNotDetected
		{
			get {return GetStr("strNotDetected");}
		}

		public static string stringDetected
		{
			get {return GetStr("strDetected");}
		}

		public static string stringOle2Description
		{
			get {return GetStr("strOle2Description");}
		}

		public static string stringVIA
		{
			get {return GetStr("strVIA");}
		}

		public static string stringVIA_40Name
		{
			get {return GetStr("strVIA_40Name");}
		}

		public static string stringVIA_40Description
		{
			get {return GetStr("strVIA_40Description");}
		}

		public static string stringVIA_40ExtendedMemory
		{
			get {return GetStr("strVIA_40ExtendedMemory");}
		}

		public static string stringVIA_40ExtendedMemoryDescription
		{
			get {return GetStr("strVIA_40ExtendedMemoryDescription");}
		}

		public static string stringVIA_64Name
		{
			get {return GetStr("strVIA_64Name");}
		}

		public static string stringVIA_64Description
		{
			get {return GetStr("strVIA_64Description");}
		}

		public static string stringVIA_70Name
		{
			get {return GetStr("strVIA_70Name");}
		}

		public static string stringVIA_70Description
		{
			get {return GetStr("strVIA_70Description");}
		}

		public static string stringVIA2
		{
			get {return GetStr("strVIA2");}
		}

		public static string stringVIA2_84Name
		{
			get {return GetStr("strVIA2_84Name");}
		}

		public static string stringVIA2_84Description
		{
			get {return GetStr("strVIA2_84Description");}
		}

		public static string stringVIA_100Name
		{
			get {return GetStr("strVIA_100Name");}
		}

		public static string stringVIA_100Description
		{
			get {return GetStr("strVIA_100Description");}
		}

		/// <summary>
		/// The key capitalises one letter differently from the property name. Only the literal must
		/// match the resource entry.
		/// </summary>
		public static string stringZpad
		{
			get {return GetStr("strZPad");}
		}

		/// <summary>
		/// Same capitalisation rule as the previous entry, applied to this Name key and the
		/// Description key after it.
		/// </summary>
		public static string stringZpadZ100_150Name
		{
			get {return GetStr("strZPadZ100_150Name");}
		}

		public static string stringZpadZ100_150Description
		{
			get {return GetStr("strZPadZ100_150Description");}
		}

		public static string stringMacAddress
		{
			get {return GetStr("strMacAddress");}
		}

		public static string stringVersion
		{
			get {return GetStr("strVersion");}
		}

		public static string stringSetUp
		{
			get {return GetStr("strSetUp");}
		}

		public static string stringAbout
		{
			get {return GetStr("strAbout");}
		}

		public static string stringIPAddressStatic
		{
			get {return GetStr("strIPAddressStatic");}
		}

		public static string stringSubnetMask
		{
			get {return GetStr("strSubnetMask");}
		}

		/// <summary>
		/// The numbered variants of this message, and the blank one, are separate entries, so each
		/// variant can be worded on its own.
		/// </summary>
		public static string stringMatrixSwitcherExists1
		{
			get {return GetStr("strMatrixSwitcherExists1");}
		}

		public static string stringMatrixSwitcherExists2
		{
			get {return GetStr("strMatrixSwitcherExists2");}
		}

		public static string stringMatrixSwitcherBlank
		{
			get {return GetStr("strMatrixSwitcherBlank");}
		}

		public static string stringShowAll
		{
			get {return GetStr("strShowAll");}
		}

		public static string stringShowAssignable
		{
			get {return GetStr("strShowAssignable");}
		}

		public static string stringDefaultDescription
		{
			get {return GetStr("strDefaultDescription");}
		}

		public static string stringDefaultName
		{
			get {return GetStr("strDefaultName");}
		}

		/// <summary>
		/// The key keeps the same spelling as the property name after the prefix; both must stay in
		/// step with the resource entry.
		/// </summary>
		public static string stringIRCodesRemainging
		{
			get {return GetStr("strIRCodesRemainging");}
		}

		public static string stringNewAlias
		{
			get {return GetStr("strNewAlias");}
		}

		public static string stringCommandCollection
		{
			get {return GetStr("strCommandCollection");}
		}

		/// <summary>
		/// The autobuild labels that follow are individual entries, each with its own fallback.
		/// </summary>
		public static string stringAutobuildName
		{
			get {return GetStr("strAutobuildName");}
		}

		public static string stringAssignedAutobuildTypes
		{
			get {return GetStr("strAssignedAutobuildTypes");}
		}

		public static string stringAvailableAutobuildTypes
		{
			get {return GetStr("strAvailableAutobuildTypes");}
		}

		public static string stringAutobuildTypes
		{
			get {return GetStr("strAutobuildTypes");}
		}

		public static string stringAutobuildSetUp
		{
			get {return GetStr("strAutobuildSetUp");}
		}

		public static string stringAutofillNow
		{
			get {return GetStr("strAutofillNow");}
		}

		public static string stringThisControlDoesNotAcceptIRCommands
		{
			get {return GetStr("strThisControlDoesNotAcceptIRCommands");}
		}

		public static string stringThisControlDoesNotSupportThisDevice
		{
			get {return GetStr("strThisControlDoesNotSupportThisDevice");}
		}

		public static string stringThisControlDoesNotAcceptSerialCommands
		{
			get {return GetStr("strThisControlDoesNotAcceptSerialCommands");}
		}

		public static string stringToAddDeviceAsTwoWayFirstAssgnToComPort
		{
			get {return GetStr("strToAddDeviceAsTwoWayFirstAssgnToComPort");}
		}

		public static string stringThisControlHasTheMaxNumberOfEthernetControlDevicesAlreadyAssgn
		{
			get {return GetStr("strThisControlHasTheMaxNumberOfEthernetControlDevicesAlreadyAssgn");}
		}

		public static string stringSupportEthernetDevicesAre
		{
			get {return GetStr("strSupportEthernetDevicesAre");}
		}

		/// <summary>
		/// Lower-case keys with underscores; the case-sensitive lookup needs exactly these
		/// characters.
		/// </summary>
		public static string stringtw_dj_s1
		{
			get {return GetStr("strtw_dj_s1");}
		}

		public static string stringtw_dj_s2
		{
			get {return GetStr("strtw_dj_s2");}
		}

		public static string stringtw_tgm_100
		{
			get {return GetStr("strtw_tgm_100");}
		}

		public static string stringItCanBeAddedButWithIRControlOnly
		{
			get {return GetStr("strItCanBeAddedButWithIRControlOnly");}
		}

		public static string stringIRToSerial
		{
			get {return GetStr("strIRToSerial");}
		}

		public static string stringSerialToIR
		{
			get {return GetStr("strSerialToIR");}
		}

		/// <summary>
		/// One-letter key, fetched as named.
		/// </summary>
		public static string stringZ
		{
			get {return GetStr("strZ");}
		}

		public static string stringAssignedButtonTypes
		{
			get {return GetStr("strAssignedButtonTypes");}
		}

		public static string stringUp
		{
			get {return GetStr("strUp");}
		}

		public static string stringDown
		{
			get {return GetStr("strDown");}
		}

		public static string stringAvailableButtonTypes
		{
			get {return GetStr("strAvailableButtonTypes");}
		}

		/// <summary>
		/// Another one-letter key; its text is whatever the resources store.
		/// </summary>
		public static string stringS
		{
			get {return GetStr("strS");}
		}

		public static string stringListOfAssemblies
		{
			get {return GetStr("strListOfAssemblies");}
		}

		public static string stringSelectingASwitcher
		{
			get {return GetStr("strSelectingASwitcher");}
		}

		public static string stringSwitcher
		{
			get {return GetStr("strSwitcher");}
		}

		public static string stringSwitchers
		{
			get {return GetStr("strSwitchers");}
		}

		public static string stringAutomation
		{
			get {return GetStr("strAutomation");}
		}

		public static string stringCommControllers
		{
			get {return GetStr("strCommControllers");}
		}

		public static string stringGenericSwitcher
		{
			get {return GetStr("strGenericSwitcher");}
		}

		public static string stringManufacture
		{
			get {return GetStr("strManufacture");}
		}

		public static string stringFormat
		{
			get {return GetStr("strFormat");}
		}

		/// <summary>
		/// Layout and alignment labels from here on are menu texts only; no layout is computed
		/// here.
		/// </summary>
		public static string stringAlign
		{
			get {return GetStr("strAlign");}
		}

		public static string stringLefts
		{
			get {return GetStr("strLefts");}
		}

		public static string stringRights
		{
			get {return GetStr("strRights");}
		}

		public static string stringTops
		{
			get {return GetStr("strTops");}
		}

		public static string stringBottoms
		{
			get {return GetStr("strBottoms");}
		}

		public static string stringMiddles
		{
			get {return GetStr("strMiddles");}
		}

		public static string stringCenters
		{
			get {return GetStr("strCenters");}
		}

		public static string stringToGrid
		{
			get {return GetStr("strToGrid");}
		}

		public static string stringShowGrid
		{
			get {return GetStr("strShowGrid");}
		}

		public static string stringSnapToGrid
		{
			get {return GetStr("strSnapToGrid");}
		}

		public static string stringCenter
		{
			get {return GetStr("strCenter");}
		}

		public static string stringHorizontally
		{
			get {return GetStr("strHorizontally");}
		}

		public static string stringVertically
		{
			get {return GetStr("strVertically");}
		}

		public static string stringControlWidth
		{
			get {return GetStr("strControlWidth");}
		}

		public static string stringControlHeight
		{
			get {return GetStr("strControlHeight");}
		}

		public static string stringGrid
		{
			get {return GetStr("strGrid");}
		}

		public static string stringZOrder
		{
			get {return GetStr("strZOrder");}
		}

		public static string stringBringToFront
		{
			get {return GetStr("strBringToFront");}
		}

		public static string stringSendToBack
		{
			get {return GetStr("strSendToBack");}
		}

		public static string stringTemplateDesigner
		{
			get {return GetStr("strTemplateDesigner");}
		}

		public static string stringMakeHorzSpaceEqual
		{
			get {return GetStr("strMakeHorzSpaceEqual");}
		}

		public static string stringMakeVertSpaceEqual
		{
			get {return GetStr("strMakeVertSpaceEqual");}
		}

		/// <summary>
		/// The camera and video mode texts come in plain and Description pairs, each with its own
		/// key.
		/// </summary>
		public static string stringSwitchToCameraMode
		{
			get {return GetStr("strSwitchToCameraMode");}
		}

		public static string stringSwitchToCameraModeDescription
		{
			get {return GetStr("strSwitchToCameraModeDescription");}
		}

		public static string stringExitFromVideo
		{
			get {return GetStr("strExitFromVideo");}
		}

		public static string stringExitFromVideoDescription
		{
			get {return GetStr("strExitFromVideoDescription");}
		}

		public static string stringSwitchToVideo
		{
			get {return GetStr("strSwitchToVideo");}
		}

		public static string stringSwitchToVideoDescription
		{
			get {return GetStr("strSwitchToVideoDescription");}
		}

		public static string stringDelay
		{
			get {return GetStr("strDelay");}
		}

		public static string stringDelayDescription
		{
			get {return GetStr("strDelayDescription");}
		}

		public static string stringPoint
		{
			get {return GetStr("strPoint");}
		}

		public static string stringReloadExternalDrivers
		{
			get {return GetStr("strReloadExternalDrivers");}
		}

		public static string stringDatabaseUpdate
		{
			get {return GetStr("strDatabaseUpdate");}
		}

		public static string stringTemplate
		{
			get {return GetStr("strTemplate");}
		}

		public static string stringTemplateFiles
		{
			get {return GetStr("strTemplateFiles");}
		}

		public static string stringTemplateItems
		{
			get {return GetStr("strTemplateItems");}
		}

		public static string stringDisplay
		{
			get {return GetStr("strDisplay");}
		}

		public static string stringTheme
		{
			get {return GetStr("strTheme");}
		}

		public static string stringGraphicButtons
		{
			get {return GetStr("strGraphicButtons");}
		}

		public static string stringTemplateExplorer
		{
			get {return GetStr("strTemplateExplorer");}
		}

		public static string stringBackground
		{
			get {return GetStr("strBackground");}
		}

		public static string stringPageDB
		{
			get {return GetStr("strPageDB");}
		}

		public static string stringPageDBDescription
		{
			get {return GetStr("strPageDBDescription");}
		}

		/// <summary>
		/// Brace spacing varies in this file, but every getter behaves the same way.
		/// </summary>
		public static string stringPage
		{
			get { return GetStr("strPage"); }
		}

		public static string stringRelaysCollection
		{
			get {return GetStr("strRelaysCollection");}
		}

		public static string stringIRPortsCollection
		{
			get {return GetStr("strIRPortsCollection");}
		}

		public static string stringLearner
		{
			get {return GetStr("strLearner");}
		}

		public static string stringHome
		{
			get {return GetStr("strHome");}
		}

		/// <summary>
		/// The mirror texts that follow are independent entries for labels and options. None of
		/// them holds any mirroring state.
		/// </summary>
		public static string stringMirror
		{
			get {return GetStr("strMirror");}
		}

		public static string stringRemoveCommand
		{
			get {return GetStr("strRemoveCommand");}
		}

		public static string stringMirrorOnPages
		{
			get {return GetStr("strMirrorOnPages");}
		}

		public static string stringMirrorType
		{
			get {return GetStr("strMirrorType");}
		}

		public static string stringOneTimeOnly
		{
			get {return GetStr("strOneTimeOnly");}
		}

		public static string stringProgrammingOnly
		{
			get {return GetStr("strProgrammingOnly");}
		}

		public static string stringMirrorAll
		{
			get {return GetStr("strMirrorAll");}
		}

		public static string stringAllExceptProgramming
		{
			get {return GetStr("strAllExceptProgramming");}
		}

		public static string stringMirrorOneTimeOnly
		{
			get {return GetStr("strMirrorOneTimeOnly");}
		}

		public static string stringMirrorContinuously
		{
			get {return GetStr("strMirrorContinuously");}
		}

		/// <summary>
		/// The key drops the word Add; the property reads the entry named by the literal.
		/// </summary>
		public static string stringAliasAddNew
		{
			get {return GetStr("strAliasNew");}
		}

		public static string stringAliasCollection
		{
			get {return GetStr("strAliasCollection");}
		}

		public static string stringAliasCollectionDescription
		{
			get {return GetStr("strAliasCollectionDescription");}
		}

		public static string stringAliasDelete
		{
			get {return GetStr("strAliasDelete");}
		}

		/// <summary>
		/// The key drops the word Make; only the literal matters for the lookup.
		/// </summary>
		public static string stringAliasMakeGlobal
		{
			get {return GetStr("strAliasGlobal");}
		}

		public static string stringAddAutobuild
		{
			get {return GetStr("strAddAutobuild");}
		}

		public static string stringAliasRename
		{
			get {return GetStr("strAliasRename");}
		}

		public static string stringFindMirrorParent
		{
			get {return GetStr("strFindMirrorParent");}
		}

		public static string stringShape
		{
			get {return GetStr("strShape");}
		}

		public static string stringText
		{
			get {return GetStr("strText");}
		}

		public static string stringPageGroup
		{
			get {return GetStr("strPageGroup");}
		}

		public static string stringUpdatingDatabase
		{
			get {return GetStr("strUpdatingDatabase");}
		}

		public static string stringDeviceExplorer
		{
			get {return GetStr("strDeviceExplorer");}
		}

		public static string stringExport
		{
			get {return GetStr("strExport");}
		}

		/// <summary>
		/// A message with no object name included; the caller provides any name that goes with it.
		/// </summary>
		public static string stringCanNotBeExportedBCNoCmds
		{
			get {return GetStr("strCanNotBeExportedBCNoCmds");}
		}

		public static string stringExporting
		{
			get {return GetStr("strExporting");}
		}

		public static string stringExports
		{
			get {return GetStr("strExports");}
		}

		public static string stringShift
		{
			get {return GetStr("strShift");}
		}

		public static string stringIRSerialManager
		{
			get {return GetStr("strIRSerialManager");}
		}

		public static string stringV883
		{
			get { return GetStr("strV883"); }
		}

		public static string stringV883Description
		{
			get { return GetStr("strV883Description"); }
		}

		public static string stringFunctionButton
		{
			get { return GetStr("strFunctionButton"); }
		}

		public static string stringVideoModeExitButton
		{
			get { return GetStr("strVideoModeExitButton"); }
		}

		/// <summary>
		/// The button labels that follow are one entry each and are fetched fresh on every read.
		/// </summary>
		public static string stringSelASrcButToAssToTheDevice
		{
			get { return GetStr("strSelASrcButToAssToTheDevice"); }
		}

		public static string stringSourceButton
		{
			get { return GetStr("strSourceButton"); }
		}

		public static string stringCameraButton
		{
			get { return GetStr("strCameraButton"); }
		}

		public static string stringCameraScanCommandButton
		{
			get { return GetStr("strCameraScanCommandButton"); }
		}

		public static string stringTVButton
		{
			get { return GetStr("strTVButton"); }
		}

		public static string stringLightButton
		{
			get { return GetStr("strLightButton"); }
		}

		public static string stringOffButton
		{
			get { return GetStr("strOffButton"); }
		}

		public static string stringChannelDownButton
		{
			get { return GetStr("strChannelDownButton"); }
		}

		public static string stringChannelUpButton
		{
			get { return GetStr("strChannelUpButton"); }
		}

		public static string stringMuteButton
		{
			get { return GetStr("strMuteButton"); }
		}

		public static string stringVolumeDownButton
		{
			get { return GetStr("strVolumeDownButton"); }
		}

		public static string stringVolumeUpButton
		{
			get { return GetStr("strVolumeUpButton"); }
		}

		public static string stringLeftButton
		{
			get { return GetStr("strLeftButton"); }
		}

		public static string stringRightButton
		{
			get { return GetStr("strRightButton"); }
		}

		public static string stringRootObject
		{
			get { return GetStr("strRootObject"); }
		}

		public static string stringSelectingATemplate
		{
			get { return GetStr("strSelectingATemplate"); }
		}

		/// <summary>
		/// The duration labels from one second to eight hours are text only. No time values are
		/// defined or converted here.
		/// </summary>
		public static string stringOneSecond
		{
			get { return GetStr("strOneSecond"); }
		}

		public static string stringFiveSeconds
		{
			get { return GetStr("strFiveSeconds"); }
		}

		public static string stringTenSeconds
		{
			get { return GetStr("strTenSeconds"); }
		}

		public static string stringThirtySeconds
		{
			get { return GetStr("strThirtySeconds"); }
		}

		public static string stringOneMinute
		{
			get { return GetStr("strOneMinute"); }
		}

		public static string stringFiveMinutes
		{
			get { return GetStr("strFiveMinutes"); }
		}

		public static string stringTenMinutes
		{
			get { return GetStr("strTenMinutes"); }
		}

		public static string stringFifteenMinutes
		{
			get { return GetStr("strFifteenMinutes"); }
		}

		public static string stringThirtyMinutes
		{
			get { return GetStr("strThirtyMinutes"); }
		}

		public static string stringOneHour
		{
			get { return GetStr("strOneHour"); }
		}

		public static string stringTwoHours
		{
			get { return GetStr("strTwoHours"); }
		}

		public static string stringFourHours
		{
			get { return GetStr("strFourHours"); }
		}

		public static string stringEightHours
		{
			get { return GetStr("strEightHours"); }
		}

		/// <summary>
		/// Page and camera labels, singular and plural, read separate keys.
		/// </summary>
		public static string stringSpecialPages
		{
			get { return GetStr("strSpecialPages"); }
		}

		public static string stringLights
		{
			get { return GetStr("strLights"); }
		}

		public static string stringCamera
		{
			get { return GetStr("strCamera"); }
		}

		public static string stringCameras
		{
			get { return GetStr("strCameras"); }
		}

		public static string stringCameraDescription
		{
			get { return GetStr("strCameraDescription"); }
		}

		public static string stringFeedback
		{
			get { return GetStr("strFeedback"); }
		}

		public static string stringSensePortIRRouting
		{
			get {return GetStr("strSensePortIRRouting");}
		}

		/// <summary>
		/// Reads the same key as stringIR, so both properties return the same text.
		/// </summary>
		public static string stringIr
		{
			get {return GetStr("strIR");}
		}

		public static string stringBrivelor
		{
			get {return GetStr("strBrivelor");}
		}

		/// <summary>
		/// The system, mute and tone entries that follow come in plain and Dnd-suffixed forms. Each
		/// form is its own key.
		/// </summary>
		public static string stringSystemOff
		{
			get {return GetStr("strSystemOff");}
		}

		public static string stringSystemOffDnd
		{
			get {return GetStr("strSystemOffDnd");}
		}

		public static string stringSystemOn
		{
			get {return GetStr("strSystemOn");}
		}

		public static string stringSystemOnDnd
		{
			get {return GetStr("strSystemOnDnd");}
		}

		public static string stringMute
		{
			get {return GetStr("strMute");}
		}

		public static string stringMuteToggle
		{
			get {return GetStr("strMuteToggle");}
		}

		public static string stringMuteDnd
		{
			get {return GetStr("strMuteDnd");}
		}

		public static string stringNoAudio
		{
			get {return GetStr("strNoAudio");}
		}

		public static string stringNoAudioDnd
		{
			get {return GetStr("strNoAudioDnd");}
		}

		public static string stringFourNotes
		{
			get {return GetStr("strFourNotes");}
		}

		public static string stringFourNotesDnd
		{
			get {return GetStr("strFourNotesDnd");}
		}

		public static string stringTwoNotes
		{
			get {return GetStr("strTwoNotes");}
		}

		public static string stringTwoNotesDnd
		{
			get {return GetStr("strTwoNotesDnd");}
		}

		public static string stringBlank
		{
			get {return GetStr("strBlank");}
		}

		/// <summary>
		/// Keys with underscores and lower-case parts, such as this one, must match the resource
		/// names exactly.
		/// </summary>
		public static string stringVolume_bars
		{
			get {return GetStr("strVolume_bars");}
		}

		public static string stringVolume
		{
			get {return GetStr("strVolume");}
		}

		public static string stringBass_bar
		{
			get {return GetStr("strBass_bar");}
		}

		public static string stringTreble_bar
		{
			get {return GetStr("strTreble_bar");}
		}

		public static string stringEnh_off
		{
			get {return GetStr("strEnh_off");}
		}

		public static string stringEnh_on
		{
			get {return GetStr("strEnh_on");}
		}

		public static string stringLoud_off
		{
			get {return GetStr("strLoud_off");}
		}

		public static string stringLoud_on
		{
			get {return GetStr("strLoud_on");}
		}

		public static string stringEq_flat
		{
			get {return GetStr("strEq_flat");}
		}

		/// <summary>
		/// Same key as stringWHM, so the two always agree. The on and off forms below read their
		/// own keys.
		/// </summary>
		public static string stringWhm
		{
			get {return GetStr("strWHM");}
		}

		public static string stringWhm_on
		{
			get {return GetStr("strWhm_on");}
		}

		public static string stringWhm_off
		{
			get {return GetStr("strWhm_off");}
		}

		public static string stringExportedRemoteFiles
		{
			get {return GetStr("strExportedRemoteFiles");}
		} 

		public static string stringJump
		{
			get {return GetStr("strJump");}
		}

		public static string stringThemes
		{
			get { return GetStr("strThemes"); }
		}

		public static string stringIcon
		{
			get {return GetStr("strIcon");}
		}

		public static string stringIcons
		{
			get {return GetStr("strIcons");}
		}

		public static string stringButtonType
		{
			get { return GetStr("strButtonType"); }
		}

		public static string stringOverlay
		{
			get { return GetStr("strOverlay"); }
		}

		public static string stringDebugPanel
		{
			get { return GetStr("strDebugPanel"); }
		}

		public static string stringImport
		{
			get { return GetStr("strImport"); }
		}

		public static string stringReplace
		{
			get { return GetStr("strReplace"); }
		}

		public static string stringImporting
		{
			get { return GetStr("strImporting"); }
		}

		/// <summary>
		/// The import messages from here are separate entries. Device names that go with them are
		/// supplied by the caller.
		/// </summary>
		public static string stringTheseDevicesFoundInImportObject
		{
			get { return GetStr("strTheseDevicesFoundInImportObject"); }
		}

		public static string stringIPAddressOfThe
		{
			get { return GetStr("strIPAddressOfThe"); }
		}

		public static string stringAddIPAddressFor
		{
			get { return GetStr("strAddIPAddressFor"); }
		}

		/// <summary>
		/// The underscore key differs from the key behind stringDevice, so the two texts can
		/// differ.
		/// </summary>
		public static string string_device
		{
			get { return GetStr("str_device"); }
		}

		public static string stringDevice
		{
			get { return GetStr("strDevice"); }
		}

		public static string stringWasNotAddBCAudioCanNotBeAssOnHomePgs
		{
			get { return GetStr("strWasNotAddBCAudioCanNotBeAssOnHomePgs"); }
		}

		public static string stringWasNotAddBCDeviceNodeNotAssToDevInProj
		{
			get { return GetStr("strWasNotAddBCDeviceNodeNotAssToDevInProj"); }
		}

		public static string stringWasNotAssignedBCA
		{
			get { return GetStr("strWasNotAssignedBCA"); }
		}

		/// <summary>
		/// The prompts and warnings that follow are full sentences or fragments stored as single
		/// entries. This class does not combine them.
		/// </summary>
		public static string stringCommandWasNotFoundIn
		{
			get {return GetStr("strCommandWasNotFoundIn");}
		}

		public static string stringDoUWant
		{
			get {return GetStr("strDoUWant");}
		}

		public static string stringNeedToHaveAtLeastOneModelType
		{
			get {return GetStr("strNeedToHaveAtLeastOneModelType");}
		}

		public static string stringTheDevices
		{
			get {return GetStr("strTheDevices");}
		}

		public static string stringYouMustAssignAllDevicesBeforeProceeding
		{
			get {return GetStr("strYouMustAssignAllDevicesBeforeProceeding");}
		}

		public static string stringHaveNotBeenAssignedToLocation
		{
			get {return GetStr("strHaveNotBeenAssignedToLocation");}
		}

		public static string stringDoYouWantToAssgnDevices
		{
			get {return GetStr("strDoYouWantToAssgnDevices");}
		}

		public static string stringNotAssocToLocation
		{
			get {return GetStr("strNotAssocToLocation");}
		}

		public static string stringparentDeviceNotAssocToDeviceLocation
		{
			get {return GetStr("strparentDeviceNotAssocToDeviceLocation");}
		}

		public static string stringparentDeviceNotAssociatedToCommPort
		{
			get {return GetStr("strparentDeviceNotAssociatedToCommPort");}
		}

		public static string stringWillNotBeAddBCDevice
		{
			get {return GetStr("strWillNotBeAddBCDevice");}
		}

		public static string stringAllcmdsWillBeRemoved
		{
			get {return GetStr("strAllcmdsWillBeRemoved");}
		}

		public static string stringThisDevHasNotBeenAssToLoc
		{
			get {return GetStr("strThisDevHasNotBeenAssToLoc");}
		}

		public static string stringThisDeviceHasBeenAssgnToLoc
		{
			get {return GetStr("strThisDeviceHasBeenAssgnToLoc");}
		}

		public static string stringYouBeableToAssigneLater
		{
			get {return GetStr("strYouBeableToAssigneLater");}
		}

		public static string stringSelectYesToAssgnDevices
		{
			get {return GetStr("strSelectYesToAssgnDevices");}
		}

		public static string stringSelectNOToContWithWizard
		{
			get {return GetStr("strSelectNOToContWithWizard");}
		}

		public static string stringAllCmdsAssocToDeviceBeRemoved
		{
			get {return GetStr("strAllCmdsAssocToDeviceBeRemoved");}
		}

		public static string stringAssigningModelTypes
		{
			get {return GetStr("strAssigningModelTypes");}
		}

		public static string stringANameMustBeEntered
		{
			get {return GetStr("strANameMustBeEntered");}
		}

		/// <summary>
		/// A limit message without the number itself; the count is supplied alongside it, for
		/// example with the separate stringLetters entry.
		/// </summary>
		public static string stringTheSourceNameLengthCanNotExceed
		{
			get {return GetStr("strTheSourceNameLengthCanNotExceed");}
		}

		public static string stringLetters
		{
			get {return GetStr("strLetters");}
		}

		public static string stringToBAddedToTheDataBase
		{
			get {return GetStr("strToBAddedToTheDataBase");}
		}

		public static string stringClickNoToNOTAddToDBButAddToProject
		{
			get {return GetStr("strClickNoToNOTAddToDBButAddToProject");}
		}

		public static string stringClickYesToAddToDBAndProject
		{
			get {return GetStr("strClickYesToAddToDBAndProject");}
		}

		public static string stringAndLowerCase
		{
			get {return GetStr("strAndLowerCase");}
		}

		public static string stringDevicesWillAutoBeAddedToProject
		{
			get {return GetStr("strDevicesWillAutoBeAddedToProject");}
		}

		public static string stringTwoWaySerialDriver
		{
			get {return GetStr("strTwoWaySerialDriver");}
		}

		public static string stringOneWaySerialDriver
		{
			get {return GetStr("strOneWaySerialDriver");}
		}

		public static string stringYouMustAssignToCommBeforeSelecting
		{
			get {return GetStr("strYouMustAssignToCommBeforeSelecting");}
		}

		public static string stringSystemPort
		{
			get {return GetStr("strSystemPort");}
		}

		/// <summary>
		/// Each COM label from 1 to 9 is its own entry, not built from a number, so a missing entry
		/// affects only that one port label.
		/// </summary>
		public static string stringCOM1
		{
			get {return GetStr("strCOM1");}
		}

		public static string stringCOM2
		{
			get {return GetStr("strCOM2");}
		}

		public static string stringCOM3
		{
			get {return GetStr("strCOM3");}
		}

		public static string stringCOM4
		{
			get {return GetStr("strCOM4");}
		}

		public static string stringCOM5
		{
			get {return GetStr("strCOM5");}
		}

		public static string stringCOM6
		{
			get {return GetStr("strCOM6");}
		}

		public static string stringCOM7
		{
			get {return GetStr("strCOM7");}
		}

		public static string stringCOM8
		{
			get {return GetStr("strCOM8");}
		}

		public static string stringCOM9
		{
			get {return GetStr("strCOM9");}
		}

		public static string stringSystemAndLocal
		{
			get {return GetStr("strSystemAndLocal");}
		}

		/// <summary>
		/// The BAUD entries are separate texts for each rate and are not formatted from numbers. A
		/// rate not listed here has no matching property.
		/// </summary>
		public static string stringBAUD_110
		{
			get {return GetStr("strBAUD_110");}
		}

		public static string stringBAUD_300
		{
			get {return GetStr("strBAUD_300");}
		}

		public static string stringBAUD_600
		{
			get { return GetStr("strBAUD_600"); }
		}

		public static string stringBAUD_1200
		{
			get { return GetStr("strBAUD_1200"); }
		}

		public static string stringBAUD_2400
		{
			get { return GetStr("strBAUD_2400"); }
		}

		public static string stringBAUD_2800
		{
			get { return GetStr("strBAUD_2800"); }
		}

		public static string stringBAUD_4800
		{
			get { return GetStr("strBAUD_4800"); }
		}

		public static string stringBAUD_9600
		{
			get { return GetStr("strBAUD_9600"); }
		}

		public static string stringBAUD_14400
		{
			get { return GetStr("strBAUD_14400"); }
		}

		public static string stringBAUD_19200
		{
			get { return GetStr("strBAUD_19200"); }
		}

		public static string stringBAUD_38400
		{
			get { return GetStr("strBAUD_38400"); }
		}

		public static string stringBAUD_56000
		{
			get { return GetStr("strBAUD_56000"); }
		}

		public static string stringBAUD_57600
		{
			get { return GetStr("strBAUD_57600"); }
		}

		public static string stringBAUD_115200
		{
			get { return GetStr("strBAUD_115200"); }
		}

		/// <summary>
		/// The BIT entries, with 1, 1.5 and 2 in their names, are three separate texts, unrelated
		/// to stringOnePtFive or stringOnePointFive.
		/// </summary>
		public static string stringBIT_1
		{
			get { return GetStr("strBIT_1"); }
		}

		public static string stringBIT_1_5
		{
			get { return GetStr("strBIT_1_5"); }
		}

		public static string stringBIT_2
		{
			get { return GetStr("strBIT_2"); }
		}

		/// <summary>
		/// A placeholder entry; the getter returns whatever the resources hold under this key.
		/// </summary>
		public static string stringDummy
		{
			get { return GetStr("strDummy"); }
		}

		public static string stringHaiFace
		{
			get {return GetStr("strHaiFace");}
		}

		public static string stringApexFace
		{
			get {return GetStr("strApexFace");}
		}

		public static string stringAprilAire
		{
			get {return GetStr("strAprilAire");}
		}

		public static string stringDualTune
		{
			get {return GetStr("strDualTune");}
		}

		public static string stringInterLogix
		{
			get {return GetStr("strInterLogix");}
		}

		public static string stringXMR3
		{
			get { return GetStr("strXMR3"); }
		}

		/// <summary>
		/// Error messages for adding items come in plain and Empty forms, each with its own key.
		/// </summary>
		public static string stringAddBrandError
		{
			get { return GetStr("strAddBrandError"); }
		}

		public static string stringAddBrandEmptyError
		{
			get { return GetStr("strAddBrandEmptyError"); }
		}

		public static string stringAddDeviceError
		{
			get {return GetStr("strAddDeviceError");}
		}

		public static string stringAddDeviceEmptyError
		{
			get {return GetStr("strAddDeviceEmptyError");}
		}

		public static string stringImportIRFolderDescription
		{
			get {return GetStr("strImportIRFolderDescription");}
		}

		public static string stringFolderSelectionDialogDescription
		{
			get {return GetStr("strFolderSelectionDialogDescription");}
		}

		public static string stringImportSerialFolderDescription
		{
			get {return GetStr("strImportSerialFolderDescription");}
		}

		public static string stringFirmware
		{
			get {return GetStr("strFirmware");}
		}

		/// <summary>
		/// The shape labels here and below are separate entries for each shape and fill style.
		/// </summary>
		public static string stringCircle
		{
			get {return GetStr("strCircle");}
		}

		public static string stringBrivelorDeviceFiles
		{
			get {return GetStr("strBrivelorDeviceFiles");}
		}

		public static string stringBrivelorVIAFiles
		{
			get {return GetStr("strBrivelorVIAFiles");}
		}

		public static string stringBrivelorZpadFiles
		{
			get {return GetStr("strBrivelorZpadFiles");}
		}

		public static string stringBrivelorOleFiles
		{
			get {return GetStr("strBrivelorOleFiles");}
		}

		public static string stringConditionalCmdGroups
		{
			get {return GetStr("strConditionalCmdGroups");}
		}

		public static string stringBrivelorPageFiles
		{
			get {return GetStr("strBrivelorPageFiles");}
		}

		public static string stringBrivelorOffPageFiles
		{
			get {return GetStr("strBrivelorOffPageFiles");}
		}

		public static string stringOverlayPageFiles
		{
			get {return GetStr("strOverlayPageFiles");}
		}

		public static string stringBrivelorCameraPageFiles
		{
			get {return GetStr("strBrivelorCameraPageFiles");}
		}

		public static string stringBrivelorLightsPageFiles
		{
			get {return GetStr("strBrivelorLightsPageFiles");}
		}

		public static string stringRectangle
		{
			get {return GetStr("strRectangle");}
		}

		public static string stringTriangle
		{
			get {return GetStr("strTriangle");}
		}

		public static string stringOutline
		{
			get {return GetStr("strOutline");}
		}

		public static string stringFilled
		{
			get {return GetStr("strFilled");}
		}

		public static string stringRotation
		{
			get {return GetStr("strRotation");}
		}

		/// <summary>
		/// The button labels that follow are independent entries; up and down variants do not share
		/// text.
		/// </summary>
		public static string stringTrebleUpButton
		{
			get {return GetStr("strTrebleUpButton");}
		}

		public static string stringTrebleDnButton
		{
			get {return GetStr("strTrebleDnButton");}
		}

		public static string stringSystemButton
		{
			get {return GetStr("strSystemButton");}
		}

		public static string stringBassUpButton
		{
			get {return GetStr("strBassUpButton");}
		}

		public static string stringBassDnButton
		{
			get {return GetStr("strBassDnButton");}
		}

		public static string stringDndOnButton
		{
			get {return GetStr("strDndOnButton");}
		}

		public static string stringDndOffButton
		{
			get {return GetStr("strDndOffButton");}
		}

		public static string stringWhmOnButton
		{
			get {return GetStr("strWhmOnButton");}
		}

		public static string stringWhmOffButton
		{
			get {return GetStr("strWhmOffButton");}
		}

		public static string stringPowerButton
		{
			get {return GetStr("strPowerButton");}
		}

		public static string stringCntlUpButton
		{
			get {return GetStr("strCntlUpButton");}
		}

		public static string stringCntlDownButton
		{
			get {return GetStr("strCntlDownButton");}
		}

		public static string stringPlayButton
		{
			get {return GetStr("strPlayButton");}
		}

		public static string stringStopButton
		{
			get {return GetStr("strStopButton");}
		}

		public static string stringDiscButton
		{
			get {return GetStr("strDiscButton");}
		}

		public static string stringShiftButton
		{
			get {return GetStr("strShiftButton");}
		}

		public static string stringFavButton
		{
			get {return GetStr("strFavButton");}
		}

		public static string stringPlusTenButton
		{
			get {return GetStr("strPlusTenButton");}
		}

		public static string stringBoth
		{
			get {return GetStr("strBoth");}
		}

		public static string stringWidth
		{
			get {return GetStr("strWidth");}
		}

		public static string stringHeight
		{
			get {return GetStr("strHeight");}
		}

		public static string stringToolbox
		{
			get {return GetStr("strToolbox");}
		}

		public static string stringLayer
		{
			get {return GetStr("strLayer");}
		}

		public static string stringLayerContainer
		{
			get {return GetStr("strLayerContainer");}
		}

		public static string stringBasic
		{
			get {return GetStr("strBasic");}
		}

		public static string stringModerate
		{
			get {return GetStr("strModerate");}
		}

		public static string stringAdvance
		{
			get {return GetStr("strAdvance");}
		}

		public static string stringTVIcons
		{
			get {return GetStr("strTVIcons");}
		}

		public static string stringParentNode
		{
			get {return GetStr("strParentNode");}
		}

		public static string stringSubNode
		{
			get {return GetStr("strSubNode");}
		}

		public static string stringCommand
		{
			get {return GetStr("strCommand");}
		}

		public static string stringEnglish
		{
			get {return GetStr("strEnglish");}
		}

		public static string stringCapture
		{
			get {return GetStr("strCapture");}
		}

		public static string stringCodeA
		{
			get {return GetStr("strCodeA");}
		}

		public static string stringCodeB
		{
			get {return GetStr("strCodeB");}
		}

		public static string stringCarrierFrequency
		{
			get {return GetStr("strCarrierFrequency");}
		}

		public static string stringKHz
		{
			get {return GetStr("strKHz");}
		}

		public static string stringRecapture
		{
			get {return GetStr("strRecapture");}
		}

		/// <summary>
		/// The digit keys here and from string1 to string9 further down are separate entries. No
		/// number is formatted into text by this class.
		/// </summary>
		public static string string0
		{
			get {return GetStr("str0");}
		}

		public static string stringGoodCommand
		{
			get {return GetStr("strGoodCommand");}
		}

		public static string stringPossibleBadCapture
		{
			get {return GetStr("strPossibleBadCapture");}
		}

		public static string stringAcceptIR
		{
			get {return GetStr("strAcceptIR");}
		}

		public static string stringDeviceCanBeImported
		{
			get {return GetStr("strDeviceCanBeImported");}
		}

		public static string stringTwoWayMustBeAssingedToACommPort
		{
			get {return GetStr("strTwoWayMustBeAssingedToACommPort");}
		}

		public static string stringTwoWayMustBeOnYourComputerBefore
		{
			get {return GetStr("strTwoWayMustBeOnYourComputerBefore");}
		}

		public static string stringDataBaseDeviceMustBeAssociatedToBefore
		{
			get {return GetStr("strDataBaseDeviceMustBeAssociatedToBefore");}
		}

		/// <summary>
		/// The capture status texts are plain labels and hold no state about the capture itself.
		/// </summary>
		public static string stringWaitingForIRCommand
		{
			get {return GetStr("strWaitingForIRCommand");}
		}

		public static string stringTimeout
		{
			get {return GetStr("strTimeout");}
		}

		public static string stringLearnerTimedOutWaitingForResponse
		{
			get {return GetStr("strLearnerTimedOutWaitingForResponse");}
		}

		public static string stringStopCapture
		{
			get {return GetStr("strStopCapture");}
		}

		public static string stringUnroutedSystem
		{
			get { return GetStr("strUnroutedSystem"); }
		}

		public static string stringUnroutedLocal
		{
			get { return GetStr("strUnroutedLocal"); }
		}

		public static string stringMakeEqual
		{
			get {return GetStr("strMakeEqual");}
		}

		public static string stringIncrease
		{
			get {return GetStr("strIncrease");}
		}

		public static string stringDecrease
		{
			get {return GetStr("strDecrease");}
		}

		public static string stringRemove
		{
			get {return GetStr("strRemove");}
		}

		public static string stringHorizontalSpacing
		{
			get {return GetStr("strHorizontalSpacing");}
		}

		public static string stringVerticalSpacing
		{
			get {return GetStr("strVerticalSpacing");}
		}

		public static string stringMakeSameSize
		{
			get {return GetStr("strMakeSameSize");}
		}

		/// <summary>
		/// The mirroring warnings that follow are stored as complete messages.
		/// </summary>
		public static string stringMultipleObjectsMirroredWarning
		{
			get {return GetStr("strMultipleObjectsMirroredWarning");}
		}

		public static string stringObjectAlreadyMirroredWarning
		{
			get {return GetStr("strObjectAlreadyMirroredWarning");}
		}

		public static string stringDeviceOrphanedWarning
		{
			get {return GetStr("strDeviceOrphanedWarning");}
		}

		public static string stringCouldNotFindFile
		{
			get {return GetStr("strCouldNotFindFile");}
		}

		public static string stringRemoveReferencesQuestion
		{
			get {return GetStr("strRemoveReferencesQuestion");}
		}

		public static string stringError
		{
			get {return GetStr("strError");}
		}

		public static string stringErrorSaving
		{
			get {return GetStr("strErrorSaving");}
		}

		public static string stringSpecialCpmntGroupNotFound
		{
			get {return GetStr("strSpecialCpmntGroupNotFound");}
		}

		public static string stringCouldNotLoad
		{
			get {return GetStr("strCouldNotLoad");}
		}

		/// <summary>
		/// The add-command error texts come in plain and Empty variants, each read from its own
		/// key.
		/// </summary>
		public static string stringAddCommandToButtonTypeError
		{
			get {return GetStr("strAddCommandToButtonTypeError");}
		}

		public static string stringAddCommandGroupError
		{
			get {return GetStr("strAddCommandGroupError");}
		}

		public static string stringAddCommandError
		{
			get {return GetStr("strAddCommandError");}
		}

		public static string stringAddCommandEmptyError
		{
			get {return GetStr("strAddCommandEmptyError");}
		}

		public static string stringAddCommandGroupEmptyError
		{
			get {return GetStr("strAddCommandGroupEmptyError");}
		}

		public static string stringUseDefaultTable
		{
			get {return GetStr("strUseDefaultTable");}
		}

		public static string stringUseMemoryOverrideTable
		{
			get {return GetStr("strUseMemoryOverrideTable");}
		}

		public static string stringAddCommandSubGroupError
		{
			get {return GetStr("strAddCommandSubGroupError");}
		}

		public static string stringAddCommandSubGroupEmptyError
		{
			get {return GetStr("strAddCommandSubGroupEmptyError");}
		}

		public static string stringCmdGroup
		{
			get {return GetStr("strCmdGroup");}
		}

		public static string stringCmdSubGroup
		{
			get {return GetStr("strCmdSubGroup");}
		}

		public static string stringCarrier
		{
			get {return GetStr("strCarrier");}
		}

		public static string stringPulse
		{
			get {return GetStr("strPulse");}
		}

		public static string stringGrouping
		{
			get {return GetStr("strGrouping");}
		}

		public static string stringGroup
		{
			get {return GetStr("strGroup");}
		}

		public static string stringUngroup
		{
			get {return GetStr("strUngroup");}
		}

		public static string stringMirroring
		{
			get {return GetStr("strMirroring");}
		}

		public static string stringMirrorGlyphs
		{
			get {return GetStr("strMirrorGlyphs");}
		}

		public static string stringHide
		{
			get {return GetStr("strHide");}
		}

		public static string stringNextCamera
		{
			get {return GetStr("strNextCamera");}
		}

		public static string stringPrevCamera
		{
			get {return GetStr("strPrevCamera");}
		}

		public static string stringScanOn
		{
			get {return GetStr("strScanOn");}
		}

		public static string stringScanOff
		{
			get {return GetStr("strScanOff");}
		}

		public static string stringDefaultThemeSet
		{
			get {return GetStr("strDefaultThemeSet");}
		}

		public static string stringUnlock
		{
			get {return GetStr("strUnlock");}
		}

		public static string stringLocking
		{
			get {return GetStr("strLocking");}
		}

		public static string stringEnterButton
		{
			get {return GetStr("strEnterButton");}
		}

		public static string stringRecallButton
		{
			get {return GetStr("strRecallButton");}
		}

		public static string stringPartyButton
		{
			get {return GetStr("strPartyButton");}
		}

		public static string stringFMAMButton
		{
			get {return GetStr("strFMAMButton");}
		}

		public static string stringIRFiles
		{
			get {return GetStr("strIRFiles");}
		}

		public static string stringSerialFiles
		{
			get {return GetStr("strSerialFiles");}
		}

		/// <summary>
		/// The extension is a resource entry; stringIRFileFilter reads it twice.
		/// </summary>
		public static string stringIRFileExtDefault
		{
			get {return GetStr("strIRFileExtDefault");}
		}

		/// <summary>
		/// Three lookups: stringIRFiles, then the extension twice. lastNameCalled ends on the
		/// extension key, so GetEnglishString after this returns the English extension, not the
		/// whole filter. With a description of "IR Files" and an extension of ir, the result is "IR
		/// Files (*.ir)|*.ir", with no trailing bar.
		/// </summary>
		public static string stringIRFileFilter
		{
			get {return stringIRFiles + " (*."+stringIRFileExtDefault + ")|*."+stringIRFileExtDefault;}
		}

		public static string stringSerialFileExtDefault
		{
			get {return GetStr("strSerialFileExtDefault");}
		}

		/// <summary>
		/// Built the same way as the IR filter above, from stringSerialFiles and two reads of
		/// stringSerialFileExtDefault.
		/// </summary>
		public static string stringSerialFileFilter
		{
			get {return stringSerialFiles+" (*."+stringSerialFileExtDefault+")|*."+stringSerialFileExtDefault;}
		}

		public static string stringLocalSourceInputLevel
		{
			get {return GetStr("strLocalSourceInputLevel");}
		}

		public static string stringBassTurnOn
		{
			get {return GetStr("strBassTurnOn");}
		}

		public static string stringMaxVolumeTurnOn
		{
			get {return GetStr("strMaxVolumeTurnOn");}
		}

		public static string stringMinVolumeTurnOn
		{
			get {return GetStr("strMinVolumeTurnOn");}
		}

		public static string stringTrebleTurnOn
		{
			get {return GetStr("strTrebleTurnOn");}
		}

		/// <summary>
		/// A fixed literal rather than a lookup, so it reads the same in every culture and leaves
		/// lastNameCalled unchanged.
		/// </summary>
		public static string stringDBVolumeTurnOn
		{
			get {return @"Doorbell volume turn on";}
		}

		public static string stringMaxPageVolume
		{
			get {return GetStr("strMaxPageVolume");}
		}

		public static string stringMaxVolume
		{
			get {return GetStr("strMaxVolume");}
		}

		public static string stringAudioSettings
		{
			get {return GetStr("strAudioSettings");}
		}

		public static string stringAssociatedDevice
		{
			get {return GetStr("strAssociatedDevice");}
		}

		public static string stringAssociateDevice
		{
			get {return GetStr("strAssociateDevice");}
		}

		public static string stringUseStaticIPAddress
		{
			get {return GetStr("strUseStaticIPAddress");}
		}

		public static string stringStaticIPAddress
		{
			get {return GetStr("strStaticIPAddress");}
		}

		public static string stringSystemType
		{
			get {return GetStr("strSystemType");}
		}

		/// <summary>
		/// The timeout labels that follow name the settings only; their values are not defined
		/// here.
		/// </summary>
		public static string stringPageCameraTimeOut
		{
			get {return GetStr("strPageCameraTimeOut");}
		}

		public static string stringPageGraphicTimeOut
		{
			get {return GetStr("strPageGraphicTimeOut");}
		}

		public static string stringPageVideoTimeOut
		{
			get {return GetStr("strPageVideoTimeOut");}
		}

		public static string stringTimeSettings
		{
			get {return GetStr("strTimeSettings");}
		}

		public static string stringDisplayTimeoutWhenSourceNotSelected
		{
			get {return GetStr("strDisplayTimeoutWhenSourceNotSelected");}
		}

		public static string stringDisplayTimeoutWhenSourceSelected
		{
			get {return GetStr("strDisplayTimeoutWhenSourceSelected");}
		}

		public static string stringDisplayTwoWayFeedbackTimer
		{
			get {return GetStr("strDisplayTwoWayFeedbackTimer");}
		}

		public static string stringIRSensor
		{
			get {return GetStr("strIRSensor");}
		}

		public static string stringPowerTimeout
		{
			get {return GetStr("strPowerTimeout");}
		}

		public static string stringSpeakerVolume
		{
			get {return GetStr("strSpeakerVolume");}
		}

		public static string stringTimeGap
		{
			get {return GetStr("strTimeGap");}
		}

		public static string stringBrivelorSensePorts
		{
			get {return GetStr("strBrivelorSensePorts");}
		}

		public static string stringInvertButton
		{
			get {return GetStr("strInvertButton");}
		}

		public static string stringChangeFont
		{
			get {return GetStr("strChangeFont");}
		}

		public static string stringChangeColor
		{
			get {return GetStr("strChangeColor");}
		}

		/// <summary>
		/// The connection status words are four separate entries and hold no connection state.
		/// </summary>
		public static string stringStatusConnecting
		{
			get {return GetStr("strStatusConnecting");}
		}

		public static string stringStatusDisconnecting
		{
			get {return GetStr("strStatusDisconnecting");}
		}

		public static string stringStatusConnected
		{
			get {return GetStr("strStatusConnected");}
		}

		public static string stringStatusDisconnected
		{
			get {return GetStr("strStatusDisconnected");}
		}

		public static string stringStopSearching
		{
			get {return GetStr("strStopSearching");}
		}

		public static string stringConnect
		{
			get {return GetStr("strConnect");}
		}

		public static string stringDisconnect
		{
			get {return GetStr("strDisconnect");}
		}

		public static string stringDisconnecting
		{
			get {return GetStr("strDisconnecting");}
		}

		public static string stringNotReadyForTransfer
		{
			get {return GetStr("strNotReadyForTransfer");}
		}

		public static string stringBuildingConfiguration
		{
			get {return GetStr("strBuildingConfiguration");}
		}

		public static string stringReadyForTransfer
		{
			get {return GetStr("strReadyForTransfer");}
		}

		public static string stringForeColor
		{
			get {return GetStr("strForeColor");}
		}

		public static string stringDefaultSize
		{
			get {return GetStr("strDefaultSize");}
		}

		public static string stringLayout
		{
			get {return GetStr("strLayout");}
		}

		public static string stringFlatten
		{
			get {return GetStr("strFlatten");}
		}

		public static string stringUnflatten
		{
			get {return GetStr("strUnflatten");}
		}

		public static string stringSingleDeviceAlreadyExists
		{
			get {return GetStr("strSingleDeviceAlreadyExists");}
		}

		public static string stringDeviceAlreadyExists
		{
			get {return GetStr("strDeviceAlreadyExists");}
		}

		public static string stringBrandAlreadyExists
		{
			get {return GetStr("strBrandAlreadyExists");}
		}

		public static string stringDefaultColor
		{
			get {return GetStr("strDefaultColor");}
		}

		public static string stringDetachFromMirrorParent
		{
			get {return GetStr("strDetachFromMirrorParent");}
		}

		public static string stringDeviceManager
		{
			get {return GetStr("strDeviceManager");}
		}

		public static string stringIRControlled
		{
			get {return GetStr("strIRControlled");}
		}

		public static string stringOneWayControlOnly
		{
			get {return GetStr("strOneWayControlOnly");}
		}

		public static string stringTone
		{
			get {return GetStr("strTone");}
		}

		public static string stringEQ
		{
			get {return GetStr("strEQ");}
		}

		public static string stringPause
		{
			get {return GetStr("strPause");}
		}

		public static string stringRewind
		{
			get {return GetStr("strRewind");}
		}

		public static string stringTrackUp
		{
			get {return GetStr("strTrackUp");}
		}

		public static string stringTrackDown
		{
			get {return GetStr("strTrackDown");}
		}

		/// <summary>
		/// The source labels that follow are one entry each, and each can be translated or kept as
		/// it is.
		/// </summary>
		public static string stringAux
		{
			get {return GetStr("strAux");}
		}

		public static string stringDVD
		{
			get {return GetStr("strDVD");}
		}

		public static string stringVCR
		{
			get {return GetStr("strVCR");}
		}

		public static string stringCable
		{
			get {return GetStr("strCable");}
		}

		public static string stringCD
		{
			get {return GetStr("strCD");}
		}

		public static string stringSat
		{
			get {return GetStr("strSat");}
		}

		public static string stringTIVO
		{
			get {return GetStr("strTIVO");}
		}

		public static string stringWebTV
		{
			get {return GetStr("strWebTV");}
		}

		public static string stringDVR
		{
			get {return GetStr("strDVR");}
		}

		public static string stringPVR
		{
			get {return GetStr("strPVR");}
		}

		public static string stringDish
		{
			get {return GetStr("strDish");}
		}

		public static string stringUBS
		{
			get {return GetStr("strUBS");}
		}

		public static string stringRadio
		{
			get {return GetStr("strRadio");}
		}

		public static string stringTuner
		{
			get {return GetStr("strTuner");}
		}

		public static string stringLD
		{
			get { return GetStr("strLD"); }
		}

		public static string stringLaser
		{
			get { return GetStr("strLaser"); }
		}

		public static string stringJukeBox
		{
			get { return GetStr("strJukeBox"); }
		}

		public static string stringSkip
		{
			get { return GetStr("strSkip"); }
		}

		public static string stringAspect
		{
			get { return GetStr("strAspect"); }
		}

		public static string stringSurMode
		{
			get { return GetStr("strSurMode"); }
		}

		public static string stringFront
		{
			get { return GetStr("strFront"); }
		}

		public static string stringClock
		{
			get { return GetStr("strClock"); }
		}

		public static string stringFavorite
		{
			get { return GetStr("strFavorite"); }
		}

		public static string stringMenu
		{
			get { return GetStr("strMenu"); }
		}

		public static string stringDolby
		{
			get { return GetStr("strDolby"); }
		}

		public static string stringDTS
		{
			get { return GetStr("strDTS"); }
		}

		/// <summary>
		/// This entry's key begins with "string" rather than "str". The literal is what must exist
		/// in the resources.
		/// </summary>
		public static string stringProLogic
		{
			get { return GetStr("stringProLogic"); }
		}

		public static string stringNeo6
		{
			get { return GetStr("strNeo6"); }
		}

		/// <summary>
		/// The room names that follow are ordinary entries, looked up and returned like any label.
		/// </summary>
		public static string stringKitchen
		{
			get { return GetStr("strKitchen"); }
		}

		public static string stringFamilyRoom
		{
			get { return GetStr("strFamilyRoom"); }
		}

		public static string stringGreatRoom
		{
			get { return GetStr("strGreatRoom"); }
		}

		public static string stringDiningRoom
		{
			get { return GetStr("strDiningRoom"); }
		}

		public static string stringBathroom
		{
			get { return GetStr("strBathroom"); }
		}

		public static string stringGuestRoom
		{
			get { return GetStr("strGuestRoom"); }
		}

		public static string stringMasterBath
		{
			get { return GetStr("strMasterBath"); }
		}

		public static string stringMasterBdrm
		{
			get { return GetStr("strMasterBdrm"); }
		}

		public static string stringTheater
		{
			get { return GetStr("strTheater"); }
		}

		public static string stringGarage
		{
			get { return GetStr("strGarage"); }
		}

		public static string stringPoolHouse
		{
			get { return GetStr("strPoolHouse"); }
		}

		public static string stringCabana
		{
			get { return GetStr("strCabana"); }
		}

		public static string stringBasement
		{
			get { return GetStr("strBasement"); }
		}

		public static string stringGuestHouse
		{
			get { return GetStr("strGuestHouse"); }
		}

		public static string stringPorch
		{
			get { return GetStr("strPorch"); }
		}

		public static string stringPatio
		{
			get { return GetStr("strPatio"); }
		}

		public static string stringRepeat
		{
			get { return GetStr("strRepeat"); }
		}

		public static string stringEnd
		{
			get { return GetStr("strEnd"); }
		}

		public static string stringDatabaseStructure
		{
			get { return GetStr("strDatabaseStructure"); }
		}

		public static string stringDatabaseData
		{
			get { return GetStr("strDatabaseData"); }
		}

		public static string stringChangeMirrorType
		{
			get { return GetStr("strChangeMirrorType"); }
		}

		public static string stringProgramming
		{
			get { return GetStr("strProgramming"); }
		}

		public static string stringOleXL
		{
			get {return GetStr("strOleXL");}
		}

		public static string stringOleXLDescription
		{
			get {return GetStr("strOleXLDescription");}
		}

		public static string stringOleXLName
		{
			get {return GetStr("strOleXLName");}
		}

		public static string stringAddDeviceTypeError
		{
			get {return GetStr("strAddDeviceTypeError");}
		}

		public static string stringAddDeviceTypeEmptyError
		{
			get {return GetStr("strAddDeviceTypeEmptyError");}
		}

		/// <summary>
		/// This text and its Description sibling below are separate keys.
		/// </summary>
		public static string stringSwitchToVideoAndJumpTo
		{
			get {return GetStr("strSwitchToVideoAndJumpTo");}
		}

		public static string stringSwitchToVideoAndJumpToDescription
		{
			// The key begins with "string" rather than "str". Like every key, it is matched
			// exactly.
			get {return GetStr("stringSwitchToVideoAndJumpToDescription");}
		}

		public static string stringWaitingForTransfer
		{
			get {return GetStr("strWaitingForTransfer");}
		}

		public static string stringCleanTablesAndRebuildControls
		{
			get {return GetStr("strCleanTablesAndRebuildControls");}
		}

		public static string stringNokiaN800
		{
			get {return GetStr("strNokiaN800");}
		}

		public static string stringNokiaN800Description
		{
			get {return GetStr("strNokiaN800Description");}
		}

		/// <summary>
		/// A limit message given without its number. stringLength and stringCharacter, just below,
		/// are separate entries.
		/// </summary>
		public static string stringCommandCanNotExceed
		{
			get {return GetStr("strCommandCanNotExceed");}
		}

		public static string stringLength
		{
			get {return GetStr("strLength");}
		}

		public static string stringCharacter
		{
			get {return GetStr("strCharacter");}
		}

		public static string stringMustBeANumber
		{
			get {return GetStr("strMustBeANumber");}
		}

		public static string stringInvalid
		{
			get {return GetStr("strInvalid");}
		}

		public static string stringSerialCommandsDataCannotBeLocated
		{
			get {return GetStr("strSerialCommandsDataCannotBeLocated");}
		}

		public static string stringSerialData
		{
			get {return GetStr("strSerialData");}
		}

		public static string stringSerialResponseReceived
		{
			get {return GetStr("strSerialResponseReceived");}
		}

		public static string stringSerialCommandSequence
		{
			get {return GetStr("strSerialCommandSequence");}
		}

		public static string stringSerialSettings
		{
			get {return GetStr("strSerialSettings");}
		}

		public static string stringUnzipper
		{
			get {return GetStr("strUnzipper");}
		}

		public static string stringCreatedBy
		{
			get {return GetStr("strCreatedBy");}
		}

		/// <summary>
		/// The key is a shorter form of the property name; only the literal is compared.
		/// </summary>
		public static string stringApplicationVersion
		{
			get {return GetStr("strAppVersion");}
		}

		public static string stringConvertTo
		{
			get {return GetStr("strConvertTo");}
		}

		public static string stringWhyCantIEditProgramming
		{
			get {return GetStr("strWhyCantIEditProgramming");}
		}

		public static string stringButtonIsMirroredCannotChangeProgramming
		{
			get {return GetStr("strButtonIsMirroredCannotChangeProgramming");}
		}

		public static string stringRemainingIRCcodesForTheCurrentPage
		{
			get {return GetStr("strRemainingIRCcodesForTheCurrentPage");}
		}

		public static string stringButtonTypeNoneWillNotBeTransferred
		{
			get {return GetStr("strButtonTypeNoneWillNotBeTransferred");}
		}

		public static string stringButtonWillNotBeTransferred
		{
			get {return GetStr("strButtonWillNotBeTransferred");}
		}

		public static string stringUnableToPasteCurrentClipboardData
		{
			get {return GetStr("strUnableToPasteCurrentClipboardData");}
		}

		public static string stringOmniLT
		{
			get {return GetStr("strOmniLT");}
		}

		public static string stringOmni
		{
			get {return GetStr("strOmni");}
		}

		public static string stringOmni2
		{
			get {return GetStr("strOmni2");}
		}

		public static string stringOmniPro
		{
			get {return GetStr("strOmniPro");}
		}

		public static string stringOmniPro2
		{
			get {return GetStr("strOmniPro2");}
		}

		/// <summary>
		/// The digit entries from 1 to 9 are separate texts with no formatting applied.
		/// </summary>
		public static string string1
		{
			get {return GetStr("str1");}
		}

		public static string string2
		{
			get {return GetStr("str2");}
		}

		public static string string3
		{
			get {return GetStr("str3");}
		}

		public static string string4
		{
			get {return GetStr("str4");}
		}

		public static string string5
		{
			get {return GetStr("str5");}
		}

		public static string string6
		{
			get {return GetStr("str6");}
		}

		public static string string7
		{
			get {return GetStr("str7");}
		}

		public static string string8
		{
			get {return GetStr("str8");}
		}

		public static string string9
		{
			get {return GetStr("str9");}
		}

		public static string stringConsoleAddress
		{
			get {return GetStr("strConsoleAddress");}
		}

		public static string stringSelectingConsoleAddress
		{
			get {return GetStr("strSelectingConsoleAddress");}
		}

		public static string stringHAI
		{
			get {return GetStr("strHAI");}
		}

		public static string stringChangeImage
		{
			get {return GetStr("strChangeImage");}
		}

		public static string stringSelectANewButtonFromTheToolbox
		{
			get {return GetStr("strSelectANewButtonFromTheToolbox");}
		}

		public static string stringSelectANewIconFromTheToolbox
		{
			get {return GetStr("strSelectANewIconFromTheToolbox");}
		}

		public static string stringSelectANewTVIconFromTheToolbox
		{
			get {return GetStr("strSelectANewTVIconFromTheToolbox");}
		}

		/// <summary>
		/// A fixed literal, so it reads the same in every culture and never updates lastNameCalled,
		/// unlike stringSelectCameraCommandDescription below, which is a lookup.
		/// </summary>
		public static string stringSelectCamera
		{
			get {return "Select Camera";}
		}

		public static string stringSelectCameraCommandDescription
		{
			get {return GetStr("strSelectCameraCommandDescription");}
		}

		public static string stringInitialCameraButton
		{
			get {return GetStr("strInitialCameraButton");}
		}

		public static string stringFirstAssigned
		{
			get {return GetStr("strFirstAssigned");}
		}

		/// <summary>
		/// The numbered camera labels from 1 to 16 are sixteen separate entries; none is built from
		/// its number.
		/// </summary>
		public static string stringCamera1
		{
			get {return GetStr("strCamera1");}
		}

		public static string stringCamera2
		{
			get {return GetStr("strCamera2");}
		}

		public static string stringCamera3
		{
			get {return GetStr("strCamera3");}
		}

		public static string stringCamera4
		{
			get {return GetStr("strCamera4");}
		}

		public static string stringCamera5
		{
			get {return GetStr("strCamera5");}
		}

		public static string stringCamera6
		{
			get {return GetStr("strCamera6");}
		}

		public static string stringCamera7
		{
			get {return GetStr("strCamera7");}
		}

		public static string stringCamera8
		{
			get {return GetStr("strCamera8");}
		}

		public static string stringCamera9
		{
			get {return GetStr("strCamera9");}
		}

		public static string stringCamera10
		{
			get {return GetStr("strCamera10");}
		}

		public static string stringCamera11
		{
			get {return GetStr("strCamera11");}
		}

		public static string stringCamera12
		{
			get {return GetStr("strCamera12");}
		}

		public static string stringCamera13
		{
			get {return GetStr("strCamera13");}
		}

		public static string stringCamera14
		{
			get {return GetStr("strCamera14");}
		}

		public static string stringCamera15
		{
			get {return GetStr("strCamera15");}
		}

		public static string stringCamera16
		{
			get {return GetStr("strCamera16");}
		}

		public static string stringAssignDefaultCameras
		{
			get {return GetStr("strAssignDefaultCameras");}
		}

		public static string stringCameraBuildType
		{
			get {return GetStr("strCameraBuildType");}
		}

		public static string stringVIAPanelOnly
		{
			get {return GetStr("strVIAPanelOnly");}
		}

		public static string stringVIAPanelAndMonitor
		{
			get {return GetStr("strVIAPanelAndMonitor");}
		}

		public static string stringMonitorOnly
		{
			get {return GetStr("strMonitorOnly");}
		}

		/// <summary>
		/// Validation messages are returned as text. The check they describe is not done here.
		/// </summary>
		public static string stringMustBeAValidHexidecimalChar
		{
			get {return GetStr("strMustBeAValidHexidecimalChar");}
		}

		public static string stringInadequateDataCaptured
		{
			get {return GetStr("strInadequateDataCaptured");}
		}

		public static string stringFunctionPage
		{
			get {return GetStr("strFunctionPage");}
		}

		public static string stringFunctionPages
		{
			get {return GetStr("strFunctionPages");}
		}

		public static string stringCurrent
		{
			get {return GetStr("strCurrent");}
		}

		public static string stringPrevious
		{
			get {return GetStr("strPrevious");}
		}

		public static string stringMirroringSelectAPage
		{
			get {return GetStr("strMirroringSelectAPage");}
		}

		public static string stringSelectPagesToMirror
		{
			get {return GetStr("strSelectPagesToMirror");}
		}

		public static string stringEachPageCanHaveItsOwnMirroring
		{
			get {return GetStr("strEachPageCanHaveItsOwnMirroring");}
		}

		public static string stringPreview
		{
			get {return GetStr("strPreview");}
		}

		public static string stringButtonPressType
		{
			get {return GetStr("strButtonPressType");}
		}

		public static string stringK
		{
			get {return GetStr("strK");}
		}

		public static string stringTransferCompressionType
		{
			get {return GetStr("strTransferCompressionType");}
		}

		/// <summary>
		/// The key differs in letter case from the property name; the literal decides what is
		/// found.
		/// </summary>
		public static string stringZLib
		{
			get {return GetStr("strZlib");}
		}

		public static string stringCommandData
		{
			get {return GetStr("strCommandData");}
		}

		public static string stringVideoWasNotAddedBecause
		{
			get {return GetStr("strVideoWasNotAddedBecause");}
		}

		public static string stringWasNotAssignedToVideoInput
		{
			get {return GetStr("strWasNotAssignedToVideoInput");}
		}

		public static string stringWasNotAssignedToVideoOutput
		{
			get {return GetStr("strWasNotAssignedToVideoOutput");}
		}

		public static string stringWasNotAssignedToVideoOutputIn
		{
			get {return GetStr("strWasNotAssignedToVideoOutputIn");}
		}

		public static string stringWasNotAssignedToVideoInputIn
		{
			get {return GetStr("strWasNotAssignedToVideoInputIn");}
		}

		public static string stringInputAndOutputMatricesDoNotMatch
		{
			get {return GetStr("strInputAndOutputMatricesDoNotMatch");}
		}

		public static string stringCommandsWereNotFoundFor
		{
			get {return GetStr("strCommandsWereNotFoundFor");}
		}

		public static string stringSmallAnd
		{
			get {return GetStr("strSmallAnd");}
		}

		public static string stringAutofillSummaryPanel
		{
			get {return GetStr("strAutofillSummaryPanel");}
		}

		public static string stringFromTheDatabase
		{
			get {return GetStr("strFromTheDatabase");}
		}

		public static string stringToggleFrame
		{
			get {return GetStr("strToggleFrame");}
		}

		public static string stringAutofillExplorer
		{
			get {return GetStr("strAutofillExplorer");}
		}

		public static string stringAutofillErrors
		{
			get {return GetStr("strAutofillErrors");}
		}

		public static string stringInformative
		{
			get {return GetStr("strInformative");}
		}

		public static string stringCritical
		{
			get {return GetStr("strCritical");}
		}

		public static string stringWarning
		{
			get {return GetStr("strWarning");}
		}

		public static string stringAutofillCorrect
		{
			get { return GetStr("strAutofillCorrect"); }
		}

		public static string stringLocation
		{
			get {return GetStr("strLocation");}
		}

		public static string stringCheckAll
		{
			get {return GetStr("strCheckAll");}
		}

		public static string stringUncheckAll
		{
			get {return GetStr("strUncheckAll");}
		}

		public static string stringCheckDefault
		{
			get {return GetStr("strCheckDefault");}
		}

		public static string stringReturnToDevice
		{
			get {return GetStr("strReturnToDevice");}
		}

		/// <summary>
		/// The key is spelled differently from the property name, and the lookup uses the key
		/// exactly as written in the literal.
		/// </summary>
		public static string stringExitFromVideoOverride
		{
			get {return GetStr("strExitFromVodeoModeOverride");}
		}

		public static string stringLCD
		{
			get {return GetStr("strLCD");}
		}

		public static string stringRF
		{
			get {return GetStr("strRF");}
		}

		public static string stringSetModuleLoad
		{
			get {return GetStr("strSetModuleLoad");}
		}

		public static string stringSetStationLoad
		{
			get {return GetStr("strSetStationLoad");}
		}

		public static string stringLearn
		{
			get {return GetStr("strLearn");}
		}

		public static string stringPressAndRelease
		{
			get {return GetStr("strPressAndRelease");}
		}

		public static string stringButtonState
		{
			get {return GetStr("strButtonState");}
		}

		public static string stringFadeTime
		{
			get {return GetStr("strFadeTime");}
		}

		public static string stringFadeTimeError
		{
			get {return GetStr("strFadeTimeError");}
		}

		public static string stringVantage
		{
			get {return GetStr("strVantage");}
		}

		public static string stringVIDStart
		{
			get {return GetStr("strVIDStart");}
		}

		public static string stringVIDEnd
		{
			get {return GetStr("strVIDEnd");}
		}

		public static string stringVidLengthError
		{
			get {return GetStr("strVidLengthError");}
		}

		public static string stringVidError
		{
			get {return GetStr("strVidError");}
		}

		public static string stringResponseReceived
		{
			get {return GetStr("strResponseReceived");}
		}

		public static string stringBuildSummary
		{
			get {return GetStr("strBuildSummary");}
		}

		public static string stringBuild
		{
			get {return GetStr("strBuild");}
		}

		public static string stringMacroTable
		{
			get {return GetStr("strMacroTable");}
		}

		/// <summary>
		/// The table-usage labels that follow are text only; no usage figures are computed here.
		/// </summary>
		public static string stringMacroTableUsage
		{
			get {return GetStr("strMacroTableUsage");}
		}

		public static string stringIRTimeTableUsage
		{
			get {return GetStr("strIRTimeTableUsage");}
		}

		public static string stringIRDataTableUsage
		{
			get {return GetStr("strIRDataTableUsage");}
		}

		public static string stringPage20Usage
		{
			get {return GetStr("strPage20Usage");}
		}

		public static string stringVectorTableUsage
		{
			get {return GetStr("strVectorTableUsage");}
		}

		public static string stringSerialMacroTableUsage
		{
			get {return GetStr("strSerialMacroTableUsage");}
		}

		public static string stringSerialCoomandTableUsage
		{
			get {return GetStr("strSerialCoomandTableUsage");}
		}

		public static string stringGraphicsUsage
		{
			get {return GetStr("strGraphicsUsage");}
		}

		public static string stringToSerialPort
		{
			get {return GetStr("strToSerialPort");}
		}

		public static string stringToIpPort
		{
			get {return GetStr("strToIpPort");}
		}

		public static string stringVirtualPortRouting
		{
			get {return GetStr("strVirtualPortRouting");}
		}

		public static string stringDestinationIPPort
		{
			get {return GetStr("strDestinationIPPort");}
		}

		public static string stringSourceIPPort
		{
			get {return GetStr("strSourceIPPort");}
		}

		public static string stringVirtualPortSocketType
		{
			get {return GetStr("strVirtualPortSocketType");}
		}

		public static string stringToggleTVButtonSize
		{
			get {return GetStr("strToggleTVButtonSize");}
		}

		public static string stringDefaultIRRouting
		{
			get {return GetStr("strDefaultIRRouting");}
		}

		public static string stringUnableToPaste
		{
			get {return GetStr("strUnableToPaste");}
		}

		public static string stringPastedObjectWontFit
		{
			get {return GetStr("strPastedObjectWontFit");}
		}

		public static string stringCannotPasteBetweenControlTypes
		{
			get {return GetStr("strCannotPasteBetweenControlTypes");}
		}

		public static string stringUnableToToggleTVIconFrame
		{
			get {return GetStr("strUnableToToggleTVIconFrame");}
		}

		public static string stringMixed
		{
			get {return GetStr("strMixed");}
		}

		public static string stringCurrentIRStatus
		{
			get {return GetStr("strCurrentIRStatus");}
		}

		public static string stringSelectIRRoutingType
		{
			get {return GetStr("strSelectIRRoutingType");}
		}

		public static string stringButtonIconTableUsage
		{
			get {return GetStr("strButtonIconTableUsage");}
		}

		/// <summary>
		/// The key lacks the Usage suffix that the property name has; only the literal is matched.
		/// </summary>
		public static string stringButtonBitmapTableUsage
		{
			get {return GetStr("strButtonBitmapTable");}
		}

		public static string stringSummary
		{
			get {return GetStr("strSummary");}
		}

		public static string stringAlerts
		{
			get {return GetStr("strAlerts");}
		}

		public static string stringVerifyConfiguration
		{
			get {return GetStr("strVerifyConfiguration");}
		}

		public static string stringIROrSerialCommunicationMustBeChecked
		{
			get {return GetStr("strIROrSerialCommunicationMustBeChecked");}
		}

		public static string stringModelTypeMustBeAssigned
		{
			get {return GetStr("strModelTypeMustBeAssigned");}
		}

		public static string stringInclusiveFilterList
		{
			get {return GetStr("strInclusiveFilterList");}
		}

		public static string stringExclusiveFilterList
		{
			get {return GetStr("strExclusiveFilterList");}
		}

		public static string stringinclusiveFilterOnly
		{
			get {return GetStr("strinclusiveFilterOnly");}
		}

		public static string stringexclusiveFilterOnly
		{
			get {return GetStr("strexclusiveFilterOnly");}
		}

		public static string stringFilterTypeUse
		{
			get {return GetStr("strFilterTypeUse");}
		}

		public static string stringPortNames
		{
			get {return GetStr("strPortNames");}
		}

		public static string stringHostIPAddress
		{
			get {return GetStr("strHostIPAddress");}
		}

		/// <summary>
		/// These three default timeout keys are read again by the description properties at the end
		/// of the region, so each pair always returns the same text.
		/// </summary>
		public static string stringDefaultPageCameraTimeOut
		{
			get {return GetStr("strDefaultPageCameraTimeOut");}
		}

		public static string stringDefaultPageVideoTimeOut
		{
			get {return GetStr("strDefaultPageVideoTimeOut");}
		}

		public static string stringDefaultPageGraphicTimeOut
		{
			get {return GetStr("strDefaultPageGraphicTimeOut");}
		}

		public static string stringUpdateFirmware
		{
			get {return GetStr("strUpdateFirmware");}
		}

		public static string stringVIAmigo
		{
			get {return GetStr("strVIAmigo");}
		}

		public static string stringInclusiveProtocolFilterList
		{
			get {return GetStr("strInclusiveProtocolFilterList");}
		}

		public static string stringVNet0
		{
			get {return GetStr("strVNet0");}
		}

		public static string stringVNet1
		{
			get {return GetStr("strVNet1");}
		}

		public static string stringVNet2
		{
			get {return GetStr("strVNet2");}
		}

		public static string stringSelectOptions
		{
			get {return GetStr("strSelectOptions");}
		}

		public static string stringCannotDetach
		{
			get {return GetStr("strCannotDetach");}
		}

		public static string stringDetachFromParent
		{
			get {return GetStr("strDetachFromParent");}
		}

		public static string stringRestoreAllColumns
		{
			get {return GetStr("strRestoreAllColumns");}
		}

		public static string stringHideColumn
		{
			get {return GetStr("strHideColumn");}
		}

		public static string stringRestoreDefaultColumns
		{
			get {return GetStr("strRestoreDefaultColumns");}
		}

		public static string stringDeletingObjectIsMirrored
		{
			get {return GetStr("strDeletingObjectIsMirrored");}
		}

		public static string stringWhatDoYouWantToDoWithMirroredChildren
		{
			get {return GetStr("strWhatDoYouWantToDoWithMirroredChildren");}
		}

		public static string stringDeleteMirrors
		{
			get {return GetStr("strDeleteMirrors");}
		}

		public static string stringDetachMirrors
		{
			get {return GetStr("strDetachMirrors");}
		}

		public static string stringAnyExistingMirrorsWillBeDeleted
		{
			get {return GetStr("strAnyExistingMirrorsWillBeDeleted");}
		}

		public static string stringAnyExistingMirrorsWillBeDetached
		{
			get {return GetStr("strAnyExistingMirrorsWillBeDetached");} 
		}

		public static string stringObjectNotDropped
		{
			get {return GetStr("strObjectNotDropped");}
		}

		public static string stringDroppedObjectWasMirrored
		{
			get {return GetStr("strDroppedObjectWasMirrored");}
		}

		public static string stringVNetAnalyzer
		{
			get {return GetStr("strVNetAnalyzer");}
		}

		public static string stringUnableToDropToolboxItem
		{
			get {return GetStr("strUnableToDropToolboxItem");}
		}

		public static string stringUnableToDropObjects
		{
			get {return GetStr("strUnableToDropObjects");}
		}

		public static string stringAtLeastOneObjectIsUnableToBeAdded
		{
			get {return GetStr("strAtLeastOneObjectIsUnableToBeAdded");}
		}

		public static string stringNewFunctionPage
		{
			get {return GetStr("strNewFunctionPage");}
		}

		public static string stringYouCanNowAddButtonsToThisFunctionPage
		{
			get {return GetStr("strYouCanNowAddButtonsToThisFunctionPage");}
		}

		public static string stringEnterAURL
		{
			get {return GetStr("strEnterAURL");}
		}

		public static string stringCannotOverwriteLockedTemplate
		{
			get {return GetStr("strCannotOverwriteLockedTemplate");}
		}

		public static string stringDoYouWantToOverwriteTemplateFile
		{
			get {return GetStr("strDoYouWantToOverwriteTemplateFile");}
		}

		public static string stringDoYouWantToCreateSharedTemplateFile
		{
			get {return GetStr("strDoYouWantToCreateSharedTemplateFile");}
		}

		public static string stringClickingOKWillOverwriteTemplateRow
		{
			get {return GetStr("strClickingOKWillOverwriteTemplateRow");}
		}

		public static string stringDoYouWantToOverwriteTemplateFileAndAddThemeLink
		{
			get {return GetStr("strDoYouWantToOverwriteTemplateFileAndAddThemeLink");}
		}

		public static string stringXP84
		{
			get {return GetStr("strXP84");}
		}

		public static string stringTestingDevicesAndConnections
		{
			get {return GetStr("strTestingDevicesAndConnections");}
		}

		public static string stringFindingDevices
		{
			get {return GetStr("strFindingDevices");}
		}

		public static string stringNoDevicesFound
		{
			get {return GetStr("strNoDevicesFound");}
		}

		public static string stringTryAgain
		{
			get {return GetStr("strTryAgain");}
		}

		public static string stringThoroughness
		{
			get {return GetStr("strThoroughness");}
		}

		/// <summary>
		/// The three thoroughness properties read keys named differently from themselves; the
		/// literals decide the lookup.
		/// </summary>
		public static string stringThoroughnessLight
		{
			get {return GetStr("strLightPings");}
		}

		public static string stringThoroughnessMedium
		{
			get {return GetStr("strMediumPings");}
		}

		public static string stringThoroughnessMax
		{
			get {return GetStr("strMaxPings");}
		}

		public static string stringHistory
		{
			get {return GetStr("strHistory");}
		}

		public static string stringHistoryShort
		{
			get {return GetStr("strHistoryShort");}
		}

		public static string stringHistoryMedium
		{
			get {return GetStr("strHistoryMedium");}
		}

		public static string stringHistoryLong
		{
			get {return GetStr("strHistoryLong");}
		}

		public static string stringChecksum
		{
			get {return GetStr("strChecksum");}
		}

		public static string stringAnalyze
		{
			get {return GetStr("strAnalyze");}
		}

		public static string stringUnitID
		{
			get {return GetStr("strUnitID");}
		}

		public static string stringCommunication
		{
			get {return GetStr("strCommunication");}
		}

		/// <summary>
		/// The key is spelled differently from the property name; lookup follows the literal.
		/// </summary>
		public static string stringNoCommunicatoin
		{
			get {return GetStr("strNoCommunication");}
		}

		public static string stringCRCMismatch
		{
			get {return GetStr("strCRCMismatch");}
		}

		public static string stringExcellent
		{
			get {return GetStr("strExcellent");}
		}

		public static string stringGood
		{
			get {return GetStr("strGood");}
		}

		public static string stringPoor
		{
			get {return GetStr("strPoor");}
		}

		public static string stringNeedsUpdate
		{
			get {return GetStr("strNeedsUpdate");}
		}

		public static string stringSec
		{
			get {return GetStr("strSec");}
		}

		public static string stringMin
		{
			get {return GetStr("strMin");}
		}

		public static string stringRate
		{
			get {return GetStr("strRate");}
		}

		public static string stringRel
		{
			get {return GetStr("strRel");}
		}

		public static string stringTap
		{
			get { return GetStr("strTap"); }
		}

		public static string stringHouse
		{
			get { return GetStr("strHouse"); }
		}

		public static string stringGlobal
		{
			get { return GetStr("strGlobal"); }
		}

		public static string stringUnit
		{
			get { return GetStr("strUnit"); }
		}

		public static string stringID
		{
			get { return GetStr("strID"); }
		}

		public static string stringCmd
		{
			get { return GetStr("strCmd"); }
		}

		public static string stringPre
		{
			get { return GetStr("strPre"); }
		}

		public static string stringSpare
		{
			get { return GetStr("strSpare"); }
		}

		public static string stringFrom
		{
			get { return GetStr("strFrom"); }
		}

		public static string stringCircuit
		{
			get { return GetStr("strCircuit"); }
		}

		public static string stringSetCircuitTo
		{
			get { return GetStr("strSetCircuitTo"); }
		}

		public static string stringSetAmbLightTo
		{
			get { return GetStr("strSetAmbLightTo"); }
		}

		public static string stringSetUnsetAlarm
		{
			get { return GetStr("strSetUnsetAlarm"); }
		}

		public static string stringCauseAlarm
		{
			get { return GetStr("strCauseAlarm"); }
		}

		public static string stringCauseGoodnight
		{
			get { return GetStr("strCauseGoodnight"); }
		}

		public static string stringSetTemperature
		{
			get { return GetStr("strSetTemperature"); }
		}

		public static string stringActivateZnAutolights
		{
			get { return GetStr("strActivateZnAutolights"); }
		}

		public static string stringMakeSound
		{
			get { return GetStr("strMakeSound"); }
		}

		public static string stringDisarm
		{
			get { return GetStr("strDisarm"); }
		}

		public static string stringAway
		{
			get { return GetStr("strAway"); }
		}

		public static string stringNight
		{
			get { return GetStr("strNight"); }
		}

		public static string stringHoliday
		{
			get { return GetStr("strHoliday"); }
		}

		public static string stringAudible
		{
			get { return GetStr("strAudible"); }
		}

		public static string stringFire
		{
			get { return GetStr("strFire"); }
		}

		public static string stringSilent
		{
			get { return GetStr("strSilent"); }
		}

		public static string stringDoorBell
		{
			get { return GetStr("strDoorBell"); }
		}

		public static string stringSirenChirp
		{
			get { return GetStr("strSirenChirp"); }
		}

		public static string stringData
		{
			get { return GetStr("strData"); }
		}

		public static string stringSatellite
		{
			get { return GetStr("strSatellite"); }
		}

		/// <summary>
		/// The ordinal entries from first to ninth are separate texts, so no suffix rules are
		/// applied in code.
		/// </summary>
		public static string string1st
		{
			get { return GetStr("str1st"); }                
		}

		public static string string2nd
		{
			get { return GetStr("str2nd"); }
		}

		public static string string3rd
		{
			get { return GetStr("str3rd"); }
		}

		public static string string4th
		{
			get { return GetStr("str4th"); }
		}

		public static string string5th
		{
			get { return GetStr("str5th"); }
		}

		public static string string6th
		{
			get { return GetStr("str6th"); }
		}

		public static string string7th
		{
			get { return GetStr("str7th"); }
		}

		public static string string8th
		{
			get { return GetStr("str8th"); }
		}

		public static string string9th
		{
			get { return GetStr("str9th"); }
		}

		public static string stringRamp
		{
			get { return GetStr("strRamp"); }
		}

		public static string stringYouMustHaveAtLeastOneBridgeAddressForPtToPtToMulti
		{
			get { return GetStr("strYouMustHaveAtLeastOneBridgeAddressForPtToPtToMulti"); }
		}

		public static string stringBridge
		{
			get { return GetStr("strBridge"); }
		}

		public static string stringIRF
		{
			get { return GetStr("strIRF"); }
		}

		public static string stringFiles
		{
			get { return GetStr("strFiles"); }
		}

		public static string stringFolder
		{
			get { return GetStr("strFolder"); }
		}

		/// <summary>
		/// The key contains parentheses; resource names may hold them, and they must match exactly.
		/// </summary>
		public static string stringFilesParen
		{
			get { return GetStr("strFile(s)"); }
		}

		public static string stringSpecifyNameAndConfigurationForImportFile
		{
			get { return GetStr("strSpecifyNameAndConfigurationForImportFile"); }
		}

		public static string stringAddDeviceIRError
		{
			get { return GetStr("strAddDeviceIRError"); }
		}

		public static string stringAddDeviceSerialError
		{
			get { return GetStr("strAddDeviceSerialError"); }
		}

		public static string stringSpecifyValuesFor
		{
			get { return GetStr("strSpecifyValuesFor"); }
		}

		public static string stringNetworkTrigger
		{
			get { return GetStr("strNetworkTrigger"); }
		}

		public static string stringNotFound
		{
			get { return GetStr("strNotFound"); }
		}

		public static string stringNotApplicable
		{
			get { return GetStr("strNotApplicable"); }
		}

		public static string stringSC1
		{
			get { return GetStr("strSC1"); }
		}

		public static string stringSC1Name
		{
			get { return GetStr("strSC1Name"); }
		}

		public static string stringOpenedBy
		{
			get { return GetStr("strOpenedBy"); }
		}

		public static string stringClosed
		{
			get { return GetStr("strClosed"); }
		}

		public static string stringSetDefaultTimeouts
		{
			get { return GetStr("strSetDefaultTimeouts"); }
		}

		public static string stringTemplateFileInUse
		{
			get { return GetStr("strTemplateFileInUse"); }
		}

		public static string stringChooseANewName
		{
			get { return GetStr("strChooseANewName"); }
		}

		public static string stringTooManyTWDrivers
		{
			get { return GetStr("strTooManyTWDrivers"); }
		}

		public static string stringAvailableAutofillCommands
		{
			get {return GetStr("strAvailableAutofillCommands");}
		}

		public static string stringCommandNotAssignedAsAnAutofillType
		{
			get {return GetStr("strCommandNotAssignedAsAnAutofillType");}
		}

		public static string stringAddAsAutofill
		{
			get {return GetStr("strAddAsAutofill");}
		}

		public static string stringRemoveAutofill
		{
			get {return GetStr("strRemoveAutofill");}
		}

		public static string stringToggleAutofill
		{
			get {return GetStr("strToggleAutofill");}
		}

		public static string stringDeviceOnStaticCOMPort
		{
			get {return GetStr("strDeviceOnStaticCOMPort");}
		}

		public static string stringFromViaTools
		{
			get {return GetStr("strFromViaTools");}
		}

		public static string stringASCIICommandData
		{
			get {return GetStr("strASCIICommandData");}
		}

		public static string stringAddCmdGroup
		{
			get {return GetStr("strAddCmdGroup");}
		}

		public static string stringAddCmdSupGroup
		{
			get {return GetStr("strAddCmdSupGroup");}
		}

		public static string stringMoveToRoot
		{
			get {return GetStr("strMoveToRoot");}
		}

		public static string stringLearnAllCodes
		{
			get {return GetStr("strLearnAllCodes");}
		}

		public static string stringCmdEditable
		{
			get {return GetStr("strCmdEditable");}
		}

		public static string stringCmdNotEditable
		{
			get {return GetStr("strCmdNotEditable");}
		}

		public static string stringMultiLocalSS
		{
			get {return GetStr("strMultiLocalSS");}
		}

		public static string stringMultiLocalSSDescription
		{
			get {return GetStr("strMultiLocalSSDescription");}
		}

		public static string stringAddReplaceLocalSS
		{
			get {return GetStr("strAddReplaceLocalSS");}
		}

		public static string stringNameProxy
		{
			get {return GetStr("strNameProxy"); }
		}

		public static string stringXYSerialCommandName
		{
			get { return GetStr("strXYSerialCommandName"); }
		}

		public static string stringXYSerialCommandDescription
		{
			get { return GetStr("strXYSerialCommandDescription"); }
		}

		public static string stringXYIRCommandName
		{
			get { return GetStr("strXYIRCommandName"); }
		}

		public static string stringXYIRCommandDescription
		{
			get { return GetStr("strXYIRCommandDescription"); }
		}

		public static string stringAutofilling
		{
			get { return GetStr("strAutofilling"); }
		}

		public static string stringInQueue
		{
			get {return GetStr("strInQueue");}
		}

		public static string stringEntriesInVicoTable
		{
			get {return GetStr("strEntriesInVicoTable");}
		}

		public static string stringBytesInSerialTable
		{
			get {return GetStr("strBytesInSerialTable");}
		}

		public static string stringValidateUnitIDs
		{
			get {return GetStr("strValidateUnitIDs");}
		}

		public static string stringValidateCOMportNumbers
		{
			get {return GetStr("strValidateCOMportNumbers");}
		}

		public static string stringValidateFullSetsOfCommands
		{
			get {return GetStr("strValidateFullSetsOfCommands");}
		}

		public static string stringFont
		{
			get {return GetStr("strFont");}
		}

		public static string stringColor
		{
			get {return GetStr("strColor");}
		}

		public static string stringSize
		{
			get {return GetStr("strSize");}
		}

		public static string stringBold
		{
			get {return GetStr("strBold");}
		}

		public static string stringItalic
		{
			get {return GetStr("strItalic");}
		}

		public static string stringUnderline
		{
			get {return GetStr("strUnderline");}
		}

		public static string stringManage
		{
			get {return GetStr("strManage");}
		}

		public static string stringCustom
		{
			get {return GetStr("strCustom");}
		}

		public static string stringMaxFunctionPages
		{
			get {return GetStr("strMaxFunctionPages");}
		}

		public static string stringCurrentNumberOfFunctionPages
		{
			get {return GetStr("strCurrentNumberOfFunctionPages");}
		}

		/// <summary>
		/// This property name begins with a capital S, unlike its neighbours. Access is the same.
		/// </summary>
		public static string StringDT22
		{
			get {return GetStr("strDT22");}
		}

		public static string stringIRWidth
		{
			get {return GetStr("strIRWidth");}
		}

		public static string stringRepeatCount
		{
			get {return GetStr("strRepeatCount");}
		}

		public static string stringIRTimeTolerance
		{
			get {return GetStr("strIRTimeTolerance");}
		}

		public static string stringThisCommandIsAutofill
		{
			get { return GetStr("strThisCommandIsAutofill"); }
		}

		public static string stringThisCommandGroupIsAutofill
		{
			get { return GetStr("strThisCommandGroupIsAutofill"); }
		}

		/// <summary>
		/// The key uses a different stem from the Description key below. Each literal must match
		/// its own resource entry.
		/// </summary>
		public static string stringD12
		{
			get {return GetStr("strDT12");}
		}

		public static string stringD12Description
		{
			get {return GetStr("strD12Description");}
		}

		/// <summary>
		/// As with the entry above, the Name and Description keys use different stems.
		/// </summary>
		public static string stringD16
		{
			get {return GetStr("strDT16");}
		}

		public static string stringD16Description
		{
			get {return GetStr("strD16Description");}
		}

		public static string stringC2
		{
			get {return GetStr("strC2");}
		}

		public static string stringC2Description
		{
			get {return GetStr("strC2Description");}
		}

		/// <summary>
		/// The key has an underscore between Description and the rest; it is matched exactly as
		/// written.
		/// </summary>
		public static string descriptionHostIPAddress
		{
			get {return GetStr("strDescription_HostIPAddress");}
		}

		/// <summary>
		/// Same key as stringDefaultPageCameraTimeOut, and the next two properties share keys with
		/// their string counterparts the same way, so each description returns the same text as its
		/// label.
		/// </summary>
		public static string descriptionDefaultPageCameraTimeOut
		{
			get {return GetStr("strDefaultPageCameraTimeOut");}
		}

		public static string descriptionDefaultPageVideoTimeOut
		{
			get {return GetStr("strDefaultPageVideoTimeOut");}
		}

		public static string descriptionDefaultPageGraphicTimeOut
		{
			get {return GetStr("strDefaultPageGraphicTimeOut");}
		}

		/// <summary>
		/// Its key is distinct from the one behind stringIRTimeTolerance, so the description and
		/// the label can differ.
		/// </summary>
		public static string descriptionIRTimeTolerance
		{
			get {return GetStr("strDescriptionIRTimeTolerance");}
		}

		#endregion

		#region Brivelor60 strings

		/// <summary>
		/// The three properties in this region are aliases. Each reads another property, so GetStr
		/// runs with that property's key and lastNameCalled ends on it.
		/// </summary>
		public static string stringBrivelorButton
		{
		    get { return stringButtonName; }
		}

		/// <summary>
		/// Returns whatever stringText returns, so a change to that key changes this text too.
		/// </summary>
		public static string stringBrivelorText
		{
		    get { return stringText; }
		}

		/// <summary>
		/// Returns stringShape's text and leaves lastNameCalled set to that property's key.
		/// </summary>
		public static string stringBrivelorShape
		{
			get {return stringShape;}
		}

		#endregion
    }
}
