/*
 * Pins the byte-array and string extensions to literal inputs and expected outputs, including
 * their edge cases: empty arrays, odd-length hex, absent tags, short remainders and unparsable
 * enum names.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace RenreVex.CodePlus.Tests
{
    public class BytesAndStringTests
    {
        private static readonly byte[] Abc = { 0x61, 0x62, 0x63 };

        [Fact]
        public void Bytes_FormatAsHexBase64AndText()
        {
            Assert.Equal("0x0A,0xFF", new byte[] { 0x0A, 0xFF }.ToHexCodeString());
            Assert.Equal("", new byte[0].ToHexCodeString());
            Assert.Equal("0AFF", new byte[] { 0x0A, 0xFF }.ToHexString());
            // The format is applied per byte and the pieces are joined as they are, so the
            // separator also follows the last byte.
            Assert.Equal("0a-ff-", new byte[] { 0x0A, 0xFF }.ToHexString("{0:x2}-"));
            Assert.Equal("YWJj", Abc.ToBase64String());
            Assert.Equal("abc", Abc.EncodeToString());
            Assert.Equal("中", new byte[] { 0xE4, 0xB8, 0xAD }.EncodeToString("utf-8"));
        }

        [Fact]
        public void Bytes_HashAndCheckSum()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Abc.GetMD5String());
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Abc.GetMD5String(false));
            // Both expectations match the low byte of the byte sum: 0xFF + 0x02 = 0x101 keeps
            // 0x01, and 0x61 + 0x62 + 0x63 = 0x126 keeps 0x26.
            Assert.Equal(0x01, new byte[] { 0xFF, 0x02 }.CheckSum());
            Assert.Equal(0x26, Abc.CheckSum());
        }

        [Fact]
        public void Bytes_PadOnEitherSideButNeverTruncate()
        {
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, new byte[] { 1, 2 }.PadLeft(4));
            Assert.Equal(new byte[] { 1, 2, 0xEE, 0xEE }, new byte[] { 1, 2 }.PadRight(4, 0xEE));
            // An array already as long as the target, or longer, comes back unchanged rather than
            // cut.
            Assert.Equal(new byte[] { 1, 2, 3 }, new byte[] { 1, 2, 3 }.PadLeft(2));
            Assert.Equal(new byte[] { 1, 2, 3 }, new byte[] { 1, 2, 3 }.PadRight(3));
        }

        [Fact]
        public void Strings_HashAndHex()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", "abc".GetMD5String());
            Assert.Equal(new byte[] { 0xAB, 0x0F }, "AB0f".HexStringToBytes());
            // A lone last hex digit is dropped, so three digits give one byte.
            Assert.Equal(new byte[] { 0xAB }, "ABC".HexStringToBytes());
        }

        [Fact]
        public void MiddleExcerpt_TakesTheTextBetweenTheTags()
        {
            Assert.Equal("value", "<a>value</a><a>other</a>".MiddleExcerpt("<a>", "</a>"));
            // With no tags, or a closing tag only before the opening one, the excerpt is empty;
            // only the first pair counts.
            Assert.Equal("", "no tags".MiddleExcerpt("<a>", "</a>"));
            Assert.Equal("", "</a><a>open".MiddleExcerpt("<a>", "</a>"));
        }

        [Fact]
        public void SliceAndIsometricInsert_KeepAShortRemainder()
        {
            Assert.Equal(new[] { "ab", "cd", "e" }, "abcde".Slice(2));
            Assert.Equal(new[] { "abc", "def" }, "abcdef".Slice(3));
            // Separators go between pieces only: seven letters in twos give four pieces and three
            // dashes.
            Assert.Equal("ab-cd-ef-g", "abcdefg".IsometricInsert(2, "-"));
        }

        [Fact]
        public void TimesCombineReplaceAndWildcard()
        {
            Assert.Equal("ababab", "ab".Times(3));
            Assert.Equal("", "ab".Times(0));
            Assert.Equal("---", '-'.Times(3));
            Assert.Equal("a,b", new[] { "a", "b" }.Combine(","));
            Assert.Equal("ab", new[] { "a", "b" }.Combine());
            Assert.Equal("one two", "1 2".Replace(new Dictionary<string, string> { { "1", "one" }, { "2", "two" } }));
            // The expected ccc shows each pair is applied to the output of the one before, so a
            // becomes b and then c.
            Assert.Equal("ccc", "abc".Replace(new Dictionary<string, string> { { "a", "b" }, { "b", "c" } }));
            // Matching ignores case, spans the whole string, and treats only ? and * as special,
            // so a dot matches just a dot.
            Assert.True("Server01".Wildcard("server??"));
            Assert.True("database-main".Wildcard("data*"));
            Assert.False("database-main".Wildcard("main*"));
            Assert.False("a.b".Wildcard("a?b?"));
            Assert.False("axb".Wildcard("a.b"));
        }

        [Fact]
        public void ToEnum_FallsBackToTheDefault()
        {
            Assert.Equal(DayOfWeek.Friday, "Friday".ToEnum<DayOfWeek>());
            Assert.Equal(DayOfWeek.Monday, "Someday".ToEnum(DayOfWeek.Monday));
            // Null falls back like a bad name; with no default given the result is the enum's zero
            // value, Sunday.
            Assert.Equal(DayOfWeek.Sunday, ((string)null).ToEnum<DayOfWeek>());
        }
    }
}
