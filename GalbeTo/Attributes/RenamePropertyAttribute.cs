using System;

namespace GalbeTo.Attributes
{
    /// <summary>
    /// Gives a property the name ElanPropertyDescriptor shows for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RenamePropertyAttribute : Attribute
    {
        private string newPropertyName;

        public string NewPropertyName { get { return newPropertyName; } }

        public RenamePropertyAttribute(string newPropertyName)
        {
            this.newPropertyName = newPropertyName;
        }
    }
}
