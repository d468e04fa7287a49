using System;
using System.Globalization;
using System.Xml;

namespace MELSALIO.RSS.Classes.Reader
{
public sealed partial class UpdateInfo
{
    // Update interval: the timed ones are their minutes
    public enum Types
    {
        Default = -10,
        Never = -20,
        Minutes5 = 5,
        Minutes15 = 15,
        Minutes30 = 30,
        Hour1 = 60,
        Hour3 = 180,
        Hour6 = 360,
        Hour12 = 720,
        Hour24 = 1440,
    }

    // Mark: the feed is being updated now
    private bool _res = false;

    public bool IsMarked()
    {
        return _res;
    }

    public void SetMarked(bool value)
    {
        _res = value;
    }

    private Types _count = Types.Never;

    public Types Type
    {
        get { return _count; }
        set { _count = value; }
    }

    // Timestamp: the last update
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

    public bool FromXmlNode(XmlNode xmlNode)
    {
        try
        {
            if (null == xmlNode)
            {
                return false;
            }

            string s1 = MELSALIO.RSS.Classes.Xml.Reader.GetValue(xmlNode, "update", "-10");
            _count = (Types)Int32.Parse(s1, NumberFormatInfo.InvariantInfo);

            string s2 = MELSALIO.RSS.Classes.Xml.Reader.GetValue(xmlNode, "updated", "0");
            long l1 = Int64.Parse(s2, NumberFormatInfo.InvariantInfo);
            _start = new DateTime(l1);
            return true;
        }
        catch
        {
        }
        return false;
    }

    public string ToXmlString()
    {
        string s1, s2;
        int i1 = (int)_count;
        s1 = i1.ToString(NumberFormatInfo.InvariantInfo);

        long l1 = _start.Ticks;
        s2 = l1.ToString(NumberFormatInfo.InvariantInfo);

        string key = string.Empty;
        key = key + "update=\"" + s1 + "\" updated=\"";
        key = key + s2 + "\"";
        return key;
    }
}
}
