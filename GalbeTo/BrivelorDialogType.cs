/*
 * Lists the dialog kinds IDialogProvider.GetDialog accepts; MirrorDialog, at 0, is the default.
 */
namespace GalbeTo
{
    public enum BrivelorDialogType
    {
        MirrorDialog,
        LayerDialog,
        MirrorDeleteDialog,
        AutobuildCmdDialog,
        ButtonFeedbackDialog
    }
}
