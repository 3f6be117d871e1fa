/*
 * Builds fake payment card records for testing. CreditCardFactory picks an issuer, choosing one at
 * random when given Any. It then picks an issuer-specific prefix and length, fills in random
 * digits and appends a Luhn check digit that is either correct or deliberately wrong. It then adds
 * an expiry date in the future or the past and a random colour. CreditCard holds the result and
 * derives its display strings from CardNumber and Expiry, while the factory keeps one Random and a
 * running ID counter, so each card it makes gets the next ID starting at 0.
 */
namespace TestingTools.CreditCardGenerator
{
    #region Using directives

    // .NET Framework ...
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    // TestingTools ...
    using TestingTools.ToolBox;
    #endregion

    public class CreditCard
    {
        public int ID { get; set; }

        public CreditCardIssuer Issuer { get; set; }

        public string CardNumber { get; set; }

        /// <summary>
        /// Groups digits by issuer: 15-digit Amex numbers become 4-6-5 and 14-digit Diners numbers
        /// become 4-6-4, while every other issuer gets 4-4-4-4, which needs at least 12 digits or
        /// Substring throws.
        /// </summary>
        public string FormattedCardNumber
        {
            get
            {
                if ((Issuer == CreditCardIssuer.Amex) || (Issuer == CreditCardIssuer.Diners))
                {
                    return String.Format("{0} {1} {2}",
                                         CardNumber.Substring(0, 4),
                                         CardNumber.Substring(4, 6),
                                         CardNumber.Substring(10));
                }
                else
                {
                    return String.Format("{0} {1} {2} {3}",
                                         CardNumber.Substring(0, 4),
                                         CardNumber.Substring(4, 4),
                                         CardNumber.Substring(8, 4),
                                         CardNumber.Substring(12));
                }
            }
        }

        public string CreditCardLastDigits
        {
            get
            {
                // Shows only the last four characters, e.g. a number ending 1234 gives "... 1234";
                // a number shorter than four characters throws.
                return String.Format("... {0}", CardNumber.Substring(CardNumber.Length - 4));
            }
        }

        public bool IsValidCardNumber { get; set; }

        public DateTime Expiry { get; set; }

        public bool IsValidExpiry { get; set; }

        public string Year
        {
            get
            {
                return Expiry.Year.ToString();
            }
        }

        public string ShortYear
        {
            get
            {
                // Takes characters 2 and 3 of the four-digit year, i.e. its last two digits.
                return Expiry.Year.ToString().Substring(2, 2);
            }
        }

        public string Month
        {
            get
            {
                // Pads single-digit months to two digits, so month 7 gives "07" and month 12 stays
                // "12".
                if (Expiry.Month >= 10)
                {
                    return Expiry.Month.ToString();
                }
                else
                {
                    return String.Format("0{0}", Expiry.Month);
                }
            }
        }

        public string ShortExpiry
        {
            get
            {
                return String.Format("{0}/{1}", Month, ShortYear);
            }
        }

        public Color CardColor { get; set; }

        public CreditCard()
        {
        }

        public CreditCard(CreditCardIssuer issuer,
                          string number,
                          DateTime expiry)
        {
            this.Issuer = issuer;
            this.CardNumber = number;
            this.Expiry = expiry;
        }

        public override string ToString()
        {
            // Placeholder {0} is the line break, so issuer, number, month and short year are {1}
            // to {4}.
            return String.Format("Issuer: {1}{0}Number: {2}{0}Good thru: {3}/{4}",
                                 Environment.NewLine,
                                 Issuer,
                                 CardNumber,
                                 Month,
                                 ShortYear);
        }
    }

    public class CreditCardFactory
    {
        private Random rng;
        private List<CreditCardIssuer> creditCardIssuers;
        /// <summary>
        /// Next ID to hand out; starts at 0 and rises by one per generated card.
        /// </summary>
        private int identifier;

        public CreditCardFactory()
        {
            rng = new Random();
            // Enum.GetValues returns values ordered by underlying value, so removing index 0 drops
            // Any only while Any has the lowest value; this list is what Any draws from.
            creditCardIssuers = Enum.GetValues(typeof(CreditCardIssuer)).Cast<CreditCardIssuer>().ToList();

            // Remove CreditCardIssuer.Any
            creditCardIssuers.RemoveAt(0);
        }

        public CreditCard GenerateCreditCard(CreditCardIssuer issuer,
                                             int maxValidity,
                                             bool validNumber = true,
                                             bool validExpiry = true)
        {
            CreditCard creditCard = new CreditCard();
            CreditCardIssuer creditCardIssuer =
                (issuer != CreditCardIssuer.Any) ? issuer : creditCardIssuers[rng.Next(creditCardIssuers.Count)];

            string prefix;
            int totalLength;
            string cardNumber;
            DateTime expiry;
            Color color;

            if (creditCardIssuer == CreditCardIssuer.Amex)
            {
                string[] prefixes = { "34", "37" };
                prefix = prefixes[rng.Next(prefixes.Length)];
                totalLength = 15;
            }
            else if (creditCardIssuer == CreditCardIssuer.Diners)
            {
                string[] prefixes = { "300", "301", "302", "303", "304", "305", "36", "38" };
                prefix = prefixes[rng.Next(prefixes.Length)];
                totalLength = 14;
            }
            else if (creditCardIssuer == CreditCardIssuer.MasterCard)
            {
                // Random.Next(1, 6) returns 1 to 5, so MasterCard prefixes are 51 to 55.
                prefix = "5" + rng.Next(1, 6);
                totalLength = 16;
            }
            else if (creditCardIssuer == CreditCardIssuer.Visa)
            {
                prefix = "4";
                totalLength = 16;
            }
            else
            {
                // Reached for any issuer value other than the four handled above.
                throw new NotImplementedException("This is an unknown credit card issuer ...");
            }

            cardNumber = GenerateCardNumber(prefix, totalLength, validNumber);
            expiry = GenerateExpiry(maxValidity, validExpiry);
            color = GetRandomColor();

            creditCard.ID = identifier;
            creditCard.Issuer = creditCardIssuer;
            creditCard.CardNumber = cardNumber;
            // The flags record what was requested; GenerateCardNumber and GenerateExpiry are what
            // make the number and date match them.
            creditCard.IsValidCardNumber = validNumber;
            creditCard.Expiry = expiry;
            creditCard.IsValidExpiry = validExpiry;
            creditCard.CardColor = color;

            identifier += 1;

            return creditCard;
        }

        public CreditCard GenerateRandomCreditCard()
        {
            // Validity of 1 to 10 years, and each flag is true about half the time.
            int maxValidity = rng.Next(1, 11);
            bool validNumber = rng.NextDouble() >= 0.5;
            bool validExpiry = rng.NextDouble() >= 0.5;
            return GenerateCreditCard(CreditCardIssuer.Any, maxValidity, validNumber, validExpiry);
        }

        public string GenerateCardNumber(string prefix, int totalLength, bool validNumber)
        {
            string cardNumber = prefix;

            // Fills to one short of totalLength so the check digit lands last; e.g. Visa prefix
            // "4" with length 16 adds 14 random digits for 15 characters.
            for (int i = 0, end = totalLength - cardNumber.Length - 1;
                 i < end;
                 i++)
            {
                cardNumber += rng.Next(10);
            }

            int computedCheckDigit = CalculateCreditCardCheckdigit(cardNumber);

            if (validNumber)
            {
                return cardNumber + computedCheckDigit;
            }

            // Generate random check digit ...
            int randomCheckDigit = computedCheckDigit;
            // Redraws until the digit differs from the correct one, so an invalid number always
            // fails the Luhn check.
            while (randomCheckDigit == computedCheckDigit)
            {
                randomCheckDigit = rng.Next(10);
            }
            return cardNumber + randomCheckDigit;
        }

        public DateTime GenerateExpiry(int maxValidity, bool validExpiry)
        {
            int validityInMonths = maxValidity * 12;
            DateTime now = DateTime.Now;

            if (validExpiry)
            {
                // Valid: 0 to validityInMonths months ahead, e.g. maxValidity 2 gives 0 to 24
                // months, where 0 keeps the current month.
                return now.AddMonths(rng.Next(validityInMonths + 1));
            }
            else
            {
                // Invalid: 1 to validityInMonths months back, so for maxValidity of at least 1 the
                // date is always before now.
                return now.AddMonths(-rng.Next(1, validityInMonths + 1));
            }
        }

        public int CalculateCreditCardCheckdigit(string cardNumber)
        {
            // Appending a zero puts the check digit's slot at the rightmost, undoubled position,
            // so the checksum of the rest can be read off directly. Example: 7992739871 becomes
            // 79927398710, whose checksum is 67 % 10 = 7, giving check digit 10 - 7 = 3.
            cardNumber += "0";
            int sum = CalculateLuhnChecksum(cardNumber);

            // A checksum of 0 needs check digit 0, not 10.
            if (sum != 0)
            {
                return (10 - sum);
            }
            return 0;
        }

        public int CalculateLuhnChecksum(string cardNumber)
        {
            int totalLength = cardNumber.Length;
            int tmpStringToInt;
            int sum = 0;
            int evenIndex = 0;

            // Walks from the rightmost digit; every second digit from the right (odd evenIndex) is
            // doubled, and a double above 9 loses 9, which equals adding its two digits, e.g. 8 ->
            // 16 -> 7.
            for (int i = totalLength - 1; i >= 0; i--)
            {
                string tmpString = cardNumber.Substring(i, 1);

                // Any non-digit character, including the spaces in FormattedCardNumber, throws.
                if (!(Int32.TryParse(tmpString, out tmpStringToInt)))
                {
                    throw new InvalidCastException(String.Format("CreditCard number can only contain numbers ({0})", tmpString));
                }

                if ((evenIndex % 2) != 0)
                {
                    if ((tmpStringToInt = tmpStringToInt * 2) > 9)
                    {
                        tmpStringToInt -= 9;
                    }
                }

                sum += tmpStringToInt;
                evenIndex++;
            }

            return (sum % 10);
        }

        public Color GetRandomColor()
        {
            // Each channel is 50 to 209, keeping colours away from pure black and pure white.
            return Color.FromRgb((byte)rng.Next(50, 210),
                                 (byte)rng.Next(50, 210),
                                 (byte)rng.Next(50, 210));
        }
    }
}
