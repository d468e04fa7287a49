using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

[DefaultMember("Item")]
public sealed class ConfigStore
{
	public ConfigStore()
	{
	}
	public int FileCount()
	{
		return files.Count;
	}
	public string GetFileName(int i)
	{
		return files[i].Name;
	}
	public NodeList GetRootNode()
	{
		return rootNodes;
	}
	public void Reset()
	{
		files.Clear();
		rootNodes.Clear();
	}
	public void LoadFiles(List<string> fnames)
	{
		Reset();
		ReadFiles(fnames);
		List<string> keys = CollectKeys();
		BuildTree(keys);
	}
	public bool SaveAll(string dir)
	{
		try
		{
			if (files.Count < 1) return true;
			if (dir == null || dir.Length < 1 ||
				!Directory.Exists(dir))
			{
				return false;
			}
			int i;
			string ret;
			int n;
			for (i = 0; i < files.Count; i++)
			{
				if (files[i].Name.Length < 1) return false;
				ret = String.Empty;
				for (n = 0; n < rootNodes.Count; n++)
				{
					ret += rootNodes[n].ToXml(i, StringDecoder.DecodeString(-1458500348));
				}
				String[] ss = {
					StringDecoder.DecodeString(-1458500491),
					files[i].Name,
					StringDecoder.DecodeString(-1458500500),
					ret,
					StringDecoder.DecodeString(-1458500589) };
				ret = String.Concat(ss);
				File.WriteAllText(
					dir + StringDecoder.DecodeString(-1458500607) + files[i].FileName,
					ret,
					Encoding.UTF8);
			}
			return true;
		}
		catch { }
		return false;
	}
	public int PrepareNode(string project, bool addDef, out ConfigNode fTitle)
	{
		fTitle = null;
		try
		{
			fTitle = FindOrCreateNode(project);
			if (fTitle == null)
			{
				return 1;
			}
			if (fTitle.Children.Count > 0 || fTitle.Values.Count > 0)
			{
				return 2;
			}
			if (addDef)
			{
				for (int i = 0; i < files.Count; i++)
				{
					fTitle.Values.Add(String.Empty);
					files[i].AddValue(project, String.Empty);
				}
			}
			return 0;
		}
		catch { }
		return 3;
	}
	public bool RemoveEntry(string project)
	{
		try
		{
			if (project == null || project.Length < 1) return false;
			for (int i = 0; i < files.Count; i++)
			{
				files[i].RemoveKeysStartingWith(project);
			}
			int last = project.LastIndexOf('-');
			if (last < 0)
			{
				int iSub0 = rootNodes.IndexOfPath(project);
				if (iSub0 >= 0)
				{
					rootNodes.RemoveAt(iSub0);
				}
			}
			else
			{
				string fldrPath = project.Substring(0, last);
				ConfigNode fTitle = FindNode(fldrPath);
				if (fTitle != null)
				{
					int iSub1 = fTitle.Children.IndexOfPath(project);
					if (iSub1 >= 0)
					{
						fTitle.Children.RemoveAt(iSub1);
					}
				}
			}
			return true;
		}
		catch { }
		return false;
	}
	public int AddFile(string name, string fname)
	{
		try
		{
			if (name.Length < 1 || fname.Length < 1) return 1;
			for (int i = 0; i < files.Count; i++)
			{
				if (String.Compare(files[i].FileName, name, true) == 0) return 2;
			}
			ConfigFile newFile = new ConfigFile();
			newFile.Name = fname;
			newFile.FileName = name;
			List<string> keys = CollectKeys();
			if (keys != null && keys.Count > 0)
			{
				for (int i = 0; i < keys.Count; i++)
				{
					newFile.AddValue(keys[i], String.Empty);
				}
			}
			files.Add(newFile);
			rootNodes.AddColumn();
			return 0;
		}
		catch { }
		return 3;
	}
	public bool DeleteFile(string d, int i)
	{
		try
		{
			if (i < 0 || i >= files.Count) return false;
			string fileName = files[i].FileName;
			files.RemoveAt(i);
			rootNodes.RemoveColumn(i);
			string file;
			if (d != null && d.Length > 0)
			{
				file = d + StringDecoder.DecodeString(-1458500607) + fileName;
				if (File.Exists(file))
				{
					File.SetAttributes(file, FileAttributes.Normal);
					File.Delete(file);
				}
			}
			return true;
		}
		catch { }
		return false;
	}
	private void ReadFiles(List<string> file)
	{
		for (int i = 0; i < file.Count; i++)
		{
			ConfigFile tsk = new ConfigFile();
			if (!tsk.LoadFile(file[i])) continue;
			files.Add(tsk);
		}
		return;
	}
	private List<string> CollectKeys()
	{
		List<string> ret = new List<string>();
		for (int i = 0; i < files.Count; i++)
		{
			ret.AddRange(files[i].GetKeys());
		}
		ret.Sort();
		for (int i = ret.Count - 2; i >= 0; i--)
		{
			if (String.Compare(ret[i + 1], ret[i], true) == 0)
			{
				ret.RemoveAt(i + 1);
			}
		}
		return ret;
	}
	private void BuildTree(List<string> iKeys)
	{
		for (int i = 0; i < iKeys.Count; i++)
		{
			ConfigNode level = FindOrCreateNode(iKeys[i]);
			if (level == null) continue;
			for (int n = 0; n < files.Count; n++)
			{
				level.Values.Add(files[n].GetValueOrDefault(iKeys[i], String.Empty));
			}
		}
		return;
	}
	private ConfigNode FindOrCreateNode(string pName)
	{
		try
		{
			String[] sKeys = pName.Split('-');
			ConfigNode last = null;
			NodeList cTitles = rootNodes;
			String path = String.Empty;
			for (int i = 0; i < sKeys.Length; i++)
			{
				if (i > 0)
				{
					path += StringDecoder.DecodeString(-1458500538);
				}
				path += sKeys[i];
				last = GetOrAddChild(
					path,
					sKeys[i],
					cTitles);
				if (last == null) return null;
				cTitles = last.Children;
			}
			return last;
		}
		catch { }
		return null;
	}
	private ConfigNode GetOrAddChild(string pName,
		string title,
		NodeList cTitles)
	{
		try
		{
			for (int i = 0; i < cTitles.Count; i++)
			{
				if (String.Compare(title, cTitles[i].Name, true) == 0)
				{
					return cTitles[i];
				}
			}
			ConfigNode tsk = new ConfigNode(
				pName,
				title);
			cTitles.Add(tsk);
			return tsk;
		}
		catch { }
		return null;
	}
	private ConfigNode FindNode(string fldrPath)
	{
		try
		{
			String[] sKeys = fldrPath.Split('-');
			NodeList cTitles = rootNodes;
			for (int i = 0; i < sKeys.Length; i++)
			{
				for (int n = 0; n < cTitles.Count; n++)
				{
					if (String.Compare(sKeys[i], cTitles[n].Name, true) == 0)
					{
						if (i == sKeys.Length - 1)
						{
							return cTitles[n];
						}
						else
						{
							cTitles = cTitles[n].Children;
							break;
						}
					}
				}
			}
			return null;
		}
		catch { }
		return null;
	}
	public string GetFilePath(string d, int i)
	{
		return d + StringDecoder.DecodeString(-1458500607) + files[i].FileName;
	}
	private List<ConfigFile> files = new List<ConfigFile>();
	private NodeList rootNodes = new NodeList();
}
