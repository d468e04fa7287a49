using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;

public sealed class ConfigFile : Hashtable
{
	public ConfigFile()
	{
	}
	public string GetValueOrDefault(string key, string defaultValue)
	{
		try
		{
			Object o = this[key];
			if (o == null) return defaultValue;
			return (String)o;
		}
		catch { }
		return defaultValue;
	}
	public void AddValue(string key, string value)
	{
		try
		{
			if (value == null) value = String.Empty;
			this.Add(
				key,
				Escaper.Escape(value));
		}
		catch { }
		return;
	}
	private void LoadNode(XmlNode node, string name)
	{
		if (node.ChildNodes.Count < 1 ||
			(node.ChildNodes.Count == 1 &&
			node.ChildNodes[0].NodeType == XmlNodeType.Text))
		{
			AddValue(
				name + node.Name,
				node.InnerText);
			return;
		}
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			LoadNode(
				node.ChildNodes[i],
				name + node.Name + StringDecoder.DecodeString(-1458500538));
		}
		return;
	}
	public void RemoveKeysStartingWith(string key)
	{
		try
		{
			List<string> list = GetKeys();
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].StartsWith(key, StringComparison.InvariantCultureIgnoreCase))
				{
					this.Remove(list[i]);
				}
			}
		}
		catch { }
		return;
	}
	public bool LoadNodes(XmlNode node)
	{
		try
		{
			for (int i = 0; i < node.ChildNodes.Count; i++)
			{
				LoadNode(
					node.ChildNodes[i],
					String.Empty);
			}
			return true;
		}
		catch { }
		return false;
	}
	public bool LoadFile(string fname)
	{
		try
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.Load(fname);
			XmlNode root = xDoc.FirstChild;
			XmlAttribute attName = root.Attributes[StringDecoder.DecodeString(-1458500530)];
			if (attName == null ||
				attName.Value == null ||
				attName.Value.Length < 1)
			{
				return false;
			}
			Name = attName.Value;
			FileName = Path.GetFileName(fname);
			return LoadNodes(xDoc.FirstChild);
		}
		catch { }
		return false;
	}
	public List<string> GetKeys()
	{
		List<string> list = new List<string>();
		try
		{
			int count = Count;
			String[] aKeys = new String[count];
			this.Keys.CopyTo(aKeys, 0);
			list.AddRange(aKeys);
		}
		catch { }
		return list;
	}
	public String Name = String.Empty;
	public String FileName = String.Empty;
}
