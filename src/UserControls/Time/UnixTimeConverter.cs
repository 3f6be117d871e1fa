using System;


namespace TestingTools.UserControls.Time
{
    /// <summary>
    /// Converts a unix timestamp in milliseconds or seconds to DateTime and back
    /// </summary>
    public class UnixTimeConverter
    {
        #region Unix Time Conversion

        /// <summary>
        /// Converts the given unix timestamp either to millis or seconds to DateTime
        /// </summary>
        /// <param name="unixTime">The time to convert</param>
        /// <param name="assumeMilliseconds">i.e. will it be interpreted as millis or seconds</param>
        /// <returns>The correct DateTime result representing the given unixTime</returns>
        public TimeConversionResult ConvertUnixTimeToDateTime(long unixTime, bool assumeMilliseconds)
        {
            // Millisecond mode applies only when the value is out of range for seconds, so a small
            // value is still read as seconds even when millis are requested.
            if (assumeMilliseconds && WouldBeInterpretedAsMillis(unixTime))
            {
                return ConvertUnixTimeMilliSecondsToDateTime(unixTime);
            }
            else
            {
                return ConvertUnixTimeSecondsToDateTime(unixTime);
            }
        }

        /// <summary>
        /// Calculates if the given unix time would be interpreted as a millis time
        /// </summary>
        /// <param name="unixTime">The time to check</param>
        /// <returns>True - if it would be interpreted as millis - false if otherwise</returns>
        public bool WouldBeInterpretedAsMillis(long unixTime)
        {
            // Above 99999999999 seconds is beyond year 5138, and -62135596800 seconds is
            // 0001-01-01, DateTime's lowest value; a value past either bound only makes sense as
            // milliseconds.
            return unixTime > 99999999999 || unixTime < -62135596800;
        }

        /// <summary>
        /// Converts the given unix timestamp <example>in seconds</example> to a DateTime object
        /// </summary>
        /// <param name="unixTime">The time to convert</param>
        /// <returns>A TimeConversionResult instance with all the information about the result</returns>
        private TimeConversionResult ConvertUnixTimeSecondsToDateTime(long unixTime)
        {
            // Throws ArgumentOutOfRangeException for values outside DateTime's range.
            DateTime convertedDateTime = DateTimeOffset.FromUnixTimeSeconds(unixTime).UtcDateTime;
            return new TimeConversionResult(unixTime, false, convertedDateTime); //presume utc format
        }

        /// <summary>
        /// Converts  the given unix timestop <example>in milli seconds</example> to a DateTime object
        /// </summary>
        /// <param name="unixTime">The time to convert</param>
        /// <returns>A TimeConversionResult instance with all the information about the result</returns>
        private TimeConversionResult ConvertUnixTimeMilliSecondsToDateTime(long unixTime)
        {
            DateTime convertedDateTime = DateTimeOffset.FromUnixTimeMilliseconds(unixTime).UtcDateTime;
            return new TimeConversionResult(unixTime, true, convertedDateTime); //presume utc format
        }

        /// <summary>
        /// Converts the given DateTime object to a unix timestamp <example>in seconds</example>
        /// </summary>
        /// <param name="dateTime">The time to convert</param>
        /// <returns>A new TimeConversionResult containing the result</returns>
        public TimeConversionResult ConvertDateTimeToUnixTimeSeconds(DateTime dateTime)
        {
            // The DateTimeOffset constructor treats an Unspecified kind as local time, so the
            // date's kind changes the resulting timestamp.
            return new TimeConversionResult(new DateTimeOffset(dateTime).ToUnixTimeSeconds(), false, dateTime);
        }

        /// <summary>
        /// Converts the given DateTime object to a unix timestamp <example>in milli seconds</example>
        /// </summary>
        /// <param name="dateTime">The time to convert</param>
        /// <returns>A new TimeConversionResult containing the result</returns>
        public TimeConversionResult ConvertDateTimeToUnixTimeMilliseconds(DateTime dateTime)
        {
            return new TimeConversionResult(new DateTimeOffset(dateTime).ToUnixTimeMilliseconds(), true, dateTime);
        }
        #endregion

    }
}
