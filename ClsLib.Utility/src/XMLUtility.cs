/*
 * Reads and writes simple records stored as child elements and attributes of an XmlNode. Strings
 * are written as CDATA by default, while ints, doubles and dates go in as plain text. The typed
 * getters parse inner text back through SystemUtility converters, falling back to a caller
 * default. setFieldValue updates the first child of a given name or appends one through
 * AppendField. EncodeCData keeps a value from ending its CDATA section early, and DecodeCData
 * reverses that.
 */
namespace ClsLib.Utility
{
    using System;
    using System.Xml;

    public class XMLUtility
    {
        public static void AppendField(XmlNode father, string name, int v)
        {
            AppendField(father, name, v.ToString(), false);
        }

        public static void AppendField(XmlNode father, string name, string v)
        {
            AppendField(father, name, v, true);
        }

        /// <summary>
        /// Always appends a new element, even when one of the same name exists; setFieldValue
        /// updates in place instead. The element is created through father.OwnerDocument, so father
        /// must be a node inside a document, not the XmlDocument itself, whose OwnerDocument is
        /// null.
        /// </summary>
        public static void AppendField(XmlNode father, string name, string v, bool bCDATA)
        {
            XmlNode newChild = father.OwnerDocument.CreateElement(name);
            if (bCDATA)
            {
                // Setting InnerXml parses the string, so the wrapper becomes a real CDATA node
                // holding v.
                newChild.InnerXml = "<![CDATA[" + EncodeCData(v) + "]]>";
            }
            else
            {
                newChild.InnerText = v;
            }
            father.AppendChild(newChild);
        }


        public static string DecodeCData(string txt)
        {
            // getFieldValue returns InnerText without decoding, so a stored ']]>' comes back as
            // ']]&gt;' until passed through here.
            return txt.Replace("]]&gt;", "]]>");
        }

        public static string EncodeCData(string txt)
        {
            // Example: 'a]]>b' becomes 'a]]&gt;b', so the closing sequence no longer appears
            // inside the section.
            return txt.Replace("]]>", "]]&gt;");
        }


        /// <summary>
        /// A missing attribute yields an empty string; the int overload then hands that to StrToInt
        /// along with def.
        /// </summary>
        public static string getAttribute(XmlNode xn, string name)
        {
            return ((xn.Attributes[name] == null) ? string.Empty : xn.Attributes[name].InnerText);
        }

        public static int getAttribute(XmlNode xn, string name, int def)
        {
            return SystemUtility.StrToInt(getAttribute(xn, name), def);
        }

        /// <summary>
        /// node[name] is the first child element with that name. A null node or a missing child
        /// gives def, while an empty element gives an empty string, not def.
        /// </summary>
        public static string getFieldValue(XmlNode node, string name, string def)
        {
            if ((node == null) || (node[name] == null))
            {
                return def;
            }
            return node[name].InnerText;
        }

        public static int getFieldValue(XmlNode node, string name, int def)
        {
            if ((node == null) || (node[name] == null))
            {
                return def;
            }
            return SystemUtility.StrToInt(node[name].InnerText, def);
        }

        public static double getFieldValue(XmlNode node, string name, double def)
        {
            if ((node == null) || (node[name] == null))
            {
                return def;
            }
            return SystemUtility.StrToDouble(node[name].InnerText, def);
        }

        public static DateTime getFieldValue(XmlNode node, string name, DateTime def)
        {
            if ((node == null) || (node[name] == null))
            {
                return def;
            }
            return SystemUtility.StrToDateTime(node[name].InnerText, def);
        }

        /// <summary>
        /// Updates the attribute in place when it exists, otherwise creates and appends it, so
        /// there is never more than one attribute by that name.
        /// </summary>
        public static void setAttribute(XmlNode xn, string name, string v)
        {
            if (xn.Attributes[name] != null)
            {
                xn.Attributes[name].InnerText = v;
            }
            else
            {
                XmlAttribute newAttr = xn.OwnerDocument.CreateAttribute(name);
                newAttr.InnerText = v;
                xn.Attributes.Append(newAttr);
            }
        }

        /// <summary>
        /// Numbers and dates are written with ToString() in the current culture, and the typed
        /// getters parse that text back.
        /// </summary>
        public static void setFieldValue(XmlNode father, string name, int v)
        {
            setFieldValue(father, name, v.ToString(), false);
        }

        public static void setFieldValue(XmlNode father, string name, string v)
        {
            setFieldValue(father, name, v, true);
        }

        public static void setFieldValue(XmlNode father, string name, DateTime v)
        {
            setFieldValue(father, name, v.ToString(), false);
        }

        public static void setFieldValue(XmlNode father, string name, double v)
        {
            setFieldValue(father, name, v.ToString(), false);
        }

        /// <summary>
        /// Creates the child if it is missing; otherwise it replaces the first matching child's
        /// content, either as plain text or as a fresh CDATA section.
        /// </summary>
        public static void setFieldValue(XmlNode father, string name, string v, bool bCDATA)
        {
            if (father[name] == null)
            {
                AppendField(father, name, v, bCDATA);
            }
            else if (!bCDATA)
            {
                father[name].InnerText = v;
            }
            else
            {
                father[name].InnerXml = "<![CDATA[" + EncodeCData(v) + "]]>";
            }
        }
    }
}
