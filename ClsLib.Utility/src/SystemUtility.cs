/*
 * Static helpers for the library. Lenient converters turn strings and objects into numbers and
 * dates and fall back to a caller's default instead of throwing, and the Obj* versions call
 * ToString and hand off to the matching Str* version. Split* and Combine* are inverse pairs around
 * one separator. Width-aware cutters count chars above 255 as two, alongside HTML tag stripping,
 * file-header checks, file and directory helpers and SMTP mail. Failures in SafeDeleteFile and
 * SendSMTPEMail go to ExceptionUtility.LogError, which writes only after a logger has been created
 * there.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;
using System.IO;

namespace ClsLib.Utility
{
    public class SystemUtility
    {
        /// <summary>
        /// 全局Random对象，解决*快速高并发短时间内产生的Random对象对应的随机数相同问题
        /// </summary>
        public static Random globalRandom = new Random();
        /// <summary>
        /// 系统内外的DateTime
        /// </summary>
        public static DateTime dtDefault = new DateTime(1800, 1, 1);
        public static DateTime dtInfinite = new DateTime(2800, 12, 31);
        /// <summary>  
        /// 判断是否整数  
        /// </summary>  
        /// <param name="s"></param>  
        /// <returns></returns>  
        public static bool isInt(string s)
        {
            // Null and empty return false before parsing. The rest follows int.TryParse under the
            // current culture, so " 12 " passes, but "1.5" and values beyond the Int32 range do
            // not.
            if (string.IsNullOrEmpty(s)) return false;
            int n;
            return int.TryParse(s, out n);
        }

        public static bool isDouble(string s)
        {
            // Same rule as isInt with double.TryParse, which also accepts exponent and
            // thousands-separator forms such as "1e3".
            if (string.IsNullOrEmpty(s)) return false;

            double n;
            return double.TryParse(s, out n);
        }

        public static bool isDateTime(string s)
        {
            // Parses with the current culture and applies no year range, unlike StrToDateTime, so
            // "1700-01-01" counts as a date here.
            if (string.IsNullOrEmpty(s)) return false;
            DateTime dt;
            return DateTime.TryParse(s, out dt);
        }

        /// <summary>  
        /// 仿ASP的DateDiff函数，返回两个日期间隔  
        /// </summary>  
        /// <param name="sDiff">差距，如year, month, week, day, hour, minute, second</param>  
        /// <param name="dtStart">起始时间</param>  
        /// <param name="dtEnd">结束时间</param>  
        /// <returns>间隔数</returns>  
        public static int DateDiff(string sDiff, DateTime dtStart, DateTime dtEnd)
        {
            // The span is end minus start, so an end before the start gives a negative count.
            // Every unit is cast toward zero, so 23.9 hours is 0 days.
            TimeSpan ts = new TimeSpan(dtEnd.Ticks - dtStart.Ticks);
            switch (sDiff.ToLower())
            {
                case "second":
                    return (int)ts.TotalSeconds;
                case "minute":
                    return (int)ts.TotalMinutes;
                case "hour":
                    return (int)ts.TotalHours;
                case "day":
                    return (int)ts.TotalDays;
                case "week":
                    return (int)(ts.TotalDays / 7);
                // Week, month and year divide whole days by 7, 30 and 365 rather than following
                // the calendar, so 45 days gives 1 month and 364 days gives 0 years.
                case "month":
                    return (int)(ts.TotalDays / 30);
                case "year":
                    return (int)(ts.TotalDays / 365);
                default:
                    // An unrecognised unit returns 0 without throwing, and that result looks the
                    // same as a real zero gap.
                    return 0;
            }
        }
        public static string DateFormat(DateTime dt, int style)
        {
            // Styles 1 to 10 choose fixed patterns. Any other number, including 0, falls back to
            // the full "yyyy-MM-dd HH:mm:ss" timestamp.
            switch (style)
            {
                case 1:
                    return dt.ToString("yyyy年MM月dd日");
                case 2:
                    return dt.ToString("yyyy-MM-dd");
                case 3:
                    return dt.ToString("yy年MM月dd日");
                case 4:
                    return dt.ToString("yy-MM-dd");
                case 5:
                    return dt.ToString("MM月dd日");
                case 6:
                    return dt.ToString("MM-dd");
                case 7:
                    return dt.ToString("yyyy年MM月");
                case 8:
                    return dt.ToString("yyyy-MM");
                case 9:
                    return dt.ToString("yy年MM月");
                case 10:
                    return dt.ToString("yy-MM");
                default:
                    return dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public static string DateFormat(DateTime dt, string style)
        {
            // The pattern goes straight to DateTime.ToString, so a malformed custom pattern throws
            // FormatException here.
            return dt.ToString(style);
        }
        // string, default
        public static string ObjToStr(object v)
        {
            return ObjToStr(v, string.Empty);
        }
        public static string ObjToStr(object v, string def)
        {
            // Null becomes the default. Any other value goes through its own ToString, so
            // DBNull.Value yields an empty string rather than the default.
            if (v == null) return def;
            return v.ToString();
        }
        // datetime, default datetime 
        public static DateTime StrToDateTime(string s)
        {
            // Empty or unparsable input falls back to dtDefault (1 Jan 1800), so callers can test
            // for that value.
            return StrToDateTime(s, dtDefault);
        }
        public static DateTime StrToDateTime(string s, DateTime v)
        {
            if (string.IsNullOrEmpty(s)) return v;

            DateTime dt;
            if (DateTime.TryParse(s, out dt))
            {
                // A parsed date is kept only from year 1753 on. "1700-01-01" parses but returns
                // the fallback v.
                if (dt.Year >= 1753 && dt.Year <= 9999) return dt;
            }

            return v;
        }
        public static DateTime ObjToDateTime(object s)
        {
            // Unlike StrToDateTime(string), the fallback here is the current time, so null or bad
            // input yields DateTime.Now rather than dtDefault.
            return ObjToDateTime(s, DateTime.Now);
        }
        public static DateTime ObjToDateTime(object s, DateTime v)
        {
            if (s == null) return v;
            // A non-null object is turned into text first, so a DateTime value goes through its
            // culture's text form and is parsed back under the same culture.
            return StrToDateTime(s.ToString(), v);
        }
        // int, default 0
        public static int StrToInt(string s)
        {
            return StrToInt(s, 0);
        }
        public static int StrToInt(string s, int v)
        {
            if (string.IsNullOrEmpty(s)) return v;

            int n;
            // Empty input and anything int.TryParse rejects, such as "12a" or "3000000000", give
            // the default v.
            if (int.TryParse(s, out n)) return n;

            return v;
        }
        public static int ObjToInt(object s)
        {
            return ObjToInt(s, 0);
        }
        public static int ObjToInt(object s, int v)
        {
            if (s == null) return v;
            // The object is turned into text first, so a boxed double 2.5 becomes "2.5", fails
            // integer parsing and returns v rather than being rounded.
            return StrToInt(s.ToString(), v);
        }
        // hex, default 0
        public static int HexToInt(string s)
        {
            return HexToInt(s, 0);
        }
        public static int HexToInt(string s, int v)
        {
            if (string.IsNullOrEmpty(s)) return v;

            try
            {
                // Base-16 parsing reads the text as a 32-bit two's-complement pattern and accepts
                // an optional 0x prefix: "ff" gives 255 and "FFFFFFFF" gives -1. Any format or
                // overflow exception returns v.
                return Convert.ToInt32(s, 16);

            }
            catch
            {
                return v;
            }
        }
        // long, default 0
        public static long StrToLong(string s)
        {
            return StrToLong(s, 0);
        }
        public static long StrToLong(string s, long v)
        {
            // Same rule as StrToInt, with the Int64 range, so "3000000000" parses here.
            if (string.IsNullOrEmpty(s)) return v;

            long n;
            if (long.TryParse(s, out n)) return n;

            return v;
        }
        public static long ObjToLong(object s)
        {
            return ObjToLong(s, 0);
        }
        public static long ObjToLong(object s, long v)
        {
            if (s == null) return v;
            // A non-null object is turned into text and parsed, so a boxed double 2.5 gives the
            // default rather than 2.
            return StrToLong(s.ToString(), v);
        }
        // double, default 0.0
        public static double StrToDouble(string s)
        {
            return StrToDouble(s, 0.0);
        }
        public static double StrToDouble(string s, double v)
        {
            if (string.IsNullOrEmpty(s)) return v;

            double n;
            // Empty input and anything double.TryParse rejects give the default v.
            if (double.TryParse(s, out n)) return n;

            return v;
        }
        public static double ObjToDouble(object s)
        {
            return ObjToDouble(s, 0);
        }
        public static double ObjToDouble(object s, double v)
        {
            if (s == null) return v;
            return StrToDouble(s.ToString(), v);
        }
        /// <summary>  
        /// bytes[]转Hex字符串  
        /// </summary>  
        /// <param name="v"></param>  
        /// <returns></returns>  
        public static string BytesToString(byte[] v)
        {
            return BytesToString(v, false);
        }
        public static string BytesToString(byte[] v, bool upperCase)
        {
            // Null gives an empty string. Each byte becomes exactly two hex digits, so {0x0A,
            // 0xFF} gives "0aff" ("0AFF" with upperCase) and the result is twice the array length.
            if (v == null) return string.Empty;
            string sAdd = upperCase ? "X2" : "x2";
            string s = string.Empty;
            for (int i = 0; i < v.Length; i++)
            {
                s += v[i].ToString(sAdd);
            }
            return s;
        }
        /// <summary>
        /// 字符串分隔。
        /// </summary>
        /// <param name="sSrc"></param>
        /// <param name="sSpliter"></param>
        /// <returns></returns>
        public static string[] SplitString(string sSrc, string sSpliter)
        {
            return SplitString(sSrc, sSpliter, false);
        }
        public static string[] SplitString(string sSrc, string sSpliter, bool removeEmpty)
        {
            // An empty separator returns null, while an empty source returns an empty array.
            // SplitInt, SplitInt2 and SplitHex pass that null on to their callers.
            if (string.IsNullOrEmpty(sSpliter)) return null;
            if (string.IsNullOrEmpty(sSrc)) return new string[0];

            // Without removeEmpty, adjacent separators keep their empty entries, so "1,,3" gives
            // three parts with an empty middle one.
            if (removeEmpty)
                return sSrc.Split(new string[] { sSpliter }, StringSplitOptions.RemoveEmptyEntries);
            else
                return sSrc.Split(new string[] { sSpliter }, StringSplitOptions.None);
        }
        public static int[] SplitInt(string sSrc, string sSpliter)
        {
            string[] strs = SplitString(sSrc, sSpliter);
            if (strs == null) return null;

            int[] ints = new int[strs.Length];
            // Each part goes through StrToInt with default 0, so "1,,x,3" gives {1, 0, 0, 3},
            // always the same length as the split.
            for (int i = 0; i < strs.Length; i++) ints[i] = StrToInt(strs[i]);

            return ints;
        }
        public static List<int> SplitInt2(string sSrc, string sSpliter)
        {
            string[] strs = SplitString(sSrc, sSpliter);
            if (strs == null) return null;

            List<int> ints = new List<int>();
            // Same mapping as SplitInt but into a List, so "1,,x,3" gives [1, 0, 0, 3].
            for (int i = 0; i < strs.Length; i++) ints.Add(StrToInt(strs[i]));

            return ints;
        }
        public static int[] SplitHex(string sSrc, string sSpliter)
        {
            string[] strs = SplitString(sSrc, sSpliter);
            if (strs == null) return null;

            int[] ints = new int[strs.Length];
            // Parts are parsed as hex through HexToInt, so "ff,10" gives {255, 16}, and unparsable
            // parts become 0.
            for (int i = 0; i < strs.Length; i++) ints[i] = HexToInt(strs[i]);

            return ints;
        }
        public static string CombineStrings(string[] sSrc, string sSpliter)
        {
            // Null or empty input gives an empty string. The separator goes only between items, so
            // {"a","b"} with "," gives "a,b", and a single item comes back without a separator.
            if (sSrc == null || sSrc.Length == 0) return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(sSrc[0]);
            for (int i = 1; i < sSrc.Length; i++)
            {
                sb.Append(sSpliter);
                sb.Append(sSrc[i]);
            }

            return sb.ToString();
        }
        public static string CombineStrings(List<string> sSrc, string sSpliter)
        {
            if (sSrc == null || sSrc.Count == 0) return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(sSrc[0]);
            for (int i = 1; i < sSrc.Count; i++)
            {
                sb.Append(sSpliter);
                sb.Append(sSrc[i]);
            }

            return sb.ToString();
        }
        public static string CombineInts(int[] sSrc, string sSpliter)
        {
            if (sSrc == null || sSrc.Length == 0) return string.Empty;

            StringBuilder sb = new StringBuilder();
            // Ints are written with default ToString, so {1, -2} with "," gives "1,-2", which
            // SplitInt reads back unchanged.
            sb.Append(sSrc[0].ToString());
            for (int i = 1; i < sSrc.Length; i++)
            {
                sb.Append(sSpliter);
                sb.Append(sSrc[i].ToString());
            }

            return sb.ToString();
        }
        public static string CombineInts(List<int> sSrc, string sSpliter)
        {
            if (sSrc == null || sSrc.Count == 0) return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(sSrc[0].ToString());
            for (int i = 1; i < sSrc.Count; i++)
            {
                sb.Append(sSpliter);
                sb.Append(sSrc[i].ToString());
            }

            return sb.ToString();
        }
        public static string CombineHexes(int[] sSrc, string sSpliter)
        {
            if (sSrc == null || sSrc.Length == 0) return string.Empty;

            StringBuilder sb = new StringBuilder();
            // Uppercase hex without padding or prefix, so {255, 10} gives "FF,A", which SplitHex
            // reads back to the same values.
            sb.Append(sSrc[0].ToString("X"));
            for (int i = 1; i < sSrc.Length; i++)
            {
                sb.Append(sSpliter);
                sb.Append(sSrc[i].ToString("X"));
            }

            return sb.ToString();
        }

        /// <summary>  
        /// 获得字符长度，汉字长度2  
        /// </summary>  
        /// <param name="v"></param>  
        /// <returns></returns>  
        public static int strLength(string v)
        {
            int strLen = 0;
            // Chars above 255 count as 2 and the rest as 1, so "ab中" measures 4. The input must
            // not be null.
            for (int i = 0; i < v.Length; i++)
            {
                if (v[i] > 255) strLen += 2;
                else strLen++;
            }
            return strLen;
        }
        /// <summary>  
        /// 截字符串，从开头起，截取的长度  
        /// </summary>  
        /// <param name="str"></param>  
        /// <param name="iLen"></param>  
        /// <returns></returns>  
        public static string cutString(string str, int iLen, bool dotted)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            // An iLen of 0 means no limit and returns the input unchanged.
            if (iLen == 0) return str;
            int iRealLen = 0;
            string result = string.Empty;
            int i = 0;
            for (i = 0; i < str.Length; i++)
            {
                if (str[i] > 255) iRealLen += 2;
                else iRealLen++;
                result += str[i];
                // Chars are added until the width reaches iLen, and a wide char that crosses the
                // limit is kept whole. With "中文ab" and iLen 3, the loop stops after 文 at width 4
                // with i at 1, which gives "中文…".
                if (iRealLen >= iLen) break;
            }

            // The ellipsis is added only when chars were left out. A break on the last char
            // leaves i at Length - 1, and a loop that ran out leaves it at Length.
            if (dotted && i < str.Length - 1) result += "…";
            return result;
        }
        public static string cutString(string str, int iLen)
        {
            return cutString(str, iLen, true);
        }
        /// <summary>  
        /// 截字符串，从开头起，截取的长度，抛掉html标记  
        /// </summary>  
        /// <param name="str"></param>  
        /// <param name="iLen"></param>  
        /// <returns></returns>  
        public static string cutHTMLString(string str, int iLen, bool dotted)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            StringBuilder sbResult = new StringBuilder();
            string sRegex = "<([^>].*?)>";
            // Each match runs from '<' to the nearest '>' with a lazy match, and Singleline lets
            // one tag span line breaks.
            MatchCollection mc = Regex.Matches(str, sRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            int iPrev = 0;
            string temp = string.Empty;
            // Text between tags is cut against the remaining width budget iLen, but every tag is
            // copied whole. So "<b>abcdef</b>" with iLen 3 gives "<b>abc</b>".
            for (int i = 0; i < mc.Count; i++)
            {
                temp = str.Substring(iPrev, mc[i].Index - iPrev);
                if (iLen > 0)
                {
                    temp = cutString(temp, iLen, false);
                    // The budget shrinks by the measured width of the kept text. Once it is 0 or
                    // below, later text is skipped while tags still append.
                    iLen -= strLength(temp);
                    sbResult.Append(temp);
                }
                iPrev = mc[i].Index;
                sbResult.Append(str.Substring(iPrev, mc[i].Length));
                iPrev += mc[i].Length;
            }

            // The text after the last tag, or the whole string when there are no tags, is cut
            // against whatever budget remains.
            temp = str.Substring(iPrev, str.Length - iPrev);
            if (iLen > 0)
                sbResult.Append(cutString(temp, iLen, false));
            return sbResult.ToString();
        }
        public static string cutHTMLString(string str, int iLen)
        {
            return cutHTMLString(str, iLen, true);
        }
        /// <summary>  
        /// 截字符串，以p为中心，前后各截取r长度  
        /// </summary>  
        /// <param name="str"></param>  
        /// <param name="p"></param>  
        /// <param name="r"></param>  
        /// <returns></returns>  
        public static string roundString(string str, int p, int r, bool dotted)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            int iRealLen = 0;
            string result = string.Empty;
            int i;
            // Walks backward from p - 1, prepending chars until the width reaches r, so the char
            // at p itself belongs to the forward half. With p 0 the loop does not run, i ends at
            // -1 and no leading ellipsis is added.
            for (i = p - 1; i >= 0; i--)
            {
                if (str[i] > 255) iRealLen += 2;
                else iRealLen++;
                result = str[i] + result;
                if (iRealLen >= r) break;
            }
            // An i above 0 means the backward walk stopped before reaching the start, so text
            // was dropped.
            if (dotted && i > 0) result = "…" + result;
            iRealLen = 0;
            // The forward half starts at p and counts its own width r from zero. With "abcdef", p
            // 3 and r 2, the backward walk keeps "bc" and stops at i 1, and the forward walk keeps
            // "de" and stops at i 4, which gives "…bcde…".
            for (i = p; i < str.Length; i++)
            {
                if (str[i] > 255) iRealLen += 2;
                else iRealLen++;
                result = result + str[i];
                if (iRealLen >= r) break;
            }
            // Same end test as cutString: the trailing ellipsis appears only when the forward walk
            // stopped before the last char.
            if (dotted && i < str.Length - 1) result += "…";
            return result;
        }
        public static string roundString(string str, int p, int r)
        {
            return roundString(str, p, r, true);
        }
        /// <summary>  
        /// 清理HTML标记  
        /// </summary>  
        /// <param name="html"></param>  
        /// <returns></returns>  
        public static string clearHTML(string html)
        {
            // Removes each '<', at least one char and the following '>', so "a<b>c</b>" gives
            // "ac", while a lone "<" with no later ">" stays in place.
            return Regex.Replace(html, "<(.[^>]*)>", String.Empty, RegexOptions.IgnoreCase);
        }
        /// <summary>  
        /// 清理单引号，前后空格  
        /// </summary>  
        /// <param name="v"></param>  
        /// <returns></returns>  
        public static string checkString(string v)
        {
            if (string.IsNullOrEmpty(v)) return string.Empty;
            // Removes every apostrophe and NUL char and then trims, so " it's " gives "its".
            return v.Replace("'", String.Empty).Replace("\0", string.Empty).Trim();
        }
        /// <summary>  
        /// 随机字符串  
        /// </summary>  
        /// <param name="VcodeNum"></param>  
        /// <returns></returns>  
        public static string RndNum(int VcodeNum)
        {
            //可以为验证码的字符串集合  
            string sNum = "0123456789abcdefghijklmnopqrstuvwxyz";
            string sValicode = string.Empty;
            // For the 36 chars, limit is 252, the largest multiple of 36 not above 256. Bytes from
            // 252 to 255 are drawn again, so that byte % 36 hits each index from 7 byte values.
            int limit = 256 - 256 % sNum.Length;
            byte[] buf = new byte[1];
            // Uses the cryptographic generator rather than globalRandom. A VcodeNum of 0 or less
            // returns an empty string.
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                for (int i = 0; i < VcodeNum; i++)
                {
                    //产生一个可用字符的随机下标  
                    do { rng.GetBytes(buf); } while (buf[0] >= limit);
                    int n = buf[0] % sNum.Length;
                    sValicode = sValicode + sNum[n];
                }
            }
            return sValicode;
        }
        // 文件格式检测

        #region  文件格式检测

        #region 常用文件头
        static byte[] FORMAT_HEADER_BMP = new byte[] { 0x42, 0x4D };
        static byte[] FORMAT_HEADER_EXE = new byte[] { 0x4D, 0x5A };
        static byte[] FORMAT_HEADER_GIF = new byte[] { 0x47, 0x49, 0x46, 0x38 };
        static byte[] FORMAT_HEADER_JPG = new byte[] { 0xFF, 0xD8 };
        static byte[] FORMAT_FOOTER_JPG = new byte[] { 0xFF, 0xD9 };
        static byte[] FORMAT_HEADER_PNG = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        static byte[] FORMAT_HEADER_RAR = new byte[] { 0x52, 0x61, 0x72, 0x21, 0x1A, 0x07, 0x00 };
        static byte[] FORMAT_HEADER_ZIP = new byte[] { 0x50, 0x4B, 0x03, 0x04 };
        #endregion
        #region 文件转二进制
        /// <summary>
        /// Builds an unsigned 32-bit value from four bytes at nStart: with bIntel the first byte is
        /// lowest (little-endian), otherwise highest. Bytes 0x10,0x00,0x00,0x00 give 16
        /// little-endian. Four bytes must exist from nStart.
        /// </summary>
        private static uint MAKELONG(byte[] data, int nStart, bool bIntel)
        {
            uint nRet = 0;
            for (int i = 0; i < 4; i++)
            {
                if (bIntel) // 如果是Intel CPU倒序
                {
                    nRet += ((uint)data[i + nStart]) << (i * 8);
                }
                else
                {
                    nRet += ((uint)data[i + nStart]) << ((3 - i) * 8);
                }
            }
            return nRet;
        }
        /// <summary>
        /// Little-endian shorthand, widened to long so that it compares directly with a stream
        /// length.
        /// </summary>
        private static long MAKELONG(byte[] data, int nStart)
        {
            return MAKELONG(data, nStart, true);
        }
        /// <summary>
        /// Two-byte version: with bIntel, bytes 0x34,0x12 give 0x1234, and otherwise they give
        /// 0x3412.
        /// </summary>
        private static uint MAKEWORD(byte[] data, int nStart, bool bIntel)
        {
            if (bIntel)
            {
                return (((uint)data[nStart + 1]) << 8) + data[nStart];
            }
            else
            {
                return (((uint)data[nStart]) << 8) + data[nStart + 1];
            }
        }
        private static uint MAKEWORD(byte[] data, int nStart)
        {
            return MAKEWORD(data, nStart, true);
        }
        #endregion
        /// <summary>  
        /// 比较两个数组是否相等  
        /// </summary>  
        /// <param name="a1"></param>  
        /// <param name="a2"></param>  
        /// <param name="nLen"></param>  
        /// <returns></returns>  
        private static bool ArrayEquals(byte[] a1, byte[] a2, int nLen)
        {
            // Compares only the first nLen bytes. Both arrays need at least that many, which holds
            // because callers pass the signature length and read into a buffer at least as long.
            for (int i = 0; i < nLen; i++) if (a1[i] != a2[i]) return false;
            return true;
        }
        /// <summary>  
        /// 判断文件格式  
        /// </summary>  
        /// <param name="sFileName"></param>  
        /// <param name="sFileExt"></param>  
        /// <returns></returns>  
        public static bool IsFileFormatValid(string sFileName, string sFileExt)
        {
            // Any exception, such as a missing file, a file in use or a null extension, makes the
            // check return false.
            try
            {
                bool bFileOk = false; //定义文件状态  
                // 以读方式打开本地文件  
                FileStream fs = new FileStream(sFileName, FileMode.Open, FileAccess.Read);

                long iSize = fs.Length; //文件长度  
                byte[] b;    //存放文件头  
                // The extension is matched case-insensitively and without a leading dot, so "PNG"
                // is checked, while ".png" matches no case and falls to the default branch.
                switch (sFileExt.ToLower()) //分别进行状态判断  
                {
                    case "bmp": //bmp文件  
                        // A BMP must start with its two signature bytes, and bytes 2 to 5, read
                        // little-endian, must equal the real file length, so a truncated or padded
                        // file fails.
                        b = new byte[6];
                        fs.Read(b, 0, 6);   //读文件头  
                        //首先判断文件长度是否一致，再判断内容是否一致  
                        if (ArrayEquals(b, FORMAT_HEADER_BMP, FORMAT_HEADER_BMP.Length) && (MAKELONG(b, 2) == iSize))
                            bFileOk = true;
                        break;
                    // For com and exe only the first two bytes are compared.
                    case "com":  //exe文件通过判断文件头位置开始的两个字节是不是MZ来判断  
                    case "exe":
                        b = new byte[2];
                        fs.Read(b, 0, 2);
                        if (ArrayEquals(b, FORMAT_HEADER_EXE, FORMAT_HEADER_EXE.Length))
                        {
                            bFileOk = true;
                        }
                        break;
                    case "gif":   //gif文件  
                        b = new byte[4];
                        fs.Read(b, 0, 4);
                        if (ArrayEquals(b, FORMAT_HEADER_GIF, FORMAT_HEADER_GIF.Length))
                        {
                            bFileOk = true;
                        }
                        break;
                    case "jpg":
                    case "jpeg":
                        //jpg文件，0--2字节 ,FF D8软件标识、 结束标识、  
                        //FF D9，判断首、尾字符，后移指定长度  
                        b = new byte[2];
                        fs.Read(b, 0, 2);   //判开始字符  
                        if (ArrayEquals(b, FORMAT_HEADER_JPG, FORMAT_HEADER_JPG.Length))
                        {
                            // After two bytes have been read the position is 2, so seeking Length
                            // - 4 from the current position lands on Length - 2. The last two
                            // bytes must hold the end marker.
                            fs.Seek(fs.Length - 2 - 2, SeekOrigin.Current);  //判尾，移到文件最后两个字节  
                            fs.Read(b, 0, 2);   //读判断标识符  
                            if (ArrayEquals(b, FORMAT_FOOTER_JPG, FORMAT_FOOTER_JPG.Length)) bFileOk = true;
                        }
                        break;
                    case "png": //png文件，0--7字节：0x89 0x50(P) 0x4E(N) 0x47(G) 0x0D 0x0A 0x1A 0x0A  
                        b = new byte[8];
                        // A file shorter than the buffer leaves the unread tail as zeros from the
                        // new array, so it is compared against zeros rather than throwing.
                        fs.Read(b, 0, 8);    //读文件头  
                        if (ArrayEquals(b, FORMAT_HEADER_PNG, FORMAT_HEADER_PNG.Length))
                        {
                            bFileOk = true;
                        }
                        break;
                    case "rar": //rar压缩文件，判断文件头0--6字节，以0x52(R) 0x61(a)开头  
                        b = new byte[7];
                        fs.Read(b, 0, 7);   //读文件头  
                        if (ArrayEquals(b, FORMAT_HEADER_RAR, FORMAT_HEADER_RAR.Length))
                        {
                            bFileOk = true;
                        }
                        break;
                    case "zip":    //zip压缩文件，判断文件头0--3字节，以0x50(P) 0x4B(K)开头  
                        b = new byte[4];
                        fs.Read(b, 0, 4);   //读文件头  
                        if (ArrayEquals(b, FORMAT_HEADER_ZIP, FORMAT_HEADER_ZIP.Length))
                        {
                            bFileOk = true;
                        }
                        break;
                    // Any other extension, including an empty one, passes without reading the
                    // content, so only the listed formats are checked.
                    default:   //其他文件类型认为是合法的  
                        bFileOk = true;
                        break;
                }
                fs.Close();
                fs.Dispose();
                return bFileOk; //文件检测结束，结果由变量bFileOk返回  
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断文件类型是否合法
        /// </summary>
        /// <param name="fName">上传的文件</param>
        /// <param name="goodExt">允许的类型</param>
        /// <param name="badExt">非法类型</param>
        /// <returns></returns>
        public static bool isValidFileType(string fName, string goodExt, string badExt)
        {
            // Lowercases the name and keeps the text from the last dot on, so " Photo.JPG " yields
            // ".jpg". The lists must therefore hold dotted extensions, each wrapped in pipes, such
            // as "|.jpg|.png|".
            fName = fName.Trim().ToLower();
            string fType = fName.Remove(0, fName.LastIndexOf("."));
            // A non-empty allow list decides on its own and badExt is ignored. With both lists
            // empty, every type passes.
            if (!String.IsNullOrEmpty(goodExt))
            {
                return goodExt.IndexOf("|" + fType + "|") >= 0;
            }
            else if (String.IsNullOrEmpty(badExt)) return true;
            else return badExt.IndexOf("|" + fType + "|") < 0;
        }
        #endregion

        /// <summary>
        /// 过滤敏感字符
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string SQLFilter(string v)
        {
            string[] withdrawList = new string[]{ "'", ";", "%", " and ", " or ", " exec ", " insert ", " select ", 
                " delete ", " update ", " count ", " asc ", " chr ", " unicode ", " nchar ", " mid ", " master ", " truncate ", 
                " char ", " declare " };

            if (String.IsNullOrEmpty(v)) return String.Empty;
            // Lowercases the whole input and then removes each listed token in order, so "A and B"
            // gives "ab". The result is lowercased even when nothing is removed.
            v = v.ToLower();
            for (int i = 0; i < withdrawList.Length; i++) v = v.Replace(withdrawList[i], String.Empty);
            return v;
        }

        /// <summary>
        /// 格式化文件大小
        /// </summary>
        /// <param name="fsize">文件大小</param>
        /// <returns></returns>
        public static string formatFileSize(long fsize)
        {
            string fStr = String.Empty;

            // Thresholds are 1024-based, and values from 1 K up carry two decimals: 1023 gives
            // "1023 B" and 1536 gives "1.50 K".
            if (fsize < 1024) fStr = fsize + " B";
            else if (fsize < 1024 * 1024) fStr = ((double)fsize / 1024).ToString("f2") + " K";
            else if (fsize < 1024 * 1024 * 1024) fStr = ((double)fsize / (1024 * 1024)).ToString("f2") + " M";
            else fStr = ((double)fsize / (1024 * 1024 * 1024)).ToString("f2") + " G";
            return fStr;
        }

        /// <summary>
        /// 返回文件名(带后缀)
        /// </summary>
        /// <param name="fpath">文件完整路径</param>
        /// <returns></returns>
        public static string getFileName(string fpath)
        {
            // Only '/' counts as a separator, so "a/b/c.txt" gives "c.txt", while a path with only
            // backslashes comes back unchanged.
            int pos = fpath.LastIndexOf("/");
            if (pos >= 0) fpath = fpath.Substring(pos + 1);

            return fpath;
        }
        /// <summary>
        /// 目录命名规则检测
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static bool isValidDirectory(string dir) { return dir.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) < 0; }

        public static void SafeDeleteFile(string fname)
        {
            try
            {
                // Deletion failures are caught and logged rather than thrown. The log write only
                // happens when ExceptionUtility already has a logger.
                if (File.Exists(fname)) File.Delete(fname);
            }
            catch { ExceptionUtility.LogError("删除文件[" + fname + "]失败"); }
        }

        public static void CopyDirectory(string orgPath, string destPath)
        {
            if (!Directory.Exists(destPath)) Directory.CreateDirectory(destPath);
            string[] fileList = Directory.GetFiles(orgPath);
            for (int i = 0; i < fileList.Length; i++)
            {
                // Each destination path is destPath plus the source path with orgPath removed, so
                // both paths need matching trailing separators. Existing destination files are
                // overwritten.
                File.Copy(fileList[i], destPath + fileList[i].Replace(orgPath, string.Empty), true);
            }

            string[] dirList = Directory.GetDirectories(orgPath);
            for (int i = 0; i < dirList.Length; i++)
            {
                // Recurses with a backslash appended to both source and destination, so the nested
                // call builds its paths the same way.
                CopyDirectory(dirList[i] + "\\", destPath + dirList[i].Replace(orgPath, string.Empty) + "\\");
            }
        }

        /// <summary>
        /// Sorts the array in place by ordinal char codes and returns the same array. Each pass
        /// walks from the end toward i and carries the smallest remaining string to position i, and
        /// a pass without a swap ends the sort. {"b","a","C"} gives {"C","a","b"}, since uppercase
        /// codes are lower.
        /// </summary>
        public static string[] BubbleSort(string[] R)
        {
            string temp;
            bool exchange;
            for (int i = 0; i < R.Length; i++)
            {
                exchange = false;
                for (int j = R.Length - 2; j >= i; j--)
                    if (string.CompareOrdinal(R[j + 1], R[j]) < 0)
                    {
                        temp = R[j + 1];
                        R[j + 1] = R[j];
                        R[j] = temp;
                        exchange = true;
                    }
                if (!exchange)
                {
                    break;
                }
            }
            return R;
        }

        /// <summary>
        /// SMTP邮件发送
        /// </summary>
        /// <param name="smtpServer"></param>
        /// <param name="port"></param>
        /// <param name="from"></param>
        /// <param name="password"></param>
        /// <param name="to"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static bool SendSMTPEMail(string smtpServer, int port, string from, string password, string to, string subject, string body)
        {
            System.Net.Mail.MailMessage msg = null;
            System.Net.Mail.SmtpClient client = null;
            try
            {
                msg = new System.Net.Mail.MailMessage();
                // The sender address is also the SMTP user name, and the subject doubles as the
                // sender's display name.
                msg.From = new System.Net.Mail.MailAddress(from, subject, System.Text.Encoding.UTF8);
                msg.To.Add(to);
                msg.Subject = subject;
                msg.Body = body;
                msg.IsBodyHtml = true;
                msg.Priority = System.Net.Mail.MailPriority.Normal;
                msg.BodyEncoding = System.Text.Encoding.UTF8;

                client = new System.Net.Mail.SmtpClient();
                client.Host = smtpServer;
                client.Port = port;
                client.Credentials = new System.Net.NetworkCredential(from, password);
                // SSL is turned on for every port except 25.
                if (port != 25) client.EnableSsl = true;
                client.Send(msg);
            }
            catch (Exception e)
            {
                // Any exception while building or sending is logged and reported as false. The
                // finally block disposes the message and client on both paths.
                ExceptionUtility.LogError("SendEmail ERROR: " + e.Message);
                return false;
            }
            finally
            {
                if (msg != null) msg.Dispose();
                if (client != null) client.Dispose();
            }
            return true;
        }
        public static bool SendSMTPEMail(string smtpServer, string from, string password, string to, string subject, string body)
        {
            // Uses port 25, which leaves SSL off.
            return SendSMTPEMail(smtpServer, 25, from, password, to, subject, body);
        }
    }
}
