using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;

public sealed partial class ConfigDocument
{
	public ConfigDocument()
	{
	}
	public bool HasDirtySections()
	{
		return sections.AnyDirty();
	}
	public void SetDirty(bool toSeen)
	{
		sections.SetAllDirty(toSeen);
		return;
	}
	public int CountSettings()
	{
		return sections.CountAll();
	}
	public SectionList GetSections()
	{
		return sections;
	}
	public bool Load(string fName)
	{
		try
		{
			sections.Clear();
			if (!File.Exists(fName)) return true;
			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.Load(fName);
			XmlNode xLvls = null;
			if (xLvls == null)
			{
				xLvls = XmlHelper.FindNode(
					xDoc,
					StringDecoder.DecodeString(-1458500810));
				if (xLvls != null &&
					!sections.LoadPlainSections(xLvls))
				{
					throw new Exception();
				}
			}
			if (xLvls == null)
			{
				List<XmlNode> xFldr = XmlHelper.FindNodes(
					xDoc,
					StringDecoder.DecodeString(-1458500779));
				if (xFldr.Count > 0)
				{
					for (int i = 0; i < xFldr.Count; i++)
					{
						xLvls = xFldr[i];
						if (xLvls.ChildNodes.Count < 1) continue;
						if (!sections.LoadGroupedSections(xLvls))
						{
							throw new Exception();
						}
					}
				}
			}
			if (xLvls == null)
			{
				xLvls = XmlHelper.FindNode(
					xDoc,
					StringDecoder.DecodeString(-1458500805));
				if (xLvls != null &&
					!sections.LoadFlatSections(xLvls))
				{
					throw new Exception();
				}
			}
			if (xLvls == null)
			{
				xLvls = XmlHelper.FindNode(
					xDoc,
					StringDecoder.DecodeString(-1458500819));
				if (xLvls != null &&
					!sections.LoadTypedSections(xLvls))
				{
					throw new Exception();
				}
			}
			return true;
		}
		catch { }
		sections.Clear();
		return false;
	}
	public bool Save(string fName)
	{
		if (!HasDirtySections()) return true;
		if (fName == null || fName.Length < 1) return false;
		try
		{
			if (File.Exists(fName))
			{
				File.Delete(fName);
			}
		}
		catch { }
		if (sections.Count < 1) return true;
		try
		{
			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = true;
			xmlSettings.OmitXmlDeclaration = false;
			xmlSettings.Encoding = Encoding.UTF8;
			XmlWriter xWriter = XmlWriter.Create(fName,xmlSettings);
			xWriter.WriteStartElement(StringDecoder.DecodeString(-1458500810));
			for (int i = 0; i < sections.Count; i++)
			{
				xWriter.WriteRaw(sections[i].ToXml());
			}
			xWriter.WriteEndElement();
			xWriter.Close();
			return true;
		}
		catch { }
		return false;
	}

	public bool Merge(string fName,
		bool unique)
	{
		try
		{
			ConfigDocument other = new ConfigDocument();
			if (!other.Load(fName)) return false;
			bool changed = false;
			ConfigDocument.FlagListCollection tmp = new ConfigDocument.FlagListCollection(GetSections());
			int i;
			string title = null;
			int sectionIndex;
			int j;
			string key;
			int itemIndex;
			for (i = 0; i < other.GetSections().Count; i++)
			{
				title = other.GetSections()[i].GetTitle();
				sectionIndex = GetSections().IndexOfSection(title);
				if (sectionIndex < 0)
				{
					GetSections().Add(other.GetSections()[i]);
					other.GetSections()[i].SetDirty(true);
					changed = true;
					continue;
				}
				for (j = 0;
					j < other.GetSections()[i].GetItems().Count;
					j++)
				{
					key = other.GetSections()[i].GetItems()[j].GetKey();
					if (key.Length < 1) continue;
					itemIndex = GetSections()[sectionIndex].GetItems().IndexOfKey(key);
					if (itemIndex < 0)
					{
						GetSections()[sectionIndex].GetItems().Add(
							other.GetSections()[i].GetItems()[j]);
						GetSections()[sectionIndex].SetDirty(true);
						changed = true;
						continue;
					}
					tmp.Mark(sectionIndex, itemIndex);
				}
			}
			if (unique)
			{
				changed |= tmp.ApplyRemovals(GetSections());
			}
			return changed;
		}
		catch { }
		return false;
	}
	private SectionList sections = new SectionList();
	private sealed partial class FlagListCollection : List<ConfigDocument.FlagList>
	{
		public FlagListCollection(SectionList files)
		{
			this.Build(files);
		}
	}
	private sealed partial class FlagList : List<bool>
	{
		public FlagList()
		{	
		}
		public FlagList(int fSize, bool fVs)
		{
			this.Fill(fSize, fVs);
		}
		public FlagList(ConfigSection file)
		{
			this.Fill(file);
		}
	}
}
