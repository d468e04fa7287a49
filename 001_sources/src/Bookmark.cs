/*
 * Models one node of a bookmark tree: a label, an enabled flag, a CachedFileList of entries and a
 * GroupList of subgroups whose elements answer ProcessEntries and GetAllEntries, so both calls
 * recurse through the whole tree. LoadFile parses a document and hands its first child node to
 * LoadFromXml, which fills the fields and both lists, and then calls Refresh. BuildXml turns the
 * same state back into text, which SaveToFile writes as UTF-8. Every loader and saver here
 * swallows exceptions and reports failure as false.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

public sealed class Bookmark
{
    private bool _enabled = false;

    public bool IsEnabled()
    {
        return _enabled;
    }

    public void SetEnabled(bool value)
    {
        _enabled = value;
    }

    private string _label = string.Empty;

    public string GetLabel()
    {
        return _label;
    }

    public void SetLabel(string value)
    {
        _label = value;
    }

    /// <summary>
    /// Created once here and never replaced, so GetItems and GetSubgroups hand out the same live
    /// lists, and whatever a caller adds to them becomes part of this bookmark.
    /// </summary>
    private CachedFileList _items = new CachedFileList();

    public CachedFileList GetItems()
    {
        return _items;
    }

    private GroupList _subgroups = new GroupList();

    public GroupList GetSubgroups()
    {
        return _subgroups;
    }

    public int GetItemCount()
    {
        return _items.hu() + _subgroups.hx();
    }

    //-------------------
    public override string ToString()
    {
        return _label;
    }

    //-------------------

    public bool ProcessEntries()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].ack();
        }

        for (int i = 0; i < _subgroups.Count; i++)
        {
            _subgroups[i].ProcessEntries();
        }
        return true;
    }

    public bool LoadFromXml(XmlNode xmlNode)
    {
        try
        {
            if (null == xmlNode)
            {
                return false;
            }

            // Label and flag are assigned before either list is read, so a later failure returns
            // false with these two fields already changed.
            _label = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458499809), string.Empty);
            _enabled = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458503291), StringDecoder.DecodeString(-1458502522)) == StringDecoder.DecodeString(-1458501324);

            if (!_items.hu(xmlNode))
            {
                return false;
            }

            if (!_subgroups.hx(xmlNode))
            {
                return false;
            }

            return true;
        }
        catch
        {
        }
        return false;
    }

    public bool LoadFile(string xmlFilepath)
    {
        try
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(xmlFilepath);

            if (!LoadFromXml(xmlDocument.FirstChild))
            {
                return false;
            }

            // Refresh runs only after the whole parse has succeeded.
            Refresh();
            return true;
        }
        catch
        {
        }
        return false;
    }

    public string BuildXml()
    {
        string key = string.Empty;

        key += StringDecoder.DecodeString(-1458503244);
        key = key + StringDecoder.DecodeString(-1458503363) + Escaper.ff(_label) + StringDecoder.DecodeString(-1458500324);
        key = key + StringDecoder.DecodeString(-1458503258) + (_enabled ? StringDecoder.DecodeString(-1458501324) : StringDecoder.DecodeString(-1458502522)) + StringDecoder.DecodeString(-1458500324);

        key += StringDecoder.DecodeString(-1458500398);
        // Subgroups are emitted before items, between the opening part and the closing text.
        key += GetSubgroups().acn();
        key += GetItems().acl();

        key += StringDecoder.DecodeString(-1458503596);

        return key;
    }

    public bool SaveToFile(string outputFilepath)
    {
        try
        {
            string text = BuildXml();

            // Append is false, so an existing file is overwritten rather than extended.
            StreamWriter sw = new StreamWriter(outputFilepath, false, Encoding.UTF8);
            sw.Write(text);
            sw.Close();
            return true;
        }
        catch
        {
        }
        return false;
    }

    public void Refresh()
    {
        GetSubgroups().aco();
        GetItems().acm();
    }

    /// <summary>
    /// Builds a new flat list with this node's items first, then each subgroup's flattened entries
    /// in subgroup order. Example: 2 own items and one subgroup holding 3 give 5 entries, with the
    /// subgroup's last.
    /// </summary>
    public CachedFileList GetAllEntries()
    {
        CachedFileList o = new CachedFileList();

        o.AddRange(_items);

        for (int i = 0; i < _subgroups.Count; i++)
        {
            o.AddRange(_subgroups[i].GetAllEntries());
        }
        return o;
    }
}
