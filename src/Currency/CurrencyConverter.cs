using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using TestingTools.ToolBox;

namespace TestingTools.Currency
{
	/// <summary>
	/// Provides Currency Converter functionality.
	/// </summary>
	public class CurrencyConverter
	{
		
		#region public properties

		/// <summary>
		/// Holds the time attribute of the first Cube element that carries one; it is null after a
		/// reset or a failed load.
		/// </summary>
		public string FxRatesDate { get; private set; }

		#endregion public properties

		#region private properties

		/// <summary>
		/// Currency code mapped to units per one euro; EUR is always present after a successful
		/// load.
		/// </summary>
		private Dictionary<string, decimal> FxRates { get; set; }

		#endregion private properties

		#region constructors

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public CurrencyConverter()
		{
			
		}
		#endregion constructors

		#region public methods

		/// <summary>
		/// Loads the daily currency exchange rates provided by the European Cebtral Bank (ECB).
		/// </summary>
		/// <param name="uri">URI to ECB Web Service</param>
		/// <returns>loading result as <see cref="bool"/></returns>
		public bool LoadCurrencyExchangeRates(string uri = "https://www.ecb.europa.eu/stats/eurofxref/eurofxref-daily.xml")
		{
			// The state is cleared first so a failed load never leaves stale rates or a stale date
			// behind.
			ResetCurrencyConverter();

			try
			{
				XNamespace ns = "http://www.ecb.int/vocabulary/2002-08-01/eurofxref";
				XDocument xml = XDocument.Load(uri);

				// Only Cube elements with a currency attribute count as rates. A duplicate
				// currency code makes ToDictionary throw, and a missing or non-numeric rate throws
				// in the decimal cast; both are turned into a false return below.
				Dictionary<string, decimal> tempFxRates = xml.Descendants(ns + "Cube")
													.Where(cube => cube.Attributes().Any(a => a.Name == "currency"))
													.ToDictionary(cube => cube.Attribute("currency").Value, cube => (decimal)cube.Attribute("rate"));
				
				// add base EUR rate for generic use
				if (!tempFxRates.Keys.Contains("EUR"))
				{
					tempFxRates.Add("EUR", 1.0M);
				}

				// First throws when no Cube has a time attribute, which also makes the load fail.
				string tempFxRatesDate = xml.Descendants(ns + "Cube")
											.Where(cube => cube.Attributes().Any(a => a.Name == "time"))
											.Select(cube => cube.Attribute("time").Value).First();

				// The results are kept only after all parsing has succeeded, so the converter
				// holds either a full set of rates or none.
				this.FxRates = tempFxRates;
				this.FxRatesDate = tempFxRatesDate;

				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return false;
			}
		}

		/// <summary>
		/// Converts the <paramref name="amount"/> of <paramref name="baseCurrency"/> to all other ECB currencies.
		/// </summary>
		/// <returns><see cref="ObservableCollection{T}"/> of <see cref="CurrencyConversionPresentationResult"/>s, empty when no rate is loaded for <paramref name="baseCurrency"/></returns>
		public ObservableCollection<CurrencyConversionPresentationResult> ConvertToAllCurrencies(EcbCurrency baseCurrency, decimal amount)
		{
			ObservableCollection<CurrencyConversionPresentationResult> result = new ObservableCollection<CurrencyConversionPresentationResult>();
			decimal baseCurrencyRate;
			// Without loaded rates, or without a rate for the base currency, the result stays empty.
			if (FxRates == null || !FxRates.TryGetValue(baseCurrency.ToString(), out baseCurrencyRate))
			{
				return result;
			}
			// Example: 100 USD at a rate of 1.25 is 80 EUR; at a GBP rate of 0.85 this gives 68
			// GBP.
			decimal baseAmountInEuros = amount / baseCurrencyRate; // normalize to euros
			foreach (var currency in Enum.GetValues(typeof(EcbCurrency)))
			{
				decimal convertedAmount;
				// Enum members without an ECB rate are skipped, so the result may list fewer
				// currencies than EcbCurrency defines.
				if (this.FxRates.TryGetValue(currency.ToString(), out convertedAmount))
				{
					result.Add(new CurrencyConversionPresentationResult((EcbCurrency)currency, baseAmountInEuros * convertedAmount));
				}
			}
			return result;
		}

		/// <summary>
		/// Resets the currency converter.
		/// </summary>
		public void ResetCurrencyConverter()
		{
			FxRates = null;
			FxRatesDate = null;
		}

		#endregion public methods
	}
}
