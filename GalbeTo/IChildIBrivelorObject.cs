namespace GalbeTo
{
    /// <summary>
    /// Summary description for IChildIBrivelorObject.
    /// </summary>
    public interface IChildIBrivelorObject
    {
        /// <summary>
        /// Raised to tell the owner which child became selected.
        /// </summary>
        void FireChildIBrivelorObjectSelected(IBrivelorObject ieSelectedChildIBrivelorObject);
    }

}
