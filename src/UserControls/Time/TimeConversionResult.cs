using System;
using System.Linq;
using System.Text;

namespace TestingTools.UserControls.Time
{
    /// <summary>
    /// A class that describes the result of an unix time to date time conversion, or the other way around.
    /// </summary>
    public class TimeConversionResult
    {
        /// <summary>
        /// Internal field that contains the value as unix time
        /// </summary>
        private long timeAsUnixTime;

        /// <summary>
        /// Flag indicating if the time is actually in millis
        /// </summary>
        public bool UnixTimeIsMillis { get; private set; }

        /// <summary>
        /// Gets the UTC date time value
        /// </summary>
        public DateTime TimeAsUTCDateTime { get; private set; }

        /// <summary>
        /// Gets the UTC date time value as a nicely formatted string
        /// </summary>
        public string PresentationResultUTC
        {
            // Formats follow the current culture; "fff" appends the milliseconds, e.g. 1500 ms
            // gives ".500".
            get
            {
                StringBuilder output = new StringBuilder();
                output.Append(TimeAsUTCDateTime.ToShortDateString()).Append(" ").Append(TimeAsUTCDateTime.ToLongTimeString()).Append(".").Append(TimeAsUTCDateTime.ToString("fff"));
                return output.ToString();
            }
        }

        /// <summary>
        /// Gets the date time value as a formatted string <example>in local time</example>
        /// </summary>
        public string PresentationResultLocal
        {
            get
            {
                // Uses the machine's time zone settings.
                DateTime localResult = TimeAsUTCDateTime.ToLocalTime();
                StringBuilder output = new StringBuilder();
                output.Append(localResult.ToShortDateString()).Append(" ").Append(localResult.ToLongTimeString()).Append(".").Append(localResult.ToString("fff"));
                return output.ToString();
            }
        }

        /// <summary>
        /// Gets the value's unix time as seconds <example>it will be normalized from millis to seconds</example>
        /// </summary>
        public long TimeAsUnixTimeInSeconds
        {
            get
            {
                if (UnixTimeIsMillis)
                {
                    // Integer division truncates toward zero, e.g. 1999 ms gives 1 s and -1500 ms
                    // gives -1 s.
                    return timeAsUnixTime / 1000;
                }
                else
                {
                    return timeAsUnixTime;
                }
            }
        }

        /// <summary>
        /// Gets the value's unix time as millis <example>it will be normalized from seconds to millis</example>
        /// </summary>
        public long TimeAsUnixTimeInMilliseconds
        {
            get
            {
                if (UnixTimeIsMillis)
                {
                    return timeAsUnixTime;
                }
                else
                {
                    // Can overflow for seconds values near the long range, since the
                    // multiplication is unchecked.
                    return timeAsUnixTime * 1000;
                }
            }
        }

        /// <summary>
        /// Creates a new result instance with the given properties
        /// </summary>
        /// <param name="unixTime">The value's unix time</param>
        /// <param name="unixTimeIsMillis">Flag indicating if the unix time is millis - otherwise it is expected to be seconds</param>
        /// <param name="dateTime">The DateTime component of the value</param>
        public TimeConversionResult(long unixTime, bool unixTimeIsMillis, DateTime dateTime)
        {
            timeAsUnixTime = unixTime;
            UnixTimeIsMillis = unixTimeIsMillis;
            // ToUniversalTime treats an Unspecified kind as local, so only Utc or Local inputs
            // convert unambiguously.
            TimeAsUTCDateTime = dateTime.ToUniversalTime();
        }
    }
}
