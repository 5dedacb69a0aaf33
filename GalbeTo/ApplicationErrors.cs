/*
 * Result codes; eFailed is zero, so an unset value of this type reads as failure.
 */
namespace GalbeTo {
    public enum ApplicationErrors {
        eFailed = 0,
        ePassed = 1,
        ePortAlreadyProgrammed = 2,
        eTwoWayDriverAlreadyAssigned = 3,
        eFileNotFound = 4
    };
} // end of GalbeTo.ApplicationErrors
