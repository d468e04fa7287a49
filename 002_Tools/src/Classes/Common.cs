/*
 * Static helpers for an RSS tool: formatting and parsing feed date strings, formatting byte
 * counts, listing preset files beside the executable, and shortening URLs for display.
 * StringToDateTime tries the RFC 822 style parser first and the ISO style parser second. Both
 * parsers report failure through their bool result, because each catches every exception. The
 * helpers share no state. GetPresetFiles reads the executable folder through StartupPath, and the
 * string overload of FileSizeToString parses its input and hands off to the long overload.
 */
namespace MELSALIO.RSS.Classes
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	public class Common
	{
        /// <summary>
        /// Convert DateTime value to RSS/Atom datetime string
        /// </summary>
        /// <param name="oDateTime">DateTime value</param>
        /// <returns>Returns value as string in UTC format: Wed, 01 Jan 2008 01:22:33 GMT</returns>
        static public string DateTimeToString(System.DateTime oDateTime)
        {
            // The result is built field by field from the value as given, with no time zone
            // conversion, so the caller must pass a UTC time for the trailing GMT to be correct.
            // Example: Wednesday 2008-01-02 03:04:05 gives 'Wed, 02 Jan 2008 03:04:05 GMT'.
            string str = "";
            // The names come from fixed English arrays, indexed by DayOfWeek (Sunday = 0) and by
            // Month - 1, so they do not follow the current culture's names.
            string[] sDayNames = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
            string[] sMonthNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            str += sDayNames[(int)oDateTime.DayOfWeek];
            str += ", " + oDateTime.ToString("dd");
            str += " " + sMonthNames[oDateTime.Month - 1];
            str += " " + oDateTime.ToString("yyyy");
            str += " " + oDateTime.ToString("HH:mm:ss");
            str += " GMT";
            return str;
        }

		/// <summary>
		/// Convert any date-time string to DateTime
		/// </summary>
		/// <param name="strDateTime">String in any valid Atom/RSS formats</param>
		/// <param name="oDateTime">DateTime parsed from string</param>
		static public bool StringToDateTime(string strDateTime, out System.DateTime oDateTime)
		{
            // The RSS parser must run first. An RFC 822 string whose day or month name contains a
            // 't', such as 'Sat' or 'Oct', passes the Atom parser's only hard check and would come
            // back as true with current-date defaults.
            if (Common.StringToDateTimeRss(strDateTime, out oDateTime))
            {
                return true;
            }

            if (Common.StringToDateTimeAtom(strDateTime, out oDateTime))
            {
                return true;
            }

            // When both parsers fail, oDateTime holds whatever the Atom attempt left there, which
            // starts as the current local time.
            return false;
		}

		/// <summary>
		/// Convert RSS datetime string to DateTime
		/// </summary>
		/// <param name="strDateTime">DateTime string in ANSI formatted</param>
		/// <param name="oDateTime">DateTime created from the string</param>
		/// <returns>True, if contains valid DateTime and False, if failed</returns>
		static private bool StringToDateTimeRss(string strDateTime, out System.DateTime oDateTime)
		{
			// The out value must be set before any return, so callers see the current local time
			// on an early false.
			oDateTime = DateTime.Now;
			try
			{
				string[] sParts = strDateTime.Split(' ');
				if (sParts == null || sParts.Length < 1)
				{
					return false;
				}

				// A first token containing a comma, as in 'Wed,', is the optional weekday, and
				// every later index shifts by one. Day, month and year are then required. Example:
				// 'Wed, 02 Jan 2008 10:00:00 EST' has nOffset 1 and six tokens.
				int nOffset = 0;
				if (sParts[0].IndexOf(',') >= 0)
				{
					nOffset++;
				}
				if (sParts.Length < (3 + nOffset))
				{
					return false;
				}

				// RFC 822 & 2616
				int nDay = 1, nMonth = 1, nYear = 1, nHour = 0, nMinute = 0, nSecond = 0;

				// Day
				nDay = int.Parse(sParts[nOffset + 0], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo);
				// A day below 1 falls back to today's day. A non-numeric day makes int.Parse
				// throw, and the catch turns that into false.
				if (nDay < 1)
				{
					nDay = DateTime.Now.Day;
				}

				// Month
				List<string> lstMonths = new List<string>();
				lstMonths.AddRange(new string[] { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" });
				// IndexOf returns -1 for an unknown name, so nMonth becomes 0 and the check below
				// substitutes the current month. 'Jan' lowered to 'jan' gives 1.
				nMonth = 1 + lstMonths.IndexOf(sParts[nOffset + 1].ToLower());
				if (nMonth < 1)
				{
					// Unknown month detected
					nMonth = DateTime.Now.Month;
				}

				// Year
				nYear = int.Parse(sParts[nOffset + 2], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo);
				// The year is used as written, so a two-digit '08' becomes year 8. Year 0 passes
				// this check but makes the DateTime constructor throw, which ends in false.
				if (nYear < 0)
				{
					nYear = DateTime.Now.Year;
				}

				// Time
				string[] sTime = null;
				// The time token is optional. When it is absent, or has fewer than three
				// colon-separated parts, each missing hour, minute or second stays 0.
				if ((nOffset + 3) < sParts.Length)
				{
					sTime = sParts[nOffset + 3].Split(':');
				}
				if (sTime == null)
				{
					// Set 00:00:00 "time"
					sTime = new string[] { };
				}
				if (sTime.Length > 0)
				{
					nHour = int.Parse(sTime[0], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo);
				}
				if (sTime.Length > 1)
				{
					nMinute = int.Parse(sTime[1], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo);
				}
				if (sTime.Length > 2)
				{
					nSecond = int.Parse(sTime[2], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo);
				}

				// Parse result into DateTime
				oDateTime = new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSecond);

				// Parse timezone
				if ((nOffset + 4) < sParts.Length)
				{
					// The zone token is optional and is matched case-insensitively. The time is
					// shifted to UTC by adding the zone's hours behind UTC, so 10:00:00 EST
					// becomes 15:00:00. An unmatched name such as 'cet' leaves the time unchanged.
					string strOffset = sParts[nOffset + 4].ToLower();
					switch (strOffset)
					{
						// UT and GMT are already UTC, so no shift is applied.
						case "ut":
							{
								oDateTime = oDateTime.AddHours(+0);
								break;
							}
						case "gmt":
							{
								oDateTime = oDateTime.AddHours(+0);
								break;
							}
						case "est":
							{
								oDateTime = oDateTime.AddHours(+5);
								break;
							}
						case "edt":
							{
								oDateTime = oDateTime.AddHours(+4);
								break;
							}
						case "cst":
							{
								oDateTime = oDateTime.AddHours(+6);
								break;
							}
						case "cdt":
							{
								oDateTime = oDateTime.AddHours(+5);
								break;
							}
						case "mst":
							{
								oDateTime = oDateTime.AddHours(+7);
								break;
							}
						case "mdt":
							{
								oDateTime = oDateTime.AddHours(+6);
								break;
							}
						case "pst":
							{
								oDateTime = oDateTime.AddHours(+8);
								break;
							}
						case "pdt":
							{
								oDateTime = oDateTime.AddHours(+7);
								break;
							}
						default:
							{
								// UTC +/-XXXX
								if (strOffset.Length == 5 && (strOffset.StartsWith("+") || strOffset.StartsWith("-")))
								{
									// Numeric offsets have the form '+hhmm' or '-hhmm', and
									// subtracting the signed offset from local time gives UTC.
									// Example: '+0200' gives nSign 1, 2 hours and 0 minutes, so
									// AddMinutes(-120). Digits that fail to parse count as 0.
									int nSign = 1;
									if (strOffset.StartsWith("+"))
									{
										nSign = +1;
									}
									else
									{
										nSign = -1;
									}
									string strHour = strOffset.Substring(1, 2);
									string strMinute = strOffset.Substring(3, 2);
									int nHours = 0;
									int nMinutes = 0;
									if (!int.TryParse(strHour, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nHours))
									{
										nHours = 0;
									}
									if (!int.TryParse(strMinute, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nMinutes))
									{
										nMinutes = 0;
									}

									oDateTime = oDateTime.AddMinutes(-nSign * ((60 * nHours) + nMinutes));
								}
								else
								{
									// Military timezones A-Z
									if (strOffset.Length == 2 && strOffset.StartsWith("1"))
									{
										char cMilitaryTimeZone = strOffset[2];
										List<char> aMilitary = new List<char>();
										aMilitary.AddRange(new char[] { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'k', 'l', 'm' });
										aMilitary.AddRange(new char[] { 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y' });
										int nMilitaryTimeZone = aMilitary.IndexOf(cMilitaryTimeZone);
										if (nMilitaryTimeZone >= 0)
										{
											if (nMilitaryTimeZone < 12)
											{
												// -12..-1 offsets
												nMilitaryTimeZone = -1 - nMilitaryTimeZone;
											}
											else
											{
												// +1..+12 offsets
												nMilitaryTimeZone = 1 + nMilitaryTimeZone - 12;
											}
											oDateTime = oDateTime.AddHours(nMilitaryTimeZone);
										}
									}
								}
								break;
							}
					}
				}
			}
			catch (Exception oEx)
			{
				// Any parse or range failure, such as a non-numeric field or 31 Feb, ends here as
				// false.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Convert Atom DateTime string to DateTime value
		/// </summary>
		/// <param name="strDateTime">DateTime string in ISO Atom format YYYY-MM-DDThh:mm:ss.sTZD</param>
		/// <param name="oDateTime">Converted DateTime value</param>
		/// <returns>True if converted correctly</returns>
		static private bool StringToDateTimeAtom(string strDateTime, out System.DateTime oDateTime)
		{
			oDateTime = DateTime.Now;
			try
			{
				// YYYY-MM-DDThh:mm:ss.sTZD
				strDateTime = strDateTime.ToLower();

				// Every field starts at the current local date and time, with seconds at 0. Any
				// part that is missing or fails to parse therefore takes today's value instead of
				// making the method fail.
				int nYear = DateTime.Now.Year;
				int nMonth = DateTime.Now.Month;
				int nDay = DateTime.Now.Day;
				int nHour = DateTime.Now.Hour;
				int nMinute = DateTime.Now.Minute;
				int nSecond = 0;
                int nTimeZoneOffset = 0;

                string strYMD = "";
                string strHMS = "";
                string strTZD = "";

				// Find time separator
				int nSeparator = strDateTime.IndexOf('t');
				// The input is lowered first, so 't' and 'z' match in a single case. Without a 't'
				// separator the string is not treated as Atom.
				if (nSeparator < 0)
				{
					return false;
				}

				// Get Year-Month-Day
				strYMD = strDateTime.Substring(0, nSeparator);
				// A date part that does not split into exactly three fields keeps all three
				// current-date defaults. Example: '2008-01-02' gives 2008, 1, 2.
				string[] sDate = strYMD.Split('-');
				if (sDate != null && sDate.Length == 3)
				{
					if (!int.TryParse(sDate[0], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nYear))
					{
						nYear = DateTime.Now.Year;
					}
					if (!int.TryParse(sDate[1], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nMonth))
					{
						nMonth = DateTime.Now.Month;
					}
					if (!int.TryParse(sDate[2], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nDay))
					{
						nDay = DateTime.Now.Day;
					}
				}

				// Get Hour:Minute:Second and TimeZone
				strHMS = strDateTime.Substring(1 + nSeparator, strDateTime.Length - nSeparator - 1);
				// Exactly eight characters 'hh:mm:ss' are read as the time, and anything after
				// them, such as '+02:00', 'z' or '.5z', is taken as the zone designator. A shorter
				// time part keeps the defaults and no zone is applied.
				if (strHMS.Length >= 8)
				{
					if (strHMS.Length > 8)
					{
						strTZD = strHMS.Substring(8, strHMS.Length - 8);
					}
					strHMS = strHMS.Substring(0, 8);
					string[] sTime = strHMS.Split(':');
					if (sTime != null && sTime.Length == 3)
					{
						if (!int.TryParse(sTime[0], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nHour))
						{
							nHour = DateTime.Now.Hour;
						}
						if (!int.TryParse(sTime[1], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nMinute))
						{
							nMinute = DateTime.Now.Minute;
						}
						if (!int.TryParse(sTime[2], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nSecond))
						{
							nSecond = 0;
						}
					}
					if (strTZD.Length > 0)
					{
						// Timezone
						int nPlusIndex = strTZD.IndexOf('+');
						// If both signs occur, the '-' branch runs last and wins. A 'z' or
						// fraction-only suffix has no sign, so the offset stays 0, meaning UTC.
						int nMinusIndex = strTZD.IndexOf('-');
						string strOffset = "";
						if (nPlusIndex >= 0)
						{
							nTimeZoneOffset = 1;
							strOffset = strTZD.Substring(nPlusIndex + 1, strTZD.Length - nPlusIndex - 1);
						}
						if (nMinusIndex >= 0)
						{
							nTimeZoneOffset = -1;
							strOffset = strTZD.Substring(nMinusIndex + 1, strTZD.Length - nMinusIndex - 1);
						}
						if (strOffset.Length > 0)
						{
							// Parse timezone
							string[] sTZD = strOffset.Split(':');
							// Only 'hh:mm' is accepted, and the sign set above multiplies the
							// total minutes. Example: '+02:00' gives 1 * (120 + 0) = 120. Any
							// other shape resets the offset to 0.
							if (sTZD != null && sTZD.Length == 2)
							{
								int nTZHours = 0;
								if (!int.TryParse(sTZD[0], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nTZHours))
								{
									nTZHours = 0;
								}
								int nTZMinutes = 0;
								if (!int.TryParse(sTZD[1], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nTZMinutes))
								{
									nTZMinutes = 0;
								}
								// nTimeZoneOffset is -1 or +1 (sign)
								nTimeZoneOffset = nTimeZoneOffset * ((60 * nTZHours) + nTZMinutes);
							}
							else
							{
								nTimeZoneOffset = 0;
							}
						}
						else
						{
							nTimeZoneOffset = 0;
						}
					}
				}

				// Parse result into DateTime
				nYear = Math.Min(Math.Max(nYear, 1), 9999);
				// Clamping keeps month, hour, minute and second inside DateTime's ranges. The day
				// is only raised to at least 1, so a day past the month's end, such as 31 for
				// April, makes the constructor throw and the method return false.
				nMonth = Math.Min(Math.Max(nMonth, 1), 12);
				nDay = Math.Abs(Math.Max(nDay, 1));
				nHour = Math.Min(Math.Max(nHour, 0), 23);
				nMinute = Math.Min(Math.Max(nMinute, 0), 59);
				nSecond = Math.Min(Math.Max(nSecond, 0), 59);
				oDateTime = new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSecond, DateTimeKind.Utc);
				// Subtracting the offset turns local time into UTC. Example:
				// '2008-01-02t03:04:05+02:00' becomes 01:04:05 with Kind Utc.
				if (nTimeZoneOffset != 0)
				{
					oDateTime = oDateTime.AddMinutes(-nTimeZoneOffset);
				}
			}
			catch (Exception oEx)
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Returns path of executable file
        /// </summary>
        static public string StartupPath
        {
            get
            {
                // This is the folder holding the executable, which GetPresetFiles uses as its
                // search root.
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// Convert file size to readable string in Bytes, Kb and Mb
        /// </summary>
        /// <param name="nSize">Size of file in Bytes</param>
        /// <returns>Returns file size in readable string</returns>
        static public string FileSizeToString(long nSize)
        {
            // The thresholds are 1024 and 1048576 (1024 * 1024) bytes, and the invariant culture
            // keeps '.' as the decimal point. Examples: 500 gives '500 Bytes', 1536 gives '1.50
            // Kb' and 1048576 gives '1.00 Mb'. Negative sizes fall into the byte branch.
            if (nSize < 1024)
            {
                return nSize.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " Bytes";
            }
            else if (nSize < 1048576)
            {
                double fKb = nSize / 1024.0;
                return fKb.ToString("0.00", System.Globalization.NumberFormatInfo.InvariantInfo) + " Kb";
            }
            else
            {
                double fMb = nSize / 1048576.0;
                return fMb.ToString("0.00", System.Globalization.NumberFormatInfo.InvariantInfo) + " Mb";
            }
        }

        /// <summary>
        /// Convert file size to readable string in Bytes, Kb and Mb
        /// </summary>
        /// <param name="sSize">Size of file in Bytes</param>
        /// <returns>Returns file size in readable string</returns>
        static public string FileSizeToString(string sSize)
        {
            // Null, empty or non-numeric input gives an empty string rather than an exception.
            // NumberStyles.Number accepts group separators, so '1,536' parses to 1536 and yields
            // '1.50 Kb'.
            if (sSize == null || sSize.Length < 1)
            {
                return "";
            }
            long nSize = 0;
            if (!long.TryParse(sSize, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nSize))
            {
                return "";
            }
            return Common.FileSizeToString(nSize);
        }

        /// <summary>
        /// This function returns file names that contain presets using given search pattern.
        /// Function searches preset files in current directory and subdirectory "Presets".
        /// </summary>
        /// <param name="sPattern">Search pattern to filter file list.</param>
        /// <returns>Returns array of file paths</returns>
        static public List<string> GetPresetFiles(string sPattern)
        {
            // Files in the executable folder come first, then those in its Presets subfolder. An
            // exception from either search is swallowed, and the files gathered so far are
            // returned, possibly none.
            List<string> aFiles = new List<string>();
            try
            {
                string strPath = Common.StartupPath;
                aFiles.AddRange(System.IO.Directory.GetFiles(strPath, sPattern));
                // The Presets subfolder is optional, so it is searched only when it exists.
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strPath, "Presets")))
                {
                    aFiles.AddRange(System.IO.Directory.GetFiles(System.IO.Path.Combine(strPath, "Presets"), sPattern));
                }
            }
            catch (Exception oEx) { }
            return aFiles;
        }

        /// <summary>
        /// Shorten given URL string to desired lenght,
        /// removing http:// and spare symbols (last
        /// available characters are replaced with three ...)
        /// </summary>
        /// <param name="sValue">URI/URL string</param>
        /// <param name="nMaxLength">Maximum length</param>
        /// <returns>Shortened string</returns>
        static public string ShortenString(string sValue, int nMaxLength)
        {
            // Unescape URI
            sValue = Uri.UnescapeDataString(sValue);

            // Check length
            if (sValue.Length < nMaxLength)
            {
                // A value shorter than nMaxLength is returned only unescaped. A value of exactly
                // nMaxLength still goes on to be shortened.
                return sValue;
            }

            // Remove known headers
            string[] sHeaders = new string[] { "http://", "https://", "ftp://", "www." };
            for (int i = 0; i < sHeaders.Length; i++)
            {
                if (sValue.IndexOf(sHeaders[i], StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    sValue = sValue.Substring(sHeaders[i].Length);
                    i = 0;
                }
            }

            // Check length
            if (sValue.Length < nMaxLength)
            {
                // Stripping prefixes can by itself bring the value under the limit, in which case
                // no ellipsis is added.
                return sValue;
            }

            // Cut value and add ...
            sValue = (sValue.Substring(0, nMaxLength - 3));
            // The cut keeps nMaxLength - 3 characters, so with '...' the result is exactly
            // nMaxLength long. Example: 'example.com/page' with nMaxLength 10 gives 'example...'.
            return (sValue + "...");
        }
	}
}
