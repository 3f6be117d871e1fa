/*
 * Tests UnixTimeConverter: Unix seconds and milliseconds to UTC DateTime and back, and the point
 * at which a value starts to be read as milliseconds.
 */
using System;
using TestingTools.UserControls.Time;
using Xunit;

namespace TestingTools.Tests
{
    public class UnixTimeConverterTests
    {
        private readonly UnixTimeConverter converter = new UnixTimeConverter();

        [Fact]
        public void UnixTimeConvertsToDateTimeAndBack()
        {
            var fromSeconds = converter.ConvertUnixTimeToDateTime(1000000000, false);
            Assert.Equal(new DateTime(2001, 9, 9, 1, 46, 40, DateTimeKind.Utc), fromSeconds.TimeAsUTCDateTime);
            // The result holds the same instant in both units; the seconds times 1000 give the
            // milliseconds.
            Assert.Equal(1000000000000, fromSeconds.TimeAsUnixTimeInMilliseconds);

            var fromDateTime = converter.ConvertDateTimeToUnixTimeMilliseconds(new DateTime(2001, 9, 9, 1, 46, 40, 500, DateTimeKind.Utc));
            Assert.Equal(1000000000500, fromDateTime.TimeAsUnixTimeInMilliseconds);
            // The 500 ms remainder is dropped when converting to seconds.
            Assert.Equal(1000000000, fromDateTime.TimeAsUnixTimeInSeconds);

            Assert.Equal(-1, converter.ConvertDateTimeToUnixTimeSeconds(new DateTime(1969, 12, 31, 23, 59, 59, DateTimeKind.Utc)).TimeAsUnixTimeInSeconds);
        }

        [Fact]
        public void MillisecondsAreAssumedOnlyBeyondTheSecondsRange()
        {
            // Going up, the switch to milliseconds comes at 100000000000. Going down, it comes one
            // second past -62135596800, the Unix seconds of DateTime.MinValue.
            Assert.False(converter.WouldBeInterpretedAsMillis(99999999999));
            Assert.True(converter.WouldBeInterpretedAsMillis(100000000000));
            Assert.False(converter.WouldBeInterpretedAsMillis(-62135596800));
            Assert.True(converter.WouldBeInterpretedAsMillis(-62135596801));

            var small = converter.ConvertUnixTimeToDateTime(99999999999, true);
            Assert.False(small.UnixTimeIsMillis);

            var large = converter.ConvertUnixTimeToDateTime(100000000000, true);
            Assert.True(large.UnixTimeIsMillis);
            Assert.Equal(new DateTime(1973, 3, 3, 9, 46, 40, DateTimeKind.Utc), large.TimeAsUTCDateTime);
            Assert.Equal(100000000, large.TimeAsUnixTimeInSeconds);

            // With detection turned off, the same large value is taken as seconds.
            Assert.False(converter.ConvertUnixTimeToDateTime(100000000000, false).UnixTimeIsMillis);
        }
    }
}
