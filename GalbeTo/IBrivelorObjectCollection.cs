using System.Collections.Generic;

namespace GalbeTo
{
    /// <summary>
    /// A list of project objects, read by index as IElanObjectCollectionEnumerator does.
    /// </summary>
    public class IBrivelorObjectCollection : List<IBrivelorObject>
    {
    }

    /// <summary>
    /// The types that IBrivelorObject.GetTypes() returns.
    /// </summary>
    public class TypeCollection
    {
    }
}
