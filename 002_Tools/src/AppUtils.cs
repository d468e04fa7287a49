/*
 * Static helpers shared by the program: formatting a DateTime as a mail-style date string, parsing
 * date strings in two textual forms, formatting byte counts, listing files and shortening
 * captions. Date parsing goes through TryParseDate, which tries the space-separated RFC-style
 * parser first and falls back to the 'T'-separated ISO-style parser. Both parsers shift times that
 * carry a recognized zone toward UTC. Two static path fields start out as the executable's folder
 * and can be replaced through their setters. GetFilesMatching reads the working path at call time,
 * so SetWorkingPath must come first for a new folder to take effect.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

public sealed class AppUtils
{
	/// <summary>
	/// Holds Application.StartupPath until SetStartupPath replaces it; only GetStartupPath reads it
	/// here.
	/// </summary>
	private static string startupPath = Application.StartupPath;

	/// <summary>
	/// Folder that GetFilesMatching searches; it starts equal to the startup folder and changes
	/// only through SetWorkingPath.
	/// </summary>
	private static string workingPath = Application.StartupPath;

	public AppUtils()
	{
	}

	/// <summary>
	/// The output is weekday, comma, two-digit day, month, four-digit year, 24-hour time and a
	/// literal GMT. Day and month names come from fixed English tables rather than the current
	/// culture. The value is not converted, so a local time is labelled GMT as it is.
	/// </summary>
	public static string FormatLongDate(DateTime date)
	{
		string result = string.Empty;
		string[] dayNames = new string[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
		string[] monthNames = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
		// DayOfWeek counts from Sunday as 0, matching the order of dayNames; Month is 1-based,
		// hence the minus one below.
		result = string.Concat(result, dayNames[(int)date.DayOfWeek]);
		result = string.Concat(result, ", ", date.ToString("dd"));
		result = string.Concat(result, " ", monthNames[date.Month - 1]);
		result = string.Concat(result, " ", date.ToString("yyyy"));
		result = string.Concat(result, " ", date.ToString("HH:mm:ss"));
		result = string.Concat(result, " GMT");
		return result;
	}

	/// <summary>
	/// Returns true with outDT set by the first parser that accepts the string; when both reject it
	/// the result is false and outDT should not be used. The RFC-style parser goes first because
	/// the ISO-style one only needs a 't' anywhere in the text, which weekday and month names such
	/// as 'Sat' or 'Oct' contain.
	/// </summary>
	public static bool TryParseDate(string strDateTime, out DateTime outDT)
	{
		if (AppUtils.TryParseRfcDate(strDateTime, out outDT))
		{
			return true;
		}
		if (AppUtils.TryParseIsoDate(strDateTime, out outDT))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads 'weekday, day month year time zone', where the weekday, time and zone are optional.
	/// Tokens come from splitting on single spaces, so doubled spaces give empty tokens that make
	/// int.Parse throw. Every exception, including a null input or an invalid DateTime, ends in
	/// false. An unknown month name or a day below 1 falls back to the current date's value, and an
	/// unrecognized zone token leaves the time unshifted while still returning true.
	/// </summary>
	private static bool TryParseRfcDate(string strDateTime, out DateTime outDT)
	{
		int day;
		int month;
		int year;
		int hour;
		int minute;
		int second;
		List<string> monthNames;
		string[] timeParts;
		string zone;
		List<char> zoneLetters;
		int zoneHours;
		bool flag;
		// outDT must be assigned on every path, including the early false returns.
		outDT = DateTime.Now;
		try
		{
			string[] parts = strDateTime.Split(new char[] { ' ' });
			if (parts == null || parts.Length < 1)
			{
				flag = false;
			}
			else
			{
				int start = 0;
				// A comma in the first token marks a leading weekday such as 'Mon,', which is
				// skipped without being checked. After it, at least the day, month and year tokens
				// must remain.
				if (parts[0].IndexOf(',') >= 0)
				{
					start++;
				}
				if (parts.Length < start + 3)
				{
					flag = false;
				}
				else
				{
					day = 1;
					month = 1;
					year = 1;
					hour = 0;
					minute = 0;
					second = 0;
					day = int.Parse(parts[start], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
					if (day < 1)
					{
						day = DateTime.Now.Day;
					}
					monthNames = new List<string>();
					monthNames.AddRange(new string[] { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" });
					month = 1 + monthNames.IndexOf(parts[start + 1].ToLower());
					if (month < 1)
					{
						month = DateTime.Now.Month;
					}
					year = int.Parse(parts[start + 2], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
					// Year 0 passes this check but makes the DateTime constructor throw, which the
					// catch turns into false.
					if (year < 0)
					{
						year = DateTime.Now.Year;
					}
					timeParts = null;
					// The time token is optional, and hour, minute and second are each read only
					// if present, so '14:05' gives 14:05:00.
					if (start + 3 < parts.Length)
					{
						timeParts = parts[start + 3].Split(new char[] { ':' });
					}
					if (timeParts == null)
					{
						timeParts = new string[0];
					}
					if (timeParts.Length > 0)
					{
						hour = int.Parse(timeParts[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
					}
					if (timeParts.Length > 1)
					{
						minute = int.Parse(timeParts[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
					}
					if (timeParts.Length > 2)
					{
						second = int.Parse(timeParts[2], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
					}
					// Kind stays Unspecified; the zone handling below only moves the clock value.
					outDT = new DateTime(year, month, day, hour, minute, second);
					if (start + 4 < parts.Length)
					{
						// Named zones are brought to UTC by adding their distance behind it: an
						// 'EST' time of 10:00 becomes 15:00, while 'z' and 'etc/gmt' add nothing.
						zone = parts[start + 4].ToLower();
						if (zone == "z")
						{
							outDT = outDT.AddHours(0);
						}
						else if (zone == "etc/gmt")
						{
							outDT = outDT.AddHours(0);
						}
						else if (zone == "est")
						{
							outDT = outDT.AddHours(5);
						}
						else if (zone == "edt")
						{
							outDT = outDT.AddHours(4);
						}
						else if (zone == "cst")
						{
							outDT = outDT.AddHours(6);
						}
						else if (zone == "cdt")
						{
							outDT = outDT.AddHours(5);
						}
						else if (zone == "mst")
						{
							outDT = outDT.AddHours(7);
						}
						else if (zone == "pst")
						{
							outDT = outDT.AddHours(8);
						}
						else if (zone == "pdt")
						{
							outDT = outDT.AddHours(7);
						}
						else if (zone == "mdt")
						{
							outDT = outDT.AddHours(6);
						}
						else
						{
							// A numeric offset must be exactly a sign plus four digits. The offset
							// in minutes is subtracted for '+' and added for '-': '+0130' gives
							// 60*1+30 = 90, so 12:00 becomes 10:30. Digits that fail to parse
							// count as zero, and this branch returns at once.
							if (zone.Length == 5)
							{
								if (zone.StartsWith("+") || zone.StartsWith("-"))
								{
									int sign = 1;
									if (zone.StartsWith("+"))
									{
										sign = 1;
									}
									else
									{
										sign = -1;
									}
									string hoursText = zone.Substring(1, 2);
									string minutesText = zone.Substring(3, 2);
									int offsetHours = 0;
									int offsetMinutes = 0;
									if (!int.TryParse(hoursText, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offsetHours))
									{
										offsetHours = 0;
									}
									if (!int.TryParse(minutesText, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offsetMinutes))
									{
										offsetMinutes = 0;
									}
									outDT = outDT.AddMinutes((double)(-sign * (60 * offsetHours + offsetMinutes)));
									flag = true;
									return flag;
								}
							}
							if (zone.Length == 2 && zone.StartsWith("z"))
							{
								char letter = zone[2];
								zoneLetters = new List<char>();
								zoneLetters.AddRange(new char[] { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'k', 'l', 'm' });
								zoneLetters.AddRange(new char[] { 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y' });
								zoneHours = zoneLetters.IndexOf(letter);
								if (zoneHours >= 0)
								{
									if (zoneHours < 12)
									{
										zoneHours = -1 - zoneHours;
									}
									else
									{
										zoneHours = 1 + zoneHours - 12;
									}
									outDT = outDT.AddHours((double)zoneHours);
								}
							}
						}
					}
					flag = true;
				}
			}
		}
		catch
		{
			return false;
		}
		return flag;
	}

	/// <summary>
	/// Reads 'yyyy-MM-ddThh:mm:ss' with an optional trailing '+hh:mm' or '-hh:mm'. The input is
	/// lowercased, so 'T' and a trailing 'Z' are accepted, and the first 't' anywhere splits date
	/// from time. Missing or unparseable fields fall back to the current local date, hour and
	/// minute, with seconds set to zero. All fields are then clamped, and the result is marked Utc
	/// after the offset is removed. False comes only from a missing 't' or an exception.
	/// </summary>
	private static bool TryParseIsoDate(string strDateTime, out DateTime outDT)
	{
		string datePart;
		string timePart;
		string zonePart;
		int separatorIndex;
		int plusIndex;
		int minusIndex;
		int offsetHours;
		int offsetMinutes;
		outDT = DateTime.Now;
		try
		{
			strDateTime = strDateTime.ToLower();
			int year = DateTime.Now.Year;
			int month = DateTime.Now.Month;
			int day = DateTime.Now.Day;
			int hour = DateTime.Now.Hour;
			int minute = DateTime.Now.Minute;
			int second = 0;
			int offset = 0;
			datePart = string.Empty;
			timePart = string.Empty;
			zonePart = string.Empty;
			separatorIndex = strDateTime.IndexOf('t');
			if (separatorIndex < 0)
			{
				return false;
			}
			// The date part must split into exactly three pieces on '-'; otherwise all three date
			// fields keep today's values.
			datePart = strDateTime.Substring(0, separatorIndex);
			string[] dateParts = datePart.Split(new char[] { '-' });
			if (dateParts != null && dateParts.Length == 3)
			{
				if (!int.TryParse(dateParts[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out year))
				{
					year = DateTime.Now.Year;
				}
				if (!int.TryParse(dateParts[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out month))
				{
					month = DateTime.Now.Month;
				}
				if (!int.TryParse(dateParts[2], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out day))
				{
					day = DateTime.Now.Day;
				}
			}
			timePart = strDateTime.Substring(separatorIndex + 1, strDateTime.Length - separatorIndex - 1);
			// Only the first eight characters are read as hh:mm:ss, and anything after them, such
			// as fractional seconds or a zone, goes to zonePart. A shorter time part keeps the
			// current hour and minute and applies no offset.
			if (timePart.Length >= 8)
			{
				if (timePart.Length > 8)
				{
					zonePart = timePart.Substring(8, timePart.Length - 8);
				}
				timePart = timePart.Substring(0, 8);
				string[] timeParts = timePart.Split(new char[] { ':' });
				if (timeParts != null && timeParts.Length == 3)
				{
					if (!int.TryParse(timeParts[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out hour))
					{
						hour = DateTime.Now.Hour;
					}
					if (!int.TryParse(timeParts[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out minute))
					{
						minute = DateTime.Now.Minute;
					}
					if (!int.TryParse(timeParts[2], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out second))
					{
						second = 0;
					}
				}
				if (zonePart.Length > 0)
				{
					// When both signs appear, the '-' branch runs last and wins. The offset text
					// must split on ':' into exactly two pieces, so '+0200' or a bare 'z' gives
					// offset 0.
					plusIndex = zonePart.IndexOf('+');
					minusIndex = zonePart.IndexOf('-');
					string offsetText = string.Empty;
					if (plusIndex >= 0)
					{
						offset = 1;
						offsetText = zonePart.Substring(plusIndex + 1, zonePart.Length - plusIndex - 1);
					}
					if (minusIndex >= 0)
					{
						offset = -1;
						offsetText = zonePart.Substring(minusIndex + 1, zonePart.Length - minusIndex - 1);
					}
					if (offsetText.Length > 0)
					{
						string[] offsetParts = offsetText.Split(new char[] { ':' });
						if (offsetParts == null || offsetParts.Length != 2)
						{
							offset = 0;
						}
						else
						{
							offsetHours = 0;
							if (!int.TryParse(offsetParts[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offsetHours))
							{
								offsetHours = 0;
							}
							offsetMinutes = 0;
							if (!int.TryParse(offsetParts[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offsetMinutes))
							{
								offsetMinutes = 0;
							}
							// Example: '-05:30' gives -1 * (300 + 30) = -330 minutes, and
							// subtracting -330 moves 10:00 to 15:30 UTC.
							offset = offset * (60 * offsetHours + offsetMinutes);
						}
					}
					else
					{
						offset = 0;
					}
				}
			}
			// Clamping keeps each field in range, but day has no upper bound. A day past the end
			// of its month therefore reaches the constructor, which throws, and the catch returns
			// false.
			year = Math.Min(Math.Max(year, 1), 9999);
			month = Math.Min(Math.Max(month, 1), 12);
			day = Math.Max(day, 1);
			hour = Math.Min(Math.Max(hour, 0), 23);
			minute = Math.Min(Math.Max(minute, 0), 59);
			second = Math.Min(Math.Max(second, 0), 59);
			outDT = new DateTime(year, month, day, hour, minute, second, 0, DateTimeKind.Utc);
			if (offset != 0)
			{
				outDT = outDT.AddMinutes((double)-offset);
			}
		}
		catch
		{
			return false;
		}
		return true;
	}

	public static string GetStartupPath()
	{
		return AppUtils.startupPath;
	}

	/// <summary>
	/// Stores the path as given, without checks; every later GetStartupPath call returns it.
	/// </summary>
	public static void SetStartupPath(string strPath)
	{
		AppUtils.startupPath = strPath;
	}

	public static string GetWorkingPath()
	{
		return AppUtils.workingPath;
	}

	/// <summary>
	/// GetFilesMatching reads this at call time, so the change applies to the next search.
	/// </summary>
	public static void SetWorkingPath(string strPath)
	{
		AppUtils.workingPath = strPath;
	}

	/// <summary>
	/// Uses binary units: below 1024 it prints whole bytes, below 1048576 it divides by 1024, and
	/// otherwise it divides by 1048576, each with one decimal and invariant group separators.
	/// Example: 1536 gives '1.5 KB' and 5242880 gives '5.0 MB'. There is no larger unit, so 2 GiB
	/// prints as '2,048.0 MB'. Negative sizes fall into the bytes branch.
	/// </summary>
	public static string FormatFileSize(long size)
	{
		if (size < 1024L)
		{
			return string.Concat(size.ToString(NumberFormatInfo.InvariantInfo), " bytes");
		}
		if (size < 1048576L)
		{
			double kilobytes = size / 1024d;
			return string.Concat(kilobytes.ToString("#,##0.0", NumberFormatInfo.InvariantInfo), " KB");
		}
		return string.Concat((size / 1048576d).ToString("#,##0.0", NumberFormatInfo.InvariantInfo), " MB");
	}

	/// <summary>
	/// Null, empty or non-numeric text gives an empty string instead of a size. NumberStyles.Number
	/// accepts group separators, so '1,024' parses to 1024 and prints '1.0 KB'.
	/// </summary>
	public static string FormatFileSizeText(string strSize)
	{
		if (strSize == null || strSize.Length < 1)
		{
			return string.Empty;
		}
		long size = 0L;
		if (!long.TryParse(strSize, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out size))
		{
			return string.Empty;
		}
		return AppUtils.FormatFileSize(size);
	}

	/// <summary>
	/// Returns top-level matches from the working folder, then from its 'images' subfolder, in that
	/// order. Any exception is swallowed and whatever was collected so far is returned, so a
	/// missing working folder yields an empty list rather than an error.
	/// </summary>
	public static List<string> GetFilesMatching(string strFileNamePattern)
	{
		List<string> files = new List<string>();
		try
		{
			string workingPath = AppUtils.GetWorkingPath();
			files.AddRange(Directory.GetFiles(workingPath, strFileNamePattern));
			if (Directory.Exists(string.Concat(workingPath, "\\images")))
			{
				files.AddRange(Directory.GetFiles(string.Concat(workingPath, "\\images"), strFileNamePattern));
			}
		}
		catch
		{
		}
		return files;
	}

	/// <summary>
	/// Percent-escapes are decoded first, so the limit applies to the readable text. A caption is
	/// cut only when its length is at least MaxLen; it then keeps MaxLen - 3 characters plus '...',
	/// exactly MaxLen in total. Example: MaxLen 10 and a 10-character caption give its first 7
	/// characters followed by '...'.
	/// </summary>
	public static string ShortenUrl(string strCaption, int MaxLen)
	{
		strCaption = Uri.UnescapeDataString(strCaption);
		if (strCaption.Length < MaxLen)
		{
			return strCaption;
		}
		// Leading tags from this list are removed, ignoring case, before the second length check,
		// so a caption that fits once its tag is gone is returned whole.
		string[] prefixes = new string[] { "<title>", "<p>", "<br>", "<br />" };
		for (int i = 0; i < prefixes.Length; i++)
		{
			if (strCaption.IndexOf(prefixes[i], StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				strCaption = strCaption.Substring(prefixes[i].Length);
				i = 0;
			}
		}
		if (strCaption.Length < MaxLen)
		{
			return strCaption;
		}
		strCaption = strCaption.Substring(0, MaxLen - 3);
		return string.Concat(strCaption, "...");
	}
}
