/*
 * Defines a controller between the user interface and an object tree. Callers invoke request
 * methods such as AddObject, MoveObject, RequestItemUpdate and RequestItemSelectionChanged, and
 * listeners subscribe to events such as ItemAdded, ItemUpdated and ItemSelectionChanged. Most
 * methods take the sender as their first argument. CurrentObject and CurrentRootObject expose the
 * current object and root, SetRootObject replaces the root, and the two suspend flags are settable
 * state that every caller of the same instance shares.
 */
using System.Windows.Forms;
using GalbeTo;

namespace GalbeTo
{
    public interface IUIControllerGeneral
    {
        event ElanEvents.ElanEventHandler LastRootObjectDeleted;
        event ElanEvents.ElanEventHandler BeforeItemDeleted;
        event ElanEvents.ElanEventHandler AfterItemDeleted;
        event ElanEvents.ElanEventHandler ItemSelectionChanged;
        event ElanEvents.ElanEventHandler SelectProgrammableAction;
        event ElanEvents.ElanEventHandler SelectCommandGroup;
        event ElanEvents.ElanEventHandler ChildItemSelectionChanged;
        event ElanEvents.ElanEventHandler ItemAdded;
        event ElanEvents.ElanEventHandler PasteImport;
        event ElanEvents.ElanEventHandler CopyExport;
        event ElanEvents.ElanEventHandler RequestDialogProvider;
        event ElanEvents.ElanEventHandler ItemUpdated;
        event ElanEvents.ElanEventHandler RootObjectChanged;
        event ElanEvents.ElanEventHandler ContextMenuEvent;
        event ElanEvents.ElanEventHandler ContextMenuClosed;
        event ElanEvents.ElanEventHandler PanelClosed;
        event ElanEvents.ElanEventHandler PanelNeedsFocus;
        event ElanEvents.ElanEventHandler BeforeAutobuildStarted;
        event ElanEvents.ElanEventHandler BeforeAllRebuildStarted;
        event ElanEvents.ElanEventHandler AfterAutobuildFinished;
        IBrivelorObject CurrentObject { get; }
        IRootObject CurrentRootObject { get; }
        Control DragInitiatorControl { get; set; }
        /// <summary>
        /// A settable flag on the controller; every caller sharing this instance sees the same
        /// value.
        /// </summary>
        bool SuspendUpdateEvents { get; set; }
        bool SuspendProjectEditing { get; set; }
        IBrivelorObject RequestCopyExport(object sender, IBrivelorObject iExport, object dialogManager);
        void RequestPasteImport(object sender, IBrivelorObject iImportControl, object dialogManager);
        void RequestSyncItemUpdate(object sender, IBrivelorObject updatedObject);
        void RequestItemUpdate(object sender, IBrivelorObject updatedObject);
        /// <summary>
        /// An argument whose static type is ChangeArguments binds here; arguments of any other
        /// static type fall through to the object overload below.
        /// </summary>
        void RequestItemUpdate(object sender, IBrivelorObject updatedObject, ChangeArguments args);
        void RequestItemUpdate(object sender, IBrivelorObject updatedObject, object args);
        /// <summary>
        /// Takes a whole collection; a value statically typed as IBrivelorObjectCollection selects
        /// this overload.
        /// </summary>
        void RequestItemUpdate(object sender, IBrivelorObjectCollection updatedObjects, object args);
        IBrivelorObject AddObject(object sender, System.Type objectType);
        /// <summary>
        /// The overloads that take a Type return the new object, while those that take a child
        /// object return void. A literal null as objectType is ambiguous with the child-object
        /// overload and needs a cast.
        /// </summary>
        IBrivelorObject AddObject(object sender, IBrivelorObject parentObject, System.Type objectType);
        IBrivelorObject AddObject(object sender, IBrivelorObject parentObject, System.Type objectType, bool updateCurrentObject);
        void AddObject(object sender, IBrivelorObject ieParent, IBrivelorObject ieChild);
        void AddObject(object sender, IBrivelorObject ieParent, IBrivelorObject ieChild, bool updateCurrentObject);
        /// <summary>
        /// The bool comes second here but last in the overload above, so AddObject(s, p, c, true)
        /// binds above and AddObject(s, true, p, c) binds here.
        /// </summary>
        void AddObject(object sender, bool updateNetworkTriggers, IBrivelorObject ieParent, IBrivelorObject ieChild);
        void AddObjectRange(object sender, IBrivelorObject ieParent, IBrivelorObject[] ieChild);
        void InsertObject(object sender, IBrivelorObject ieParent, IBrivelorObject ieChild, bool updateCurrentObject, int parentIndex);
        void MoveObject(object sender, IBrivelorObject movingObject, int newIndex);
        void MoveObject(object sender, IBrivelorObject parentObject, IBrivelorObject movingObject, int newIndex);
        void RequestItemSelectionChanged(object sender, IBrivelorObject selectedObject);
        void SetObjectProperty(IBrivelorObject objectToUpdate, string propertyName, object value);
        void SetRootObject(object sender, IRootObject newRoot);
        void RequestContextMenu(object sender, IBrivelorObject clickedObject, System.Drawing.Point point);
        void FireContextMenuClosed(IBrivelorObject rightClickObject, Control control, bool clickedOff);
        void Autobuild(bool autobuild);
        void Autobuild(bool autobuild, IBrivelorObject currentOject);
        void SetPanelClosed(object sender, System.Type objectType);
        void RequestPanelNeedsFocus(object sender);
        void RequestAssignedCmdsPnlTabSelection(object sender, IBrivelorObject proggramableAction);
        void RequestCommandGroupSelectChange(object sender, IBrivelorObject commandGroup);
        void RequestBeforeAllBuildStarted(object sender);
    }
}
