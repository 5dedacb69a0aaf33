/*
 * Empty public class with a constructor that does nothing; it carries the namespace's
 * documentation summary, and a code-analysis warning about it never being instantiated is
 * suppressed.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace GalbeTo
{
    /// <summary>Object representation documentation for the namespace</summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]    
    public class NamespaceDoc
    {
        #region constructors/destructor
        public NamespaceDoc()
        {
           
        }
        #endregion
    }
}
