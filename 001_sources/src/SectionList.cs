using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

public sealed class SectionList : List<ConfigSection>
{
	public SectionList()
	{
	}
	public bool AnyDirty()
	{
		for (int i = 0; i < this.Count; i++)
		{
			if (this[i].IsDirty()) return true;
		}
		return false;
	}
	public void SetAllDirty(bool bSeenIt)
	{
		for (int i = 0; i < this.Count; i++)
		{
			this[i].SetAllFlags(bSeenIt);
		}
		return;
	}
	public int CountAll()
	{
		int ret = 0;
		for (int i = 0; i < this.Count; i++)
		{
			ret += this[i].CountItems();
		}
		return ret;
	}
	public bool LoadPlainSections(XmlNode x)
	{
		this.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return true;
		try
		{
			ConfigSection tsk = new ConfigSection();
			for (int i = 0; i < x.ChildNodes.Count; i++)
			{
				string localName = x.ChildNodes[i].Name.ToLower();
				if (localName == StringDecoder.DecodeString(-1458500773))
				{
					if (!tsk.LoadItems(x.ChildNodes[i])) continue;
					this.Add(tsk);
					tsk = new ConfigSection();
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
	public bool LoadGroupedSections(XmlNode x)
	{
		this.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return true;
		try
		{
			ConfigSection tsk = new ConfigSection();
			for (int i = 0; i < x.ChildNodes.Count; i++)
			{
				string localName = x.ChildNodes[i].Name.ToLower();
				if (localName == StringDecoder.DecodeString(-1458500860))
				{
					if (!tsk.LoadEntries(x.ChildNodes[i])) continue;
					this.Add(tsk);
					tsk = new ConfigSection();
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
	public bool LoadFlatSections(XmlNode x)
	{
		this.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return true;
		try
		{
			ConfigSection tsk = new ConfigSection();
			if (tsk.LoadRecords(x))
			{
				this.Add(tsk);
			}
			return true;
		}
		catch { }
		return false;
	}
	public bool LoadTypedSections(XmlNode x)
	{
		this.Clear();
		if (x == null) return false;
		if (x.ChildNodes == null) return true;
		try
		{
			ConfigSection tsk = new ConfigSection();
			if (tsk.LoadEntriesAlt(x))
			{
				this.Add(tsk);
			}
			return true;
		}
		catch { }
		return false;
	}
	public int IndexOfSection(string tName)
	{
		String t = tName.ToLower();
		for (int i = 0; i < this.Count; i++)
		{
			if (this[i].GetTitle().ToLower() == t)
			{
				return i;
			}
		}
		return -1;
	}
	public Point FindItemLocation(ConfigRecord url)
	{
		for (int i = 0; i < this.Count; i++)
		{
			int j = this[i].GetItems().IndexOf(url);
			if (j >= 0)
			{
				return new Point(i, j);
			}
		}
		return new Point(-1, -1);
	}
}
