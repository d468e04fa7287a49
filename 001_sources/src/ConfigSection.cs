using System;
using System.Xml;
using System.Windows.Forms;

public sealed class ConfigSection
{
	public ConfigSection()
	{
	}
	public bool IsDirty()
	{
		if (dirty) return true;
		return items.IsDirty();
	}
	public void SetDirty(bool value)
	{
		dirty = value;
		return;
	}
	public void SetAllFlags(bool value)
	{
		GetItems().SetAllFlags(value);
		return;
	}
	public int CountItems()
	{
		return items.CountItems();
	}
	public ItemList GetItems()
	{
		return items;
	}
	public String GetTitle()
	{
		return title;
	}
	public String ToXml()
	{
		XmlBuilder nodeTree = new XmlBuilder();
		nodeTree.SetName(StringDecoder.DecodeString(-1458500773));
		nodeTree.AddElement(StringDecoder.DecodeString(-1458500792), GetTitle());
		String buf = String.Empty;
		for (int i = 0; i < items.Count; i++)
		{
			buf += items[i].ToXml();
		}
		nodeTree.AddRaw(buf);
		nodeTree.Close();
		return nodeTree.GetXml();
	}
	public bool LoadItems(XmlNode x)
	{
		items.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return false;
		try
		{
			ConfigRecord pUrl = new ConfigRecord();
			for (int i = 0; i < x.ChildNodes.Count; i++)
			{
				string localName = x.ChildNodes[i].Name.ToLower();
				if (localName == StringDecoder.DecodeString(-1458500792))
				{
					title = XmlHelper.GetText(x.ChildNodes[i]);
				}
				else if (localName == StringDecoder.DecodeString(-1458500741))
				{
					if (!pUrl.Load(x.ChildNodes[i])) continue;
					items.Add(pUrl);
					pUrl = new ConfigRecord();
				}
				else
				{
					continue;
				}
			}
			return true;
		}
		catch { }
		return false;
	}
	public bool LoadEntries(XmlNode x)
	{
		items.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return false;
		try
		{
			ConfigRecord pUrl = new ConfigRecord();
			for (int i = 0; i < x.ChildNodes.Count; i++)
			{
				string localName = x.ChildNodes[i].Name.ToLower();
				if (localName == StringDecoder.DecodeString(-1458499809))
				{
					title = XmlHelper.GetText(x.ChildNodes[i]);
				}
				else if (localName == StringDecoder.DecodeString(-1458500755))
				{
					if (!pUrl.Load(x.ChildNodes[i])) continue;
					items.Add(pUrl);
					pUrl = new ConfigRecord();
				}
				else
				{
					continue;
				}
			}
			return true;
		}
		catch { }
		return false;
	}
	public bool LoadRecords(XmlNode x)
	{
		items.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return false;
		try
		{
			ConfigRecord pUrl = new ConfigRecord();
			for (int i = 0; i < x.ChildNodes.Count; i++)
			{
				string localName = x.ChildNodes[i].Name.ToLower();
				if (localName == StringDecoder.DecodeString(-1458499809))
				{
					title = XmlHelper.GetText(x.ChildNodes[i]);
				}
				else if (localName == StringDecoder.DecodeString(-1458500755))
				{
					if (!pUrl.Load(x.ChildNodes[i])) continue;
					items.Add(pUrl);
					pUrl = new ConfigRecord();
				}
				else
				{
					continue;
				}
			}
			return true;
		}
		catch { }
		return false;
	}
	public bool LoadEntriesAlt(XmlNode x)
	{
		items.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return false;
		try
		{
			ConfigRecord pUrl = new ConfigRecord();
			for (int i = 0; i < x.ChildNodes.Count; i++)
			{
				string localName = x.ChildNodes[i].Name.ToLower();
				if (localName == StringDecoder.DecodeString(-1458499809))
				{
					title = XmlHelper.GetText(x.ChildNodes[i]);
				}
				else if (localName == StringDecoder.DecodeString(-1458500848))
				{
					if (!pUrl.Load(x.ChildNodes[i])) continue;
					items.Add(pUrl);
					pUrl = new ConfigRecord();
				}
				else
				{
					continue;
				}
			}
			return true;
		}
		catch { }
		return false;
	}
	public void MarkRemoved(ConfigRecord url)
	{
		try
		{
			int id = GetItems().IndexOf(url);
			if (id < 0) return;
			url.SetMarked(false);
			dirty = true;
		}
		catch { }
		return;
	}
	private bool dirty = false;
	private ItemList items = new ItemList();
	private String title = String.Empty;
}
