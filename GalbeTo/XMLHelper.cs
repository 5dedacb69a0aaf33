/*
 * Builds XML elements from name and value pairs for a given document. Each helper creates the
 * element, adds one attribute per pair holding the value's ToString text, and returns the element
 * unattached, so the caller must insert it into the tree.
 */
using System.Xml;

namespace GalbeTo
{
    public class XMLHelper
    {
        // create an element carrying one attribute per name/value pair
        public static XmlElement CreateSubElement(XmlDocument xd, string nodename, string[] names, object[] values)
        {
            XmlElement element = xd.CreateElement(nodename);
            // names drives the loop: values must be at least as long, any extra values are
            // ignored, and a null value throws on ToString.
            for (int i = 0; i < names.Length; i++)
            {
                // When the name is already present this returns the existing attribute, so a
                // repeated name keeps only its last value; for example, names {"id","id"} with
                // values {1,2} gives id="2".
                XmlAttribute attribute = element.SetAttributeNode(names[i], string.Empty);
                attribute.Value = values[i].ToString();
                element.Attributes.Append(attribute);
            }
            return element;
        }

        public static XmlElement CreateSubElement(XmlDocument xd, string nodename, string[] names, int[] values)
        {
            XmlElement element = xd.CreateElement(nodename);
            for (int i = 0; i < names.Length; i++)
            {
                XmlAttribute attribute = element.SetAttributeNode(names[i], string.Empty);
                attribute.Value = values[i].ToString();
                element.Attributes.Append(attribute);
            }
            return element;
        }

        // create an element carrying two integer attributes
        public static XmlElement CreateSubElement(XmlDocument xd, string nodeName, string attrName1, int attrValue1, string attrName2, int attrValue2)
        {
            XmlElement element = xd.CreateElement(nodeName);
            XmlAttribute attribute = element.SetAttributeNode(attrName1, string.Empty);
            attribute.Value = attrValue1.ToString();
            element.Attributes.Append(attribute);
            // If attrName2 equals attrName1, this reuses the first attribute and the second value
            // overwrites the first.
            attribute = element.SetAttributeNode(attrName2, string.Empty);
            attribute.Value = attrValue2.ToString();
            element.Attributes.Append(attribute);
            return element;
        }
    }
}
