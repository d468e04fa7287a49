using System;
using System.Globalization;
using System.Xml;

public sealed partial class DownloadState
{
    private bool _res = false;

    public bool IsMarked()
    {
        return _res;
    }

    public void SetMarked(bool value)
    {
        _res = value;
    }

    private ItemStatus _count = ItemStatus.Never;

    public ItemStatus GetStatus()
    {
        return _count;
    }

    public void SetStatus(ItemStatus value)
    {
        _count = value;
    }

    private DateTime _start = new DateTime(0);

    public DateTime GetTimestamp()
    {
        return _start;
    }

    public void SetTimestamp(DateTime value)
    {
        _start = value;
    }

    //-------------------

    public bool ReadFromXml(XmlNode xmlNode)
    {
        try
        {
            if (null == xmlNode)
            {
                return false;
            }

            string s1 = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458503607), StringDecoder.DecodeString(-1458503394));
            _count = (ItemStatus)Int32.Parse(s1, NumberFormatInfo.InvariantInfo);

            string s2 = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458503578), StringDecoder.DecodeString(-1458502522));
            long l1 = Int64.Parse(s2, NumberFormatInfo.InvariantInfo);
            _start = new DateTime(l1);
            return true;
        }
        catch
        {
        }
        return false;
    }

    public string SerializeState()
    {
        string s1, s2;
        int i1 = (int)_count;
        s1 = i1.ToString(NumberFormatInfo.InvariantInfo);

        long l1 = _start.Ticks;
        s2 = l1.ToString(NumberFormatInfo.InvariantInfo);

        string key = string.Empty;
        key = key + StringDecoder.DecodeString(-1458503657) + s1 + StringDecoder.DecodeString(-1458503678);
        key = key + s2 + StringDecoder.DecodeString(-1458500324);
        return key;
    }
}
