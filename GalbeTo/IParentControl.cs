namespace GalbeTo
{
    /// <summary>
    /// Summary description for IParentControl.
    /// </summary>
    public interface IParentControl
    {
        /// <summary>
        /// The project object that the control edits.
        /// </summary>
        IBrivelorObject ControlObject { get; }
    }
}
