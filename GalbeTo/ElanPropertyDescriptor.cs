/*
 * A PropertyDescriptor over a reflected PropertyInfo that lets a property grid show a translated
 * name and category, apply a read-only state, swap in a conditional editor and toggle browsability
 * at run time. The constructor reads ReadOnlyAttribute, RenamePropertyAttribute and
 * CategoryAttribute once and passes the names through DescriptorStringConverter. GetValue records
 * the component it reads from, and GetEditor tests that recorded component against
 * ConditionalEditorAttribute, so the editor chosen depends on an earlier GetValue call. Reset and
 * serialization are turned off.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using GalbeTo.Attributes;

namespace GalbeTo
{
    public class ElanPropertyDescriptor : PropertyDescriptor
    {
        private PropertyInfo info;
        private string categoryName, newName;
        /// <summary>
        /// targetedComponent is the last component passed to GetValue; conditionalEditor caches the
        /// editor instance once it has been created.
        /// </summary>
        private object targetedComponent, conditionalEditor;
        private bool readOnly = false;

        public ElanPropertyDescriptor(PropertyInfo info, Attribute[] attrs)
            : base(info.Name, attrs)
        {
            ReadOnlyAttribute roa;
            this.info = info;

            // A property without a setter is read-only regardless of attributes; ReadOnlyAttribute
            // is consulted only for writable properties.
            if (!info.CanWrite)
            {
                this.readOnly = true;
            }
            else
            {
                roa = Attribute.GetCustomAttribute(info, typeof(ReadOnlyAttribute)) as ReadOnlyAttribute;
                if (roa != null)
                {
                    if (roa.IsReadOnly)
                    {
                        this.readOnly = true;
                    }
                }
            }

            // A rename attribute takes precedence over the reflected name, and either one is
            // converted before display.
            RenamePropertyAttribute attr = Attribute.GetCustomAttribute(info, typeof(RenamePropertyAttribute)) as RenamePropertyAttribute;
            if (attr != null)
                this.newName = GalbeTo.DescriptorStringConverter.ConvertDBStringToLanguageString(attr.NewPropertyName);
            else
                this.newName = GalbeTo.DescriptorStringConverter.ConvertDBStringToLanguageString(info.Name);

            CategoryAttribute cat = Attribute.GetCustomAttribute(info, typeof(CategoryAttribute)) as CategoryAttribute;
            if (cat != null)
                this.categoryName = GalbeTo.DescriptorStringConverter.ConvertDBStringToLanguageString(cat.Category);
        }

        public override Type ComponentType
        {
            get { return this.info.DeclaringType; }
        }

        public override Type PropertyType
        {
            get { return this.info.PropertyType; }
        }

        public override object GetEditor(Type editorBaseType)
        {
            ConditionalEditorAttribute ceAttr;

            // The lookup uses the descriptor's attribute collection, built from the attrs passed
            // to the constructor and any added by SetBrowsable, not the attributes on info.
            ceAttr = Attributes[typeof(ConditionalEditorAttribute)] as ConditionalEditorAttribute;
            if (ceAttr != null)
            {
                if (ceAttr.UseThisEditor(this.targetedComponent))
                {
                    // The editor is created once and reused on later calls. When the condition is
                    // false the base editor is returned, but the cached instance is kept.
                    if (this.conditionalEditor == null)
                    {
                        Type objType = GetTypeFromName(ceAttr.EditorName);
                        this.conditionalEditor = base.CreateInstance(objType);
                    }

                    return this.conditionalEditor;
                }
            }

            return base.GetEditor(editorBaseType);
        }

        public override string Category
        {
            get
            {
                // An absent or empty translated category falls back to the base descriptor's
                // category.
                if (!string.IsNullOrEmpty(this.categoryName))
                    return this.categoryName;
                else
                    return base.Category;
            }
        }

        /// <summary>
        /// Shows a more friendly name in the properties window
        /// </summary>
        public override string DisplayName
        {
            get { return this.newName; }
        }

        public override bool IsReadOnly
        {
            get { return this.readOnly; }
        }

        #region methods
        public override void ResetValue(object component)
        {
            return;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        /// <summary>
        /// The component is recorded before the null check, so a null call also replaces the
        /// component that GetEditor tests.
        /// </summary>
        public override object GetValue(object component)
        {
            this.targetedComponent = component;

            if (component == null)
                return null;

            return this.info.GetValue(component, null);
        }

        /// <summary>
        /// Failures such as a wrong value type or an exception from the setter are only logged, so
        /// the caller sees no error.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            try
            {
                info.SetValue(component, value, null);
            }
            catch (Exception exc) { Logger.Log(MethodInfo.GetCurrentMethod() + " " + exc.Message); }
        }

        #endregion

        /// <summary>
        /// This overrides what the constructor decided, including for a property that has no
        /// setter.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            this.readOnly = readOnly;
        }

        /// <summary>
        /// An existing BrowsableAttribute is replaced in place only when its value differs;
        /// otherwise a new one is appended.
        /// </summary>
        public void SetBrowsable(bool browsable)
        {
            bool found = false;
            for (int i = 0; i < this.AttributeArray.Length; i++)
            {
                if (this.AttributeArray[i] is BrowsableAttribute)
                {
                    if (((BrowsableAttribute)this.AttributeArray[i]).Browsable != browsable)
                    {
                        this.AttributeArray[i] = new BrowsableAttribute(browsable);
                    }

                    found = true;
                    break;
                }
            }
            if (!found)
            {
                // For example, with two attributes the new array has length 3, copies both, and
                // places the BrowsableAttribute at index 2.
                Attribute[] attributes = new Attribute[AttributeArray.Length + 1];
                Array.Copy(AttributeArray, attributes, AttributeArray.Length);
                attributes[AttributeArray.Length] = new BrowsableAttribute(browsable);

                this.AttributeArray = attributes;
            }
        }

        public void SetDisplayName(String name)
        {
            this.newName = name;
        }
    }
}
