/*
 * String helpers for hashing, encoding, hex parsing, excerpting between tags, chunking,
 * repetition, bulk replacement and wildcard matching. Encoding names are resolved by
 * Encoding.GetEncoding on each call, so an unknown name throws. IsometricInsert is built on Slice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace System
{
    public static class StringExtensions
    {
        public static string GetMD5String(this string input, string encodeName = "UTF-8")
        {
            byte[] t = GetMD5(input, encodeName);
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < t.Length; i++)
            {
                // Produces lowercase hex, 32 characters for the 16-byte hash.
                sb.Append(t[i].ToString("x2"));
            }

            return sb.ToString();
        }

        public static byte[] GetMD5(this string input, string encodeName = "UTF-8")
        {
            MD5 m = MD5.Create();
            return m.ComputeHash(Encoding.GetEncoding(encodeName).GetBytes(input));
        }

        public static byte[] GetBytes(this string str, string encodeName = "UTF-8")
        {
            return Encoding.GetEncoding(encodeName).GetBytes(str);
        }

        public static byte[] HexStringToBytes(this string hexString)
        {
            // Two characters are read per byte from the start, so an odd-length string drops its
            // last character: "0AF" gives {0x0A}. A non-hex pair makes Convert.ToInt32 throw
            // FormatException.
            byte[] b = new byte[hexString.Length / 2];

            for (var i = 0; i < b.Length; i++)
            {
                int value = Convert.ToInt32(hexString.Substring(i * 2, 2), 16);
                b[i] = (byte)value;
            }

            return b;
        }

        public static string MiddleExcerpt(this string sourse, string startTag, string endTag)
        {
            string result = string.Empty;
            // IndexOf with a string argument compares using the current culture, not ordinally.
            int startIndex = sourse.IndexOf(startTag);
            if (startIndex == -1)
                return result;

            // endTag is searched only after the first startTag: ("a[x]b[y]", "[", "]") gives "x".
            // Either tag missing gives an empty string.
            string tmpStr = sourse.Substring(startIndex + startTag.Length);
            int endIndex = tmpStr.IndexOf(endTag);
            if (endIndex == -1)
                return result;

            result = tmpStr.Remove(endIndex);

            return result;
        }

        public static string IsometricInsert(this string source, int size, string value)
        {
            // Puts value between fixed-size chunks but not after the last: ("abcdefg", 3, "-")
            // gives "abc-def-g".
            return string.Join(value, source.Slice(size));
        }

        public static List<string> Slice(this string source, int size)
        {
            var slices = new List<string>();

            int offset = 0;

            try
            {
                // When fewer than size characters remain, Substring throws and the catch adds the
                // remainder, whose length is Length % size; "abcdefg" with size 3 gives "abc",
                // "def", "g". A length that is an exact multiple of size never reaches the catch.
                while (offset < source.Length)
                {
                    slices.Add(source.Substring(offset, size));

                    offset += size;
                }
            }
            catch (Exception)
            {
                slices.Add(source.Substring(offset, source.Length % size));
            }

            return slices;
        }

        public static string Times(this string source, int times)
        {
            var sb = new StringBuilder();

            // Zero or a negative count gives an empty string.
            while(times-- > 0)
                sb.Append(source);

            return sb.ToString();
        }

        public static string Times(this char source, int times)
        {
            var sb = new StringBuilder();

            while (times-- > 0)
                sb.Append(source);

            return sb.ToString();
        }

        public static string Combine(this IEnumerable<string> source, string joinString = "")
        {
            return string.Join(joinString, source);
        }

        public static string Replace(this string source, Dictionary<string, string> dictionary)
        {
            // Each replacement runs on the already-replaced text in dictionary order, so a later
            // entry can rewrite an earlier entry's output.
            foreach (var item in dictionary)
                source = source.Replace(item.Key, item.Value);
            return source;
        }

        public static bool Wildcard(this string source, string wildcard)
        {
            // Escaping makes everything literal, then the escaped ? becomes any single character
            // and * any run; the anchors force a whole-string, case-insensitive match, so "a?c*"
            // matches "ABCdef".
            string pattern = $"^{Regex.Escape(wildcard).Replace("\\?", ".").Replace("\\*", ".*")}$";
            return Regex.IsMatch(source, pattern, RegexOptions.IgnoreCase);
        }
    }
}
