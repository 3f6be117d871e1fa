using System.Windows.Controls;
using System.Windows.Media;

namespace TestingTools.Validators
{
    /// <summary>
    /// Validation helper class containing methods to validate values
    /// </summary>
    public class TestingToolsValidationHelper
    {
        /*
         * INTEGERS
         */
        //Counter String
        /// <summary>
        /// Check if given int is valid as counter string length
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{T}"/></returns>
        public TestingToolsValidationResult<int> ValidateIntAsCounterStringLength(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            //If value is larger than 0
            if (value > 0)
            {
                //And lower than 32.001
                if (value <= 32000)
                {
                    //Ok results in true
                    result.Success = true;
                }
                //If not lower than 32.001
                else
                {
                    result.Success = false;
                    result.ErrorMessage = "Max counter string length is 32000";
                }
            }
            //If not larger than 0
            else
            {
                result.Success = false;
                result.ErrorMessage = "The counter string length needs to be larger than 0";
            }

            return result;
        }
        /// <summary>
        /// Check if given string is valid as counter string separator
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{T}"/></returns>
        public TestingToolsValidationResult<string> ValidateStringAsCounterStringSeparator(string value)
        {
            var result = new TestingToolsValidationResult<string>(value);

            //If value is one character
            if (value.Length == 1)
            {
                //If value is not a Whitespace or just whitespace(NullOrEmpty)
                //i.e " " is not ok.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    result.Success = true;
                }
                //If value is Whitespace/NullOrEmpty
                else
                {
                    //" " Is OK, for space separator
                    if (value.Equals(" "))
                    {
                        result.Success = true;
                    }
                    else
                    {
                        result.Success = false;
                        result.ErrorMessage = "Separator can not be whitespace...";
                    }
                }
            }
            //If value is not one character
            else
            {
                result.Success = false;
                result.ErrorMessage = "Separator must be one single character";
            }

            return result;
        }
        /// <summary>
        /// Help method for doing a Validity check.
        /// Check if given integer is within the valid ASCII range 0-255
        /// </summary>
        /// <param name="value"></param>
        /// <returns>true if the value is within the range</returns>
        public bool IntIsValidASCII(int value)
        {
            //Check if code is a valid ASCII value
            if (value < 0 || value > 255)
            {
                return false;
            }
            else return true;
        }
        /// <summary>
        /// Validation for checking ASCII codes.
        /// Check if given is within the valid ASCII range 0-255
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{int}"/></returns>
        public TestingToolsValidationResult<int> ValidateIntAsASCII(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            if (IntIsValidASCII(value))
            {
                result.Success = true;
                return result;
            }
            result.Success = false;
            result.ErrorMessage = "ASCII code must be a value between 0-255";
            return result;
        }
        /// <summary>
        /// Help method for doing a Validity check.
        /// Check if given integer is within the valid UTF16 range 0-1114111
        /// </summary>
        /// <param name="value"></param>
        /// <returns>true if the value is within the range</returns>
        public bool IntIsValidUTF16(int value)
        {
            //Check if code is a valid UTF-16 value
            if (value < 0 || value > 1114111)
            {
                return false;
            }
            else return true;
        }
        /// <summary>
        /// Validation for checking UTF16 codes.
        /// Check if given is within the valid UTF16 range 0-1114111
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{int}"/></returns>
        public TestingToolsValidationResult<int> ValidateIntAsUTF16(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            if (IntIsValidUTF16(value))
            {
                result.Success = true;
                return result;
            }
            result.Success = false;
            result.ErrorMessage = "Valid range for UTF-16 is 0-1114111";
            return result;
        }
        /*
         * LONGS
         */
        //UnixTime
        internal TestingToolsValidationResult<long> ValidateLongAsUnixTime(long value, bool isMilliseconds)
        {
            // This is the only entry point; the flag decides which unit the bounds are read in.
            return isMilliseconds ? ValidateLongAsUnixTimeMillis(value) : ValidateLongAsUnixTimeSeconds(value);
        }
        private TestingToolsValidationResult<long> ValidateLongAsUnixTimeMillis(long value)
        {
            var result = new TestingToolsValidationResult<long>(value);

            /*
             * Compare long value to
             * https://unixtime.org/
             * values.
             * value must be no less than minimum (-62135596800000) accepted value in .NET, bound included
             * and
             * value must be no greater than maximum (253402300799999) accepted value in .NET, bound included
             */
            if (value >= -62135596800000)
            {
                if (value <= 253402300799999)
                {
                    result.Success = true;
                    return result;
                }
                else
                {
                    result.Success = false;
                    result.ErrorMessage = "Microseconds are not supported, UnixTime needs to be max 253402300799999 (9999-12-31 23:59:59.999)";
                    return result;
                }
            }
            else
            {
                result.Success = false;
                result.ErrorMessage = "Microseconds are not supported, UnixTime needs to be no less than -62135596800000 (0001-01-01 00:00:00.000)";
                return result;
            }
        }
        private TestingToolsValidationResult<long> ValidateLongAsUnixTimeSeconds(long value)
        {
            var result = new TestingToolsValidationResult<long>(value);

            /*
             * Compare long value to
             * https://unixtime.org/
             * values.
             * value must be no less than minimum (-62135596800) accepted value in .NET, bound included
             * and
             * value must be no greater than maximum (253402300799) accepted value in .NET, bound included
             */
            if (value >= -62135596800)
            {
                if (value <= 253402300799)
                {
                    result.Success = true;
                    return result;
                }
                else
                {
                    result.Success = false;
                    result.ErrorMessage = "UnixTime in seconds needs to be max 253402300799 (9999-12-31 23:59:59)";
                    return result;
                }
            }
            else
            {
                result.Success = false;
                result.ErrorMessage = "UnixTime in seconds needs to be no less than -62135596800 (0001-01-01 00:00:00)";
                return result;
            }
        }

        //DateTime
        /// <summary>
        /// Check if given int is valid to be used as hours in <see cref="System.DateTime"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{T}"/></returns>
        public TestingToolsValidationResult<int> ValidateIntAsHours(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            // Hours run from 0 to 23 inclusive; 24 is rejected, so midnight has to be given as 0.
            if (value >= 0)
            {
                if (value < 24)
                {
                    result.Success = true;
                    return result;
                }
            }

            result.Success = false;
            result.ErrorMessage = "Hours needs to be in the range 0-23";
            return result;
        }
        /// <summary>
        /// Check if given int is valid to be used as minutes in <see cref="System.DateTime"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{T}"/></returns>
        public TestingToolsValidationResult<int> ValidateIntAsMinutes(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            if (value >= 0)
            {
                if (value < 60)
                {
                    result.Success = true;
                    return result;
                }
            }

            result.Success = false;
            result.ErrorMessage = "Minutes needs to be in the range 0-59";
            return result;
        }
        /// <summary>
        /// Check if given int is valid to be used as seconds in <see cref="System.DateTime"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{T}"/></returns>
        public TestingToolsValidationResult<int> ValidateIntAsSeconds(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            if (value >= 0)
            {
                if (value < 60)
                {
                    result.Success = true;
                    return result;
                }
            }
            result.Success = false;
            result.ErrorMessage = "Seconds needs to be in the range 0-59";
            return result;
        }
        /// <summary>
        /// Check if given int is valid to be used as milliseconds in <see cref="System.DateTime"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsValidationResult{T}"/></returns>
        public TestingToolsValidationResult<int> ValidateIntAsMilliseconds(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            if (value >= 0)
            {
                // Milliseconds run from 0 to 999 inclusive; anything from 1000 up would carry into
                // the seconds, so it is rejected.
                if (value < 1000)
                {
                    result.Success = true;
                    return result;
                }
            }
            result.Success = false;
            result.ErrorMessage = "Milliseconds needs to be in the range 0-999";
            return result;
        }
        /*
         * BACKGROUND COLOR METHOD
         */
        public void SetBackgroundForTextBox(TextBox tb, SolidColorBrush brush)
        {
            tb.Background = brush;
        }
    }
}
