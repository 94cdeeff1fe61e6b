/*
 * Replaces each Chinese character of a string with the uppercase initial of its pinyin. Each
 * character is encoded with code page 936, and the result is matched against the code ranges in
 * areaCodes. Any character that does not encode to two bytes, or whose code falls outside every
 * range, is copied unchanged.
 */
using System.Text;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 文字转换
    /// </summary>
    public static class ConvertHelper
    {
        // First GB2312 code of each pinyin initial, in the order of the letters below.
        private static readonly int[] areaCodes = new int[] { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private const string initials = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 汉字取拼音首字母, 例如"腾讯控股"为"TXKG". 其他字符不变.
        /// </summary>
        public static string GetPinYinFromChsWord(string word)
        {
            Encoding gb2312 = Encoding.GetEncoding(936);
            StringBuilder result = new StringBuilder();
            foreach (char c in word)
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                char letter = c;
                if (bytes.Length == 2)
                {
                    // The two bytes form one big-endian number. For example, bytes 0xB0 and 0xA1
                    // give 176*256+161 = 45217, which lies in [45217, 45253) and so maps to 'A'.
                    int code = bytes[0] * 256 + bytes[1];
                    // initials holds 23 letters and areaCodes holds 24 entries, so areaCodes[i +
                    // 1] stays in range and the last entry serves only as an upper bound.
                    for (int i = 0; i < initials.Length; i++)
                    {
                        if (code >= areaCodes[i] && code < areaCodes[i + 1])
                        {
                            letter = initials[i];
                            break;
                        }
                    }
                }
                result.Append(letter);
            }
            return result.ToString();
        }
    }
}
