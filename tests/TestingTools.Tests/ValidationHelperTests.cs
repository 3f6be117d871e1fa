/*
 * Tests TestingToolsValidationHelper, which returns a result with Success and ErrorMessage for
 * each kind of input. Each test probes both ends of a range and the first value past each end.
 */
using TestingTools.Validators;
using Xunit;

namespace TestingTools.Tests
{
    public class ValidationHelperTests
    {
        private readonly TestingToolsValidationHelper helper = new TestingToolsValidationHelper();

        [Fact]
        public void CounterStringLengthMustBeFrom1To32000()
        {
            // Counter string lengths from 1 to 32000 pass, and each side fails with its own
            // message.
            Assert.True(helper.ValidateIntAsCounterStringLength(1).Success);
            Assert.True(helper.ValidateIntAsCounterStringLength(32000).Success);
            Assert.Equal("Max counter string length is 32000", helper.ValidateIntAsCounterStringLength(32001).ErrorMessage);
            Assert.Equal("The counter string length needs to be larger than 0", helper.ValidateIntAsCounterStringLength(0).ErrorMessage);
        }

        [Fact]
        public void CounterStringSeparatorIsOneCharacterAndNoWhitespaceButSpace()
        {
            Assert.True(helper.ValidateStringAsCounterStringSeparator("*").Success);
            // A space is accepted as separator while a tab, another whitespace character, is
            // refused, so the whitespace rule exempts the space.
            Assert.True(helper.ValidateStringAsCounterStringSeparator(" ").Success);
            Assert.Equal("Separator can not be whitespace...", helper.ValidateStringAsCounterStringSeparator("\t").ErrorMessage);
            Assert.Equal("Separator must be one single character", helper.ValidateStringAsCounterStringSeparator("**").ErrorMessage);
            // An empty string fails as well.
            Assert.False(helper.ValidateStringAsCounterStringSeparator("").Success);
        }

        [Fact]
        public void CodesStayWithinASCIIAndUnicodeRanges()
        {
            Assert.True(helper.ValidateIntAsASCII(0).Success);
            Assert.True(helper.ValidateIntAsASCII(255).Success);
            Assert.False(helper.ValidateIntAsASCII(256).Success);
            Assert.False(helper.ValidateIntAsASCII(-1).Success);

            // 1114111 is 0x10FFFF, the highest Unicode code point, and ASCII here means the full
            // byte range 0 to 255.
            Assert.True(helper.ValidateIntAsUTF16(1114111).Success);
            Assert.False(helper.ValidateIntAsUTF16(1114112).Success);
            Assert.False(helper.ValidateIntAsUTF16(-1).Success);
        }

        [Fact]
        public void TimePartsStayWithinTheirUnits()
        {
            // Hours run from 0 to 23, minutes and seconds from 0 to 59, and milliseconds from 0 to
            // 999, both ends included.
            Assert.True(helper.ValidateIntAsHours(0).Success);
            Assert.True(helper.ValidateIntAsHours(23).Success);
            Assert.False(helper.ValidateIntAsHours(24).Success);
            Assert.False(helper.ValidateIntAsHours(-1).Success);

            Assert.True(helper.ValidateIntAsMinutes(59).Success);
            Assert.False(helper.ValidateIntAsMinutes(60).Success);
            Assert.True(helper.ValidateIntAsSeconds(59).Success);
            Assert.False(helper.ValidateIntAsSeconds(60).Success);
            Assert.True(helper.ValidateIntAsMilliseconds(999).Success);
            Assert.Equal("Milliseconds needs to be in the range 0-999", helper.ValidateIntAsMilliseconds(1000).ErrorMessage);
        }

        [Fact]
        public void UnixTimeBoundsAreIncludedInSecondsAndMilliseconds()
        {
            // -62135596800 and 253402300799 are the Unix seconds of DateTime.MinValue and of the
            // last whole second of DateTime.MaxValue.
            Assert.True(helper.ValidateLongAsUnixTime(-62135596800, false).Success);
            Assert.True(helper.ValidateLongAsUnixTime(253402300799, false).Success);
            Assert.False(helper.ValidateLongAsUnixTime(-62135596801, false).Success);
            Assert.False(helper.ValidateLongAsUnixTime(253402300800, false).Success);

            Assert.True(helper.ValidateLongAsUnixTime(-62135596800000, true).Success);
            // In milliseconds the lower bound is the seconds bound times 1000, and the upper bound
            // adds 999 ms so the whole last second stays valid.
            Assert.True(helper.ValidateLongAsUnixTime(253402300799999, true).Success);
            Assert.False(helper.ValidateLongAsUnixTime(-62135596800001, true).Success);
            Assert.False(helper.ValidateLongAsUnixTime(253402300800000, true).Success);
        }
    }
}
