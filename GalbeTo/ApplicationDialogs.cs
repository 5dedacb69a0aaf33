/*
 * Numbers the dialogs the application can name, each with a fixed integer, eNoDialog being zero
 * and so the default value.
 */
namespace GalbeTo {
    public enum ApplicationDialogs {
        eNoDialog = 0,
        eNewProject = 1,
        eCloseAllHomeProjects = 2,
        eSaveAllHomeProjects = 3,
        eOpenFile = 4,
        eSaveFile = 5,
        eSerialDataBaseFileNotFound = 6
    }
} // End of GalbeTo.ApplicationDialogs
