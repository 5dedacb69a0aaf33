/*
 * Marks a property whose list value is shown by name. GetItemsNames turns the property's current
 * list into strings, while GetAllNames calls a method, named when the attribute is built, to get
 * every possible choice.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GalbeTo.Attributes {
    [AttributeUsage(AttributeTargets.Property)]
    public class ListItemNameAttribute : Attribute {

        private String methodName;

        /// <summary>
        /// Only three exact runtime types are read; anything else, null included, gives an empty
        /// list. A List&lt;string&gt; comes back as the same instance the caller passed, not a
        /// copy.
        /// </summary>
        public List<String> GetItemsNames(object list) {
            if (list is List<string>)
                return list as List<string>;
            if (list is List<IBrivelorObject>) {
                List<String> names = new List<string>();
                foreach (IBrivelorObject eo in (list as List<IBrivelorObject>))
                    names.Add(eo.Name);
                return names;
            }
            // Items that are not strings are skipped, so the result can be shorter than the
            // ArrayList.
            if (list is System.Collections.ArrayList){
                List<String> names = new List<string>();
                foreach (Object o in (list as System.Collections.ArrayList))
                    if (o is string)
                        names.Add(o as string);
                return names;
            }
            return new List<string>();
        } //end of GetItemsNames method

        /// <summary>
        /// The named method must be a public instance method with no parameters; a result that is
        /// not a List&lt;String&gt; comes back as null.
        /// </summary>
        public List<String> GetAllNames(Object instance) {
            Type type = instance.GetType();
            MethodInfo getAllMeth = type.GetMethod(methodName);
            return getAllMeth.Invoke(instance, null) as List<String>;
        } //end of GetAllNames method

        public ListItemNameAttribute(String getAllValuesMethodName) {
            methodName = getAllValuesMethodName;
        }

    } //end of ListItemNameAttribute class

} //end of namespace
