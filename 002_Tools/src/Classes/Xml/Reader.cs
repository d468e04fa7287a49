using System;
using System.Collections.Generic;
using System.Xml;
using MELSALIO.RSS.Classes;

namespace MELSALIO.RSS.Classes.Xml
{
    public class Reader
    {
        /// <summary>
        /// Method collects node text information (with support of CDATA section)
        /// </summary>
        /// <param name="oNode">Xml Node</param>
        /// <returns>Text under specified node</returns>
        public static string GetNodeText(XmlNode oNode)
        {
            string strNodeValue = oNode.InnerText;

            XmlNode oCData = oNode.FirstChild;
            if (oCData != null)
            {
                if (oCData.NodeType == XmlNodeType.CDATA)
                {
                    strNodeValue = oCData.InnerText;
                    strNodeValue = Common.XmlStringToNormalString(strNodeValue);
                }
            }

            return strNodeValue;
        }

        /// <summary>
        /// Method collects node text information (with support of CDATA section)
        /// </summary>
        /// <param name="oNodeRoot">Root node</param>
        /// <param name="strKey">Child node or attribute name</param>
        /// <param name="strDefaultValue">Default value in case if information can't be collected</param>
        /// <returns>Text under specified node or attribute</returns>
        public static string GetNodeText(XmlNode oNodeRoot, string strKey, string strDefaultValue)
        {
            try
            {
                XmlNode oNode = Reader.GetNode(oNodeRoot, strKey);
                if (oNode != null)
                {
                    return GetNodeText(oNode);
                }
                XmlAttribute oAttr = Reader.GetAttribute(oNodeRoot, strKey);
                if (oAttr != null)
                {
                    return GetNodeText(oAttr);
                }
            }
            catch
            {
                ;
            }

            return strDefaultValue;
        }

        /// <summary>
        /// Method collects node text information (no CDATA support)
        /// </summary>
        /// <param name="oNodeRoot">Root node</param>
        /// <param name="strKey">Child node or attribute name</param>
        /// <param name="strDefaultValue">Default value in case if information can't be collected</param>
        /// <returns>Text under specified node or attribute</returns>
        public static string GetValue(XmlNode oNodeRoot, string strKey, string strDefaultValue)
        {
            try
            {
                XmlNode oNode = Reader.GetNode(oNodeRoot, strKey);
                if (oNode != null)
                {
                    return oNode.InnerXml;
                }
                XmlAttribute oAttr = Reader.GetAttribute(oNodeRoot, strKey);
                if (oAttr != null)
                {
                    return oAttr.Value;
                }
            }
            catch
            {
                ;
            }

            return strDefaultValue;
        }

        /// <summary>
        /// Method returns requested Xml child node
        /// </summary>
        /// <param name="oDocument">Xml document</param>
        /// <param name="strName">Node name</param>
        /// <returns>Requested Xml node</returns>
        public static XmlNode GetNode(XmlDocument oDocument, string strName)
        {
            try
            {
                if (oDocument == null || strName == null || strName.Length < 1) return null;

                if (oDocument.ChildNodes == null || oDocument.ChildNodes.Count < 1) return null;

                string strNameLower = strName.ToLower();
                for (int i = 0; i < oDocument.ChildNodes.Count; ++i)
                {
                    if (String.Equals(strNameLower, oDocument.ChildNodes[i].Name.ToLower(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        return oDocument.ChildNodes[i];
                    }
                }
            }
            catch
            {
                ;
            }

            return null;
        }

        /// <summary>
        /// Method returns requested Xml child node
        /// </summary>
        /// <param name="oNodeRoot">Root Xml node</param>
        /// <param name="strName">Node name</param>
        /// <returns>Requested Xml node</returns>
        public static XmlNode GetNode(XmlNode oNodeRoot, string strName)
        {
            try
            {
                if (oNodeRoot == null || strName == null || strName.Length < 1) return null;

                if(oNodeRoot.ChildNodes == null || oNodeRoot.ChildNodes.Count < 1) return null;

                string strNameLower = strName.ToLower();
                for(int i = 0; i < oNodeRoot.ChildNodes.Count; ++i)
                {
                    if(String.Equals(strNameLower, oNodeRoot.ChildNodes[i].Name.ToLower(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        return oNodeRoot.ChildNodes[i];
                    }
                }
            }
            catch
            {
                ;
            }

            return null;
        }

        public static List<XmlNode> GetNodes(XmlNode oNodeRoot, string strName)
        {
            List<XmlNode> arrNodes = new List<XmlNode>();

            try
            {
                if (oNodeRoot == null || strName == null || strName.Length < 1) return arrNodes;

                if (oNodeRoot.ChildNodes == null || oNodeRoot.ChildNodes.Count < 1) return arrNodes;

                string strNameLower = strName.ToLower();
                for (int i = 0; i < oNodeRoot.ChildNodes.Count; ++i)
                {
                    if (String.Equals(strNameLower, oNodeRoot.ChildNodes[i].Name.ToLower(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        arrNodes.Add(oNodeRoot.ChildNodes[i]);
                    }
                }
            }
            catch
            {
                ;
            }

            return arrNodes;
        }

        /// <summary>
        /// Method returns requested Xml node attribute
        /// </summary>
        /// <param name="oNodeRoot">Root Xml node</param>
        /// <param name="strKey">Requested attribute name</param>
        /// <returns>Xml attribut or null</returns>
        public static XmlAttribute GetAttribute(XmlNode oNodeRoot, string strKey)
        {
            if (oNodeRoot == null || oNodeRoot.Attributes == null) return null;
            string strKeyLower = strKey.ToLower();
            for (int i = 0; i < oNodeRoot.Attributes.Count; ++i)
            {
                if (oNodeRoot.Attributes[i].Name.ToLower() == strKeyLower)
                {
                    return oNodeRoot.Attributes[i];
                }
            }
            return null;
        }
    }
}
