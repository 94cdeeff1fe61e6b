/*
 * Parses server date and time text using invariant culture and exact formats. When the text is
 * null or not recognized, it returns a fallback value instead of throwing. It also supplies a
 * case-insensitive comparer for field names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 服务器数据的格式转换
    /// </summary>
    public static class FormatHelper
    {
        /// <summary>
        /// The trimmed text must match one of these formats exactly. Eight digits match only
        /// "yyyyMMdd" and give midnight of that day, while a dash-separated date with no time
        /// matches only "yyyy-MM-dd".
        /// </summary>
        private static readonly string[] dateTimeFormats = new string[] { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };

        /// <summary>
        /// 字段名比较器, 不分大小写
        /// </summary>
        public static IEqualityComparer<string> StringEqualityComparer
        {
            get { return StringComparer.OrdinalIgnoreCase; }
        }

        /// <summary>
        /// 服务器日期时间文本("yyyyMMddHHmmss", "yyyyMMdd"等)转为时间, 不能识别时为DateTime.MinValue
        /// </summary>
        public static DateTime DateTimeFromString(string text)
        {
            DateTime time;
            if (text == null || !DateTime.TryParseExact(text.Trim(), dateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return DateTime.MinValue;
            }
            return time;
        }

        /// <summary>
        /// "HHmm"时间文本加在date的日期上, 不能识别时为该日期
        /// </summary>
        public static DateTime DateTimeFromTimeString(string text, DateTime date)
        {
            DateTime time;
            if (text == null || !DateTime.TryParseExact(text.Trim(), "HHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return date.Date;
            }
            // Only the time of day is taken from the parse and added to the date's midnight. So
            // "0930" gives 09:30 on that day, whatever time the date argument held.
            return date.Date + time.TimeOfDay;
        }
    }
}
