using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

public sealed class Bookmark
{
    private bool _isAutoUpdate = false;

    public bool IsEnabled()
    {
        return _isAutoUpdate;
    }

    public void SetEnabled(bool value)
    {
        _isAutoUpdate = value;
    }

    private string _updaterName = string.Empty;

    public string GetLabel()
    {
        return _updaterName;
    }

    public void SetLabel(string value)
    {
        _updaterName = value;
    }

    private CachedFileList _searchRules = new CachedFileList();

    public CachedFileList GetItems()
    {
        return _searchRules;
    }

    private GroupList _updateSettings = new GroupList();

    public GroupList GetSubgroups()
    {
        return _updateSettings;
    }

    public int GetItemCount()
    {
        return _searchRules.hu() + _updateSettings.hx();
    }

    //-------------------
    public override string ToString()
    {
        return _updaterName;
    }

    //-------------------

    public bool ProcessEntries()
    {
        for (int i = 0; i < _searchRules.Count; i++)
        {
            _searchRules[i].ack();
        }

        for (int i = 0; i < _updateSettings.Count; i++)
        {
            _updateSettings[i].ProcessEntries();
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

            _updaterName = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458499809), string.Empty);
            _isAutoUpdate = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458503291), StringDecoder.DecodeString(-1458502522)) == StringDecoder.DecodeString(-1458501324);

            if (!_searchRules.hu(xmlNode))
            {
                return false;
            }

            if (!_updateSettings.hx(xmlNode))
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
        key = key + StringDecoder.DecodeString(-1458503363) + Escaper.ff(_updaterName) + StringDecoder.DecodeString(-1458500324);
        key = key + StringDecoder.DecodeString(-1458503258) + (_isAutoUpdate ? StringDecoder.DecodeString(-1458501324) : StringDecoder.DecodeString(-1458502522)) + StringDecoder.DecodeString(-1458500324);

        key += StringDecoder.DecodeString(-1458500398);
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

    public CachedFileList GetAllEntries()
    {
        CachedFileList o = new CachedFileList();

        o.AddRange(_searchRules);

        for (int i = 0; i < _updateSettings.Count; i++)
        {
            o.AddRange(_updateSettings[i].GetAllEntries());
        }
        return o;
    }
}
