using System;
using System.Collections.Generic;

public sealed class ItemDateComparer : IComparer<ConfigRecord>
{
	public ItemDateComparer(bool asStart)
	{
		this.xStart = asStart;
	}
	public int Compare(ConfigRecord x, ConfigRecord y)
	{
		if (xStart)
		{
			return DateTime.Compare(
				x.GetDate(), 
				y.GetDate());
		}
		return DateTime.Compare(
			y.GetDate(),
			x.GetDate());
	}
	private bool xStart = true;
}
