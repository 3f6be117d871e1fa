/*
 * Tests CurrencyConverter against a saved rates file copied beside the test assembly. It checks
 * converting an amount into every loaded currency, and the empty results before any load, for a
 * currency the file lacks and after a failed load.
 */
using System;
using System.IO;
using System.Linq;
using TestingTools.Currency;
using TestingTools.ToolBox;
using Xunit;

namespace TestingTools.Tests
{
    public class CurrencyConverterTests
    {
        private static readonly string RatesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", "eurofxref-daily.xml");

        [Fact]
        public void LoadedRatesConvertAnAmountToEveryLoadedCurrency()
        {
            var converter = new CurrencyConverter();

            Assert.True(converter.LoadCurrencyExchangeRates(RatesFile));
            Assert.Equal("2026-12-11", converter.FxRatesDate);

            var results = converter.ConvertToAllCurrencies(EcbCurrency.USD, 100M);

            // Results come in currency-code order and include the source currency itself,
            // unchanged at 100.
            Assert.Equal(new[] { EcbCurrency.EUR, EcbCurrency.GBP, EcbCurrency.SEK, EcbCurrency.USD }, results.Select(r => r.Currency).ToArray());
            // Amount is ExactAmount shown to two decimals, so SEK 920.984 appears as 920.98.
            Assert.Equal(new[] { 80M, 68M, 920.98M, 100M }, results.Select(r => r.Amount).ToArray());
            Assert.Equal(920.984M, results[2].ExactAmount);
            Assert.Equal("CurrencyFlags/GBP.gif", results[1].Flag);
            Assert.Equal("Pound sterling", results[1].ToolTip);
        }

        [Fact]
        public void MissingRatesGiveNoResultsAndFailedLoadDropsEarlierRates()
        {
            var converter = new CurrencyConverter();
            Assert.Empty(converter.ConvertToAllCurrencies(EcbCurrency.EUR, 1M));
            converter.LoadCurrencyExchangeRates(RatesFile);
            Assert.Empty(converter.ConvertToAllCurrencies(EcbCurrency.JPY, 1M));

            // A failed load returns false and clears both the date and the rates from the earlier
            // load.
            Assert.False(converter.LoadCurrencyExchangeRates(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", "missing.xml")));
            Assert.Null(converter.FxRatesDate);
            Assert.Empty(converter.ConvertToAllCurrencies(EcbCurrency.EUR, 1M));
        }
    }
}
