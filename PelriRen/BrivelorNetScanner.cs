using System;
using System.Collections.Generic;
using GalbeTo;
using GalbeTo.Attributes;
using GalbeTo.GenericData;
using System.ComponentModel;


namespace PelriRen
{
    /// <summary>
    /// The abstract base class for all scanning objects.
    /// </summary>
    public abstract class BrivelorNetScanner : GalbeTo.IAllowableEnumerations, GalbeTo.IFilterProperties
    {
        /// <summary>
        /// The types of inclusive/exclusive filters that may be used.
        /// </summary>
        public enum ScanFilterType
        {
            /// <summary>
            /// No filtering is used
            /// </summary>
            none = 0,
            /// <summary>
            /// There is a list of IDs that will be included in the scanning search.
            /// </summary>
            inclusiveFilterOnly,
            /// <summary>
            /// There is a list of IDs that will not be included in the scanning search.
            /// </summary>
            exclusiveFilterOnly
        }

        /// <summary>
        /// Member that has the list of clients that the scanner is connected with.
        /// </summary>
        protected TransferDataTable serverTable;

        /// <summary>
        /// This members stores whether or not the scanner has or is scanning.
        /// </summary>
        protected bool isScanning;

        private Filter<int> scanFilter;
        private bool enabled = true;
        /// <summary>
        /// Type of filtering being used by scanner.
        /// </summary>
        protected ScanFilterType scanFilterType = ScanFilterType.none;
        private List<GalbeTo.DescriptorID> inclusiveList = new List<GalbeTo.DescriptorID>();
        private List<GalbeTo.DescriptorID> exclusiveList = new List<GalbeTo.DescriptorID>();

        /// <summary>
        /// The class constructor. This should not be used to create scanning objects. Use one of the deriving classes instead.
        /// </summary>
        protected BrivelorNetScanner()
        {
            // Filter list stays empty until InclusiveFilterList or ExclusiveFilterList is read;
            // each getter rebuilds its half of the filter from the loaded list.
            scanFilter = new Filter<int>();
        }

        /// <summary>
        /// Starts the scanning object.
        /// </summary>
        public virtual void Start()
        {
        }

        /// <summary>
        /// Stops the scanning object.
        /// </summary>
        public virtual void Stop()
        {
        }

        /// <summary>
        /// This method takes a collection of properties and set or removes them as needed.
        /// </summary>
        public virtual void FilterCurrentProperties(Dictionary<string, GalbeTo.BrivelorPropertyDescriptor> properties)
        {
        }

        /// <summary>
        /// Gets or sets the TransferDataTable for the scanner.
        /// </summary>
        [Browsable(false)]
        public TransferDataTable TransferTable
        {
            get
            {
                return serverTable;
            }
            set
            {
                serverTable = value;
            }
        }

        /// <summary>
        /// Gets a value indicating if the scanner is scanning.
        /// </summary>
        [Browsable(false)]
        public bool IsScanning
        {
            get
            {
                return isScanning;
            }
        }


        /// <summary>
        /// Gets the filter that is being used by the scanning object.
        /// </summary>
        [Browsable(false)]
        public Filter<int> ScanFilter
        {
            get
            {
                return scanFilter;
            }
        }

        /// <summary>
        /// Gets or sets the list of device types that the scanner will be searching for.
        /// </summary>
        [Description("Has list of devices that scanner will be searching for")]
        [TypeConverter("BrivelorControlsLibrary.Converters.GenericListTypeConverter, BrivelorControlsLibrary")]
        [EnumFilter("GetAvailableDeviceTypes")]
        [Category("Filtering")]
        [Editor("BrivelorControlsLibrary.Editors.EnumerationListEditor, BrivelorControlsLibrary", typeof(System.Drawing.Design.UITypeEditor))]
        public List<GalbeTo.DescriptorID> InclusiveFilterList
        {
            get
            {
                // Reloads the stored list before rebuilding the filter, so a value saved by the
                // setter only reaches inclusiveList and scanFilter on the next read. When nothing
                // is stored, the in-memory list is kept unchanged.
                getEnumCollection("InclusiveFilterList", inclusiveList, typeof(GalbeTo.DescriptorID));
                // Cleared first so IDs removed from the list do not linger in the filter; each
                // read rebuilds the inclusive half from scratch.
                scanFilter.ClearInclusive();
                foreach (GalbeTo.DescriptorID id in inclusiveList)
                {
                    scanFilter.AddInclusive((int)id);
                }
                return inclusiveList;
            }
            set
            {
                // Only persists the list; inclusiveList and scanFilter keep their old contents
                // until the getter runs again.
                setEnumCollection("InclusiveFilterList", value);
            }
        }




        /// <summary>
        /// Gets or sets the list of device types that won't be scanned.
        /// </summary>
        [Description("List of devices that won't be scanned")]
        [TypeConverter("BrivelorControlsLibrary.Converters.GenericListTypeConverter, BrivelorControlsLibrary")]
        [EnumFilter("GetAvailableDeviceTypes")]
        [Category("Filtering")]
        [Editor("BrivelorControlsLibrary.Editors.EnumerationListEditor, BrivelorControlsLibrary", typeof(System.Drawing.Design.UITypeEditor))]
        public List<GalbeTo.DescriptorID> ExclusiveFilterList
        {
            get
            {
                // Same load-then-rebuild order as the inclusive list; a stored empty list clears
                // the exclusive half, a missing entry keeps what is in memory.
                getEnumCollection("ExclusiveFilterList", exclusiveList, typeof(GalbeTo.DescriptorID));
                scanFilter.ClearExclusive();
                foreach (GalbeTo.DescriptorID id in exclusiveList)
                {
                    scanFilter.AddExclusive((int)id);
                }
                return exclusiveList;
            }
            set
            {
                // Only persists; exclusiveList and scanFilter update on the next read.
                setEnumCollection("ExclusiveFilterList", value);
            }
        }

        /// <summary>
        /// Gets or sets the what type of filter to use.
        /// </summary>
        [Description("Type of filter used for scanning")]
        [Category("Filtering")]
        [Editor("BrivelorControlsLibrary.Editors.EnumerationEditor, BrivelorControlsLibrary", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter("BrivelorControlsLibrary.Converters.EnumerationConverter, BrivelorControlsLibrary")]
        public ScanFilterType FilterTypeUse
        {
            get
            {
                object o = null;
                // The stored setting wins over the field, so a value saved by another instance of
                // the same concrete type is returned here. The key is the full type name plus
                // "FilterTypeUse", so each deriving class keeps its own setting.
                if ((o = GalbeTo.GeneralSettings.LoadData(GetType().ToString() + "FilterTypeUse", typeof(int))) != null)
                    return (ScanFilterType)(int)o;
                else
                    return scanFilterType;

            }
            set
            {
                // The field is updated as well as the stored value so the getter still has a
                // fallback when nothing is stored.
                scanFilterType = value;
                GalbeTo.GeneralSettings.SaveData(GetType().ToString() + "FilterTypeUse", (int)scanFilterType);

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the scanner is enabled for use.
        /// </summary>
        [Description("Enables and disables the scanner")]
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.TypeConverter("BrivelorControlsLibrary.Converters.YesNoConverter, BrivelorControlsLibrary")]
        public bool Enabled
        {
            get
            {
                object o = null;
                // Stored value, keyed by the concrete type name plus "Enabled", overrides the
                // field; the field default of true applies only when nothing is stored.
                if ((o = GalbeTo.GeneralSettings.LoadData(GetType().ToString() + "Enabled", typeof(bool))) != null)
                    return (bool)o;
                else
                    return enabled;
            }
            set
            {
                enabled = value;
                GalbeTo.GeneralSettings.SaveData(GetType().ToString() + "Enabled", enabled);
            }
        }

        #region IAllowableEnumerations Members
        /// <summary>
        /// Returns an array of enumerations to be used for filtering.
        /// </summary>
        public virtual Array GetAvailableDeviceTypes()
        {
            // Base scanners offer no device types, so the filter editor shows an empty choice list
            // unless a deriving class overrides this.
            GalbeTo.DescriptorID[] answer = new GalbeTo.DescriptorID[0];
            return answer;
        }

        #endregion

        /// <summary>
        /// This method takes in a device type and decides if it should be filtered out based on the current filtering setup.
        /// </summary>
        /// <param name="devID">The device type to filter.</param>
        /// <returns>Returns true if the device type was filtered out and false otherwise.</returns>
        protected virtual bool IsFilteredOut(GalbeTo.DescriptorID devID, int vNetID)
        {
            bool answer = false;
            // Every FilterTypeUse read goes to settings storage, and every InclusiveFilterList or
            // ExclusiveFilterList read reloads the list and rebuilds the filter, so one call may
            // hit storage several times.
            if (FilterTypeUse != ScanFilterType.none)
            {
                switch (FilterTypeUse)
                {
                    case ScanFilterType.inclusiveFilterOnly:
                        // RedundantMasterConfig is checked against different list entries
                        // depending on vNetID. With vNetID in 18 to 82 inclusive, the entry with
                        // value 121 decides; otherwise the RedundantMasterConfig entry itself. The
                        // overload without vNetID passes -1, which always takes the second branch.
                        if (devID == GalbeTo.DescriptorID.RedundantMasterConfig)
                        {
                            // Inclusive mode: a device is filtered out when its type is not in the
                            // list, so an empty inclusive list filters out every device.
                            if (vNetID >= 18 && vNetID <= 82)
                                return !InclusiveFilterList.Contains((GalbeTo.DescriptorID)121);
                            else
                                return !InclusiveFilterList.Contains(GalbeTo.DescriptorID.RedundantMasterConfig);
                        }
                        else
                            return !InclusiveFilterList.Contains(devID);

                    case ScanFilterType.exclusiveFilterOnly:
                    // Any unknown filter type value falls through to exclusive behavior.
                    default:
                        if (devID == GalbeTo.DescriptorID.RedundantMasterConfig)
                        {
                            // Exclusive mode: a device is filtered out only when its type is
                            // listed; an empty list lets every device through.
                            if (vNetID >= 18 && vNetID <= 82)
                                return ExclusiveFilterList.Contains((GalbeTo.DescriptorID)121);
                            else
                                return ExclusiveFilterList.Contains(GalbeTo.DescriptorID.RedundantMasterConfig);
                        }
                        else
                            return ExclusiveFilterList.Contains(devID);
                }
            }
            // Reached only when FilterTypeUse is none; every other path returns from the switch.
            return answer;
        }

        /// <summary>
        /// This method takes in a device type and decides if it should be filtered out based on the current filtering setup.
        /// </summary>
        /// <param name="devID">The device type to filter.</param>
        /// <returns>Returns true if the device type was filtered out and false otherwise.</returns>
        protected virtual bool IsFilteredOut(GalbeTo.DescriptorID devID)
        {
            // -1 is outside 18 to 82, so RedundantMasterConfig is always matched against its own
            // entry here.
            return IsFilteredOut(devID, -1);
        }

        /// <summary>
        /// Method to compare two lists that have the same base type.
        /// </summary>
        /// <param name="list1">The first list to compare.</param>
        /// <param name="list2">The second list to compare.</param>
        /// <returns>Returns true if the lists count and elements are equal. This doesn't take order into account.</returns>
        protected bool areListsEqual(System.Collections.IList list1, System.Collections.IList list2)
        {
            bool areEqual = false;
            // Compares membership only, not how many times each item occurs. Example: [1,1,2] and
            // [1,2,2] have equal counts and every item of the first is in the second, so they
            // count as equal.
            if (list1.Count == list2.Count)
            {
                areEqual = true;
                foreach (object obj in list1)
                {
                    if (!list2.Contains(obj))
                    {
                        areEqual = false;
                        break;
                    }
                }
            }
            return areEqual;
        }

        /// <summary>
        /// This method retrieves a list from the registry and converts it back into enums.
        /// </summary>
        /// <param name="nameTail">The tail for the registry name.</param>
        /// <param name="originalList">The list to retrieve.</param>
        /// <param name="T">The type of enum.</param>
        /// <returns>True if something was retrieved from the registry and false otherwise.</returns>
        protected bool getEnumCollection(string nameTail, System.Collections.IList originalList, Type T)
        {
            bool answer = false;

            // The stored object is cast straight to List<int>; a value of any other type stored
            // under this key throws InvalidCastException.
            List<int> intList = (List<int>)GalbeTo.GeneralSettings.LoadData(GetType() + nameTail, typeof(int));
            if (intList != null)
            {
                answer = true;
                originalList.Clear();
                foreach (int i in intList)
                {
                    object o;
                    o = i;
                    // Enum.ToObject takes any int, including values with no named member in T, so
                    // stored numbers are returned without range checks.
                    originalList.Add(Enum.ToObject(T, o));
                }
            }
            return answer;
        }

        /// <summary>
        /// Method to save a list to the registry that can be retrived later. This list must be of type enumeration.
        /// </summary>
        /// <param name="nameTail">The name tail for the registry name.</param>
        /// <param name="originalList">The list to save.</param>
        protected void setEnumCollection(string nameTail, System.Collections.IList originalList)
        {
            List<int> intList = new List<int>();
            foreach (object obj in originalList)
            {
                // Unboxing to int requires every element to be a boxed int or an enum whose
                // underlying type is int; anything else throws InvalidCastException.
                intList.Add((int)obj);
            }
            GalbeTo.GeneralSettings.SaveData(GetType() + nameTail, intList);

        }


        /// <summary>
        /// This method retrieves a list from the registry.
        /// </summary>
        /// <param name="nameTail">The tail for the registry name.</param>
        /// <param name="originalList">The list to retrieve.</param>
        /// <param name="T">The type of the list elements.</param>
        /// <returns>True if something was retrieved from the registry and false otherwise.</returns>
        protected bool getStringCollection(string nameTail, System.Collections.IList originalList, Type T)
        {
            bool answer = false;

            List<string> stringList = (List<string>)GalbeTo.GeneralSettings.LoadData(GetType() + nameTail, typeof(string));
            if (stringList != null)
            {
                answer = true;
                originalList.Clear();
                foreach (string read in stringList)
                {
                    // Only string element types are supported; for any other T, the list is
                    // cleared and left empty while the method still returns true.
                    if (T == typeof(string))
                    {
                        string s = read as string;
                        originalList.Add(s);
                    }
                }
            }
            return answer;
        }

        /// <summary>
        /// Method to save a list to the registry that can be retrived later. This list must be of type string.
        /// </summary>
        /// <param name="nameTail">The name tail for the registry name.</param>
        /// <param name="originalList">The list to save.</param>
        protected void setStringCollection(string nameTail, System.Collections.IList originalList, Type T)
        {
            List<string> stringList = new List<string>();
            foreach (object obj in originalList)
            {
                // The cast throws InvalidCastException for non-string elements; null elements are
                // stored as null. The T parameter is not used here.
                stringList.Add((string)obj);
            }
            GalbeTo.GeneralSettings.SaveData(GetType() + nameTail, stringList);

        }
    }
}
