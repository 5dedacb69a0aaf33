using System.Collections.Generic;

namespace GalbeTo
{
    /// <summary>
    /// Summary description for IFilterProperties.
    /// </summary>
    public interface IFilterProperties
    {
        /// <summary>
        /// Implementors remove or replace entries in the dictionary they are given, keyed by
        /// property name.
        /// </summary>
        void FilterCurrentProperties(Dictionary<string, ElanPropertyDescriptor> properties);
    }
}
