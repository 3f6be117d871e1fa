using System;
using System.Text;

namespace TestingTools.StringGenerator
{

    public class GuidGenerator
    {
        /// <summary>
        /// Generates a new GUID and converts it to string.
        /// </summary>
        public string GenerateGuid() => Guid.NewGuid().ToString();

        /// <summary>
        /// Generates a new GUID and encodes it with the stanard Base64 character set.
        /// </summary>
        public string GenerateBase64Guid() => Convert.ToBase64String(Guid.NewGuid().ToByteArray());

        /// <summary>
        /// Generates a new GUID and encodes it to Ascii85 as detailed in the official Adobe documentation.
        /// </summary>
        public string GenerateAscii85Guid() => EncodeByteArrayToAscii85(Guid.NewGuid().ToByteArray());

        /// <summary>
        /// Encodes a byte array to an Ascii85 (aka Adobe style, Base85) string.
        /// </summary>
        /// <param name="bytes">The byte array to encode.</param>
        private string EncodeByteArrayToAscii85(byte[] bytes)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));

            // This is only an initial capacity. For 16 bytes it is 20, the exact output when no
            // 'z' occurs.
            var encodedData = new StringBuilder(bytes.Length * 5 / 4);

            int inputIndex = 0;
            uint value = 0U;
            foreach (var b in bytes)
            {
                // Bytes are packed big-endian, so the first byte lands in the high bits: 01 02 03
                // 04 gives 0x01020304.
                value |= (uint)b << (24 - inputIndex * 8);
                inputIndex++;

                if (inputIndex != 4) continue;

                // Only a complete four-byte zero group collapses to 'z'. A partial zero group
                // still goes through normal encoding.
                if (value == 0)
                {
                    encodedData.Append('z');
                }
                else
                {
                    EncodeUintToAscii85Characters(encodedData, value, 0);
                }

                // Both must reset, or bits from this group would carry into the next.
                inputIndex = 0;
                value = 0U;
            }
            if (inputIndex != 0)
            {
                // The unfilled low bytes are still zero from the reset, which acts as padding. A
                // group of n leftover bytes yields n + 1 characters, so 3 leftover bytes give 4.
                EncodeUintToAscii85Characters(encodedData, value, 4 - inputIndex);
            }

            return encodedData.ToString();
        }

        /// <summary>
        /// Encodes a 32-bit unsigned integer to 5 ASCII characters.
        /// </summary>
        /// <param name="sb">The StringBuilder to append the result to.</param>
        /// <param name="value">The 32-bit unsigned integer to be encoded.</param>
        /// <param name="paddingBytes">The number of bytes that have been appended to the value to achieve the alghnment requirements.</param>
        private static void EncodeUintToAscii85Characters(StringBuilder sb, uint value, int paddingBytes)
        {
            const uint Ascii85Radix = 85U;
            char[] encodedChunk = new char[5];
            for (int i = encodedChunk.Length - 1; i >= 0; i--)
            {
                // Digits are filled from the last slot, so the most significant digit comes first.
                // Adding 0x21 keeps every character between '!' and 'u'.
                encodedChunk[i] = (char)(value % Ascii85Radix + 0x21);
                value /= Ascii85Radix;
            }

            if (paddingBytes != 0)
            {
                Array.Resize(ref encodedChunk, 5 - paddingBytes);
            }
            sb.Append(encodedChunk);
        }
    }

}
