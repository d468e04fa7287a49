using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

[DefaultMember("Item")]
public sealed class ConfigManager
{
	public ConfigManager()
	{
	}
	private ConfigFile xWrapper;
	private String xSelectedProjName = String.Empty;
	private List<ConfigFile> xWrappers = new List<ConfigFile>();
    private List<IBrowserView> xProjChangedControls =
		new List<IBrowserView>();
	public static ConfigManager Instance = new ConfigManager();

	public int FileCount()
	{
		return this.xWrappers.Count;
	}
	public string GetNameAt(int i)
	{
		return this.xWrappers[i].Name;
	}
	public String SelectedName()
	{
		return this.xSelectedProjName;
	}
	public void SelectFile(string selName)
	{
		xSelectedProjName = selName;

		xSelectedProjName = String.Empty;
		xWrapper = null;
		if (selName == null ||
			selName.Length < 1) return;
		for (int i = 0; i < xWrappers.Count; i++)
		{
			if (String.Compare(
				selName,
				xWrappers[i].Name,
				true) == 0)
			{
				this.xSelectedProjName = selName;
				this.xWrapper = xWrappers[i];
				RefreshControls();
				return;
			}
		}
		return;
	}
	public List<IBrowserView> GetControls()
	{
		return this.xProjChangedControls;
	}
	public string GetValueFromSelected(
		string key, string defaultValue)
	{
		if (this.xWrapper == null) return defaultValue;
		return this.xWrapper.GetValueOrDefault(key, defaultValue);
	}
	public void Clear()
	{
		this.xWrappers.Clear();
		this.xSelectedProjName = String.Empty;
		this.xWrapper = null;
	}
	public void LoadFiles(List<string> fnames)
	{
		for (int i = 0; i < fnames.Count; i++)
		{
			ConfigFile cTask = new ConfigFile();
			if (!cTask.LoadFile(fnames[i])) continue;
			this.xWrappers.Add(cTask);
		}
		return;
	}
	public void ActivateOwner(Control c)
	{
		if (c == null) return;
		Control parent = null;
		for (Control i = c; i != null; i = i.Parent)
		{
			if (i is IBrowserView)
			{
				parent = i;
			}
		}
		if (parent != null)
		{
			((IBrowserView)parent).RefreshView();
		}
		return;
	}
	public void RefreshControls()
	{
		for (int i = 0; i < this.xProjChangedControls.Count; i++)
		{
			if (this.xProjChangedControls[i] != null)
			{
				this.xProjChangedControls[i].RefreshView();
			}
		}
		return;
	}
}
