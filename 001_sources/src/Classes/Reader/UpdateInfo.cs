/*
 * Keeps a feed's update interval, an in-progress mark and the time of its last update, and
 * converts the interval and the time to and from the attributes update and updated. Both are
 * stored as invariant-culture integers: the enum's numeric value and the DateTime tick count. The
 * mark is not written to the XML.
 */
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
    private bool _marked = false;

    public bool IsMarked()
    {
        return _marked;
    }

    public void SetMarked(bool value)
    {
        _marked = value;
    }

    /// <summary>
    /// Starts as Never, but FromXmlNode uses Default (-10) when the attribute is absent.
    /// </summary>
    private Types _type = Types.Never;

    public Types Type
    {
        get { return _type; }
        set { _type = value; }
    }

    // Timestamp: the last update
    private DateTime _timestamp = new DateTime(0);

    public DateTime GetTimestamp()
    {
        return _timestamp;
    }

    public void SetTimestamp(DateTime value)
    {
        _timestamp = value;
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

            string typeText = MELSALIO.RSS.Classes.Xml.Reader.GetValue(xmlNode, "update", "-10");
            // The parsed integer is cast without a range check, so a value such as 45 becomes a
            // Types value with no name; non-numeric text throws and ends in false.
            _type = (Types)Int32.Parse(typeText, NumberFormatInfo.InvariantInfo);

            string timestampText = MELSALIO.RSS.Classes.Xml.Reader.GetValue(xmlNode, "updated", "0");
            long ticks = Int64.Parse(timestampText, NumberFormatInfo.InvariantInfo);
            // If this step throws, false is returned, but _type has already been replaced.
            _timestamp = new DateTime(ticks);
            return true;
        }
        catch
        {
        }
        return false;
    }

    public string ToXmlString()
    {
        string typeText = ((int)_type).ToString(NumberFormatInfo.InvariantInfo);

        string timestampText = _timestamp.Ticks.ToString(NumberFormatInfo.InvariantInfo);

        string xml = string.Empty;
        // Returns bare attributes with no element around them: Hour1 with zero ticks gives
        // update="60" updated="0".
        xml = xml + "update=\"" + typeText + "\" updated=\"";
        xml = xml + timestampText + "\"";
        return xml;
    }
}
}
