namespace GalbeTo
{
    /// <summary>
    /// Summary description for IIntConverter.
    /// </summary>
    public interface IIntConverter
    {
        /// <summary>
        /// IntValues lists the allowed values, and FloorValue and CeilingValue bound them.
        /// </summary>
        System.Array IntValues { get; }
        int CeilingValue { get; }
        int FloorValue { get; }
    }
}
