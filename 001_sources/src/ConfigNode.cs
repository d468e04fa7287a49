using System;
using System.Collections.Generic;

public sealed class ConfigNode
{
	public ConfigNode(
		string path,
		string name)
	{
		this.Path = path;
		this.Name = name;
	}
	public string Name = String.Empty;
	public string Path = String.Empty;
	public List<string> Values = new List<string>();
	public NodeList Children = new NodeList();
}
