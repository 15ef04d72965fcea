/*
 * Byte-sequence helpers for hex and Base64 text, decoding, MD5 hashing, a one-byte additive
 * checksum and fixed-length padding. Any IEnumerable<byte> is accepted, and the pad methods
 * enumerate it twice, so a stable collection suits better than a one-shot query.
 */
using System.Security.Cryptography;
using System.Text;
using System.Linq;

namespace System.Collections.Generic
{
    public static class BytesExtensions
    {
        public static string ToHexCodeString(this IEnumerable<byte> data)
        {
            var list = new List<string>();

            foreach (var item in data)
            {
                // Each byte becomes a prefixed two-digit uppercase pair, joined by commas with no
                // spaces: {10, 255} gives "0x0A,0xFF".
                list.Add(string.Format("0x{0:X2}", item));
            }

            return string.Join(",", list.ToArray());
        }

        public static string ToHexString(this IEnumerable<byte> data, string format = "{0:X2}")
        {
            var sb = new StringBuilder();

            // The format is applied per byte, so a format with a trailing space adds separators;
            // the default turns {10, 255} into "0AFF".
            foreach (var item in data)
                sb.AppendFormat(format, item);

            return sb.ToString();
        }

        public static string ToBase64String(this IEnumerable<byte> data)
        {
            return Convert.ToBase64String(data.ToArray());
        }

        public static string EncodeToString(this IEnumerable<byte> data, string encode = "utf-8")
        {
            return Encoding.GetEncoding(encode).GetString(data.ToArray());
        }

        public static byte[] GetMD5(this IEnumerable<byte> data)
        {
            using (var md5 = new MD5CryptoServiceProvider())
                return md5.ComputeHash(data.ToArray());
        }

        public static string GetMD5String(this IEnumerable<byte> data, bool capital = true)
        {
            byte[] md5 = GetMD5(data);

            // Each byte is always two digits, so the 16-byte hash gives 32 characters in either
            // case.
            string format = capital ? "X2" : "x2";

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < md5.Length; i++)
            {
                sb.Append(md5[i].ToString(format));
            }

            return sb.ToString();
        }

        public static byte CheckSum(this IEnumerable<byte> data)
        {
            byte sum = 0;

            // In the default unchecked context, byte addition wraps modulo 256 instead of
            // throwing: 200 + 100 leaves 44.
            foreach (var item in data)
                sum += item;

            return sum;
        }

        public static byte[] PadRight(this IEnumerable<byte> data, int len, byte placeholder = 0x00)
        {
            // Input already at or past len comes back as a copy, unchanged and never truncated.
            int count = data.Count();

            if (count >= len)
                return data.ToArray();

            // Pads at the end: {1, 2} with len 4 gives {1, 2, 0, 0}; PadLeft below gives {0, 0, 1,
            // 2}.
            return data.Merge(Enumerable.Repeat(placeholder, len - count)).ToArray();
        }

        public static byte[] PadLeft(this IEnumerable<byte> data, int len, byte placeholder = 0x00)
        {
            int count = data.Count();

            if (count >= len)
                return data.ToArray();

            return Enumerable.Repeat(placeholder, len - count).Merge(data).ToArray();
        }
    }
}
