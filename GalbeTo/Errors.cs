/*
 * Error codes with none = 0 as the default; the rest count up implicitly, so
 * iprogrammableDoesNotAccept is 1 and maxLayersReached is 18, and inserting a member shifts every
 * later value.
 */
namespace GalbeTo
{
    public enum Errors
    {
        none = 0,
        iprogrammableDoesNotAccept,
        deviceMustBeAssignToCommPort,
        autoFillGroupIResponsibleNotFound,
        canNotAdd,
        canNotImportTwoWayDevCmdsToPage,
        triggerDoesNotExist,
        twoWayCommandWithNoTwoWayDevice,
        twoWayDriverDoesNotExists,
        twoWayDeviceDoesNotExists,
        objectsExtensionIsNotCorrect,
        allPagesRemoved,
        buttonTypeExceeded,
        parentDeviceNotAssocToDeviceLocation,
        parentDeviceNotAssociatedToCommPort,
        maxEthernetCntAlreadyMet,
        correctDriverContainerNotAssigned,
        incorrectDeviceForOverlayPage,
        maxLayersReached
    }


}
