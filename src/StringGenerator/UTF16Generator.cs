namespace TestingTools.StringGenerator
{
    /// <summary>
    /// This class generate some group of UTF-16 characters, such as Arabic, Cyrillic from their decimal unicode values.
    /// </summary>
    public class UTF16Generator
    {
        /// <summary>
        /// Generate character by decimal unicode from 0 ~ 1114111(U+10FFFF)
        /// </summary>
        /// <param name="code"> integer within 0 ~ 1114111 </param>
        public string GenerateSingleCharacterFromInt(int code)
        {
            // Range check on the code point. Anything outside 0..0x10FFFF is rejected before any
            // conversion is tried.
            if ((code > 1114111 || code < 0)) //1114111 (U+10FFFF) is the end of UTF16-char range.
            {
                throw new System.ArgumentOutOfRangeException("Code", "Must be between 0 and 1114111");
            }

            if (code > 0xFFFF)
            {
                return char.ConvertFromUtf32(code);
            }

            // Code points up to 0xFFFF fit in one UTF-16 unit and are cast directly. This includes
            // the surrogate range D800..DFFF, which char.ConvertFromUtf32 would reject, so a range
            // crossing it yields lone surrogates instead of throwing.
            return ((char)code).ToString();
        }

        /// <summary>
        /// Generate UTF-16 String from start integer to end integer
        /// </summary>
        public string GenerateRangeOfCharactersFromInt(int startCode, int endCode)
        {
            // Starts empty and is filled by one of the three branches below, depending on the
            // order of the bounds.
            string result = "";
            try
            {
                // Equal bounds yield exactly one character. Both loops include both ends, so the
                // result never comes back empty.
                if (startCode == endCode)
                {
                    result = GenerateSingleCharacterFromInt(startCode);
                }
                else if (startCode < endCode)
                {
                    // The bound endCode + 1 keeps endCode in the output, e.g. 0x41..0x43 gives
                    // "ABC". If endCode is int.MaxValue, endCode + 1 wraps negative and the loop
                    // body never runs.
                    for (int i = startCode; i < (endCode + 1); i++)
                    {
                        // Each step allocates a new string, so cost grows with the square of the
                        // range length. The CJK property concatenates about 27,000 characters this
                        // way.
                        result += GenerateSingleCharacterFromInt(i);
                    }
                }
                else
                {
                    // Reversed bounds are walked downward, so characters come out in descending
                    // order, e.g. (0x43, 0x41) gives "CBA". The bound endCode - 1 keeps endCode
                    // included.
                    for (int i = startCode; i > (endCode - 1); i--)
                    {
                        result += GenerateSingleCharacterFromInt(i);
                    }
                }

                return result;
            }
            catch (System.Exception)
            {

                // The exception is rethrown unchanged, keeping its stack trace. An out-of-range
                // code partway through a range throws, and no partial result is returned.
                throw;
            }
        }

        /// <summary>
        /// 
        /// <para>Romanisation  0041..005A, 0061..007A</para> 
        /// <para>    <b>latin Characters(128)*:  	0000..007F, 0080..00FF, 0100..017F, 0180..024F, 0250..02AF, 1E00..1EFF, 2C60..2C7F, A720..A7FF, FB00..FB4F</b></para>
        /// <para>European    0370..03E1, 2C80..2CFF, 1F00..1FBC, 1FC2..1FCC, 1FD0..1FDB, 1FE0..1FEC, 1FF2..1FFC</para>
        /// <para>    <b>Greek Characters (234*) :  0370..03FF, 1F00..1FFF</b></para>
        /// <para>    <b>Coptic Characters (128*): 2C80..2CFF</b></para>
        /// <para>Cyrillic
        ///   </b>Cyrillic Characters*: 0400..0525, 1C80..1C8A</b></para>
        /// <para>Armenian    0531..0556</para>
        /// <para>Hebrew     05D0..05F4</para>
        /// <para>
        /// <b>Arabic Characters(512*): 0600..06FF, 0750..077F, 0870..089F, 08A0..08FF, FB50..FDFF, FE70..FEFF, 1EC70..1ECBF, 1ECC0..1ECFF, 1ED00..1ED4F, 1EE00..1EEFF, 1EE00..1EEFF</b>
        ///   </para>
        /// <para>Syriac   0700..074F</para>
        /// <para>Thaana  0780..07BF</para>
        /// <para>N'Ko 07C0..07FF</para>
        /// <para>Samaritan   0800..083F</para>
        /// <para>Mandaic     0840..086F</para>
        /// <para>
        /// Devanagari Characters*: 0900..097F, A8E0..A8FF, 11B00..11B5F</para>
        /// <para>
        /// Bengali Characters*: 0980..09FF</para>
        /// <para>
        /// Gurmukhi Characters*: 0A00..0A7F</para>
        /// <para>
        /// Gujarati Characters*: 0A80..0AFF
        ///</para>
        /// <para>
        /// Oriya Characters*: 0B00..0B7F</para>
        /// <para>
        /// Tamil Characters*: 0B80..0BFF</para>
        /// <para>
        /// Telugu Characters*: 0C00..0C7F</para>
        /// <para>
        /// Kannada Characters*: 0C80..0CFF</para>
        /// <para>
        /// Malayalam Characters*: 0D00..0D7F</para>
        /// <para>
        /// Sinhala Characters*: 0D80..0DFF</para>
        /// <para>Thai 
        ///     </b>Thai Characters*:  0E01..0E3A, 0E40..0E5B</b></para>
        /// <para>Lao Characters 0E81..0E9F
        ///    
        /// </para>
        /// <para>Tibetan Characters: 0F00..0F47, 0F49..0F6C, 0F71..0F97, 0F99..0FBC, 0FBE..0FCC, 0FCE..0FD4, 0FD9..0FDA
        ///    
        /// </para>
        /// <para>
        /// Myanmar Characters*: 1000..1097, 1100..109F, A92E..A92F, AA60..AA7F
        ///    </para>
        /// <para>Georgian
        ///    
        /// 10A0..10C5, 10D0..10FA, 10FC..10FF, 1C90..1CBA, 1CBD..1CBF
        /// </para>
        /// <para>
        /// Ethiopic Characters*: 1200..1248, 124A..124D, 1250..1256, 1258, 125A..125D, 1260..1288, 128A..128D, 1290..12B0, 12B2..12B5, 12B8..12BE, 12C0, 12C2..12C5, 12C8..12D6, 12D8..1310, 1312..1315, 1318..135A, 135D..137C, 1380..1399, 2D80..2D96, 2DA0..2DA6, 2DA8..2DAE, 2DB0..2DB6, 2DB8..2DBE, 2DC0..2DC6, 2DC8..2DCE, 2DD0..2DD6, 2DD8..2DDE, AB01..AB06, AB09..AB0E, AB11..AB16, AB20..AB26, AB28..AB2E
        ///    
        /// </para>
        /// <para>
        /// Cherokee Characters*: 13A0..13F5, 13F8..13FD, AB70..ABBF</para>
        /// <para>
        /// Canadian Aboriginal Characters*: 1400..167F, 18B0..18F5
        ///    
        /// </para>
        /// <para>
        /// Ogham Characters*: 1680..1681 169C</para>
        /// <para>
        /// Runes Characters*: 16A0..16EA, 16EE..16F8</para>
        /// <para>
        /// Khmer Characters*: 1780..17B3, 17D7, 17DC, 19E0..19FF</para>
        /// <para>
        /// Mongolian Characters*: 1800..1801, 1804, 1806..1819, 1820..1878, 1880..18AA, 11660..1166C</para>
        /// <para>
        /// Philippine Characters*: 1700..1714, 1720..1734, 1740..1753, 1760..176C, 176E..1770,
        /// 1772..1773</para>
        /// <para>
        /// Tagalog Characters*: 1700..1714</para>
        /// <para>
        /// Hanunoo Characters*: 1720..1736</para>
        /// <para>
        /// Buhid Characters*: 1740..1753</para>
        /// <para>
        /// Tagbanwa Characters*: 1760..1773</para>
        /// <para>
        /// Limbu Characters*: 1900..191E, 1920..192B, 1930..193B, 1940, 1944..194F</para>
        /// <para>
        /// Tai Le Characters*: 1950..196D, 1970..1974</para>
        /// <para>
        /// New Tai Lue Characters*: 1980..19AB, 19B0..19C9, 19D0..19DA, 19DE..19DF</para>
        /// <para>
        /// Kham Characters*: 19E0..19FF</para>
        /// <para>Balinese 
        ///    
        /// 1B00..1B4B, 1B50..1B7C
        /// </para>
        /// <para>
        /// Batak Characters*: 1BC0..1BF3, 1BFC..1BFF</para>
        /// <para>Lepcha 
        ///    1C00..1C37, 1C3B..1C49, 1C4D..1C4F
        /// 
        /// </para>
        /// <para>Ol Chiki 
        ///   1C50..1C7F
        /// 
        /// </para>
        /// <para>
        /// Sundanese Characters*: 1B80..1BBF, 1CC0..1CC7</para>
        /// <para>
        /// Vedic Extensions​*: 1CD0..1CF9</para>
        /// <para>Phonetic Extensions 1D00..1D7F, 1D80..1DBF
        ///    
        /// </para>
        /// <para>
        /// Superscripts and Subscripts​ 2070..209C</para>
        /// <para>Vietnamese 
        ///    0041..005A, 00C0..00C3, 00C8..00CA, 00CC..00CD, 00D2..00D5, 00D9..00DA, 00DD, 0102..0103, 0110..0111, 0128..0129, 0168..0169, 01A0..01A1, 01AF..01B0, 0300..0301, 0303, 0309, 0323, 20AB
        ///    
        /// 
        /// </para>
        /// <para>
        /// Mathematical Alphanumeric Symbols​ 1D400..1D7FF</para>
        /// <para>Emoji 1F030..1F093, 1F0A0..1F0AE, 1F0B1..1F0BF, 1F0C1..1F0CF, 1F0D1..1F0F5,
        /// ..1F170..1F251, 1F300..1F5FF, 1F600..1F64F, 1F680..1F6C5, 1F700..1F773, 1F780..1F7D8, 1F7E0..1F7EB, 1F900..1F93E, 1F940..1F970, 1F973..1F976, 1F97A..1F9A2, 1F9B0..1F9B9, 1F9C0..1F9C2, 1F9D0..1F9FF, 1FA70..1FA73, 1FA78..1FA82, 1FA90..1FA95
        ///    </para>
        /// </summary>
        public string ArabicCharacters
        {
            get
            {
                // Only the 0600..06FF block is generated, not the other Arabic ranges listed in
                // the summary above.
                return GenerateRangeOfCharactersFromInt(0x0600, 0x06FF);
            }
        }

        /// <summary>
        /// 
        /// <para>Braille 2800..28FF</para>
        /// 
        /// </summary>
        public string BrailleCharacters
        {
            get
            {
                return GenerateRangeOfCharactersFromInt(0x2800, 0x28FF);
            }
        }

        /// <summary>
        /// 
        /// <para>
        /// Cherokee Characters*: 13A0..13FF, AB70..ABBF</para>
        /// 
        /// </summary>
        public string CherokeeCharacters
        {
            get
            {
                // The two blocks are joined in ascending order, with no separator between them.
                return GenerateRangeOfCharactersFromInt(0x13A0, 0x13FF) + GenerateRangeOfCharactersFromInt(0xAB70, 0xABBF);
            }
        }

        /// <summary>
        /// 
        /// <para>CJK Characters*:  2E80..2EF3, 3000..303F, 3190..319F, 3300..33FF, 3400..4DBF,
        /// 4E00..9FFF, FE30..FE4F, FF00..FFEF, 20000..3FFFF, F900..FAFF, 2F00..2FD5</para>
        /// </summary>
        public string CJKCharacters
        {
            get
            {
                // Generates 31C0..31EF, then one continuous span 3300..9FFF that crosses several
                // blocks. Each read builds about 27,000 characters again, so callers should store
                // the result rather than read the property repeatedly.
                return GenerateRangeOfCharactersFromInt(0x31C0, 0x31EF) + GenerateRangeOfCharactersFromInt(0x3300, 0x9FFF);
            }
        }

        /// <summary>
        /// 
        /// <para>Cyrillic 0400..052F</para>
        /// </summary>
        public string CyrillicCharacters
        {
            get
            {
                return GenerateRangeOfCharactersFromInt(0x0400, 0x052F);
            }
        }

        /// <summary>
        /// 
        /// <para>Devanagari 0900..097F, A8E0..A8FF, 11B00..11B5F</para>
        /// 
        /// </summary>
        public string DevanagariCharacters
        {
            get
            {
                // Only the two blocks below 0xFFFF are used, so the result holds no surrogate
                // pairs.
                return GenerateRangeOfCharactersFromInt(0x0900, 0x097F) + GenerateRangeOfCharactersFromInt(0xA8E0, 0xA8FF);
            }
        }

        /// <summary>
        /// 
        /// <para>
        /// Greek Characters*: 0370..03FF, 1F00..1FFF</para>
        /// </summary>
        public string GreekCharacters
        {
            get
            {
                return GenerateRangeOfCharactersFromInt(0x0370, 0x03FF) + GenerateRangeOfCharactersFromInt(0x1F00, 0x1FFF);
            }
        }

        /// <summary>
        /// 
        /// <para>Katakana 30A0..30FF, FF00..FF9F
        ///    
        /// 
        /// </para>
        /// <para>
        /// Hiragana 	3040..309F
        /// </para>
        /// <para>
        /// Katakana Phonetic Extensions 31F0..31FF</para>
        /// <para>
        /// Bopomofo 3100..312F, 31A0..31BF</para>
        /// <para>
        /// Halfwidth and Fullwidth Forms*: FF00..FF9F</para>
        /// </summary>
        public string JapaneseCharacters
        {
            get
            {
                // The order is Hiragana, then Katakana, then Katakana Phonetic Extensions.
                // 3040..30FF come out as one unbroken run, because the first two ranges meet.
                return GenerateRangeOfCharactersFromInt(0x3040, 0x309F) + GenerateRangeOfCharactersFromInt(0x30A0, 0x30FF) + GenerateRangeOfCharactersFromInt(0x31F0, 0x31FF);
            }
        }

        /// <summary>
        /// 
        /// <para>Hangul Compatibility Jamo 3130..318F</para>
        /// <para>Hangul Jamo 1100..11FF</para>
        /// <para>Hangul Jamo Extended-A A960..A97F</para>
        /// <para>Hangul Syllables AC00..D7AD
        ///    </para>
        /// <para>
        /// Hangul Jamo Extended-B D7B0..D7FF</para>
        /// 
        /// </summary>
        public string KoreanCharacters
        {
            get
            {
                // The last range is AC00..D7FF, which covers Hangul Syllables and Jamo Extended-B
                // and ends just before the surrogate range at D800. Each read rebuilds more than
                // 11,000 characters.
                return GenerateRangeOfCharactersFromInt(0x1100, 0x11FF) + GenerateRangeOfCharactersFromInt(0x3130, 0x318F) + GenerateRangeOfCharactersFromInt(0xA960, 0xA97F) + GenerateRangeOfCharactersFromInt(0xAC00, 0xD7FF);
            }
        }

        /// <summary>
        /// 
        /// <para>C: 0000..007F
        ///    </para>
        /// <para>
        /// Latin-1 Supplement: 0080..00FF
        ///    </para>
        /// <para>
        /// Latin Extended-A: 0100..017F
        ///    </para>
        /// <para>
        /// Latin Extended-B: 0180..024F
        ///    </para>
        /// <para>
        /// IPA Extensions​ 0250..02AF</para>
        /// <para>Phonetic Extensions Supplement 1D80..1DBF
        ///    </para>
        /// <para>
        /// Latin Extended Additional 1E00..1EFF
        ///    </para>
        /// <para>
        /// Latin Extended-C: 2C60..2C7F
        ///    </para>
        /// <para>
        /// Latin Extended-D: A720..A7FF
        ///    </para>
        /// <para>Word Separator Middle Dot​ 00B7</para>
        /// <para>
        /// Alphabetic Presentation Forms​ FB00..FB4F</para>
        /// <para>
        /// Combining Diacritical Marks​ 0300..036F</para>
        /// <para>
        /// Combining Half Marks​ FE20..FE2F</para>
        /// 
        /// </summary>
        public string LatinCharacters
        {
            get
            {
                // The span 0x41..0x7A also includes the six ASCII punctuation characters between
                // 'Z' and 'a'. The second span starts at 0xA0, after the C1 controls.
                return GenerateRangeOfCharactersFromInt(0x0041, 0x007A) + GenerateRangeOfCharactersFromInt(0xA0, 0x024F);
            }
        }

        /// <summary>
        /// 
        /// <para>Mathematical Alphanumeric Symbols​ 1D400..1D7FF</para>
        /// <para>Mathematical Operators 	2200..22FF</para>
        /// <para>Mathematical Optical 	27D0..27EF</para>
        /// <para>Miscellaneous Mathematical Symbols-B and Supplemental Mathematical Operators 2980..2AFF</para>
        /// 
        /// </summary>
        public string MathematicalCharacters
        {
            get
            {
                // Three ranges are joined in ascending order: Mathematical Operators, 27D0..27EF
                // and 2980..2AFF.
                return GenerateRangeOfCharactersFromInt(0x2200, 0x22FF) + GenerateRangeOfCharactersFromInt(0x27D0, 0x27EF) + GenerateRangeOfCharactersFromInt(0x2980, 0x2AFF);
            }
        }

        /// <summary>
        /// 
        /// <para>Philippine 1700..177F (Tagalog, Hanunoo, Buhid, Tagbanwa)</para>
        /// 
        /// </summary>
        public string PhilippineCharacters
        {
            get
            {
                return GenerateRangeOfCharactersFromInt(0x1700, 0x177F);
            }
        }

        /// <summary>
        /// 
        /// <para>Runic 16A0..16EA, 16EE..16F8</para>
        /// 
        /// </summary>
        public string Runes
        {
            get
            {
                // One continuous range is used, so 16EB..16ED, which the summary leaves out, are
                // included here.
                return GenerateRangeOfCharactersFromInt(0x16A0, 0x16F8);
            }
        }

        /// <summary>
        /// 
        /// <para>Thai Characters: 0E01..0E3A, 0E3F..0E5B</para>
        /// 
        /// </summary>
        public string ThaiCharacters
        {
            get
            {
                // Two ranges are used: 0E01..0E3A and 0E3F..0E5B.
                return GenerateRangeOfCharactersFromInt(0x0E01, 0x0E3A) + GenerateRangeOfCharactersFromInt(0x0E3F, 0x0E5B);
            }
        }
    }
}
