/*
 * Checks typed text as integers for three uses: a counter-string length, a code in 0–255, or a
 * code point up to the Unicode maximum. Each TryParseStringTo method first calls
 * TryParseStringToInt and returns its failure unchanged. On success it runs the matching Validate
 * method, then returns either the original parse result or a new one carrying the validator's
 * message. The Validate methods wrap the IntIsValid checks in result objects, and the class keeps
 * no state.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace TestingTools.Validators
{
    public class TestingToolsParserAndValidationHelper
    {
        #region Validators

        /// <summary>
        /// Any positive int passes, while 0 and negatives fail, so the smallest accepted length is
        /// 1.
        /// </summary>
        public bool IntIsValidCounterStringLength(int value)
        {
            if (value <= 0)
                return false;

            return true;
        }

        public TestingToolsValidationResult<int> ValidateIntAsCounterStringLength(int value)
        {
            // The result keeps the checked value whether or not it passes, and only the failing
            // branch sets ErrorMessage.
            var result = new TestingToolsValidationResult<int>(value);

            if (IntIsValidCounterStringLength(value) == true)
            {
                result.Success = true;
            }
            else
            {
                result.Success = false;
                result.ErrorMessage = "The counter string length needs to be larger than 0";
            }

            return result;
        }

        public bool IntIsValidASCII(int value)
        {
            // Both ends are inclusive: 0 and 255 pass, while -1 and 256 fail.
            if (value < 0 || value > 255)
                return false;

            return true;
        }

        public TestingToolsValidationResult<int> ValidateIntAsASCII(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            if (IntIsValidASCII(value) == true)
            {
                result.Success = true;
            }
            else
            {
                result.Success = false;
                result.ErrorMessage = "ASCII code must be a value between 0-255";
            }

            return result;
        }

        public bool IntIsValidUTF16(int value)
        {
            // 1114111 is 0x10FFFF, the highest Unicode code point, and both ends are inclusive.
            if (value < 0 || value > 1114111)
                return false;

            return true;
        }

        public TestingToolsValidationResult<int> ValidateIntAsUTF16(int value)
        {
            var result = new TestingToolsValidationResult<int>(value);

            if (IntIsValidUTF16(value) == true)
            {
                result.Success = true;
            }
            else
            {
                result.Success = false;
                result.ErrorMessage = "Valid range for UTF-16 is 0-1114111";
            }

            return result;
        }
        #endregion

        #region Parsers

        /// <summary>
        /// Gives callers a result object instead of an out parameter; "abc", an empty string, null
        /// and numbers beyond int range all fail with the same message.
        /// </summary>
        public TestingToolsParsingResult<string, int> TryParseStringToInt(string value)
        {
            var result = new TestingToolsParsingResult<string, int>(value);

            int parsedValue = 0;
            // int.TryParse uses the current culture and accepts surrounding white space and a
            // leading sign, so " -7 " parses to -7.
            result.Success = int.TryParse(value, out parsedValue);

            if (result.Success == true)
            {
                result.ParsedValue = parsedValue;
            }
            else
            {
                result.ErrorMessage = "Not a valid integer";
            }

            return result;
        }

        public TestingToolsParsingResult<string, int> TryParseStringToCounterStringLength(string value)
        {
            // Format errors are reported first, so "x" yields "Not a valid integer" rather than
            // the length message.
            TestingToolsParsingResult<string, int> parserResult = TryParseStringToInt(value);

            if (parserResult.Success == false)
            {
                // parsing failed, no success, pass the parser result as is
                return parserResult;
            }

            // For "0", parsing succeeds with 0 but this check fails, so the caller gets the length
            // message.
            TestingToolsValidationResult<int> validatorResult = ValidateIntAsCounterStringLength(parserResult.ParsedValue);

            if (validatorResult.Success == true)
            {
                // integer was parsed and was also correct, return the success
                return parserResult;
            }
            else
            {
                // integer was parsed but was not correct, return the fail
                return new TestingToolsParsingResult<string, int>(value, validatorResult.ErrorMessage); 
            }
        }

        public TestingToolsParsingResult<string, int> TryParseStringToASCII(string value)
        {
            TestingToolsParsingResult<string, int> parserResult = TryParseStringToInt(value);

            if (parserResult.Success == false)
            {
                // parsing failed, no success, pass the parser result as is
                return parserResult;
            }

            // For "256", parsing gives 256, which fails here, so the returned result carries the
            // 0-255 message instead of the number.
            TestingToolsValidationResult<int> validatorResult = ValidateIntAsASCII(parserResult.ParsedValue);

            if (validatorResult.Success == true)
            {
                // integer was parsed and was also correct, return the success
                return parserResult;
            }
            else
            {
                // integer was parsed but was not correct, return the fail
                return new TestingToolsParsingResult<string, int>(value, validatorResult.ErrorMessage); 
            }
        }

        public TestingToolsParsingResult<string, int> TryParseStringToUtf16(string value)
        {
            TestingToolsParsingResult<string, int> parserResult = TryParseStringToInt(value);

            if (parserResult.Success == false)
            {
                // parsing failed, no success, pass the parser result as is
                return parserResult;
            }

            // For "1114112", parsing succeeds but this range check fails, while "1114111" passes
            // and the parse result is returned as is.
            TestingToolsValidationResult<int> validatorResult = ValidateIntAsUTF16(parserResult.ParsedValue);

            if (validatorResult.Success == true)
            {
                // integer was parsed and was also correct, return the success
                return parserResult;
            }
            else
            {
                // integer was parsed but was not correct, return the fail
                return new TestingToolsParsingResult<string, int>(value, validatorResult.ErrorMessage); 
            }
        }


        #endregion

        /// <summary>
        /// Assigns the brush directly, so tb must be non-null and the call must run on the thread
        /// that owns the control.
        /// </summary>
        public void SetBackgroundForTextBox(TextBox tb, SolidColorBrush brush)
        {
            tb.Background = brush;
        }
    }
}
