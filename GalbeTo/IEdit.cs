/*
 * Exposes cut, copy, paste, delete, rename, select-all, undo and redo, each except SelectAll
 * paired with a Can* property, plus the objects under edit.
 */
using System.Collections.Generic;

namespace GalbeTo
{
    /// <summary>
    /// Summary description for IEdit.
    /// </summary>
    public interface IEdit
    {
        List<IBrivelorObject> CurrentIEditObjects { get; }
        bool CanCut { get; }
        bool CanCopy { get; }
        bool CanPaste { get; }
        bool CanDelete { get; }
        bool CanRename { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        void Cut();
        void Copy();
        void Paste();
        void Delete();
        void Rename();
        void SelectAll();
        void Undo();
        void Redo();
    }
}
