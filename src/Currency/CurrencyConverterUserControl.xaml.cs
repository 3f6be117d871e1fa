/*
 * A WPF tab converts an amount into every ECB currency. The control is its own DataContext and
 * exposes bindable properties that raise PropertyChanged. The load button fills the private
 * CurrencyConverter from the ECB daily rates URL and shows its rates date. The amount box parses
 * its text on each change into Amount and ValidAmount. Enter or the convert button then turns
 * SelectedCurrency and Amount into a collection of CurrencyConversionPresentationResult rows. The
 * parser, validation, clipboard and default-value helpers are read from static App fields.
 */
namespace TestingTools.Currency
{
    #region Using directives ...

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;


    // TestingTools ...
    using TestingTools.ToolBox;
    using TestingTools.Validators;
    using TestingTools.HelpFiles;
    #endregion

    /// <summary>
    /// Interaction logic for CurrencyConverterUserControl.xaml
    /// </summary>
    public partial class CurrencyConverterUserControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region Class members ...

        // Main window ...
        private MainWindow applicationMainWindow = (MainWindow)Application.Current.MainWindow;

        // Settings ...
        TestingToolsDefaultValuesProvider defaultValues = App.globalDefaultValuesProvider;
        /// <summary>
        /// Field initializers run when the control is created, before the constructor body, so
        /// these App fields must already be set by then.
        /// </summary>
        TestingToolsValidationHelper validationHelper = App.globalValidationHelper;
        TestingToolsParser parser = App.globalParser;
        ClipboardHelper clipboard = App.globalClipboardHelper;

        CurrencyConverter currencyConverter = new CurrencyConverter();
        /// <summary>
        /// Null until help is first opened; reused afterwards while that window stays open.
        /// </summary>
        TestingToolsHtmlHelpWindow currencyConverterHelpWindow;
        #endregion

        public string FxRatesDate
        {
            get { return _fxRatesDate; }
            private set
            {
                _fxRatesDate = value;
                // Raising the change lets bindings pick up the new date, including null after a
                // failed load or a reset.
                OnPropertyChanged("FxRatesDate");
            }
        }

        public EcbCurrency SelectedCurrency
        {
            get { return _selectedCurrency; }
            set
            {
                _selectedCurrency = value;
                OnPropertyChanged("SelectedCurrency");
            }
        }

        public bool ValidAmount
        {
            get { return _validAmount; }
            private set
            {
                _validAmount = value;
                OnPropertyChanged("ValidAmount");
            }
        }

        /// <summary>
        /// Holds the last successfully parsed value; a later bad entry leaves it unchanged but sets
        /// ValidAmount false, which is what blocks conversion.
        /// </summary>
        public decimal Amount { get; private set; }

        public ObservableCollection<CurrencyConversionPresentationResult> ConvertedCurrencies
        {
            get { return _convertedCurrencies; }
            set
            {
                _convertedCurrencies = value;
                OnPropertyChanged("ConvertedCurrencies");
            }
        }

        public CurrencyConverterUserControl()
        {
            // Set before InitializeComponent so the bindings declared in XAML resolve against this
            // control's own properties.
            this.DataContext = this;
            InitializeComponent();
        }

        // PropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The event is null while nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #region "Click events ..."

        private void ButtonLoadCurrencyRates_Click(object sender, RoutedEventArgs e)
        {
            // Instantiate exchange rates with URL source ...
            if (currencyConverter.LoadCurrencyExchangeRates("https://www.ecb.europa.eu/stats/eurofxref/eurofxref-daily.xml"))
            {
                // On a failed load the date is cleared, so the view does not keep showing an
                // earlier date.
                FxRatesDate = currencyConverter.FxRatesDate;
            }
            else
            {
                FxRatesDate = null;
            }

            // Focus moves to the amount box so an amount can be typed right after loading.
            TextBoxAmount.Focus();
        }
        #endregion

        #region "TextChanged and KeyDown events ..."

        private void TextBoxAmount_TextChanged(object sender, TextChangedEventArgs e)
        {
            var result = parser.TryParseStringToDecimal(((TextBox)sender).Text);
            if (result.Success)
            {
                // Status and background are reset only on the switch from invalid to valid, so
                // valid typing does not wipe other status messages on every keystroke; since
                // ValidAmount starts false, the first valid entry also does this.
                if (!ValidAmount)
                {
                    applicationMainWindow.StatusMessage = null;
                    validationHelper.SetBackgroundForTextBox((TextBox)sender, defaultValues.BackgroundColorBrush);
                }

                ValidAmount = true;
                Amount = result.ParsedValue;
            }
            else
            {
                // The error colour and parser message stay until a later change parses
                // successfully.
                validationHelper.SetBackgroundForTextBox((TextBox)sender, defaultValues.ErrorBackgroundColorBrush);
                applicationMainWindow.StatusMessage = result.ErrorMessage;
                ValidAmount = false;
                return;
            }
        }

        private void TextBoxAmount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter converts under the same guard as the convert button but leaves focus in the
            // box.
            if (e.Key == Key.Return)
            {
                if (ValidAmount)
                {
                    ConvertedCurrencies = currencyConverter.ConvertToAllCurrencies(SelectedCurrency, Amount);
                }
            }
        }
        #endregion

        #region Control events ...

        private void ButtonConvertCurrency_Click(object sender, RoutedEventArgs e)
        {
            if (ValidAmount)
            {
                ConvertedCurrencies = currencyConverter.ConvertToAllCurrencies(SelectedCurrency, Amount);
            }
            // Focus is dropped after every click, whether or not a conversion ran.
            RemoveFocusFromUIElement((UIElement)sender);
        }

        private void TextBoxCurrencyConversionResult_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // The first click on an unfocused result box selects all its text; marking the event
            // handled stops the click from then placing a caret and undoing the selection.
            if (!textBox.IsFocused)
            {
                textBox.Focus();
                textBox.SelectAll();
                e.Handled = true;
            }
            // The copy happens on every click while the box is checked, focused or not.
            if (CheckBoxAutomaticallyPutInClipboard.IsChecked.Value)
            {
                clipboard.PlaceInClipboard(textBox.Text);
            }
        }

        private void ButtonOpenCurrencyConverterHelpWindow_Click(object sender, RoutedEventArgs e)
        {
            RemoveFocusFromUIElement((UIElement)sender);

            // A new window is built only when none exists or the last one was closed; otherwise
            // the open one is reused.
            if ((currencyConverterHelpWindow == null) || currencyConverterHelpWindow.IsClosed)
            {
                currencyConverterHelpWindow = new TestingToolsHtmlHelpWindow("Help: Currency Converter",
                                                                             "CurrencyConverter\\CurrencyConverterHelp.html");
                // As an owned window it stays above the main window and closes with it.
                currencyConverterHelpWindow.Owner = applicationMainWindow;
            }

            currencyConverterHelpWindow.Show();

            // Show leaves WindowState unchanged, so a minimized window is restored explicitly.
            if (currencyConverterHelpWindow.WindowState == WindowState.Minimized)
            {
                currencyConverterHelpWindow.WindowState = WindowState.Normal;
            }
        }

        private void ButtonResetCurrencyConverter_Click(object sender, RoutedEventArgs e)
        {
            var result = MessageBox.Show("Are you sure that you want to reset the Currency Converter tab?",
                                         "Reset...",
                                         MessageBoxButton.YesNo);
            // Any answer but Yes leaves the tab unchanged.
            if (result == MessageBoxResult.Yes)
            {
                ResetCurrencyConverterUserControl();
            }
        }
        #endregion

        private void ResetCurrencyConverterUserControl()
        {
            // Reset CurrencyConverter ...
            currencyConverter.ResetCurrencyConverter();

            // Update binding of selectedCurrency ...
            SelectedCurrency = defaultValues.CurrencyConverter.DefaultCurrency;
            FxRatesDate = null;
            ConvertedCurrencies = null;
            // Clearing Text raises TextChanged, which parses the empty string and updates
            // ValidAmount and the status; the background is set after it, so the box ends on the
            // normal brush whatever that parse returned.
            TextBoxAmount.Text = string.Empty;
            TextBoxAmount.Background = defaultValues.BackgroundColorBrush;
        }

        private void RemoveFocusFromUIElement(UIElement uiElement)
        {
            // Clears logical focus within the element's focus scope and then keyboard focus, since
            // WPF tracks the two separately.
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(uiElement), null);
            Keyboard.ClearFocus();
        }
        #region Class members ...

        private string _fxRatesDate;
        private bool _validAmount;
        private ObservableCollection<CurrencyConversionPresentationResult> _convertedCurrencies;
        /// <summary>
        /// Starts at the configured default, the same value a reset returns to.
        /// </summary>
        private EcbCurrency _selectedCurrency = App.globalDefaultValuesProvider.CurrencyConverter.DefaultCurrency;
        #endregion
    }

    /// <summary>
    /// One row of conversion output: the exact converted value, a copy rounded for display, a flag
    /// image path and a currency-name tooltip, all fixed at construction.
    /// </summary>
    public class CurrencyConversionPresentationResult
    {
        public EcbCurrency Currency { get; private set; }

        public decimal Amount { get; private set; }

        public decimal ExactAmount { get; private set; }

        public string Flag { get; private set; }

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }

        public CurrencyConversionPresentationResult(EcbCurrency currency, decimal amount)
        {
            Currency = currency;
            ExactAmount = amount;
            // Math.Round on decimal rounds midpoints to even, e.g. 2.345 gives 2.34 and 2.355
            // gives 2.36.
            Amount = Math.Round(amount, 2);
            // The path is built from the enum name, e.g. USD gives CurrencyFlags/USD.gif.
            Flag = String.Format(@"CurrencyFlags/{0}.gif", Currency.ToString());
            // A currency missing from the table leaves the tooltip null.
            CurrencyTooltips.TryGetValue(Currency, out _toolTip);
        }

        #region Class members ...

        private string _toolTip;

        /// <summary>
        /// An instance field, so each result object builds its own copy of this table.
        /// </summary>
        private Dictionary<EcbCurrency, string> CurrencyTooltips
            = new Dictionary<EcbCurrency, string>()
                {
                    { EcbCurrency.AUD, "Australian dollar" },
                    { EcbCurrency.BGN, "Bulgarian lev" },
                    { EcbCurrency.BRL, "Brazilian real" },
                    { EcbCurrency.CAD, "Canadian dollar" },
                    { EcbCurrency.CHF, "Swiss franc" },
                    { EcbCurrency.CNY, "Chinese yuan renminbi" },
                    { EcbCurrency.CZK, "Czech koruna" },
                    { EcbCurrency.DKK, "Danish krone" },
                    { EcbCurrency.EUR, "Euro" },
                    { EcbCurrency.GBP, "Pound sterling" },
                    { EcbCurrency.HKD, "Hong Kong dollar" },
                    { EcbCurrency.HRK, "Croatian kuna" },
                    { EcbCurrency.HUF, "Hungarian forint" },
                    { EcbCurrency.IDR, "Indonesian rupiah" },
                    { EcbCurrency.ILS, "Israeli shekel" },
                    { EcbCurrency.INR, "Indian rupee" },
                    { EcbCurrency.JPY, "Japanese yen" },
                    { EcbCurrency.KRW, "South Korean won" },
                    { EcbCurrency.MXN, "Mexican peso" },
                    { EcbCurrency.MYR, "Malaysian ringgit" },
                    { EcbCurrency.NOK, "Norwegian krone" },
                    { EcbCurrency.NZD, "New Zealand dollar" },
                    { EcbCurrency.PHP, "Philippine peso" },
                    { EcbCurrency.PLN, "Polish zloty" },
                    { EcbCurrency.RON, "Romanian leu" },
                    { EcbCurrency.RUB, "Russian rouble" },
                    { EcbCurrency.SEK, "Swedish krona" },
                    { EcbCurrency.SGD, "Singapore dollar" },
                    { EcbCurrency.THB, "Thai baht" },
                    { EcbCurrency.TRY, "Turkish lira" },
                    { EcbCurrency.USD, "US dollar" },
                    { EcbCurrency.ZAR, "South African rand" },
                };
        #endregion
    }
}
