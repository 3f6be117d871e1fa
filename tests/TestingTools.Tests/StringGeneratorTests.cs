/*
 * Tests the character, GUID and bisection generators. One-byte codes are decoded through code page
 * 437, and Unicode code points become UTF-16 strings. GUIDs come in three text forms, and a
 * bisection sorts its limits and truncates its middle.
 */
using System;
using TestingTools.StringGenerator;
using Xunit;

namespace TestingTools.Tests
{
    public class StringGeneratorTests
    {
        [Fact]
        public void ASCIIGeneratorUsesCodePage437AndWalksRangesBothWays()
        {
            var generator = new ASCIIGenerator();

            Assert.Equal("A", generator.GenerateSingleCharacter(65));
            // In code page 437, code 130 is é, which plain ASCII or Latin-1 would not give.
            Assert.Equal("\u00E9", generator.GenerateSingleCharacter(130));
            Assert.Equal("CBA", generator.GenerateRangeOfCharacters(67, 65));
            Assert.Equal("ABC", generator.GenerateRangeOfCharacters(65, 67));
        }

        [Fact]
        public void ASCIIGeneratorRejectsCodesOutsideOneByte()
        {
            var generator = new ASCIIGenerator();

            Assert.Throws<ArgumentOutOfRangeException>(() => generator.GenerateSingleCharacter(256));
            Assert.Throws<ArgumentOutOfRangeException>(() => generator.GenerateRangeOfCharacters(254, 256));
            Assert.Throws<ArgumentOutOfRangeException>(() => generator.GenerateSingleCharacter(-1));
        }

        [Fact]
        public void UTF16GeneratorBuildsSurrogatePairsAndReversedRanges()
        {
            var generator = new UTF16Generator();

            // 0x1F600 minus 0x10000 is 0xF600. Its top ten bits, 0x3D, give high surrogate 0xD83D,
            // and its low ten bits, 0x200, give low surrogate 0xDE00.
            Assert.Equal("\uD83D\uDE00", generator.GenerateSingleCharacterFromInt(0x1F600));
            Assert.Equal("CBA", generator.GenerateRangeOfCharactersFromInt(0x43, 0x41));
            Assert.Equal("\uD800", generator.GenerateSingleCharacterFromInt(0xD800));
            Assert.Throws<ArgumentOutOfRangeException>(() => generator.GenerateSingleCharacterFromInt(0x110000));
        }

        [Fact]
        public void GuidGeneratorGivesThreeFormsOfSixteenBytes()
        {
            var generator = new GuidGenerator();

            Assert.True(Guid.TryParse(generator.GenerateGuid(), out _));
            Assert.Equal(16, Convert.FromBase64String(generator.GenerateBase64Guid()).Length);

            string ascii85 = generator.GenerateAscii85Guid();
            // Ascii85 writes each group of 4 of the 16 GUID bytes as 5 characters, giving 20, all
            // within the '!' to 'u' alphabet.
            Assert.Equal(20, ascii85.Length);
            Assert.All(ascii85, c => Assert.InRange(c, '!', 'u'));
        }

        [Fact]
        public void BisectionSortsItsLimitsAndTruncatesTheMiddle()
        {
            var bisection = new Bisection(100, 50);
            Assert.Equal(100, bisection.UpperLimit);
            Assert.Equal(50, bisection.LowerLimit);
            Assert.Equal(75, bisection.MiddleLimit);

            // (4 + 5) / 2 in integer arithmetic is 4, not 4.5 rounded up.
            Assert.Equal(4, new Bisection(4, 5).MiddleLimit);
        }
    }
}
