/*
 * Keeps the Values lists of a TranslationNode tree aligned. AppendEmptyValues and RemoveValueAt
 * walk every node, recursing into Children, to add or remove one position across the whole tree.
 * IndexOfName returns the first top-level entry whose name matches ignoring case, or -1.
 */
using System;
using System.Collections.Generic;

public sealed class EntryList : List<TranslationNode>
{
	public EntryList()
	{
	}

	public int IndexOfName(string name)
	{
		for (int i = 0; i < base.Count; i++)
		{
			if (string.Compare(base[i].Name, name, true) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public void AppendEmptyValues()
	{
		for (int i = 0; i < base.Count; i++)
		{
			if (base[i].Children.Count > 0)
			{
				base[i].Children.AppendEmptyValues();
			}
			// Nodes with no values are left empty, so only lists that already hold values grow by
			// one.
			if (base[i].Values.Count > 0)
			{
				base[i].Values.Add(string.Empty);
			}
		}
	}

	public void RemoveValueAt(int index)
	{
		for (int i = 0; i < base.Count; i++)
		{
			if (base[i].Children.Count > 0)
			{
				base[i].Children.RemoveValueAt(index);
			}
			// Nodes whose Values list is too short for index are skipped instead of failing.
			if (base[i].Values.Count > 0 && index < base[i].Values.Count)
			{
				base[i].Values.RemoveAt(index);
			}
		}
	}
}
