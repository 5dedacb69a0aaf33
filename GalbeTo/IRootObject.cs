using GalbeTo.GenericData;

namespace GalbeTo
{
    public interface IRootObject : IBrivelorObject
    {
        /// <summary>
        /// State holds the memento used for undo. Call SaveStateBeforeChange before a change so
        /// that the change can be undone.
        /// </summary>
        IMemento State { get; }
        /// <summary>
        /// Autobuild sets this property so that the person is asked to save.
        /// </summary>
        bool IsChanged { get; set; }
        /// <summary>
        /// IsChanged marks unsaved edits, and IsSaved records that a save has happened.
        /// </summary>
        bool IsSaved { get; set; }

        void SaveStateBeforeChange();
    }
}
