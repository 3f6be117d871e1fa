using System;
using System.Windows.Media;

namespace TestingTools.ToolBox
{
    /// <summary>
    /// Default values for TestingTools
    /// </summary>
    public class TestingToolsDefaultValuesProvider
    {
        //Default colors
        public SolidColorBrush BackgroundColorBrush { get; private set; } = new SolidColorBrush(Colors.Transparent);
        public SolidColorBrush ErrorBackgroundColorBrush { get; private set; } = new SolidColorBrush(Colors.LightPink);
        /// <summary>
        /// #FFD3FFD3 is a fully opaque light green given as ARGB.
        /// </summary>
        public SolidColorBrush ExecutedActionBackgroundColorBrush { get; private set; } = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFD3FFD3"));
        /// <summary>
        /// A public field rather than a property; its value is read each time the credit card tab
        /// is reset.
        /// </summary>
        public bool ApplicationAutoCopyToClipBoard = true;

        //UserControl defaults
        public VerbNounDefaults VerbNoun { get; private set; } = new VerbNounDefaults();
        public StringGeneratorDefaults StringGenerator { get; private set; } = new StringGeneratorDefaults();
        public PersonGeneratorDefaults PersonGenerator { get; private set; } = new PersonGeneratorDefaults();
        public CurrencyConverterDefaults CurrencyConverter { get; private set; } = new CurrencyConverterDefaults();
        public CreditCardDefaults CreditCardGenerator { get; private set; } = new CreditCardDefaults();
        public TimeConverterDefaults TimeConverter { get; private set; } = new TimeConverterDefaults();

        /*
        * START OF CLASS FOR EACH USERCONTROL OR WINDOW
        */
        public class VerbNounDefaults
        {
            //How many actions/values to generate
            public int NumberOfActionsToGenerate { get; set; } = 25;
        }

        public class StringGeneratorDefaults
        {
            //DEFAULT VALUES
            //How many history items should be kept
            public int CounterStringHistoryMaxNumberOfItems { get; private set; } = 25;
            //Length of generated counter string
            public int CounterStringLength { get; private set; } = 64;
            //Separator used in generated counter strings
            public string CounterStringSeparator { get; private set; } = "*";
            //Default ASCII code
            public int ASCIICode { get; private set; } = 65;
            //Default UTF16 code
            public int UTF16Code { get; private set; } = 65;
            //Default parse range start code
            public int UTF16RangeStartCode { get; private set; } = 65;
            //Default parse range end code
            public int UTF16RangeEndCode { get; private set; } = 90;
        }

        public class PersonGeneratorDefaults
        {
            //How many person history items should be kept in memory.
            public int GeneratedPersonHistoryMaxNumberOfItems { get; private set; } = 25;
            //Minimum assumable age
            public int MinAge { get; private set; } = 0;
            //Maximum assumable age
            public int MaxAge { get; private set; } = 100;
            //Range of child age
            public Range<int> ChildAgeRange { get; private set; } = new Range<int>(0, 17);
            //Range of adult age
            public Range<int> AdultAgeRange { get; private set; } = new Range<int>(18, 64);
            //Range of senior age
            public Range<int> SeniorAgeRange { get; private set; } = new Range<int>(65, 100);
            //Range of full age
            public Range<int> FullAgeRange { get; private set; } = new Range<int>(0, 100);
        }

        public class CurrencyConverterDefaults
        {
            //Default ecbCurrency
            public EcbCurrency DefaultCurrency { get; private set; } = EcbCurrency.EUR;
        }

        public class CreditCardDefaults
        {
            //Default creditCardIssuer
            public CreditCardIssuer CreditCardIssuer { get; private set; } = CreditCardIssuer.Any;
            //Default Max Validity
            public int MaxValidity { get; private set; } = 5;
            //Default validNumber
            public bool ValidNumber { get; private set; } = true;
            //Default validExpiry
            public bool ValidExpiry { get; private set; } = true;
            //How many credit card history items should be kept in memory.
            public int GeneratedCreditCardHistoryMaxNumberOfItems { get; private set; } = 25;
        }
        public class TimeConverterDefaults
        {
            //Default state of if given time should be assumed to be in milliseconds
            public bool AssumeMilliseconds { get; private set; } = true;
            public bool DateTimeIsUTC { get; private set; } = false;
        }
        /*
        * END OF CLASS FOR EACH USERCONTROL OR WINDOW
        */
    }
}
