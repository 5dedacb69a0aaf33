/*
 * Marks a property with the name of a public parameterless method on the same class, and
 * GetIPAddressList calls that method by reflection on a given instance.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;

namespace GalbeTo.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IPAddressListAttribute : Attribute 
    {
        private string methodName;

        public List<IPAddress> GetIPAddressList(object instance)
        {
            Type type = instance.GetType();
            MethodInfo methodInfo = type.GetMethod(methodName);
            // The as cast gives null when the method returns anything but a List<IPAddress>.
            return methodInfo.Invoke(instance, null) as List<IPAddress>;
        }

        public IPAddressListAttribute(string getListName) 
        {
            this.methodName = getListName;
        }
    }
}
