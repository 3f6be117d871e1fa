/*
 * xUnit checks on one shared CreditCardFactory: card numbers made with or without a valid Luhn
 * check digit, the checksum and check digit on a well-known Luhn sample, and expiry dates after or
 * before the current month.
 */
using System;
using TestingTools.CreditCardGenerator;
using Xunit;

namespace TestingTools.Tests
{
    public class CreditCardFactoryTests
    {
        private readonly CreditCardFactory factory = new CreditCardFactory();

        [Fact]
        public void GeneratedCardNumbersPassOrFailTheLuhnCheckAsAsked()
        {
            string valid = factory.GenerateCardNumber("4", 16, true);
            Assert.Equal(16, valid.Length);
            Assert.StartsWith("4", valid);
            // A checksum of 0 marks a number that passes the Luhn check, so the invalid card must
            // give any other value.
            Assert.Equal(0, factory.CalculateLuhnChecksum(valid));

            string invalid = factory.GenerateCardNumber("34", 15, false);
            Assert.Equal(15, invalid.Length);
            Assert.NotEqual(0, factory.CalculateLuhnChecksum(invalid));
        }

        [Fact]
        public void LuhnChecksumDoublesEverySecondDigitAndRejectsNonDigits()
        {
            Assert.Equal(0, factory.CalculateLuhnChecksum("79927398713"));
            Assert.Equal(3, factory.CalculateCreditCardCheckdigit("7992739871"));
            // The space makes the call throw InvalidCastException rather than being skipped.
            Assert.Throws<InvalidCastException>(() => factory.CalculateLuhnChecksum("4111 1111"));
        }

        [Fact]
        public void ExpiryIsWithinTheValidityOrInThePast()
        {
            // The expiry bounds count whole months from the first of this month, so the check
            // holds on any day.
            DateTime thisMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            DateTime valid = factory.GenerateExpiry(2, true);
            Assert.InRange(valid, thisMonth, thisMonth.AddMonths(25));

            DateTime invalid = factory.GenerateExpiry(2, false);
            Assert.InRange(invalid, thisMonth.AddMonths(-24), thisMonth);
        }
    }
}
