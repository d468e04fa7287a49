using System.Collections.Generic;

public sealed class NodeList : List<ConfigNode>
{
	public NodeList()
	{
	}
}
