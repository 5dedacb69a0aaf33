/*
 * Defines the node contract for an object tree: each node exposes its children by index and Count,
 * its owners, originator and RootObject, and identity data such as UniqueID, Descriptor and Name.
 * Alongside operations that add, insert, move, remove, clone and delete children, it declares Can*
 * queries for adding, removing, importing and pasting types or objects, some of which hand back
 * text or a severity through ref parameters. Type lookups come in Type-argument and generic forms,
 * with recursive variants and overloads that skip excluded types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using GalbeTo.Collections;

namespace GalbeTo
{
    public interface IBrivelorObject
    {
        event ElanEvents.ElanEventHandler BeforeInstanceDeleted;
        event ElanEvents.ElanEventHandler AfterInstanceDeleted;

        Type[] AvailableTypesArray { get; }

        bool NameReadOnly { get; set; }
        bool CanEditName { get; }

        object Tag { get; set; }
        /// <summary>
        /// not always used by implementors
        /// </summary>
        string FormattedName { get; }
        Errors Error { get; set; }
        /// <summary>
        /// not always used by implementors
        /// </summary>
        string ErrorText { get; set; }
        /// <summary>
        /// Has to do with IState object
        /// </summary>
        bool ShouldExecuteIState { get; }
        /// <summary>
        /// Prompts for a mandatory deletion when true
        /// </summary>
        bool Deleting { get; }
        DescriptorID Descriptor { get; set; }
        int DescriptorNumber { get; set; }

        string Name { get; set; }
        string Description { get; set; }
        string DefaultName { get; set; }
        string DefaultDescription { get; set; }
        string ToolTip { get; set; }
        string UniqueID { get; set; }
        string[] ParentGuidList { get; }
        string[] IconNames { get; set; }

        Icon ItemIcon { get; set; }
        Image Image { get; set; }

        bool IsPersistent { get; set; }
        bool IsTreeDirty { get; set; }
        bool CanCopyObject { get; }
        bool CanUserMove { get; }

        int Index { get; }

        /// <summary>
        /// This is a list of owners beside the single CollectionOwner, so an object can report more
        /// than one container.
        /// </summary>
        List<IBrivelorObject> CollectionOwners { get; }
        IBrivelorObject CollectionOwner { get; }
        IBrivelorObject Originator { get; }
        IElanObjectCollectionEnumerator ObjectCollection { get; }
        int Count { get; }

        /// <summary>
        /// Gives position-based child access; together with Count it lets a caller walk the direct
        /// children by index.
        /// </summary>
        IBrivelorObject this[int index] { get; set; }
        IRootObject RootObject { get; }

        /// <summary>
        /// Keyed by string IDs, matching the string that FindChildByUniqueId takes.
        /// </summary>
        Dictionary<String, IBrivelorObject> UniqueIDList { get; }


        AddCopyPages CanAddOrCopy();

        void RebuildCompositeTree();
        ArrayList GetTypes(Type type);
        List<type> GetTypes<type>();
        /// <summary>
        /// A call with no arguments binds to the parameterless GetTypes&lt;type&gt;() above, not to
        /// this overload with an empty array; the same holds for the GetTypesRecursive and
        /// CountType pairs.
        /// </summary>
        List<type> GetTypes<type>(params Type[] excludedTypes);
        IBrivelorObjectCollection GetTypesRecursive(Type type);
        List<type> GetTypesRecursive<type>();
        List<type> GetUniqueTypesRecursive<type>();
        List<type> GetTypesRecursive<type>(params Type[] excludedTypes);
        List<type> GetTypesRecursive<type>(bool allowNesting);
        TypeCollection GetTypes();
        bool Contains(IBrivelorObject child);
        int IndexOf(IBrivelorObject child);
        IBrivelorObject FindParent(IBrivelorObject parent);
        IBrivelorObject FindParentByType(Type type);
        T FindParentByType<T>();
        T FindParentByTypeRecursive<T>(IBrivelorObject ob);
        T FindOriginatorParentByType<T>();
        IBrivelorObject FindOriginatorParentByType(Type type);
        List<type> GetCollectionOwnerTypesRecursive<type>();
        bool CanAddType(Type objectType);
        /// <summary>
        /// Because reason is ref, the caller must assign it before the call and then reads whatever
        /// text the implementor leaves in it.
        /// </summary>
        bool CanAddObject(IBrivelorObject brivelorObject, ref string reason);
        bool CanRemoveObject(IBrivelorObject brivelorObject);
        ApprovalType CanImportType(Type controlType, Type objectType, DescriptorID parentDescriptor, DescriptorID objectDescriptor, bool copyPaste);
        bool CanPasteObjectTypeFromParent(Type type, Type originalParentType);
        object ConvertMemberDataType(string memberName, object memberValue, Type newDataType);
        ArrayList GetAssignableDeviceList();
        AddDisplayType CanDisplayToAddType(IBrivelorObject iBrivelorObject, IBrivelorObject iHasCommands);

        void RemoveAt(int index);
        void RemoveRange(List<IBrivelorObject> brivelorObjects);
        void RemoveType(Type type);
        void RemoveType<T>();
        void RemoveTypeRecursive(Type type);
        void RemoveTypeRecursive<T>();
        void RemoveAtSilently(int index);
        void MoveObjectToSilently(IBrivelorObject child, IBrivelorObject newParent);
        void RemoveObjectSilently(IBrivelorObject child);
        void MoveTypeTo(Type type, IBrivelorObject copyCat);
        void MoveItem(int fromIndex, int toIndex);
        void MoveItem(int fromIndex, int toIndex, Type myType);
        void MoveItemRange(ArrayList fromIndexes, int toIndex);
        /// <summary>
        /// fromIndexes is an ArrayList, so the compiler does not check that its items are ints.
        /// </summary>
        void MoveItemRange(ArrayList fromIndexes, int toIndex, Type type);
        void Delete();
        void DeleteSilently();
        void AddItem(IBrivelorObject viaObject);
        IBrivelorObject AddItemByType(Type type);
        IBrivelorObject AddItemByType(Type type, IBrivelorObject iBrivelorObject);
        /// <summary>
        /// A literal null as the second argument matches both this and the IBrivelorObject
        /// overload, so the call fails to compile without a cast.
        /// </summary>
        IBrivelorObject AddItemByType(Type type, object[] parameters);
        void AddRange(List<IBrivelorObject> brivelorObjects);
        void InsertItem(IBrivelorObject item, int index);
        IBrivelorObject InsertItemByType(Type type, int index);
        IBrivelorObject Clone(CloneType cloneType);
        IBrivelorObject FindChildByUniqueId(String guid);
        IBrivelorObject FindChild(IBrivelorObject childToFind);
        IBrivelorObject FindChildByType(Type type);
        IBrivelorObject FindFirstChildByDescriptorID(DescriptorID id);
        type FindChildByType<type>();
        IBrivelorObject FindFirstType(Type type);
        type FindFirstType<type>();
        int CountType(Type type);
        int CountType<T>();
        int CountType<T>(params Type[] excludedTypes);
        void Clear();
        /// <summary>
        /// Returns whether a surrogate applies; an implementation must assign the out parameter on
        /// every return path, even when it returns false.
        /// </summary>
        bool GetEditSurrogate(out IBrivelorObject surrogate);
        List<IBrivelorObject> GetAddDeviceLocations(IBrivelorObject ieCurrentObject, Type deviceType);
        /// <summary>
        /// Has the same ref and out outputs as INetworkTriggerImportHelper.CanAddNetworkTrigger,
        /// which it receives as a parameter, but answers with a bool instead of a DescriptorID.
        /// </summary>
        bool CanAddNtwrkTrigger(INetworkTriggerImportHelper iNetworkTriggerImportHelper, IBrivelorObject importExportCommandHelper, 
            ref string errorText, ref Alert.Severity severity, out IBrivelorObject ieParent, out IBrivelorObject ieObject);
    }
}
