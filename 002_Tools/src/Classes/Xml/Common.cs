/*
 * Converts typed settings values to and from small XML fragments, and escapes or unescapes basic
 * XML entities. Most Get methods find a value by name through GetString, first as a child element
 * and then as an attribute. They fall back to the caller's default when the value is missing,
 * unparsable or an exception occurs; GetFont reads the attributes of a child element instead. Set
 * methods build the matching fragments as plain strings, in the layouts their Get counterparts
 * parse. Numbers go through the invariant culture, so stored values do not depend on the user's
 * locale.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Drawing;

namespace MELSALIO.RSS.Classes.Xml
{
    public class Common
    {
        // From Xml
        public static string XmlStringToNormalString(string strValue)
        {
            if (strValue == null) return "";
            if (strValue.Length < 1) return "";

            strValue = strValue.Replace("&lt;", @"<");
            strValue = strValue.Replace("&gt;", ">");
            strValue = strValue.Replace("&nbsp;", " ");
            // &amp; is decoded last, so "&amp;lt;" yields the literal text "&lt;" rather than "<".
            strValue = strValue.Replace("&amp;", "&");

            return strValue;
        }

        // To Xml
        public static string NormalStringToXmlString(string strValue)
        {
            if (strValue == null) return "";
            if (strValue.Length < 1) return "";

            // & is escaped first; otherwise the & of each "&lt;" and "&gt;" produced below would
            // be escaped again.
            strValue = strValue.Replace("&", "&amp;");
            strValue = strValue.Replace("<", "&lt;");
            strValue = strValue.Replace(">", "&gt;");

            return strValue;
        }

        /// <summary>
        /// Returns the text reformatted with indentation, or unchanged if it is not well-formed XML
        /// or writing fails.
        /// </summary>
        public static string IndentXml(string strXml)
        {
            try
            {
                XmlDocument oDoc = new XmlDocument();
                oDoc.LoadXml(strXml);

                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                XmlTextWriter xtw = new XmlTextWriter(sw);
                xtw.Formatting = Formatting.Indented;

                oDoc.WriteTo(xtw);

                xtw.Close();
                sw.Close();

                return sb.ToString();
            }
            catch
            {
            }

            return strXml;
        }

        // To Xml
        public static string StringToXml(string sValue)
        {
            return NormalStringToXmlString(sValue);
        }
        // From Xml
        public static string StringFromXml(string sValue)
        {
            return XmlStringToNormalString(sValue);
        }

        /// <summary>
        /// A matching child returns its InnerXml, so entities such as "&amp;amp;" stay encoded,
        /// while an attribute returns its decoded Value. sName goes to SelectSingleNode as an XPath
        /// expression; a null node or a bad expression throws and yields sDefValue.
        /// </summary>
        public static string GetString(XmlNode oNode, string sName, string sDefValue)
        {
            try
            {
                XmlNode oChild = oNode.SelectSingleNode(sName);
                if (oChild != null) return oChild.InnerXml;

                XmlAttribute oAttribute = oNode.Attributes[sName];
                if (oAttribute != null) return oAttribute.Value;
            }
            catch
            {
            }

            return sDefValue;
        }

        /// <summary>
        /// NumberStyles.Number allows a sign, surrounding spaces and group separators, so " 1,024 "
        /// parses to 1024.
        /// </summary>
        public static int GetInt(XmlNode oNode, string sName, int nDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (sValue.Length < 1) return nDefValue;

            int nVal = nDefValue;
            if (!Int32.TryParse(sValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nVal)) return nDefValue;

            return nVal;
        }

        public static double GetDouble(XmlNode oNode, string sName, double dDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (sValue.Length < 1) return dDefValue;

            double dVal = dDefValue;
            if (!Double.TryParse(sValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out dVal)) return dDefValue;

            return dVal;
        }

        /// <summary>
        /// 2 marks a missing or unparsable value and returns the default, so a stored 2 does too;
        /// otherwise only 1 is true, while 0 or 5 are false.
        /// </summary>
        public static bool GetBool(XmlNode oNode, string sName, bool bDefValue)
        {
            int nVal = GetInt(oNode, sName, 2);
            if (nVal == 2) return bDefValue;
            
            return (1 == nVal);
        }

        /// <summary>
        /// Expects exactly two integers joined by '|', as SetSize writes them: "640|480" gives 640
        /// by 480, while "640" or "1|2|3" gives oDefValue.
        /// </summary>
        public static Size GetSize(XmlNode oNode, string sName, Size oDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (sValue.Length < 1) return oDefValue;

            string[] arrSplit = sValue.Split('|');
            if (arrSplit.Length != 2) return oDefValue;

            int nWidth = 0;
            if (!Int32.TryParse(arrSplit[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nWidth)) return oDefValue;

            int nHeight = 0;
            if (!Int32.TryParse(arrSplit[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nHeight)) return oDefValue;
            
            return new Size(nWidth, nHeight);
        }

        /// <summary>
        /// The default's ARGB integer is GetInt's fallback, so a missing value rebuilds a color
        /// with the default's components.
        /// </summary>
        public static Color GetColor(XmlNode oNode, string sName, Color oDefValue)
        {
            int nColorArgb = GetInt(oNode, sName, oDefValue.ToArgb());

            return Color.FromArgb(nColorArgb);
        }

        /// <summary>
        /// Needs the name, size, style and unit attributes that SetFont writes, with style and unit
        /// as FontStyle and GraphicsUnit integers. A missing attribute throws on .Value and, like a
        /// rejected Font, ends in oDefValue.
        /// </summary>
        public static Font GetFont(XmlNode oNode, string sName, Font oDefValue)
        {
            try
            {
                XmlNode oChild = oNode.SelectSingleNode(sName);
                if (oChild == null) return oDefValue;

                string sFontName = oChild.Attributes["name"].Value;

                string sFontSize = oChild.Attributes["size"].Value;
                double dFontSize = 0;
                if (!Double.TryParse(sFontSize, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out dFontSize)) return oDefValue;

                string sFontStyle = oChild.Attributes["style"].Value;
                int nFontStyle = 0;
                if (!Int32.TryParse(sFontStyle, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nFontStyle)) return oDefValue;

                string sFontUnit = oChild.Attributes["unit"].Value;
                int nFontUnit = 0;
                if (!Int32.TryParse(sFontUnit, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nFontUnit)) return oDefValue;

                return new Font(sFontName, (float)dFontSize, (FontStyle)nFontStyle, (GraphicsUnit)nFontUnit);
            }
            catch
            {
            }

            return oDefValue;
        }

        /// <summary>
        /// sValue is inserted as given, without escaping, so any markup in it becomes part of the
        /// fragment.
        /// </summary>
        public static string SetString(string sName, string sValue)
        {
            return "<" + sName + ">" + sValue + "</" + sName + ">";
        }
        public static string SetInt(string sName, int nValue)
        {
            return SetString(sName, nValue.ToString(NumberFormatInfo.InvariantInfo));
        }
        public static string SetDouble(string sName, double dValue)
        {
            return SetString(sName, dValue.ToString(NumberFormatInfo.InvariantInfo));
        }
        public static string SetBool(string sName, bool bValue)
        {
            return SetInt(sName, (bValue ? 1 : 0));
        }

        public static string SetSize(string sName, Size oSize)
        {
            return SetString(sName, oSize.Width.ToString(NumberFormatInfo.InvariantInfo) + "|" + oSize.Height.ToString(NumberFormatInfo.InvariantInfo));
        }

        public static string SetColor(string sName, Color oColor)
        {
            return SetInt(sName, oColor.ToArgb());
        }

        /// <summary>
        /// Example output: &lt;Font name="Serif" size="8.25" style="1" unit="3" /&gt;, with the
        /// size keeping a '.' decimal point in any locale.
        /// </summary>
        public static string SetFont(string sName, Font oFont)
        {
            string strXml = "";

            strXml += "<" + sName;
            strXml += " name=\"" + oFont.Name + "\"";
            strXml += " size=\"" + oFont.Size.ToString(NumberFormatInfo.InvariantInfo) + "\"";
            strXml += " style=\"" + ((int)oFont.Style).ToString(NumberFormatInfo.InvariantInfo) + "\"";
            strXml += " unit=\"" + ((int)oFont.Unit).ToString(NumberFormatInfo.InvariantInfo) + "\"";
            strXml += @" />";

            return strXml;
        }
    }
}
