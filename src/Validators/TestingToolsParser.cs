using System;

namespace TestingTools.Validators
{
    /// <summary>
    /// Class containing methods for parsing values
    /// </summary>
    public class TestingToolsParser
    {
        /// <summary>
        /// Taken from App at construction, so the global validation helper must exist before any
        /// parser is created.
        /// </summary>
        private TestingToolsValidationHelper validator = App.globalValidationHelper;

        /*
         * INTEGERS
         */
        public TestingToolsParsingResult<string, int> TryParseStringToInt(string value)
        {
            var result = new TestingToolsParsingResult<string, int>(value);
            // Uses the current culture and integer style; null, empty, or out-of-range input fails
            // and leaves ParsedValue at 0.
            result.Success = int.TryParse(value, out int parsedValue);

            if (!result.Success)
            {
                result.ErrorMessage = "Not a valid integer";
                return result;
            }

            result.ParsedValue = parsedValue;
            return result;
        }

        /*
         * LONGS
         */
        public TestingToolsParsingResult<string, long> TryParseStringToLong(string value)
        {
            var result = new TestingToolsParsingResult<string, long>(value);
            result.Success = long.TryParse(value, out long parsedValue);

            if (!result.Success)
            {
                result.ErrorMessage = "Not a valid long";
                return result;
            }

            result.ParsedValue = parsedValue;
            return result;
        }

        /*
         * DECIMALS
         */
        public TestingToolsParsingResult<string, decimal> TryParseStringToDecimal(string value)
        {
            var result = new TestingToolsParsingResult<string, decimal>(value);
            // Dots become commas so that either "1.5" or "1,5" parses under the Swedish culture,
            // where the comma is the decimal separator. A value that already has both, such as
            // "1.000,5", ends up with two commas and is rejected.
            string replacedValue = value.Replace('.', ',');

            // A fixed culture makes the result independent of the machine's regional settings.
            // value must not be null, because Replace above would throw first.
            result.Success = decimal.TryParse(replacedValue, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CreateSpecificCulture("sv-SE"), out decimal parsedValue);

            if (!result.Success)
            {
                result.ErrorMessage = "Not a valid decimal value";
                return result;
            }

            result.ParsedValue = parsedValue;
            return result;
        }

        /*
         * INTEGERS -> PARSING AND VALIDATION
         */
        //Counter string length
        /// <summary>
        /// Try parsing given string to an int which is valid to be used as counter string length
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsParsingResult{K,T}"/></returns>
        public TestingToolsParsingResult<string, int> TryParseStringToCounterStringLength(string value)
        {
            //First try to parse the value
            var result = TryParseStringToInt(value);

            //Bail out if parsing failed
            if (!result.Success)
            {
                // A failed parse is returned as it is, with its "Not a valid integer" message, and
                // no range check runs.
                return result;
            }

            //Parsing was successfull
            //Now validate the parsed value
            var validationResult = validator.ValidateIntAsCounterStringLength(result.ParsedValue);
            //Boolena to check if the parsing/validation was ok
            if (validationResult.Success)
            {
                //Return the parsing result
                return result;
            }
            else
            {
                //Return a new TestingToolsParsingResult
                return new TestingToolsParsingResult<string, int>(value, validationResult.ErrorMessage);
            }
        }

        //ASCII
        /// <summary>
        /// Try parsing given string to an int which is valid for ASCII
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsParsingResult{K,T}"/></returns>
        public TestingToolsParsingResult<string, int> TryParseStringToASCII(string value)
        {
            //First try to parse the value
            var result = TryParseStringToInt(value);

            //Bail out if parsing failed
            if (!result.Success)
            {
                return result;
            }

            //Parsing was successfull
            //Now validate the parsed value
            var validationResult = validator.ValidateIntAsASCII(result.ParsedValue);
            //Boolena to check if the parsing/validation was ok
            if (validationResult.Success)
            {
                //Return the parsing result
                return result;
            }
            else
            {
                //Return a new TestingToolsParsingResult
                return new TestingToolsParsingResult<string, int>(value, validationResult.ErrorMessage);
            }
        }

        //UTF-16
        /// <summary>
        /// Try parsing given string to an int which is valid to be used as UTF-16 code
        /// </summary>
        /// <param name="value"></param>
        /// <returns><see cref="TestingToolsParsingResult{K,T}"/></returns>
        public TestingToolsParsingResult<string, int> TryParseStringToUtf16(string value)
        {
            //First try to parse the value
            var result = TryParseStringToInt(value);

            //Bail out if parsing failed
            if (!result.Success)
            {
                return result;
            }

            //Parsing was successfull
            //Now validate the parsed value
            var validationResult = validator.ValidateIntAsUTF16(result.ParsedValue);
            //Boolena to check if the parsing/validation was ok
            if (validationResult.Success)
            {
                //Return the parsing result
                return result;
            }
            else
            {
                //Return a new TestingToolsParsingResult
                return new TestingToolsParsingResult<string, int>(value, validationResult.ErrorMessage);
            }
        }
        /*
         * LONGS -> PARSING AND VALIDATION
         */
        //UnixTime
        public TestingToolsParsingResult<string, long> TryParseStringToUnixTimeMillis(string value)
        {
            // The value is parsed as a long because millisecond timestamps go beyond the int
            // range, for example 253402300799999.
            var result = TryParseStringToLong(value);

            //Bail out if parsing failed
            if (!result.Success)
            {
                return result;
            }

            /*
             * Parsing was successfull
             * Now Validate the parsed value
             */
            var validationResult = validator.ValidateLongAsUnixTime(result.ParsedValue, true);

            //Boolean to check if the parsing/validation was ok
            if (validationResult.Success)
            {
                //Return the parsing result
                return result;
            }
            else
            {
                //Return a new TestingToolsParsingResult
                return new TestingToolsParsingResult<string, long>(value, validationResult.ErrorMessage);
            }
        }
        public TestingToolsParsingResult<string, long> TryParseStringToUnixTimeSeconds(string value)
        {
            var result = TryParseStringToLong(value);

            //Bail out if parsing failed
            if (!result.Success)
            {
                return result;
            }

            /*
            * Parsing was successfull
            * Now Validate the parsed value
            */
            var validationResult = validator.ValidateLongAsUnixTime(result.ParsedValue, false);

            //Boolean to check if the parsing/validation was ok
            if (validationResult.Success)
            {
                //Return the parsing result
                return result;
            }
            else
            {
                //Return a new TestingToolsParsingResult
                return new TestingToolsParsingResult<string, long>(value, validationResult.ErrorMessage);
            }
        }
    }
}
