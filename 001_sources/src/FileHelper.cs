/*
 * Static helpers used across the reader: a long date text built from decoded day and month names,
 * a date parser for feed timestamps, two settable folder paths, byte-size formatting, a file
 * search in the work folder and title shortening. TryParseDate tries the RFC 822 form first and
 * the RFC 3339 form second, and each parser catches its own exceptions and returns false instead
 * of throwing. Both folder paths start as the application's startup folder, and FindFiles searches
 * whatever GetWorkPath returns at call time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public sealed class FileHelper
{
    /// <summary>
    /// Set once when the type is first used; the setters below replace these values without any
    /// check.
    /// </summary>
    private static string _appFolder = System.Windows.Forms.Application.StartupPath;
    private static string _readerfolder = System.Windows.Forms.Application.StartupPath;

    public static string FormatLongDate(DateTime input)
    {
        string key = string.Empty;

        // Indexed by DayOfWeek, whose values run from 0 for Sunday to 6 for Saturday, so the seven
        // entries must stay in that order.
        string[] days = new string[] { StringDecoder.DecodeString(-1458499620),
                                       StringDecoder.DecodeString(-1458499646),
                                       StringDecoder.DecodeString(-1458499640),
                                       StringDecoder.DecodeString(-1458499586),
                                       StringDecoder.DecodeString(-1458499612),
                                       StringDecoder.DecodeString(-1458499606),
                                       StringDecoder.DecodeString(-1458499696)};

        // Indexed by Month - 1, so the twelve entries map January to index 0 through December to
        // index 11.
        string[] months = new string[] { StringDecoder.DecodeString(-1458499706),
                                         StringDecoder.DecodeString(-1458499700),
                                         StringDecoder.DecodeString(-1458499662),
                                         StringDecoder.DecodeString(-1458499656),
                                         StringDecoder.DecodeString(-1458499666),
                                         StringDecoder.DecodeString(-1458500012),
                                         StringDecoder.DecodeString(-1458500006),
                                         StringDecoder.DecodeString(-1458500032),
                                         StringDecoder.DecodeString(-1458499978),
                                         StringDecoder.DecodeString(-1458499972),
                                         StringDecoder.DecodeString(-1458499998),
                                         StringDecoder.DecodeString(-1458499992)};

        // The text is assembled in a fixed order: the day name, a separator, a formatted part, the
        // month name, a second formatted part, then a third formatted part and a closing text,
        // with the same separator between the middle pieces.
        key += days[(int)input.DayOfWeek];

        key += StringDecoder.DecodeString(-1458500066);
        key += input.ToString(StringDecoder.DecodeString(-1458500089));
        key += StringDecoder.DecodeString(-1458500348);
        key += months[input.Month - 1];
        key += StringDecoder.DecodeString(-1458500348);
        key += input.ToString(StringDecoder.DecodeString(-1458500084));
        key += StringDecoder.DecodeString(-1458500348);

        key += input.ToString(StringDecoder.DecodeString(-1458500045));
        key += StringDecoder.DecodeString(-1458500062);

        return key;
    }


    /// <summary>
    /// The RFC 822 parser gets the first try; when both fail, result holds what the second parser
    /// left, normally the current local time.
    /// </summary>
    public static bool TryParseDate(string text, out DateTime result)
    {
        if (TryParse_RFC822(text, out result))
        {
            return true;
        }

        if (TryParse_RFC3339(text, out result))
        {
            return true;
        }

        return false;
    }

    private static bool TryParse_RFC822(string text, out DateTime result)
    {
        // Callers see the current time whenever parsing fails before a result is built.
        result = DateTime.Now;

        int day, month, year, hour, minute, second;

        try
        {
            //Sun, 19 May 2002 15:21:36 GMT
            string[] sDate = text.Split(' ');
            if (null == sDate || sDate.Length < 1)
            {
                return false;
            }

            int i = 0;
            // A comma in the first token marks a leading weekday, which is skipped by starting at
            // index 1. Example: Sun, 19 May 2002 15:21:36 GMT splits into six tokens and i becomes
            // 1, so day, month and year are tokens 1, 2 and 3.
            if (sDate[0].IndexOf(',') >= 0)
            {
                i++;
            }

            // Day, month and year are required, so at least i + 3 tokens must exist; the time and
            // the zone are optional.
            if (sDate.Length < (i + 1 + 2))
            {
                return false;
            }

            day = 1;
            month = 1;
            year = 1;
            hour = 0;
            minute = 0;
            second = 0;

            //19
            day = Int32.Parse(sDate[i], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
            // Non-numeric text has already thrown and produced false; a zero or negative day falls
            // back to today's day of the month.
            if (day < 1)
            {
                day = DateTime.Now.Day;
            }

            //May
            List<string> monthsect = new List<string>();
            monthsect.AddRange(new string[] { StringDecoder.DecodeString(-1458500055),
                                          StringDecoder.DecodeString(-1458499873),
                                          StringDecoder.DecodeString(-1458499899),
                                          StringDecoder.DecodeString(-1458499893),
                                          StringDecoder.DecodeString(-1458499855),
                                          StringDecoder.DecodeString(-1458499865),
                                          StringDecoder.DecodeString(-1458499859),
                                          StringDecoder.DecodeString(-1458499949),
                                          StringDecoder.DecodeString(-1458499943),
                                          StringDecoder.DecodeString(-1458499953),
                                          StringDecoder.DecodeString(-1458499915),
                                          StringDecoder.DecodeString(-1458499909)});

            // The token is lowercased before the lookup, so only lowercase list entries can match;
            // an unknown name gives IndexOf -1, then month 0, and then the current month.
            month = 1 + monthsect.IndexOf(sDate[i + 1].ToLower());
            if (month < 1)
            {
                month = DateTime.Now.Month;
            }

            //2002
            year = Int32.Parse(sDate[i + 2], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
            // Only negative years are replaced by the current year.
            if (year < 0)
            {
                year = DateTime.Now.Year;
            }

            //15:21:36
            string[] hms = null;
            // Missing time pieces stay at zero: 15:21 yields 15:21:00, and no time token at all
            // yields midnight.
            if (i + 3 < sDate.Length)
            {
                hms = sDate[i + 3].Split(':');
            }

            if (null == hms)
            {
                hms = new string[0];
            }

            if (hms.Length > 0)
            {
                hour = Int32.Parse(hms[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
            }

            if (hms.Length > 1)
            {
                minute = Int32.Parse(hms[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
            }

            if (hms.Length > 2)
            {
                second = Int32.Parse(hms[2], NumberStyles.Number, NumberFormatInfo.InvariantInfo);
            }

            // An impossible combination, such as day 31 in a 30-day month or hour 24, makes the
            // constructor throw, and the method returns false.
            result = new DateTime(year, month, day, hour, minute, second);

            //GMT
            if (i + 4 < sDate.Length)
            {
                string timeZone = sDate[i + 4].ToLower();

                // Each recognized zone name adds a fixed number of hours, between 0 and 8, to the
                // parsed time; a name matching none of them falls through to the numeric offset
                // check below.
                if (timeZone == StringDecoder.DecodeString(-1458499935))
                {
                    result = result.AddHours(0.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501290))
                {
                    result = result.AddHours(0.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501284))
                {
                    result = result.AddHours(+5.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501310))
                {
                    result = result.AddHours(+4.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501304))
                {
                    result = result.AddHours(+6.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501250))
                {
                    result = result.AddHours(+5.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501276))
                {
                    result = result.AddHours(+7.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501270))
                {
                    result = result.AddHours(+6.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501360))
                {
                    result = result.AddHours(+8.0);
                }
                else if (timeZone == StringDecoder.DecodeString(-1458501370))
                {
                    result = result.AddHours(+7.0);
                }
                else
                {
                    // A five-character numeric offset has a one-character sign prefix, two hour
                    // digits and two minute digits. Unparsable digits count as zero, and the
                    // offset in minutes is subtracted with the chosen sign: for sign 1 and digits
                    // 0330, 210 minutes are subtracted. This branch returns at once.
                    if (timeZone.Length == 5)
                    {
                        if (timeZone.StartsWith(StringDecoder.DecodeString(-1458501364)) || timeZone.StartsWith(StringDecoder.DecodeString(-1458500538)))
                        {
                            int sign = 1;
                            if (timeZone.StartsWith(StringDecoder.DecodeString(-1458501364)))
                            {
                                sign = 1;
                            }
                            else
                            {
                                sign = -1;
                            }

                            string sHH = timeZone.Substring(1, 2);
                            string sMM = timeZone.Substring(3, 2);

                            int offHH = 0;
                            int offMM = 0;

                            if (!Int32.TryParse(sHH, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offHH))
                            {
                                offHH = 0;
                            }
                            if (!Int32.TryParse(sMM, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offMM))
                            {
                                offMM = 0;
                            }

                            result = result.AddMinutes(-sign * ((60 * offHH) + offMM));
                            return true;
                        }
                    }

                    if (timeZone.Length == 2 && timeZone.StartsWith(StringDecoder.DecodeString(-1458501324)))
                    {
                        char tChar = timeZone[2];
                        List<char> tList = new List<char>();
                        tList.AddRange(new char[] { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'k', 'l', 'm' });
                        tList.AddRange(new char[] { 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y' });
                        int idx = tList.IndexOf(tChar);
                        if (idx >= 0)
                        {
                            if (idx < 12)
                            {
                                idx = -1 - idx;
                            }
                            else
                            {
                                idx = 1 + idx - 12;
                            }

                            result = result.AddHours(idx);
                        }
                    }
                }
            }

            // A missing zone token leaves the parsed time unshifted and still returns true.
            return true;
        }
        catch
        {
        }

        return false;
    }

    private static bool TryParse_RFC3339(string text, out DateTime result)
    {
        result = DateTime.Now;

        int year, month, day, hour, minute, second, offsetMinutes;

        try
        {
            //2005-04-03T02:25:00-07:00
            //2009-12-09T18:00:00+03:00
            text = text.ToLower();

            // Every field starts from the current local time except second and offset, so any part
            // that is missing or unreadable keeps that default. The input was lowercased first, so
            // the T separator is found as t.
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            day = DateTime.Now.Day;
            hour = DateTime.Now.Hour;
            minute = DateTime.Now.Minute;
            second = 0;
            offsetMinutes = 0;

            string sData = string.Empty;
            string sTime = string.Empty;
            string sOff = string.Empty;

            // Without a t the text is not in this form, and false is returned.
            int pos = text.IndexOf('t');
            if (pos < 0)
            {
                return false;
            }

            sData = text.Substring(0, pos);

            //2005-04-03
            string[] seps = sData.Split('-');
            // The date part must split into exactly three pieces, or all three date fields keep
            // today's values; each piece that fails to parse falls back on its own.
            if (null != seps && seps.Length == 3)
            {
                if (!Int32.TryParse(seps[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out year))
                {
                    year = DateTime.Now.Year;
                }

                if (!Int32.TryParse(seps[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out month))
                {
                    month = DateTime.Now.Month;
                }

                if (!Int32.TryParse(seps[2], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out day))
                {
                    day = DateTime.Now.Day;
                }
            }

            //02:25:00-07:00
            sTime = text.Substring(pos + 1, text.Length - pos - 1);
            // A time part shorter than eight characters keeps the current hour and minute, second
            // 0 and no offset. Anything after the first eight characters, including fractional
            // seconds, goes to sOff, where only the sign and what follows it are used.
            if (sTime.Length >= 8)
            {
                if (sTime.Length > 8)
                {
                    sOff = sTime.Substring(8, sTime.Length - 8);
                }

                sTime = sTime.Substring(0, 8);
                seps = sTime.Split(':');

                if (null != seps && seps.Length == 3)
                {
                    if (!Int32.TryParse(seps[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out hour))
                    {
                        hour = DateTime.Now.Hour;
                    }

                    if (!Int32.TryParse(seps[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out minute))
                    {
                        minute = DateTime.Now.Minute;
                    }

                    if (!Int32.TryParse(seps[2], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out second))
                    {
                        second = 0;
                    }
                }

                if (sOff.Length > 0)
                {
                    int ix1 = sOff.IndexOf('+');
                    int ix2 = sOff.IndexOf('-');

                    string sOff2 = string.Empty;
                    // offsetMinutes first holds the sign as +1 or -1 and is later multiplied by
                    // the total minutes. A trailing z has neither sign, so sOff2 stays empty and
                    // the offset is 0, which means UTC.
                    if (ix1 >= 0)
                    {
                        offsetMinutes = +1;
                        sOff2 = sOff.Substring(ix1 + 1, sOff.Length - ix1 - 1);
                    }

                    if (ix2 >= 0)
                    {
                        offsetMinutes = -1;
                        sOff2 = sOff.Substring(ix2 + 1, sOff.Length - ix2 - 1);
                    }

                    if (sOff2.Length > 0)
                    {
                        string[] seps2 = sOff2.Split(':');
                        if (null != seps2 && seps2.Length == 2)
                        {
                            int offHH = 0;
                            if (!Int32.TryParse(seps2[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offHH))
                            {
                                offHH = 0;
                            }

                            int offMM = 0;
                            if (!Int32.TryParse(seps2[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out offMM))
                            {
                                offMM = 0;
                            }
                            // Example: 2005-04-03T02:25:00-07:00 gives sign -1, 7 hours and 0
                            // minutes, so offsetMinutes is -420.
                            offsetMinutes *= (60 * offHH) + offMM;
                        }
                        else
                        {
                            offsetMinutes = 0;
                        }
                    }

                    else
                    {
                        offsetMinutes = 0;
                    }
                }
            }

            // Out-of-range fields are clamped, but day only has a lower bound, so day 31 in April
            // still throws and returns false.
            year = Math.Min(Math.Max(year, 1), 9999);
            month = Math.Min(Math.Max(month, 1), 12);
            day = Math.Max(day, 1);
            hour = Math.Min(Math.Max(hour, 0), 23);
            minute = Math.Min(Math.Max(minute, 0), 59);
            second = Math.Min(Math.Max(second, 0), 59);

            // The fields are taken as UTC and the offset is removed from them: 02:25 with
            // offsetMinutes -420 becomes 09:25 UTC.
            result = new DateTime(year, month, day, hour, minute, second, 0, DateTimeKind.Utc);
            if (offsetMinutes != 0)
            {
                result = result.AddMinutes(-offsetMinutes);
            }

            return true;
        }
        catch
        {
        }

        return false;
    }

    public static string GetBasePath()
    {
        return _appFolder;
    }

    public static void SetBasePath(string value)
    {
        _appFolder = value;
    }

    public static string GetWorkPath()
    {
        return _readerfolder;
    }

    public static void SetWorkPath(string value)
    {
        _readerfolder = value;
    }

    /// <summary>
    /// Picks a unit by two thresholds: below 1024 the bare integer, below 1048576 kilobytes, and
    /// megabytes above that, each with decoded unit text. Example: 1536 falls in the middle branch
    /// as 1.5 before formatting, and 3145728 gives 3 in the last branch. Negative sizes take the
    /// first branch.
    /// </summary>
    public static string FormatFileSize(long fileSize)
    {
        if (fileSize < 1024)
        {
            return fileSize.ToString(NumberFormatInfo.InvariantInfo) + StringDecoder.DecodeString(-1458501316);
        }

        if (fileSize < 1024 * 1024)
        {
            double dKB = (double)fileSize / 1024;
            return dKB.ToString(StringDecoder.DecodeString(-1458501343), NumberFormatInfo.InvariantInfo) + StringDecoder.DecodeString(-1458501164);
        }

        double dMB = (double)fileSize / (1024 * 1024);
        return dMB.ToString(StringDecoder.DecodeString(-1458501343), NumberFormatInfo.InvariantInfo) + StringDecoder.DecodeString(-1458501158);
    }

    /// <summary>
    /// Null, empty or unparsable text gives an empty string instead of a size.
    /// </summary>
    public static string FormatFileSizeText(string sizeText)
    {
        if (null == sizeText || sizeText.Length < 1)
        {
            return string.Empty;
        }

        long fileSize = 0;
        if (!Int64.TryParse(sizeText, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out fileSize))
        {
            return string.Empty;
        }

        return FormatFileSize(fileSize);
    }

    public static List<string> FindFiles(string fileMask)
    {
        List<string> rslt = new List<string>();

        try
        {
            string folderPath = GetWorkPath();

            // Only the top level of the work folder is searched. A subfolder, whose decoded name
            // is appended directly to that path, is searched too when it exists. If anything
            // throws, the files collected so far are still returned.
            rslt.AddRange(System.IO.Directory.GetFiles(folderPath, fileMask));

            if (System.IO.Directory.Exists(folderPath + StringDecoder.DecodeString(-1458501184)))
            {
                rslt.AddRange(System.IO.Directory.GetFiles(folderPath + StringDecoder.DecodeString(-1458501184), fileMask));
            }
        }
        catch
        {
        }
        return rslt;
    }

    public static string TruncateTitle(string input, int restrictLength)
    {
        // Percent-escapes are decoded before any length check, so the limit applies to the decoded
        // text.
        input = Uri.UnescapeDataString(input);

        // An input shorter than the limit is returned unchanged; a text exactly as long as the
        // limit goes on to the trimming steps.
        if (input.Length < restrictLength)
        {
            return input;
        }

        string[] xx = new string[] { StringDecoder.DecodeString(-1458501133), StringDecoder.DecodeString(-1458501147), StringDecoder.DecodeString(-1458501228), StringDecoder.DecodeString(-1458501223) };

        // Prefixes from the decoded list are removed from the front, ignoring case; the index is
        // reset after each removal so that more than one prefix can come off.
        for (int i = 0; i < xx.Length; i++)
        {
            int ik = input.IndexOf(xx[i], StringComparison.InvariantCultureIgnoreCase);
            if (ik == 0)
            {
                input = input.Substring(xx[i].Length);
                i = 0;
            }
        }

        if (input.Length < restrictLength)
        {
            return input;
        }

        // Text that is still too long is cut to restrictLength - 3 characters and given a decoded
        // suffix, so a limit of 10 keeps the first 7 characters.
        input = input.Substring(0, restrictLength - 3);
        return input + StringDecoder.DecodeString(-1458501236);
    }
}
