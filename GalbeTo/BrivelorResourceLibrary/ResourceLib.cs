namespace BrivelorResourceLibrary
{
    /// <summary>
    /// Anchor type: StringLib and ImageLib load their tables from the assembly that holds it.
    /// </summary>
    public class ResourceLib
    {
    }
}
