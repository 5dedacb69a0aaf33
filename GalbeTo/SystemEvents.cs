/*
 * Lists event kinds with explicit integer values from 0 to 14, so each name keeps a fixed number.
 */
namespace GalbeTo
{
    public enum SystemEvents
    {
        /// <summary>
        /// Zero is the default for any SystemEvents field that is never assigned.
        /// </summary>
        eNoEvents = 0,
        eChange = 1,
        eChangeFocus = 2,
        eChangeText = 3,
        eClose = 4,
        eAdd = 5,
        eRemove = 6,
        eRemoveAll = 7,
        eRename = 8,
        eSave = 9,
        eSaveAs = 10,
        eContextMenu = 11,
        eDelete = 12,
        eUpdate = 13,
        eChangeName = 14,
    }
}
