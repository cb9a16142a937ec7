using System;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace IkGlobal
{
    public static class IkText
    {
        private static long _lastNameMs;
        private static readonly object _nameLock = new object();

        public static string GetString(byte[] data)
        {
            return Encoding.UTF8.GetString(data);
        }

        public static byte[] GetBytes(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// A new item name from the current time, such as "20240131235959123". Names are storage
        /// keys, so a call within the millisecond of the last one takes the next millisecond.
        /// </summary>
        public static string BuildNameByDate()
        {
            lock (_nameLock)
            {
                long ms = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                _lastNameMs = Math.Max(ms, _lastNameMs + 1);
                return new DateTime(_lastNameMs * TimeSpan.TicksPerMillisecond).ToString("yyyyMMddHHmmssfff");
            }
        }

        /// <summary>
        /// Escapes the characters XML gives a meaning to, so the value can stand in an attribute.
        /// </summary>
        public static string FormatValueByXMLKeyWord(string value)
        {
            return SecurityElement.Escape(value);
        }

        /// <summary>
        /// None is a caseless substring match; the whole-word types want the keyword bounded by
        /// non-word characters, as the editor's whole-word search does.
        /// </summary>
        public static bool CompareKeyword(string text, string keyword, FindCompareType type)
        {
            string pattern = Regex.Escape(keyword);
            if (type == FindCompareType.WholeWord || type == FindCompareType.CaseSensitiveWholeWord)
                pattern = @"(?<!\w)" + pattern + @"(?!\w)";

            bool caseSensitive = type == FindCompareType.CaseSensitive || type == FindCompareType.CaseSensitiveWholeWord;
            return Regex.IsMatch(text, pattern, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        }
    }
}
