/*
 * Static helpers for reading XML by name without regard to case. The Find methods look only at
 * direct children and compare qualified names, prefix included. GetChildValue and GetChildValueXml
 * build on them by trying a child element first, then an attribute of the same name. They return
 * the caller's default when neither exists or an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public sealed class XmlHelper
{
	public XmlHelper()
	{
	}

	/// <summary>
	/// Uses InnerText unless the first child is a CDATA section. In that case only that section's
	/// text is taken and passed through TextEncoder.Decode, and any later children are ignored.
	/// </summary>
	public static string GetText(XmlNode theNode)
	{
		string innerText = theNode.InnerText;
		XmlNode firstChild = theNode.FirstChild;
		if (firstChild != null && firstChild.NodeType == XmlNodeType.CDATA)
		{
			innerText = firstChild.InnerText;
			innerText = TextEncoder.Decode(innerText);
		}
		return innerText;
	}

	public static string GetChildValue(XmlNode theNode, string childPath, string returnIfNotFound)
	{
		string str;
		try
		{
			XmlNode childNode = XmlHelper.FindChildNode(theNode, childPath);
			if (childNode != null)
			{
				return XmlHelper.GetText(childNode);
			}
			// The attribute lookup runs only when no child element has the name, so an element
			// wins over a same-named attribute.
			XmlAttribute attributeByName = XmlHelper.FindAttribute(theNode, childPath);
			if (attributeByName != null)
			{
				return XmlHelper.GetText(attributeByName);
			}
		}
		catch
		{
		}
		str = returnIfNotFound;
		return str;
	}

	/// <summary>
	/// Same lookup order as GetChildValue, but returns the element's InnerXml with markup kept and
	/// no CDATA decoding, or the attribute's raw Value.
	/// </summary>
	public static string GetChildValueXml(XmlNode theNode, string childPath, string returnIfNotFound)
	{
		string str;
		try
		{
			XmlNode childNode = XmlHelper.FindChildNode(theNode, childPath);
			if (childNode != null)
			{
				return childNode.InnerXml;
			}
			XmlAttribute attributeByName = XmlHelper.FindAttribute(theNode, childPath);
			if (attributeByName != null)
			{
				return attributeByName.Value;
			}
		}
		catch
		{
		}
		str = returnIfNotFound;
		return str;
	}

	/// <summary>
	/// Matches only the document's top-level nodes, such as the root element, and searches no
	/// deeper. It returns null for bad arguments, an empty document or an exception.
	/// </summary>
	public static XmlNode FindChildNode(XmlDocument theDocument, string childPath)
	{
		try
		{
			if (theDocument == null || childPath == null || childPath.Length < 1)
			{
				return null;
			}
			if (theDocument.ChildNodes == null || theDocument.ChildNodes.Count < 1)
			{
				return null;
			}
			string lower = childPath.ToLower();
			for (int i = 0; i < theDocument.ChildNodes.Count; i++)
			{
				if (string.Equals(lower, theDocument.ChildNodes[i].Name.ToLower(), StringComparison.InvariantCultureIgnoreCase))
				{
					return theDocument.ChildNodes[i];
				}
			}
		}
		catch
		{
		}
		return null;
	}

	/// <summary>
	/// Only the first matching direct child is returned. Names are compared as qualified names, so
	/// an element written as 'dc:date' is found with 'dc:date', not with 'date'.
	/// </summary>
	public static XmlNode FindChildNode(XmlNode theNode, string childPath)
	{
		try
		{
			if (theNode == null || childPath == null || childPath.Length < 1)
			{
				return null;
			}
			if (theNode.ChildNodes == null || theNode.ChildNodes.Count < 1)
			{
				return null;
			}
			string lower = childPath.ToLower();
			for (int i = 0; i < theNode.ChildNodes.Count; i++)
			{
				if (string.Equals(lower, theNode.ChildNodes[i].Name.ToLower(), StringComparison.InvariantCultureIgnoreCase))
				{
					return theNode.ChildNodes[i];
				}
			}
		}
		catch
		{
		}
		return null;
	}

	/// <summary>
	/// Collects every matching direct child in document order. An empty list, never null, signals
	/// no match or bad input.
	/// </summary>
	public static List<XmlNode> FindChildNodes(XmlNode theNode, string childPath)
	{
		List<XmlNode> xmlNodes = new List<XmlNode>();
		try
		{
			if (theNode == null || childPath == null || childPath.Length < 1)
			{
				return xmlNodes;
			}
			if (theNode.ChildNodes == null || theNode.ChildNodes.Count < 1)
			{
				return xmlNodes;
			}
			string lower = childPath.ToLower();
			for (int i = 0; i < theNode.ChildNodes.Count; i++)
			{
				if (string.Equals(lower, theNode.ChildNodes[i].Name.ToLower(), StringComparison.InvariantCultureIgnoreCase))
				{
					xmlNodes.Add(theNode.ChildNodes[i]);
				}
			}
		}
		catch
		{
		}
		return xmlNodes;
	}

	/// <summary>
	/// Attribute names are compared lowercased. The result is null for a null node or one without
	/// an attribute collection, such as a text node.
	/// </summary>
	public static XmlAttribute FindAttribute(XmlNode theNode, string attName)
	{
		if (theNode == null || theNode.Attributes == null)
		{
			return null;
		}
		string lower = attName.ToLower();
		for (int i = 0; i < theNode.Attributes.Count; i++)
		{
			if (theNode.Attributes[i].Name.ToLower() == lower)
			{
				return theNode.Attributes[i];
			}
		}
		return null;
	}
}
