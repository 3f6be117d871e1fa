namespace TestingTools.ToolBox
{
    /// <summary>
    /// An empty class that declares no members.
    /// </summary>
    class Enums
    {
    }

    /// <summary>
    /// The currencies of the European Central Bank's daily reference rates; EUR is the base.
    /// </summary>
    public enum EcbCurrency
    {
        AUD, BGN, BRL, CAD, CHF, CNY, CZK, DKK, EUR, GBP, HKD, HRK, HUF, IDR, ILS, INR,
        JPY, KRW, MXN, MYR, NOK, NZD, PHP, PLN, RON, RUB, SEK, SGD, THB, TRY, USD, ZAR
    }

    /// <summary>
    /// Credit card issuers; Any must stay first, because CreditCardFactory removes index 0 from
    /// the issuers it picks from.
    /// </summary>
    public enum CreditCardIssuer
    {
        Any,
        Amex,
        Diners,
        MasterCard,
        Visa
    }

    /// <summary>
    /// Gender of a generated person; Any lets the generator pick one.
    /// </summary>
    public enum Gender
    {
        Any,
        Female,
        Male
    }

    /// <summary>
    /// ISO 3166-1 alpha-2 codes of the countries a person can be generated for; Any lets the
    /// generator pick one.
    /// </summary>
    public enum Nationality
    {
        Any,
        SE,
        NO,
        GB,
        US
    }

    /// <summary>
    /// How a random value is drawn from a range.
    /// </summary>
    public enum RandomDistributionType
    {
        Uniform,
        Weighted
    }
}
