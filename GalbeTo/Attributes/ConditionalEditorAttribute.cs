using System;
using System.Reflection;

namespace GalbeTo.Attributes
{
    /// <summary>
    /// Names the editor type that ElanPropertyDescriptor uses while a public, parameterless bool
    /// method of the property's owner, named by conditionMethodName, returns true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConditionalEditorAttribute : Attribute
    {
        private string editorName;
        private string conditionMethodName;

        public string EditorName { get { return editorName; } }

        public bool UseThisEditor(object instance)
        {
            if (instance == null)
                return false;
            MethodInfo methodInfo = instance.GetType().GetMethod(conditionMethodName);
            return (bool)methodInfo.Invoke(instance, null);
        }

        public ConditionalEditorAttribute(string editorName, string conditionMethodName)
        {
            this.editorName = editorName;
            this.conditionMethodName = conditionMethodName;
        }
    }
}
