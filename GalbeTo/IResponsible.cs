/*
 * Lets an object rule on what its children may do: given the child and a candidate type or object,
 * the Can* methods return an ApprovalType, and CanAddThisObject may write a reason back through
 * its ref parameter. Notification methods for a child's update, deletion, addition or selection
 * return UpdatedObjectArguments lists or object collections, while properties report supported
 * driver, special-command and controller types.
 */
using System.Collections.Generic;

namespace GalbeTo
{
    public interface IResponsible : IBrivelorObject
    {

        List<OneWayTwoWayDriver> OneWayTwoWayDriverSupport { get; }
        List<System.Type> AllowableSpecialCommandTypes { get; }
        List<System.Type> AllowableControllerTypes { get; }

        ApprovalType CanImportThisType(IBrivelorObject child, System.Type controlType, System.Type objectType, DescriptorID parentDescriptor, DescriptorID objectDescriptor, bool copyPaste);
        AddDisplayType CanDisplayToAddThisType(IBrivelorObject selectedObject, IBrivelorObject objectToDisplay, IBrivelorObject iHasCommands, ref bool lookForOtherResponsibles);
        ApprovalType CanAddThisType(IBrivelorObject child, System.Type objectType);
        ApprovalType CanAddThisObject(IBrivelorObject child, IBrivelorObject brivelorObject, ref string reason);
        List<System.Type> GetProgrammableActionSupport(IBrivelorObject brivelorObject);
        ApprovalType CanRemoveThisObject(IBrivelorObject child, IBrivelorObject brivelorObject);
        List<UpdatedObjectArguments> ChildObjectUpdated(IBrivelorObject child, ChangeArguments args);
        List<UpdatedObjectArguments> ChildObjectDeleting(IBrivelorObject child);
        IBrivelorObjectCollection ChildObjectAdded(IBrivelorObject child);
        IBrivelorObjectCollection ChildObjectSelected(IBrivelorObject child, object selector, bool findNextSuccessor);
    }
}
