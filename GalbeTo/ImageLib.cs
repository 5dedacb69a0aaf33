/*
 * Loads icons and bitmaps by name from an embedded resource set and draws small button and counter
 * images in code. All resource reads pass through one lazily created ResourceManager instance,
 * guarded by a single static lock that also protects two static caches: one holds single icons by
 * name, the other holds side-by-side composite icons keyed by their joined names. A composite
 * request first fetches each part through the single-icon path, then draws the parts left to right
 * into one bitmap and caches the resulting Icon. The bitmap properties and the drawing methods use
 * neither cache: the properties go to the resources on every read, and the drawing methods build a
 * new Bitmap on each call from the color and size they are given. Every lookup uses the culture of
 * the thread that caused the first load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using GalbeTo.GenericData;

namespace GalbeTo
{
    /// <summary>
    /// Derives from ResourceManager so that its GetObject override can apply the culture captured
    /// at construction. Outside code reaches it only through static members, because the
    /// constructor is private and GetObj holds the single instance that all resource reads share.
    /// </summary>
    public class ImageLib : ResourceManager
    {
        /// <summary>
        /// Cache of single icons keyed by resource name. A value can be null, which records that
        /// the name has no Icon resource, so repeated requests for a missing name cost only a
        /// dictionary lookup. It is shared by all threads and is written only under cLock.
        /// </summary>
        private static Dictionary<string,Icon> iconDict = new Dictionary<string, Icon>();
        /// <summary>
        /// Cache of composite icons keyed by the concatenated part names in array order. It is
        /// filled only by GetIcons when two or more names are given, and a stored value is null
        /// when the parts added up to no width or no height.
        /// </summary>
        private static Dictionary<string,Icon> multiIconDict = new Dictionary<string,Icon>();

        /// <summary>
        /// The one ResourceManager object behind every lookup. It stays null until the first call
        /// to GetObj, which creates it under cLock and then keeps it for the life of the process.
        /// </summary>
        private static ImageLib instance;
        /// <summary>
        /// Base name of the embedded resource set that the constructor passes to ResourceManager.
        /// Every icon and bitmap key used in this class must exist inside that set, or the lookup
        /// gives null.
        /// </summary>
        private static string libName = "ElanResourceLibrary.ElanImagesLib";

        /// <summary> instance of CultureInfo </summary>
        private CultureInfo pmCultureInfo;
        /// <summary>
        /// The single lock used for instance creation and for both caches. Monitor locks can be
        /// entered again by the thread that holds them, so GetIcons can hold this lock while it
        /// calls GetIcon and GetObj, which take the same lock again without blocking.
        /// </summary>
        private static object cLock = typeof(ImageLib);

        /// <summary>
        /// Runs only from GetObj, under cLock, and only once. The culture is taken from the thread
        /// making that first request and stays fixed, so later requests from threads with other
        /// cultures still resolve resources with this one.
        /// </summary>
        private ImageLib(Assembly assembly)
            : base(libName, assembly)
        {
            try
            {
                //get the current culture
                this.pmCultureInfo = Thread.CurrentThread.CurrentCulture;

                ResourceManager rm = new ResourceManager(libName,assembly);
                // Both caches are emptied here, during the first GetObj call. GetIcon adds its
                // entry only after GetObj returns, so the first name loaded is not lost to this
                // clear.
                iconDict.Clear();
                multiIconDict.Clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Get an individual icon from the resource library
        /// </summary>
        public static Icon GetIcon(string iconName)
        {
            // Dictionary keys cannot be null, so a null name returns null here without touching
            // the cache or the resources.
            if (null != iconName)
            {
                Icon icon;
                // A name is loaded from the resources only on its first request, and the result is
                // kept even when it is null. A missing name therefore stays null for later calls
                // without another resource lookup. The check and the add run under cLock, which
                // GetIcons already holds when it calls this method.
                lock (cLock)
                {
                    if(!iconDict.TryGetValue(iconName,out icon))
                    {
                        // GetObj creates the shared instance if needed. Any resource under this
                        // name that is not an Icon, such as a Bitmap, also yields null through the
                        // cast, and that null is cached like a missing name.
                        icon = GetObj(iconName) as Icon;
                        iconDict.Add(iconName,icon);
                    }
                }

                // Repeated calls for the same name return the very same Icon object from iconDict.
                // Disposing it in one place therefore affects every other holder and every later
                // GetIcon or GetIcons call for that name.
                return icon;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a concatenated icon using the arrays of icon names
        /// </summary>
        public static Icon GetIcons(string[] iconNames1,string[] iconNames2)
        {
            // Hands the array built by CombineStringArray to the single-array overload, so the
            // empty-array, single-name, caching and logging rules below apply to the combined
            // result unchanged.
            return GetIcons(GalbeTo.GenericData.Convert.CombineStringArray(iconNames1, iconNames2));
        }

        /// <summary>
        /// Returns a concatenated icon using the provided array of icon names
        /// </summary>
        public static Icon GetIcons(string[] iconNames)
        {
            // An empty array gives null with nothing cached. A null array is not tested: reading
            // Length throws here, before the try block, so that exception reaches the caller and
            // is not passed to Logger.
            if (iconNames.Length == 0)
            {
                return null;
            }

            Icon icon = null;
            int iconWidth = 0;
            int iconHeight = 0;
            try
            {
                // The whole lookup, build and store runs under cLock. Two threads asking for the
                // same new combination therefore cannot both build it, and the Add at the end
                // cannot meet an existing key.
                lock(cLock)
                {
                    // A single name skips the composite cache entirely and returns the shared icon
                    // from iconDict, so GetIcons(new[] { IconCopy }) and GetIcon(IconCopy) give
                    // the same object.
                    if (iconNames.Length == 1)
                    {
                        return GetIcon(iconNames[0]);
                    }

                    // The key is the names joined in array order, so { IconCopy, IconCut } and {
                    // IconCut, IconCopy } produce IconCopyIconCut and IconCutIconCopy and are
                    // built and cached separately, as their images differ.
                    string key = getCombinedKey(iconNames);

                    // On a miss TryGetValue sets icon to null, which is what the method returns if
                    // anything below throws. On a hit the cached value, even a cached null, is
                    // returned without rebuilding.
                    if(!multiIconDict.TryGetValue(key,out icon))
                    {
                        // Each part is loaded through GetIcon, so parts are cached in iconDict one
                        // by one even if the composite fails later.
                        Icon[] iconArray = new Icon[iconNames.Length];

                        for (int i = 0; i < iconNames.Length; i++)
                        {
                            string iconName = iconNames[i];
                            iconArray[i] = GetIcon(iconName);

                            // A missing part, whether null because the name is null, absent, or
                            // not an Icon, stops the whole build. The catch below logs it and the
                            // method returns null without caching the key.
                            if (null == iconArray[i])
                            {
                                throw new Exception("There is no icon in the resource file with a name of " + iconName);
                            }

                            // The composite width is the sum of the part widths. For example,
                            // parts of 16 x 16, 16 x 16 and 32 x 32 give a width of 64.
                            iconWidth += iconArray[i].Width;

                            // The composite height is the tallest part, so the same three parts
                            // give a height of 32 and a 64 x 32 result.
                            if (iconArray[i].Height > iconHeight)
                            {
                                iconHeight = iconArray[i].Height;
                            }
                        }

                        // If the widths or heights add up to zero, no bitmap is made. icon stays
                        // null and that null is cached under the key below, so later calls for the
                        // same names return null at once.
                        if (iconWidth > 0 && iconHeight > 0)
                        {
                            // A new Bitmap of this size starts fully transparent. Any area not
                            // covered by a part, such as the strip below a shorter icon, stays
                            // transparent in the result.
                            using (Bitmap resultBitmap = new Bitmap(iconWidth, iconHeight))
                            {
                                using (Graphics g = Graphics.FromImage(resultBitmap))
                                {
                                    // iconWidth is reused as the running x offset. With the 16, 16
                                    // and 32 wide parts above, they are drawn at x = 0, 16 and 32,
                                    // all with their tops at y = 0.
                                    iconWidth = 0;
                                    foreach (Icon iconPart in iconArray)
                                    {
                                        g.DrawIcon(iconPart, iconWidth, 0);
                                        iconWidth += iconPart.Width;
                                    }
                                    // GetHicon creates a separate icon handle from the drawn
                                    // pixels, so the Icon built from it stays usable after the
                                    // bitmap and graphics are disposed by the using blocks.
                                    icon = Icon.FromHandle(resultBitmap.GetHicon());
                                }
                            }
                        }
                        iconArray = null;

                        // Only here does a composite enter the cache, after every part loaded. A
                        // failure above skips this line, and the same request later tries the
                        // whole build again.
                        multiIconDict.Add(key,icon);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the lock, including the missing-part exception from the
                // loop, is logged and swallowed. The caller sees only the returned value, which is
                // null when the failure came before the icon was created.
                Logger.Log("Error creating multi icon");
                Logger.Log(ex);
            }

            return icon;
        }

        /// <summary>
        /// True when the given object is one of the values held in either cache, using the default
        /// equality of Icon. ContainsValue scans every stored value, so the cost grows with the
        /// number of cached names and combinations. Bitmaps from the properties and drawing methods
        /// are never in these caches.
        /// </summary>
        public static bool IsEmbeddedIcon(Icon icon)
        {
            return iconDict.ContainsValue(icon) || multiIconDict.ContainsValue(icon);
        }

        /// <summary>
        /// All resource lookups go through this method. It creates the single instance on first use
        /// from the assembly that contains BrivelorResourceLibrary.ResourceLib, and it serialises
        /// lookups on cLock.
        /// </summary>
        public static object GetObj(string name)
        {
            lock (cLock)
            {
                //only allow single instance of this class
                if (null == instance)
                {
                    // The manager is built over the assembly that defines the type named here, so
                    // the resource set named by libName must be embedded in that assembly. The
                    // instance is made at most once, because the null test and the assignment both
                    // run under cLock.
                    instance = new ImageLib(Assembly.GetAssembly(typeof(BrivelorResourceLibrary.ResourceLib)));
                }

                //return the requested object
                return instance.GetObject(name);
            }
        }

        /// <summary>
        /// Every lookup, including the one in GetObj, passes the culture captured at construction.
        /// Without this override, the one-argument call would use the calling thread's current UI
        /// culture instead. ResourceManager gives null when no resource has the name.
        /// </summary>
        public override object GetObject(string name)
        {
            return base.GetObject(name, this.pmCultureInfo);
        }
        /// <summary>
        /// Builds the cache key for GetIcons. It is only reached with two or more names, since
        /// GetIcons handles the empty and one-name cases first.
        /// </summary>
        private static string getCombinedKey(string[] iconNames)
        {
            string key = string.Empty;

            for (int i = 0; i < iconNames.Length; i++)
            {
                // Names are appended with no separator, and a null element adds nothing to the
                // key. That matches GetIcons, where the same null part makes the build fail before
                // the key is used to store anything.
                key += iconNames[i];
            }

            return key;
        }

        #region properties
        /// <summary>
        /// Each string property returns an icon resource key equal to the property's own name, for
        /// passing to GetIcon or GetIcons. For example, GetIcon(ImageLib.IconCopy) reads the
        /// resource IconCopy once and then answers from iconDict. A key with no matching Icon
        /// resource gives null, and that null is cached as well.
        /// </summary>
        public static string IconElanTools
        {
            get { return "IconElanTools"; }
        }
        public static string IconGreenCheck
        {
            get { return "IconGreenCheck"; }
        }

        /// <summary>
        /// Names from here can be combined. If IconCopy and IconPaste are both 16 x 16,
        /// GetIcons(new[] { IconCopy, IconPaste }) yields one 32 x 16 icon cached under the key
        /// IconCopyIconPaste.
        /// </summary>
        public static string IconCopy
        {
            get { return "IconCopy"; }
        }

        public static string IconCut
        {
            get { return "IconCut"; }
        }

        public static string IconDelete
        {
            get { return "IconDelete"; }
        }

        public static string IconNew
        {
            get { return "IconNew"; }
        }

        public static string IconOpen
        {
            get { return "IconOpen"; }
        }

        public static string IconPaste
        {
            get { return "IconPaste"; }
        }

        public static string IconPrint
        {
            get { return "IconPrint"; }
        }

        public static string IconRedo
        {
            get { return "IconRedo"; }
        }

        public static string IconSave
        {
            get { return "IconSave"; }
        }

        public static string IconSaveAll
        {
            get { return "IconSaveAll"; }
        }

        public static string IconUndo
        {
            get { return "IconUndo"; }
        }


        /// <summary>
        /// Singular and plural names such as IconConditional and IconConditionals are different
        /// strings. They load different resources and take separate entries in iconDict.
        /// </summary>
        public static string IconConditional
        {
            get { return "IconConditional"; }
        }

        public static string IconConditionals
        {
            get { return "IconConditionals"; }
        }

        public static string IconIR
        {
            get { return "IconIR"; }
        }

        public static string IconFolder
        {
            get { return "IconFolder"; }
        }

        public static string IconVIAnet
        {
            get { return "IconVIAnet"; }
        }

        public static string IconIRNotLearned
        {
            get { return "IconIRNotLearned"; }
        }

        public static string IconImport
        {
            get { return "IconImport"; }
        }

        public static string IconExport
        {
            get { return "IconExport"; }
        }

        public static string IconIRs
        {
            get { return "IconIRs"; }
        }

        public static string IconIRAutobuild
        {
            get { return "IconIRAutobuild"; }
        }

        public static string IconIRLocal
        {
            get { return "IconIRLocal"; }
        }

        public static string IconIRSystem
        {
            get { return "IconIRSystem"; }
        }

        public static string IconIRUnrouted
        {
            get { return "IconIRUnrouted"; }
        }

        public static string IconLinkCommand
        {
            get { return "IconLinkCommand"; }
        }

        public static string IconSerial
        {
            get { return "IconSerial"; }
        }

        public static string IconSerials
        {
            get { return "IconSerials"; }
        }

        public static string IconSerialAutobuild
        {
            get { return "IconSerialAutobuild"; }
        }

        public static string IconDelay
        {
            get { return "IconDelay"; }
        }

        public static string IconDelays
        {
            get { return "IconDelays"; }
        }

        public static string IconLayoutProgrammed
        {
            get { return "IconLayoutProgrammed"; }
        }

        public static string IconSpecialCommand
        {
            get { return "IconSpecialCommand"; }
        }

        public static string IconSpecialCommands
        {
            get { return "IconSpecialCommands"; }
        }

        public static string IconSwitchFromCameraMode
        {
            get { return "IconSwitchFromCameraMode"; }
        }

        public static string IconSwitchToVideoMode
        {
            get { return "IconSwitchToVideoMode"; }
        }


        public static string IconExitFromVideoMode
        {
            get { return "IconExitFromVideoMode"; }
        }

        public static string IconLearner
        {
            get { return "IconLearner"; }
        }

        public static string IconOle
        {
            get { return "IconOle"; }
        }

        /// <summary>
        /// The returned key is used exactly as written, underscores included. Resource keys are
        /// compared with case unless the manager's IgnoreCase is turned on, and this class never
        /// turns it on.
        /// </summary>
        public static string IconSS_SC4_SR1
        {
            get { return "IconSS_SC4_SR1"; }
        }

        public static string IconVIA2
        {
            get { return "IconVIA2"; }
        }

        public static string IconVIA
        {
            get { return "IconVIA"; }
        }

        public static string IconZPAD
        {
            get { return "IconZPAD"; }
        }

        public static string IconBrand
        {
            get { return "IconBrand"; }
        }

        public static string IconChassis
        {
            get { return "IconChassis"; }
        }


        public static string IconCommController
        {
            get { return "IconCommController"; }
        }

        public static string IconCommPort
        {
            get { return "IconCommPort"; }
        }

        public static string IconOneWayCommPort
        {
            get { return "IconOneWayCommPort"; }
        }

        public static string IconTwoWayCommPort
        {
            get { return "IconTwoWayCommPort"; }
        }

        public static string IconCommPorts
        {
            get { return "IconCommPorts"; }
        }

        public static string IconDebugPanel
        {
            get { return "IconDebugPanel"; }
        }

        public static string IconDevice
        {
            get { return "IconDevice"; }
        }


        public static string IconOneWayDevice
        {
            get { return "IconOneWayDevice"; }
        }

        public static string IconDeviceSpecial
        {
            get { return "IconDeviceSpecial"; }
        }

        public static string IconTwoWayDevice
        {
            get { return "IconTwoWayDevice"; }
        }

        public static string IconDevices
        {
            get { return "IconDevices"; }
        }


        public static string IconEthernet
        {
            get { return "IconEthernet"; }
        }

        public static string IconEthernets
        {
            get { return "IconEthernets"; }
        }

        public static string IconExternalIRTrigger
        {
            get { return "IconExternalIRTrigger"; }
        }

        public static string IconExternalIRTriggers
        {
            get { return "IconExternalIRTriggers"; }
        }

        public static string IconHomeGroup
        {
            get { return "IconHomeGroup"; }
        }


        public static string IconHomeProject
        {
            get { return "IconHomeProject"; }
        }

        public static string IconHomeSystem
        {
            get { return "IconHomeSystem"; }
        }

        public static string IconIRPort
        {
            get { return "IconIRPort"; }
        }


        public static string IconIRPorts
        {
            get { return "IconIRPorts"; }
        }


        public static string IconLink
        {
            get { return "IconLink"; }
        }


        public static string IconLinks
        {
            get { return "IconLinks"; }
        }

        public static string IconLocalAutomation
        {
            get { return "IconLocalAutomation"; }
        }

        public static string IconModels
        {
            get { return "IconModels"; }
        }


        public static string IconPage
        {
            get { return "IconPage"; }
        }

        public static string IconPageGreen
        {
            get { return "IconPageGreen"; }
        }

        public static string IconRelay
        {
            get { return "IconRelay"; }
        }

        public static string IconRelays
        {
            get { return "IconRelays"; }
        }

        public static string IconSensePort
        {
            get { return "IconSensePort"; }
        }

        public static string IconSensePorts
        {
            get { return "IconSensePorts"; }
        }

        public static string IconSystemAutomation
        {
            get { return "IconSystemAutomation"; }
        }

        public static string IconSystemController
        {
            get { return "IconSystemController"; }
        }

        public static string IconTrigger
        {
            get { return "IconTrigger"; }
        }


        public static string IconBlank
        {
            get { return "IconBlank"; }
        }


        public static string IconTriggers
        {
            get { return "IconTriggers"; }
        }


        public static string IconVideoController
        {
            get { return "IconVideoController"; }
        }


        public static string IconVideoInput
        {
            get { return "IconVideoInput"; }
        }


        public static string IconVideoInputs
        {
            get { return "IconVideoInputs"; }
        }


        public static string IconVideoOutput
        {
            get { return "IconVideoOutput"; }
        }


        public static string IconVideoOutputs
        {
            get { return "IconVideoOutputs"; }
        }


        public static string IconZone
        {
            get { return "IconZone"; }
        }


        public static string IconOverlay
        {
            get { return "IconOverlay"; }
        }

        public static string IconCamera
        {
            get { return "IconCamera"; }
        }

        public static string IconOff
        {
            get { return "IconOff"; }
        }


        public static string IconLights
        {
            get { return "IconLights"; }
        }



        public static string IconFlags
        {
            get { return "IconFlags"; }
        }


        public static string IconFlag
        {
            get { return "IconFlag"; }
        }


        public static string IconCounters
        {
            get { return "IconCounters"; }
        }


        public static string IconCounter
        {
            get { return "IconCounter"; }
        }

        public static string IconHelp
        {
            get { return "IconHelp"; }
        }

        public static string IconWarning
        {
            get { return "IconWarning"; }
        }

        /// <summary>
        /// Any name added here needs an Icon resource under exactly that key in the set named by
        /// libName. Otherwise GetIcon returns null, and any GetIcons call that includes it logs a
        /// failure and returns null.
        /// </summary>
        public static string IconAlignBottoms
        {
            get { return "IconAlignBottoms"; }
        }


        public static string IconAlignCenters
        {
            get { return "IconAlignCenters"; }
        }


        public static string IconAlignLefts
        {
            get { return "IconAlignLefts"; }
        }


        public static string IconAlignMiddles
        {
            get { return "IconAlignMiddles"; }
        }


        public static string IconAlignRights
        {
            get { return "IconAlignRights"; }
        }


        public static string IconAlignToGrid
        {
            get { return "IconAlignToGrid"; }
        }


        public static string IconAlignTops
        {
            get { return "IconAlignTops"; }
        }


        public static string IconBringToFront
        {
            get { return "IconBringToFront"; }
        }


        public static string IconBringUpOne
        {
            get { return "IconBringUpOne"; }
        }


        public static string IconCenterHorz
        {
            get { return "IconCenterHorz"; }
        }


        public static string IconCenterVert
        {
            get { return "IconCenterVert"; }
        }


        public static string IconSendBackOne
        {
            get { return "IconSendBackOne"; }
        }


        public static string IconSendToBack
        {
            get { return "IconSendToBack"; }
        }


        public static string IconShowGrid
        {
            get { return "IconShowGrid"; }
        }


        public static string IconSizeToControl
        {
            get { return "IconSizeToControl"; }
        }


        public static string IconSizeToControlHeight
        {
            get { return "IconSizeToControlHeight"; }
        }


        public static string IconSizeToControlWidth
        {
            get { return "IconSizeToControlWidth"; }
        }


        public static string IconSizeToGrid
        {
            get { return "IconSizeToGrid"; }
        }


        public static string IconSnapToGrid
        {
            get { return "IconSnapToGrid"; }
        }



        public static string IconCenterVertHorz
        {
            get { return "IconCenterVertHorz"; }
        }


        public static string IconDecreaseHorzSpace
        {
            get { return "IconDecreaseHorzSpace"; }
        }


        public static string IconDecreaseVertSpace
        {
            get { return "IconDecreaseVertSpace"; }
        }


        public static string IconIncreaseHorzSpace
        {
            get { return "IconIncreaseHorzSpace"; }
        }


        public static string IconIncreaseVertSpace
        {
            get { return "IconIncreaseVertSpace"; }
        }


        public static string IconHorzSpaceEqual
        {
            get { return "IconHorzSpaceEqual"; }
        }


        public static string IconVertSpaceEqual
        {
            get { return "IconVertSpaceEqual"; }
        }


        public static string IconRemoveVertSpace
        {
            get { return "IconRemoveVertSpace"; }
        }


        public static string IconRemoveHorzSpace
        {
            get { return "IconRemoveHorzSpace"; }
        }




        public static string IconAutobuildExplorer
        {
            get { return "IconAutobuildExplorer"; }
        }

        public static string IconAutobuild
        {
            get { return "IconAutobuild"; }
        }

        public static string IconClearAutobuild
        {
            get { return "IconClearAutobuild"; }
        }

        public static string IconBuildSummary
        {
            get { return "IconBuildSummary"; }
        }

        public static string IconCommandManager
        {
            get { return "IconCommandManager"; }
        }

        public static string IconSwitcherDesigner
        {
            get { return "IconSwitcherDesigner"; }
        }

        /// <summary>
        /// These keys spell flag in lower case, unlike IconFlag above. Since keys must match the
        /// resource names exactly, keep the casing as written when adding or renaming entries.
        /// </summary>
        public static string IconGreenflag
        {
            get { return "IconGreenflag"; }
        }

        public static string IconYellowflag
        {
            get { return "IconYellowflag"; }
        }

        public static string IconRedflag
        {
            get { return "IconRedflag"; }
        }

        public static string IconTemplateDesigner
        {
            get { return "IconTemplateDesigner"; }
        }

        public static string IconTransferPanel
        {
            get { return "IconTransferPanel"; }
        }

        public static string IconUpdateManager
        {
            get { return "IconUpdateManager"; }
        }

        public static string IconAssignedCommands
        {
            get { return "IconAssignedCommands"; }
        }

        public static string IconCommandExplorer
        {
            get { return "IconCommandExplorer"; }
        }

        public static string IconDeviceExplorer
        {
            get { return "IconDeviceExplorer"; }
        }

        public static string IconLinkExplorer
        {
            get { return "IconLinkExplorer"; }
        }


        public static string IconProjectExplorer
        {
            get { return "IconProjectExplorer"; }
        }

        public static string IconProperties
        {
            get { return "IconProperties"; }
        }

        public static string IconTemplateExplorer
        {
            get { return "IconTemplateExplorer"; }
        }

        public static string IconToolboxExplorer
        {
            get { return "IconToolboxExplorer"; }
        }

        /// <summary>
        /// Like every name here, these can be passed together to GetIcons, which places them left
        /// to right in array order. Changing the order changes both the image and its cache key.
        /// </summary>
        public static string IconParentMirrored
        {
            get { return "IconParentMirrored"; }
        }

        public static string IconProgrammed
        {
            get { return "IconProgrammed"; }
        }

        public static string IconChildMirrored
        {
            get { return "IconChildMirrored"; }
        }

        public static string IconProgrammedMirrored
        {
            get { return "IconProgrammedMirrored"; }
        }


        /// <summary>
        /// The bitmap properties read through GetObj on every access and are kept in neither icon
        /// cache. A missing resource, or one that is not a Bitmap, reads as null.
        /// </summary>
        public static Bitmap bitmapCycleLayer
        {
            // The resource key here is cycleLayer, which differs from the property name, unlike
            // the other bitmap properties.
            get { return GetObj("cycleLayer") as Bitmap; }
        }

        public static Bitmap bitmapMirror
        {
            get { return GetObj("bitmapMirror") as Bitmap; }
        }

        public static Bitmap bitmapRightInsertArrow
        {
            get { return GetObj("bitmapRightInsertArrow") as Bitmap; }
        }

        public static Bitmap bitmapRightArrow
        {
            get { return GetObj("bitmapRightArrow") as Bitmap; }
        }

        public static Bitmap bitmapHelp
        {
            get { return GetObj("bitmapHelp") as Bitmap; }
        }

        /// <summary>
        /// Draws a raised button face of the given size with a left-pointing filled triangle in
        /// arrowColor and returns a new Bitmap. The caller receives the only reference, since
        /// nothing here stores it. The arrow square is sized from the shorter side, as traced in
        /// the branches below.
        /// </summary>
        public static Bitmap bitmapReleasedLeftArrow(Color arrowColor,
                                                     int width,
                                                     int height)
        {
            // Margin removed from the shorter side to size the arrow when the bitmap is not
            // square. Half of it, 4 pixels, becomes the gap on each side. The square branch
            // replaces it with 20.
            int shrinkImg = 8;
            int imgX = 0;
            int imgY = 0;
            Bitmap bmpRet = new Bitmap(width, height);
            Rectangle bounds = Rectangle.Empty;
            bounds.Size = bmpRet.Size;

            using (Graphics graphics = Graphics.FromImage(bmpRet))
            {
                // Top row from (0,0) to (width-1,0) and left column down to (0,height-1) are drawn
                // in the lightest control color. This light edge on the top and left is half of
                // the raised look.
                Pen bitmapPen = new Pen(SystemColors.ControlLightLight);
                bitmapPen.Width = 1;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,imgY), new Point((imgX + width) -
                                                                  1, imgY));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,imgY), new Point(imgX,
                                                                  (imgY + height) -
                                                                  1));
                // The bottom row and right column in ControlDark start one pixel in, at
                // (1,height-1) and (width-1,1). This leaves the light pixels at the bottom-left
                // and top-right corners from the lines above in place.
                bitmapPen.Color = SystemColors.ControlDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1, (imgY + height) - 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                graphics.DrawLine(bitmapPen,
                                  new Point((imgX + width) - 1, imgY + 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                bitmapPen.Color = SystemColors.ControlDarkDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY + height), new Point(imgX + width,
                                                            imgY + height));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + width, imgY), new Point(imgX + width,
                                                          imgY + height));
                SolidBrush fillColorBrush =
                    new SolidBrush(SystemColors.Control);
                // The fill covers x from 1 to width-2 and y from 1 to height-2, inside the
                // one-pixel border, so the edge lines stay visible. For a 40 x 20 button it paints
                // 38 x 18 starting at (1,1).
                graphics.FillRectangle(fillColorBrush, imgX + 1, imgY + 1, width -
                                                                           2, height
                                                                              - 2);
                // Wide case. For 40 x 20: height becomes 12, imgX = (40 - 12) / 2 = 14, imgY = 4
                // and width becomes 12, so the arrow fills a 12 x 12 square centred across the
                // button. The arrow side is positive only when the height exceeds 8.
                if (width > height)
                {
                    height = height - shrinkImg;
                    imgX = imgX + ((width - height) / 2);
                    imgY = imgY + (shrinkImg / 2);
                    width = height;
                    fillColorBrush.Color = arrowColor;
                    // Points are the right top (26,4), right bottom (26,16) and left middle
                    // (14,10) in the 40 x 20 example, so the tip points left.
                    Point[] arrows = new Point[] {
                        new Point(imgX + width, imgY),
                        new Point(imgX + width, imgY + height),
                        new Point(imgX, imgY + (height / 2))
                    };
                    graphics.FillPolygon(fillColorBrush, arrows);
                }
                else
                    if (width < height)
                    {
                        // Tall case, mirrored from the wide one. For 20 x 40: width becomes 12,
                        // imgY = (40 - 12) / 2 = 14 and imgX = 4, giving a 12 x 12 square centred
                        // down the button.
                        width = width - shrinkImg;
                        imgY = imgY + ((height - width) / 2);
                        imgX = imgX + (shrinkImg / 2);
                        height = width;
                        fillColorBrush.Color = arrowColor;
                        Point[] arrows = new Point[] {
                            new Point(imgX + width, imgY),
                            new Point(imgX + width, imgY + height),
                            new Point(imgX, imgY + (height / 2))
                        };
                        graphics.FillPolygon(fillColorBrush, arrows);
                    }
                    else
                        if (width == height)
                        {
                            // Square case with a 20-pixel margin and a 10-pixel offset. For sizes
                            // up to 40 the test below is true and the side is size - 22. For
                            // example, 40 x 40 gives an 18-pixel arrow at (10,10), with its tip at
                            // (10,19).
                            shrinkImg = 20;
                            if ((shrinkImg >= width - shrinkImg))
                            {
                                width = width - shrinkImg;
                                width -= 2;
                            }
                            else
                            {
                                // Above 40 the side is size - 20. For example, 60 x 60 gives a
                                // 40-pixel arrow spanning (10,10) to (50,50), with its tip at
                                // (10,30). The side is positive only for sizes above 22.
                                width = width - shrinkImg;
                            }
                            height = width;
                            imgY = imgY + (shrinkImg / 2);
                            imgX = imgX + (shrinkImg / 2);
                            fillColorBrush.Color = arrowColor;
                            Point[] arrows = new Point[] {
                                new Point(imgX + width, imgY),
                                new Point(imgX + width, imgY + height),
                                new Point(imgX, imgY + (height / 2))
                            };
                            graphics.FillPolygon(fillColorBrush, arrows);
                        }
                // The pen and brush are disposed before the Graphics leaves its using block, and
                // the Bitmap itself is left open for the caller.
                bitmapPen.Dispose();
                fillColorBrush.Dispose();
            }
            return bmpRet;
        }


        /// <summary>
        /// Same sizing and arrow as bitmapReleasedLeftArrow, but with the shading of a pressed
        /// button. The arrow coordinates are identical, so switching between the two images does
        /// not move the arrow.
        /// </summary>
        public static Bitmap bitmapPressedLeftArrow(Color arrowColor,
                                                    int width,
                                                    int height)
        {
            int shrinkImg = 8;
            int imgX = 0;
            int imgY = 0;
            Bitmap bmpRet = new Bitmap(width, height);
            Rectangle bounds = Rectangle.Empty;
            bounds.Size = bmpRet.Size;

            using (Graphics graphics = Graphics.FromImage(bmpRet))
            {
                // Outer top row and left column in ControlDark, from (0,0) to (width-1,0) and to
                // (0,height-1). This reverses the released shading, with dark on the top and left.
                Pen bitmapPen = new Pen(
                    SystemColors.ControlDark);
                bitmapPen.Width = 1;

                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,
                                  imgY), new Point((imgX + width) - 1, imgY));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,
                                  imgY), new Point(imgX, (imgY + height) - 1));
                // A second dark line one pixel in, from (1,1) to (width-2,1) and down to
                // (1,height-2), makes the top and left border two pixels deep.
                bitmapPen.Color = SystemColors.ControlDarkDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1,
                                  imgY + 1), new Point((imgX + width) - 2, imgY + 1));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1,
                                  imgY + 1), new Point(imgX + 1, (imgY + height) -
                                                                 2));
                // Right column and bottom row in ControlLight at width-1 and height-1 give the
                // light lower and right edges of the pressed look.
                bitmapPen.Color = SystemColors.ControlLight;
                graphics.DrawLine(bitmapPen,
                                  new Point((imgX + width) -
                                  1, imgY + 1), new Point((imgX + width) - 1,
                                                          (imgY + height) - 1));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1, (imgY + height) - 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                bitmapPen.Color = SystemColors.ControlLightLight;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + width, imgY), new Point(imgX + width,
                                                           imgY + height));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY + height), new Point(imgX + width,
                                                            imgY + height));
                SolidBrush fillColorBrush =
                    new SolidBrush(SystemColors.Control);
                // The fill starts at (2,2) with size width-3 by height-3, covering x and y from 2
                // up to width-2 and height-2. It keeps the two dark top and left lines and the
                // light right and bottom lines. For 40 x 20 that is 37 x 17.
                graphics.FillRectangle(fillColorBrush, (imgX + 2),
                                       (imgY + 2), (width - 3), (height - 3));
                if (width > height)
                {
                    height = height - shrinkImg;
                    imgX = imgX + ((width - height) / 2);
                    imgY = imgY + (shrinkImg / 2);
                    width = height;
                    fillColorBrush.Color = arrowColor;
                    Point[] arrows = new Point[] {
                        new Point(imgX + width, imgY),
                        new Point(imgX + width, imgY + height),
                        new Point(imgX, imgY + (height / 2))
                    };
                    graphics.FillPolygon(fillColorBrush, arrows);
                }
                else
                    if (width < height)
                    {
                        width = width - shrinkImg;
                        imgY = imgY + ((height - width) / 2);
                        imgX = imgX + (shrinkImg / 2);
                        height = width;
                        fillColorBrush.Color = arrowColor;
                        Point[] arrows = new Point[] {
                            new Point(imgX + width, imgY),
                            new Point(imgX + width, imgY + height),
                            new Point(imgX, imgY + (height / 2))
                        };
                        graphics.FillPolygon(fillColorBrush, arrows);
                    }
                    else
                        if (width == height)
                        {
                            shrinkImg = 20;
                            if ((shrinkImg >= width - shrinkImg))
                            {
                                width = width - shrinkImg;
                                width -= 2;
                            }
                            else
                            {
                                width = width - shrinkImg;
                            }
                            height = width;
                            imgY = imgY + (shrinkImg / 2);
                            imgX = imgX + (shrinkImg / 2);
                            fillColorBrush.Color = arrowColor;
                            Point[] arrows = new Point[] {
                                new Point(imgX + width, imgY),
                                new Point(imgX + width, imgY + height),
                                new Point(imgX, imgY + (height / 2))
                            };
                            graphics.FillPolygon(fillColorBrush, arrows);
                        }
                bitmapPen.Dispose();
                fillColorBrush.Dispose();
            }
            return bmpRet;
        }

        /// <summary>
        /// Draws the raised button face used by bitmapReleasedLeftArrow with an X of two diagonal
        /// strokes in cancelColor instead of an arrow. The X fills the same square, sized and
        /// centred by the same three branches.
        /// </summary>
        public static Bitmap bitmapReleasedCancel(Color cancelColor,
                                                  int width,
                                                  int height)
        {
            int shrinkImg = 8;
            int imgX = 0;
            int imgY = 0;
            Bitmap bmpRet = new Bitmap(width, height);
            Rectangle bounds = Rectangle.Empty;
            bounds.Size = bmpRet.Size;
            using (Graphics graphics = Graphics.FromImage(bmpRet))
            {
                Pen bitmapPen = new Pen(SystemColors.ControlLightLight);
                bitmapPen.Width = 1;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY), new Point((imgX + width) -
                                                                   1, imgY));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY), new Point(imgX,
                                                                   (imgY + height) -
                                                                   1));
                bitmapPen.Color = SystemColors.ControlDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1, (imgY + height) - 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                graphics.DrawLine(bitmapPen,
                                  new Point((imgX + width) - 1, imgY + 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                bitmapPen.Color = SystemColors.ControlDarkDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY + height), new Point(imgX + width,
                                                            imgY + height));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + width, imgY), new Point(imgX + width,
                                                          imgY + height));
                SolidBrush fillColorBrush =
                    new SolidBrush(SystemColors.Control);
                graphics.FillRectangle(fillColorBrush, imgX + 1, imgY + 1, width -
                                                                           2, height
                                                                              - 2);
                if (width > height)
                {
                    height = height - shrinkImg;
                    imgX = imgX + ((width - height) / 2);
                    imgY = imgY + (shrinkImg / 2);
                    width = height;
                    // The one-pixel border pen is disposed before it is replaced by a two-pixel
                    // pen in cancelColor. The Dispose after the branches then releases whichever
                    // pen is current, so each pen is disposed once.
                    bitmapPen.Dispose();
                    bitmapPen = new Pen(cancelColor, 2);
                    // For 40 x 20 the square is 12 x 12 at (14,4), so the strokes run (14,4) to
                    // (26,16) and (14,16) to (26,4).
                    graphics.DrawLine(bitmapPen,
                                      new Point(imgX, imgY), new Point(imgX + width, imgY +
                                                                   height));
                    graphics.DrawLine(bitmapPen,
                                      new Point(imgX, imgY + height),
                                      new Point(imgX + width, imgY));
                }
                else
                    if (width < height)
                    {
                        width = width - shrinkImg;
                        imgY = imgY + ((height - width) / 2);
                        imgX = imgX + (shrinkImg / 2);
                        height = width;
                        bitmapPen.Dispose();
                        bitmapPen = new Pen(cancelColor, 2);
                        graphics.DrawLine(bitmapPen,
                                          new Point(imgX, imgY), new Point(imgX + width, imgY +
                                                                       height));
                        graphics.DrawLine(bitmapPen,
                                          new Point(imgX, imgY + height),
                                          new Point(imgX + width, imgY));
                    }
                    else
                        if (width == height)
                        {
                            // Same 20-pixel margin rule as the square arrow. For 40 x 40 the X
                            // spans (10,10) to (28,28), and for 60 x 60 it spans (10,10) to
                            // (50,50).
                            shrinkImg = 20;
                            if ((shrinkImg >= width - shrinkImg))
                            {
                                width = width - shrinkImg;
                                width -= 2;
                            }
                            else
                            {
                                width = width - shrinkImg;
                            }
                            height = width;
                            imgY = imgY + (shrinkImg / 2);
                            imgX = imgX + (shrinkImg / 2);
                            bitmapPen.Dispose();
                            bitmapPen = new Pen(cancelColor, 2);
                            graphics.DrawLine(bitmapPen,
                                              new Point(imgX, imgY), new Point(imgX + width, imgY +
                                                                           height));
                            graphics.DrawLine(bitmapPen,
                                              new Point(imgX, imgY + height),
                                              new Point(imgX + width, imgY));
                        }
                // If no branch replaced it, this disposes the original border pen. Otherwise it
                // disposes the cancel pen, since the border pen was already released inside the
                // branch.
                bitmapPen.Dispose();
                fillColorBrush.Dispose();
            }
            return bmpRet;
        }

        /// <summary>
        /// Pressed-button counterpart of bitmapReleasedCancel: dark top and left, light bottom and
        /// right, with the fill inset by two pixels. The X is drawn in the same square as in the
        /// released image.
        /// </summary>
        public static Bitmap bitmapPressedCancel(Color cancelColor,
                                                 int width,
                                                 int height)
        {
            int shrinkImg = 8;
            int imgX = 0;
            int imgY = 0;
            Bitmap bmpRet = new Bitmap(width, height);
            Rectangle bounds = Rectangle.Empty;
            bounds.Size = bmpRet.Size;
            using (Graphics graphics = Graphics.FromImage(bmpRet))
            {
                Pen bitmapPen = new Pen(
                    SystemColors.ControlDark);
                bitmapPen.Width = 1;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,
                                  imgY), new Point((imgX + width) - 1, imgY));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,
                                  imgY), new Point(imgX, (imgY + height) - 1));
                bitmapPen.Color = SystemColors.ControlDarkDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1,
                                  imgY + 1), new Point((imgX + width) - 2, imgY + 1));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1,
                                  imgY + 1), new Point(imgX + 1, (imgY + height) -
                                                                 2));
                bitmapPen.Color = SystemColors.ControlLight;
                graphics.DrawLine(bitmapPen,
                                  new Point((imgX + width) -
                                  1, imgY + 1), new Point((imgX + width) - 1,
                                                          (imgY + height) - 1));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1, (imgY + height) - 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                bitmapPen.Color = SystemColors.ControlLightLight;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + width, imgY), new Point(imgX + width,
                                                           imgY + height));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY + height), new Point(imgX + width,
                                                            imgY + height));
                SolidBrush fillColorBrush =
                    new SolidBrush(SystemColors.Control);
                graphics.FillRectangle(fillColorBrush, (imgX + 2),
                                       (imgY + 2), (width - 3), (height - 3));
                if (width > height)
                {
                    height = height - shrinkImg;
                    imgX = imgX + ((width - height) / 2);
                    imgY = imgY + (shrinkImg / 2);
                    width = height;
                    // As in the released version, the border pen is disposed and replaced by the
                    // two-pixel cancelColor pen, and the final Dispose releases the pen that is
                    // current at that point.
                    bitmapPen.Dispose();
                    bitmapPen = new Pen(cancelColor, 2);
                    graphics.DrawLine(bitmapPen,
                                      new Point(imgX, imgY), new Point(imgX + width, imgY +
                                                                   height));
                    graphics.DrawLine(bitmapPen,
                                      new Point(imgX, imgY + height),
                                      new Point(imgX + width, imgY));
                }
                else
                    if (width < height)
                    {
                        width = width - shrinkImg;
                        imgY = imgY + ((height - width) / 2);
                        imgX = imgX + (shrinkImg / 2);
                        height = width;
                        bitmapPen.Dispose();
                        bitmapPen = new Pen(cancelColor, 2);
                        graphics.DrawLine(bitmapPen,
                                          new Point(imgX, imgY), new Point(imgX + width, imgY +
                                                                       height));
                        graphics.DrawLine(bitmapPen,
                                          new Point(imgX, imgY + height),
                                          new Point(imgX + width, imgY));
                    }
                    else
                        if (width == height)
                        {
                            shrinkImg = 20;
                            if ((shrinkImg >= width - shrinkImg))
                            {
                                width = width - shrinkImg;
                                width -= 2;
                            }
                            else
                            {
                                width = width - shrinkImg;
                            }
                            height = width;
                            imgY = imgY + (shrinkImg / 2);
                            imgX = imgX + (shrinkImg / 2);
                            bitmapPen.Dispose();
                            bitmapPen = new Pen(cancelColor, 2);
                            graphics.DrawLine(bitmapPen,
                                              new Point(imgX, imgY), new Point(imgX + width, imgY +
                                                                           height));
                            graphics.DrawLine(bitmapPen,
                                              new Point(imgX, imgY + height),
                                              new Point(imgX + width, imgY));
                        }
                bitmapPen.Dispose();
                fillColorBrush.Dispose();
            }
            return bmpRet;
        }
        /// <summary>
        /// Same raised button as bitmapReleasedLeftArrow, with the triangle reversed so the tip
        /// points right. Sizing, centring and the square-case margin rules are the same as for the
        /// left arrow.
        /// </summary>
        public static Bitmap bitmapReleasedRightArrow(Color arrowColor,
                                                      int width,
                                                      int height)
        {
            int shrinkImg = 8;
            int imgX = 0;
            int imgY = 0;
            Bitmap bmpRet = new Bitmap(width, height);
            Rectangle bounds = Rectangle.Empty;
            bounds.Size = bmpRet.Size;
            using (Graphics graphics = Graphics.FromImage(bmpRet))
            {
                Pen bitmapPen = new Pen(SystemColors.ControlLightLight);
                bitmapPen.Width = 1;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY), new Point((imgX + width) -
                                                                   1, imgY));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY), new Point(imgX,
                                                                   (imgY + height) -
                                                                   1));
                bitmapPen.Color = SystemColors.ControlDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1, (imgY + height) - 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                graphics.DrawLine(bitmapPen,
                                  new Point((imgX + width) - 1, imgY + 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                bitmapPen.Color = SystemColors.ControlDarkDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY + height), new Point(imgX + width,
                                                            imgY + height));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + width, imgY), new Point(imgX + width,
                                                          imgY + height));
                SolidBrush fillColorBrush =
                    new SolidBrush(SystemColors.Control);
                graphics.FillRectangle(fillColorBrush, imgX + 1, imgY + 1, width -
                                                                           2, height
                                                                              - 2);
                if (width > height)
                {
                    height = height - shrinkImg;
                    imgX = imgX + ((width - height) / 2);
                    imgY = imgY + (shrinkImg / 2);
                    width = height;
                    fillColorBrush.Color = arrowColor;
                    // Points are the left top, left bottom and right middle of the square. For 40
                    // x 20 that is (14,4), (14,16) and (26,10).
                    Point[] arrows = new Point[] {
                        new Point(imgX, imgY),
                        new Point(imgX, imgY + height),
                        new Point(imgX + width, imgY + (height / 2))
                    };
                    graphics.FillPolygon(fillColorBrush, arrows);
                }
                else
                    if (width < height)
                    {
                        width = width - shrinkImg;
                        imgY = imgY + ((height - width) / 2);
                        imgX = imgX + (shrinkImg / 2);
                        height = width;
                        fillColorBrush.Color = arrowColor;
                        Point[] arrows = new Point[] {
                            new Point(imgX, imgY),
                            new Point(imgX, imgY + height),
                            new Point(imgX + width, imgY + (height / 2))
                        };
                        graphics.FillPolygon(fillColorBrush, arrows);
                    }
                    else
                        if (width == height)
                        {
                            // For 40 x 40 the side is 18, giving (10,10), (10,28) and a tip at
                            // (28,19). For 60 x 60 the side is 40, with the tip at (50,30).
                            shrinkImg = 20;
                            if ((shrinkImg >= width - shrinkImg))
                            {
                                width = width - shrinkImg;
                                width -= 2;
                            }
                            else
                            {
                                width = width - shrinkImg;
                            }
                            height = width;
                            imgY = imgY + (shrinkImg / 2);
                            imgX = imgX + (shrinkImg / 2);
                            fillColorBrush.Color = arrowColor;
                            Point[] arrows = new Point[] {
                                new Point(imgX, imgY),
                                new Point(imgX, imgY + height),
                                new Point(imgX + width, imgY + (height / 2))
                            };
                            graphics.FillPolygon(fillColorBrush, arrows);
                        }
                bitmapPen.Dispose();
                fillColorBrush.Dispose();
            }
            return bmpRet;
        }

        /// <summary>
        /// Pressed-button counterpart of bitmapReleasedRightArrow. It keeps the same triangle
        /// coordinates, so switching between the two images does not move the arrow.
        /// </summary>
        public static Bitmap bitmapPressedRightArrow(Color arrowColor,
                                                     int width,
                                                     int height)
        {
            int shrinkImg = 8;
            int imgX = 0;
            int imgY = 0;
            Bitmap bmpRet = new Bitmap(width, height);
            Rectangle bounds = Rectangle.Empty;
            bounds.Size = bmpRet.Size;
            using (Graphics graphics = Graphics.FromImage(bmpRet))
            {
                Pen bitmapPen = new Pen(
                    SystemColors.ControlDark);
                bitmapPen.Width = 1;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,
                                  imgY), new Point((imgX + width) - 1, imgY));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX,
                                  imgY), new Point(imgX, (imgY + height) - 1));
                bitmapPen.Color = SystemColors.ControlDarkDark;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1,
                                  imgY + 1), new Point((imgX + width) - 2, imgY + 1));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1,
                                  imgY + 1), new Point(imgX + 1, (imgY + height) -
                                                                 2));
                bitmapPen.Color = SystemColors.ControlLight;
                graphics.DrawLine(bitmapPen,
                                  new Point((imgX + width) -
                                  1, imgY + 1), new Point((imgX + width) - 1,
                                                          (imgY + height) - 1));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + 1, (imgY + height) - 1),
                                  new Point((imgX + width) - 1, (imgY + height) -
                                                                1));
                bitmapPen.Color = SystemColors.ControlLightLight;
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX + width, imgY), new Point(imgX + width,
                                                           imgY + height));
                graphics.DrawLine(bitmapPen,
                                  new Point(imgX, imgY + height), new Point(imgX + width,
                                                            imgY + height));
                SolidBrush fillColorBrush =
                    new SolidBrush(SystemColors.Control);
                graphics.FillRectangle(fillColorBrush, (imgX + 2),
                                       (imgY + 2), (width - 3), (height - 3));
                if (width > height)
                {
                    height = height - shrinkImg;
                    imgX = imgX + ((width - height) / 2);
                    imgY = imgY + (shrinkImg / 2);
                    width = height;
                    fillColorBrush.Color = arrowColor;
                    // Same right-pointing triangle as the released image. For 40 x 20 it is
                    // (14,4), (14,16) and (26,10), drawn over the two-pixel-inset fill.
                    Point[] arrows = new Point[] {
                        new Point(imgX, imgY),
                        new Point(imgX, imgY + height),
                        new Point(imgX + width, imgY + (height / 2))
                    };
                    graphics.FillPolygon(fillColorBrush, arrows);
                }
                else
                    if (width < height)
                    {
                        width = width - shrinkImg;
                        imgY = imgY + ((height - width) / 2);
                        imgX = imgX + (shrinkImg / 2);
                        height = width;
                        fillColorBrush.Color = arrowColor;
                        Point[] arrows = new Point[] {
                            new Point(imgX, imgY),
                            new Point(imgX, imgY + height),
                            new Point(imgX + width, imgY + (height / 2))
                        };
                        graphics.FillPolygon(fillColorBrush, arrows);
                    }
                    else
                        if (width == height)
                        {
                            shrinkImg = 20;
                            if ((shrinkImg >= width - shrinkImg))
                            {
                                width = width - shrinkImg;
                                width -= 2;
                            }
                            else
                            {
                                width = width - shrinkImg;
                            }
                            height = width;
                            imgY = imgY + (shrinkImg / 2);
                            imgX = imgX + (shrinkImg / 2);
                            fillColorBrush.Color = arrowColor;
                            Point[] arrows = new Point[] {
                                new Point(imgX, imgY),
                                new Point(imgX, imgY + height),
                                new Point(imgX + width, imgY + (height / 2))
                            };
                            graphics.FillPolygon(fillColorBrush, arrows);
                        }
                bitmapPen.Dispose();
                fillColorBrush.Dispose();
            }
            return bmpRet;
        }

        /// <summary>
        /// Draws a round counter face: a filled ellipse in backColor, an outline in foreColor, and
        /// a foreColor pie wedge sized by intTickerCurrent out of intTickerLimit. Sizes, the limit
        /// and the current value are corrected before drawing, so the method draws an image even
        /// when those arguments are zero or negative.
        /// </summary>
        public static Bitmap bitmapClockCounter(Color foreColor,
                                                Color backColor,
                                                int intTickerLimit,
                                                int intTickerCurrent,
                                                int intWidth,
                                                int intHeight)
        {
            const int START_ANGLE = 270; //start is always at 270 degrees
            // A width or height of zero or less falls back to 10.
            if (intWidth <= 0)
            {
                intWidth = 10;
            }
            if (intHeight <= 0)
            {
                intHeight = 10;
            }
            // The bitmap is one pixel larger than the requested size in each direction. This
            // leaves room for the right and bottom edges of the outline ellipse, which is drawn
            // with a width and height of intWidth and intHeight starting at 0.
            Bitmap bmpRet = new Bitmap((intWidth + 1), (intHeight + 1));
            Rectangle bounds = Rectangle.Empty;
            bounds.Size = bmpRet.Size;
            // A limit of zero or less becomes 60. This keeps the degrees per tick finite, since
            // 360f divided by 0 would be infinite.
            if (intTickerLimit <= 0)
            {
                intTickerLimit = 60;
            }
            // A negative current value becomes 60, which with the default limit of 60 fills the
            // whole disc. A current value of 0 draws no wedge.
            if (intTickerCurrent < 0)
            {
                intTickerCurrent = 60;
            }
            using (Graphics graphics = Graphics.FromImage(bmpRet))
            {
                // Anti-aliasing smooths the ellipse edge and the wedge sides. It applies to
                // everything drawn through this Graphics afterwards.
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Brush backgroundBrush = new SolidBrush(backColor);
                // The background and outline use a width of intWidth and a height of intHeight
                // from (0,0). The extra pixel in the bitmap holds their right and bottom edges.
                graphics.FillEllipse(backgroundBrush, 0, 0, intWidth,
                                     intHeight);
                Pen bitmapPen = new Pen(foreColor, 1);
                graphics.DrawEllipse(bitmapPen, 0, 0, intWidth, intHeight);
                //calculate the portion of the pie pieceToDraw to display
                //get the number of possible intervals to display (number of degree's per tick mark)
                float degreesPerTick = 360f / intTickerLimit; //this gives us the number of degrees to display
                Brush foreBrush = new SolidBrush(foreColor);

                //make necessary adjustments
                bounds.Width -= 1;
                // After both decrements, bounds equals intWidth by intHeight, matching the
                // ellipse. With a limit of 60, a current value of 15 and a 20 x 20 size, the
                // bitmap is 21 x 21, degreesPerTick is 6 and the sweep is 90. In GDI+, angles grow
                // clockwise from the positive x axis, so the wedge runs from the top, at 270, to
                // the right edge.
                bounds.Height -= 1;

                //do the work
                graphics.FillPie(foreBrush, bounds, START_ANGLE, intTickerCurrent
                                                          * degreesPerTick);
                // The brushes and the pen are disposed by hand before the return. The using block
                // then disposes the Graphics once control leaves it.
                backgroundBrush.Dispose();
                bitmapPen.Dispose();
                foreBrush.Dispose();
 
                // The bitmap is returned from inside the using block. Only the Graphics, brushes and
                // pen are disposed; the bitmap stays valid for the caller.
                return bmpRet;
            }
        }

        #endregion

        #region Font Style Images

        /// <summary>
        /// Twelve font style images: Bold, Italic and Underline, each in plain, _Active, _Selected
        /// and _Inverted forms. Each is read through GetObj on every access and kept in no cache,
        /// and a missing or non-Bitmap resource reads as null.
        /// </summary>
        public static Bitmap bitmapBold
        {
            get { return GetObj("Bold") as Bitmap; }
        }

        public static Bitmap bitmapItalic
        {
            get { return GetObj("Italic") as Bitmap; }
        }

        public static Bitmap bitmapUnderline
        {
            get { return GetObj("Underline") as Bitmap; }
        }

        /// <summary>
        /// The _Active keys differ from the plain ones only by their suffix. Each needs its own
        /// resource in the set named by libName.
        /// </summary>
        public static Bitmap bitmapBold_Active
        {
            get { return GetObj("Bold_Active") as Bitmap; }
        }

        public static Bitmap bitmapItalic_Active
        {
            get { return GetObj("Italic_Active") as Bitmap; }
        }

        public static Bitmap bitmapUnderline_Active
        {
            get { return GetObj("Underline_Active") as Bitmap; }
        }

        /// <summary>
        /// The _Selected keys follow the same pattern as the other forms, one resource per style.
        /// </summary>
        public static Bitmap bitmapBold_Selected
        {
            get { return GetObj("Bold_Selected") as Bitmap; }
        }

        public static Bitmap bitmapItalic_Selected
        {
            get { return GetObj("Italic_Selected") as Bitmap; }
        }

        public static Bitmap bitmapUnderline_Selected
        {
            get { return GetObj("Underline_Selected") as Bitmap; }
        }

        /// <summary>
        /// The _Inverted keys complete the four forms for each of the three styles.
        /// </summary>
        public static Bitmap bitmapBold_Inverted
        {
            get { return GetObj("Bold_Inverted") as Bitmap; }
        }

        public static Bitmap bitmapItalic_Inverted
        {
            get { return GetObj("Italic_Inverted") as Bitmap; }
        }

        public static Bitmap bitmapUnderline_Inverted
        {
            get { return GetObj("Underline_Inverted") as Bitmap; }
        }
        #endregion


    } //end class
}//end namespace
