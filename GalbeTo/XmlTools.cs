/*
 * Converts between drawing Point and Size values and small XML elements that hold their numbers as
 * child text. Writers build Location or Size elements, and readers turn those same elements back
 * into values. The readers expect the element itself, not its parent, and parse each child's
 * InnerText as an integer.
 */
using System;

using System.Web;
using System.Xml;
using System.Drawing;

namespace GalbeTo {
    public class XmlTools {

        public static Point ReadLocation(XmlNode location) {
            // SelectSingleNode returns null when a child is missing, so reading InnerText then
            // throws, and text that is not numeric makes Convert.ToInt32 throw.
            int topLeftX = Convert.ToInt32(location.SelectSingleNode("X").InnerText);
            int topLeftY = Convert.ToInt32(location.SelectSingleNode("Y").InnerText);

            return new Point(topLeftX, topLeftY);
        }

        public static Size ReadSize(XmlNode size) {
            int width = Convert.ToInt32(size.SelectSingleNode("Width").InnerText);
            int height = Convert.ToInt32(size.SelectSingleNode("Height").InnerText);

            return new Size(width, height);
        }

        // Create the XML location element <Location> 
        public static XmlNode CreateLocationElement(XmlDocument xmlDoc, int topLeftX, int topLeftY) {
            XmlElement locationNode = xmlDoc.CreateElement("Location");
            // The XML element names are what ReadLocation reads.
            XmlElement xNode = xmlDoc.CreateElement("X");
            XmlElement yNode = xmlDoc.CreateElement("Y");
            xNode.InnerText = topLeftX.ToString();
            yNode.InnerText = topLeftY.ToString();
            locationNode.AppendChild(xNode);
            locationNode.AppendChild(yNode);
            // The element is created by xmlDoc but not inserted into it, so the caller must append
            // it where it belongs.
            return locationNode;
        }

        public static XmlNode CreateSizeElement(XmlDocument xmlDoc, int width, int height) {
            XmlElement sizeNode = xmlDoc.CreateElement("Size");
            XmlElement sizeWidth = xmlDoc.CreateElement("Width");
            XmlElement sizeHeight = xmlDoc.CreateElement("Height");
            sizeWidth.InnerText = width.ToString();
            sizeHeight.InnerText = height.ToString();
            sizeNode.AppendChild(sizeWidth);
            sizeNode.AppendChild(sizeHeight);
            // For example, CreateSizeElement(doc, 40, 30) yields Size with Width 40 and Height 30
            // as children, and ReadSize on that element gives Size(40, 30).
            return sizeNode;
        }

    }
}
