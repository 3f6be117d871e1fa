namespace TestingTools.StringGenerator
{
    using System;
    using System.Text;

    /// <summary>
    /// Handles ASCII related read/write operations, requesting data from and generating data to ASCII format
    /// </summary>
    public class ASCIIGenerator
    {
        // ASCII Wiki: https://en.wikipedia.org/wiki/ASCII
        // See also: Code page 437: https://en.wikipedia.org/wiki/Code_page_437

        private Encoding encoding;

        /// <summary>
        /// Initializes a new instance of the ASCIIGenerator class
        /// </summary>
        public ASCIIGenerator()
        {
            // Encoding with code page 437 - the original ASCII code page, as defined by IBM
            encoding = Encoding.GetEncoding("437");
        }

        /// <summary>
        /// Generate string of a single ASCII character
        /// </summary>
        /// <param name="code">
        /// Character defined by the ASCII code (code page 437) with values ranging from 0 to 255 (decimal)
        /// </param>
        /// <returns>
        /// String representing the ASCII character with the given code
        /// </returns>
        public string GenerateSingleCharacter(int code)
        {
            // Only the 256 single-byte values of the code page are allowed; anything else would be
            // truncated by the byte cast below.
            if (code < 0 || code > 255)
            { 
                throw new ArgumentOutOfRangeException("Code", "Must be >= 0 and < 256");
            }

            // Some bytes in code page 437 decode to symbols outside the ASCII range, so the result
            // is one character that is not always 7-bit.
            return encoding.GetString(new byte[] { (byte)code });
        }

        /// <summary>
        /// Generate a string containing a range of ASCII characters
        /// </summary>
        /// <param name="startCode">
        /// The first ASCII character in the range of characters to generate
        /// </param>
        /// <param name="endCode">
        /// The last ASCII character in the range of characters to generate
        /// </param>
        /// <returns>
        /// String containing a range of ASCII characters
        /// </returns>
        public string GenerateRangeOfCharacters(int startCode, int endCode)
        {
            // Starts empty so an exception in the loop leaves no partial string to return.
            string returnValue = "";

            try
            {
                // Equal codes give one character; the two loops below give inclusive ranges in
                // either direction, e.g. 67 to 65 gives "CBA".
                if (startCode == endCode)
                {
                    returnValue = GenerateSingleCharacter(startCode);
                }
                else if (startCode < endCode)
                {
                    // endCode + 1 makes the end code inclusive, so 65 to 67 gives three
                    // characters.
                    for (int i = startCode; i < endCode + 1; i++)
                    {
                        returnValue += GenerateSingleCharacter(i);
                    }
                }
                else
                {
                    // startCode > endCode
                    for (int i = startCode; i > endCode - 1; i--)
                    {
                        // An out-of-range code throws partway through; the partial string is
                        // discarded and the exception passes up.
                        returnValue += GenerateSingleCharacter(i);
                    }
                }

                return returnValue;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
