namespace TestingTools.UserControls.Time
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Navigation;

    using TestingTools.HelpFiles;
    using TestingTools.ToolBox;
    using TestingTools.Validators;

    /// <summary>
    /// Functionality for this UserControl is in this code behind class.
    /// 
    /// Functionality includes:
    ///     - WPF bindings, for data and event handling
    ///     - 'Tweaking' UI items depending on input or user interaction, i.e. colors, resizing, visibility, controlling, etc.
    ///     - Interaction with one or more of the functionality containers (classes, model etc.)
    ///     
    /// A property which raises the PropertyChanged event is implemented:
    ///     - by calling the method OnPropertyChanged(FunctionName) as the last operation in the property Set{ } code.
    ///           Ex:     set
    ///                     {
    ///                         _testProperty = value;
    ///                         OnPropertyChanged("TestProperty");
    ///                     }
    /// </summary>
    public partial class TimeUserControl : UserControl, INotifyPropertyChanged
    {
        // The Time tab is described here online: 
        //      UnixTime Wiki: https://en.wikipedia.org/wiki/Unix_time

        /*******************************************************************************************
         * WPF and user control declarations START
         * ****************************************************************************************/
        #region WPF and user control functionality declarations

        #region UnixTimeToConvert
        private long _unixTimeToConvert;
        /// <summary>
        /// A binding property for user input
        /// </summary>
        public long UnixTimeToConvert
        {
            get { return _unixTimeToConvert; }
            set
            {
                _unixTimeToConvert = value;
                OnPropertyChanged("UnixTimeToConvert");
            }
        }
        #endregion

        #region UnixTimeToConvertIsValid
        private bool _unixTimeToConvertIsValid;
        /// <summary>
        /// Flag indicating whether the user input from the property 'UnixTimeToConvert' is valid
        /// </summary>
        public bool UnixTimeToConvertIsValid
        {
            get
            {
                return _unixTimeToConvertIsValid;
            }
            set
            {
                _unixTimeToConvertIsValid = value;
                OnPropertyChanged("UnixTimeToConvertIsValid");
            }
        }
        #endregion

        #region ConvertedUnixTime
        private TimeConversionResult _convertedUnixTime;
        /// <summary>
        /// The resulting time from the conversins user input
        /// </summary>
        public TimeConversionResult ConvertedUnixTime
        {
            get { return _convertedUnixTime; }
            set
            {
                _convertedUnixTime = value;
                OnPropertyChanged("ConvertedUnixTime");
            }
        }
        #endregion

        #region AssumeMilliseconds
        private bool _assumeMilliseconds;
        /// <summary>
        /// Flag indicating whether user input should be automatically assumed to milliseconds
        /// </summary>
        public bool AssumeMilliseconds
        {
            get
            {
                return _assumeMilliseconds;
            }
            set
            {
                _assumeMilliseconds = value;
                OnPropertyChanged("AssumeMilliseconds");
            }
        }
        #endregion

        #region DateTimeIsUTC
        private bool _dateTimeIsUTC;
        /// <summary>
        /// Flag indicating whether the user input - the date/time - should be handled as UTC time or local time
        /// </summary>
        public bool DateTimeIsUTC
        {
            get
            {
                return _dateTimeIsUTC;
            }
            set
            {
                _dateTimeIsUTC = value;
                OnPropertyChanged("DateTimeIsUTC");
            }
        }
        #endregion

        #region DateTimeDate
        private DateTime _dateTimeDate;
        /// <summary>
        /// Date input by the user
        /// </summary>
        public DateTime DateTimeDate
        {
            get
            {
                return _dateTimeDate;
            }
            set
            {
                _dateTimeDate = value;
                OnPropertyChanged("DateTimeDate");
            }
        }
        #endregion

        #region DateTimeHours
        private int _dateTimeHours;
        /// <summary>
        /// Hours input by the user
        /// </summary>
        public int DateTimeHours
        {
            get
            {
                return _dateTimeHours;
            }
            set
            {
                _dateTimeHours = value;
                OnPropertyChanged("DateTimeHours");
            }
        }
        #endregion

        #region DateTimeHoursToConvertIsValid
        private bool _dateTimeHoursToConvertIsValid;
        /// <summary>
        /// Flag indicating whether user input property 'DateTimeHours' is valid
        /// </summary>
        public bool DateTimeHoursToConvertIsValid
        {
            get
            {
                return _dateTimeHoursToConvertIsValid;
            }
            set
            {
                _dateTimeHoursToConvertIsValid = value;
                OnPropertyChanged("DateTimeHoursToConvertIsValid");
            }
        }
        #endregion

        #region DateTimeMinutes
        private int _dateTimeMinutes;
        /// <summary>
        /// Minutes input by the user
        /// </summary>
        public int DateTimeMinutes
        {
            get
            {
                return _dateTimeMinutes;
            }
            set
            {
                _dateTimeMinutes = value;
                OnPropertyChanged("DateTimeMinutes");
            }
        }
        #endregion

        #region DateTimeMinutesToConvertIsValid
        private bool _dateTimeMinutesToConvertIsValid;
        /// <summary>
        /// Flag indicating whether user input property 'DateTimeMinutes' is valid
        /// </summary>
        public bool DateTimeMinutesToConvertIsValid
        {
            get
            {
                return _dateTimeMinutesToConvertIsValid;
            }
            set
            {
                _dateTimeMinutesToConvertIsValid = value;
                OnPropertyChanged("DateTimeMinutesToConvertIsValid");
            }
        }
        #endregion

        #region DateTimeSeconds
        private int _dateTimeSeconds;
     
        /// <summary>
        /// Seconds input by the user
        /// </summary>
        public int DateTimeSeconds
        {
            get
            {
                return _dateTimeSeconds;
            }
            set
            {
                _dateTimeSeconds = value;
                OnPropertyChanged("DateTimeSeconds");
            }
        }
        #endregion

        #region DateTimeSecondsToConvertIsValid
        private bool _dateTimeSecondsToConvertIsValid;
        /// <summary>
        /// Flag indicating whether user input property 'DateTimeSeconds' is valid
        /// </summary>
        public bool DateTimeSecondsToConvertIsValid
        {
            get
            {
                return _dateTimeSecondsToConvertIsValid;
            }
            set
            {
                _dateTimeSecondsToConvertIsValid = value;
                OnPropertyChanged("DateTimeSecondsToConvertIsValid");
            }
        }
        #endregion

        #region DateTimeMillis
        private int _dateTimeMillis;
        /// <summary>
        /// Milliseconds input by the user
        /// </summary>
        public int DateTimeMillis
        {
            get
            {
                return _dateTimeMillis;
            }
            set
            {
                _dateTimeMillis = value;
                OnPropertyChanged("DateTimeMillis");
            }
        }
        #endregion
        
        #region DateTimeMillisToConvertIsValid
        private bool _dateTimeMillisToConvertIsValid;
        /// <summary>
        /// Flag indicating whether user input property 'DateTimeMillis' is valid
        /// </summary>
        public bool DateTimeMillisToConvertIsValid
        {
            get
            {
                return _dateTimeMillisToConvertIsValid;
            }
            set
            {
                _dateTimeMillisToConvertIsValid = value;
                OnPropertyChanged("DateTimeMillisToConvertIsValid");
            }
        }
        #endregion

        #region DateTimeInputsAreValid 
        private bool _dateTimeInputsAreValid;
        /// <summary>
        /// True if none of the date/time inputs are invalid
        /// </summary>
        public bool DateTimeInputsAreValid // True if none of the date/time inputs are invalid
        {
            get
            {
                return _dateTimeInputsAreValid;
            }
            set
            {
                _dateTimeInputsAreValid = value;
                OnPropertyChanged("DateTimeInputsAreValid");
            }
        }
        #endregion

        #region ConvertedDateTime
        private TimeConversionResult _convertedDateTime;
        /// <summary>
        /// The resulting time from the conversins user input
        /// </summary>
        public TimeConversionResult ConvertedDateTime
        {
            get { return _convertedDateTime; }
            set
            {
                _convertedDateTime = value;
                OnPropertyChanged("ConvertedDateTime");
            }
        }
        #endregion

        #region AutoCopyToClipboard
        private bool _autoCopyToClipboard;
        /// <summary>
        /// Flag indicating whether user input should automatically be copied to the clipboard
        /// </summary>
        public bool AutoCopyToClipboard
        {
            get
            {
                return _autoCopyToClipboard;
            }
            set
            {
                _autoCopyToClipboard = value;

                OnPropertyChanged("AutoCopyToClipboard");
            }
        }
        #endregion

        #endregion
        /*******************************************************************************************
         * WPF and user control declarations END
         * ****************************************************************************************/


        /*******************************************************************************************
         * Functionality START
         * ****************************************************************************************/

        #region Private fields
        private MainWindow applicationMainWindow = (MainWindow)Application.Current.MainWindow;
        private TestingToolsDefaultValuesProvider defaultValues = App.globalDefaultValuesProvider;
        private TestingToolsValidationHelper validationHelper = App.globalValidationHelper;
        private TestingToolsParser parser = App.globalParser;
        private ClipboardHelper clipboard = App.globalClipboardHelper;
        private UIHelper uiHelper = App.globalUIHelper;
        private UnixTimeConverter unixTimeConverter = new UnixTimeConverter();
        private TestingToolsHtmlHelpWindow timeHelpWindow;
        private bool unixTimeIsValidLong;
        #endregion

        #region Constructors and event handler
        /// <summary>
        /// Standard initialization of UserControl code behind class. Sets DataContext to the UserControls ViewModel
        /// </summary>
        public TimeUserControl()
        {
            // Bind the data context to this class, for using databinding functionality i.e. WPF DataContext) 
            this.DataContext = this;

            // Required initialization call
            InitializeComponent();

            // Runs after InitializeComponent so the bound controls already exist when every
            // property raises PropertyChanged with its starting value.
            SetEverythingToDefaultValues();
        }

        /// <summary>
        /// Handler for the property changed event for any property defined as part of the 'INotifyPropertyChanged'
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Trigger method handling all property changes
        /// </summary>
        /// <param name="name">
        /// The name of the property
        /// </param>
        protected void OnPropertyChanged(string name)
        {
            // Nothing may be subscribed before the bindings attach, so the null check keeps
            // setters called early, such as from the constructor, from throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        // Required code to use the propertychanged event handler in the 'INotifyPropertyChanged' interface


        /*******************************************************************************************
         * WPF eventhandling methods (including code for setting and resetting UI component properties) START
         * ****************************************************************************************/
        #region Event handling methods - UnixTime to time
        /// <summary>
        /// Convert a unix time stamp to the corresponding time and date
        /// </summary>
        /// <param name="sender">
        /// The Button object that was clicked
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void ButtonConvertFromUnixTime_Click(object sender, RoutedEventArgs e)
        {
            // Converts without checking UnixTimeToConvertIsValid, unlike the Return key handler,
            // so the click path relies on the converter to cope with an input that failed
            // validation.
            ConvertUnixTimeToDateTime();
            // Focus is taken off the button after converting, so a later Return or Space press
            // does not fire the button again.
            uiHelper.RemoveFocusFromUIElement((UIElement)sender);
        }

        /// <summary>
        /// Conversion keyboard shortcut for converting a unix time stamp
        /// </summary>
        /// <param name="sender">
        /// TextBox used for input
        /// </param>
        /// <param name="e">
        /// Keyboard event arguments
        /// </param>
        private void TextBoxUnixTimeToConvert_KeyDown(object sender, KeyEventArgs e)
        {
            // Return only converts when the current text passed validation, so an invalid number
            // never reaches the converter from the keyboard.
            if (e.Key == Key.Return && UnixTimeToConvertIsValid)
            {
                ConvertUnixTimeToDateTime();
                (sender as TextBox).SelectAll();
            }
        }

        /// <summary>
        /// Perform the actual conversion
        /// </summary>
        private void ConvertUnixTimeToDateTime()
        {
            try
            {
                // The AssumeMilliseconds flag is passed on, so the same long can be read as
                // seconds or as milliseconds depending on the check box at the moment of
                // conversion.
                ConvertedUnixTime = unixTimeConverter.ConvertUnixTimeToDateTime(UnixTimeToConvert, AssumeMilliseconds);
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged; this method shows no status message for a
                // failed conversion.
                throw;
            }
        }

        /// <summary>
        /// Validate user input into the text box txtbUnixTimeToConvert
        /// </summary>
        /// <param name="sender">
        /// The calling TextBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBoxUnixTimeToConvert_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Parsing runs on every keystroke, so partial text such as an empty box or a lone
            // minus sign lands in the failure branch and sets the status message.
            TestingToolsParsingResult<string, long> parsingResult = parser.TryParseStringToLong(tb.Text);

            if (parsingResult.Success)
            {
                // Records that the text is at least a valid long, separately from whether it is a
                // valid Unix time; the check box handler needs this difference.
                unixTimeIsValidLong = true;
                TestingToolsValidationResult<long> validationResult;

                // Millisecond validation only applies when the flag is set and the converter would
                // read the value as milliseconds; any other long is validated as seconds.
                if (AssumeMilliseconds && unixTimeConverter.WouldBeInterpretedAsMillis(parsingResult.ParsedValue))
                { 
                    // Input is long and will be 'assumed' as milliseconds
                    validationResult = validationHelper.ValidateLongAsUnixTime(parsingResult.ParsedValue, true);
                }
                else
                { 
                    // Input is long and will be validated as-is
                    validationResult = validationHelper.ValidateLongAsUnixTime(parsingResult.ParsedValue, false);
                }

                // Common handling of Success validation, either by simply being validated as-is or by being 'assumed' to be in millis
                UnixTimeToConvertIsValid = validationResult.Success;

                // Every text change overwrites the shared status message on the main window, so a
                // message left by another tab is cleared or replaced here.
                if(UnixTimeToConvertIsValid)
                {
                    // Success -> no error message
                    applicationMainWindow.StatusMessage = null;
                }
                else
                {
                    // Status message if validation fails
                    applicationMainWindow.StatusMessage = validationResult.ErrorMessage;
                }
            }
            else
            {
                // A text that is not a long cannot become valid by toggling milliseconds, so the
                // check box handler skips it.
                unixTimeIsValidLong = false;
                // Status message if parsing fails
                applicationMainWindow.StatusMessage = parsingResult.ErrorMessage;
                // parsingResult.Success is always false in this branch, so this marks the input as
                // invalid.
                UnixTimeToConvertIsValid = parsingResult.Success;
            }
        }

        /// <summary>
        /// Toggle method, letting the user decide whether to assume unix time stamps are in millis. This is true for millis, false for seconds
        /// </summary>
        /// <param name="sender">
        /// The calling CheckBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void CheckBoxAssumeMillis_Checked(object sender, RoutedEventArgs e)
        {
            // This revalidation can only turn a valid input invalid; it never clears the status
            // message on success.
            if(UnixTimeToConvertIsValid)
            {
                // Uses the flag's new value, so clearing the check box revalidates the stored
                // value as seconds.
                TestingToolsValidationResult<long> validationResult = validationHelper.ValidateLongAsUnixTime(UnixTimeToConvert, AssumeMilliseconds);
                if (!validationResult.Success)
                {
                    applicationMainWindow.StatusMessage = validationResult.ErrorMessage;
                    // Set after the message so the message is already in place when the bound
                    // controls react to the invalid state.
                    UnixTimeToConvertIsValid = validationResult.Success;
                }
            }
            else if(AssumeMilliseconds && unixTimeIsValidLong)
            {
                // Only apply assume to milliseconds on values that are valid unix times in seconds. Validated longs that are outside the range of valid unix time in seconds, can be...
                // ... but are not assumed to be really large seconds. Assuming ms values only applies to valid unix times in seconds
                TestingToolsValidationResult<long> validationResult = validationHelper.ValidateLongAsUnixTime(UnixTimeToConvert, true);
                // On failure the input stays invalid and only the message changes.
                if (!validationResult.Success)
                {
                    applicationMainWindow.StatusMessage = validationResult.ErrorMessage;
                    // Leaves early so the valid flag and the cleared message below are never
                    // applied to a failed value.
                    return;
                }

                applicationMainWindow.StatusMessage = null; // Input is valid if we have come this far
                UnixTimeToConvertIsValid = validationResult.Success;
            }
        }
        #endregion

        #region Event handling methods - datetime to unix time
        /// <summary>
        /// Convert a user input time and date to corresponding unix time
        /// </summary>
        /// <param name="sender">
        /// The calling Button object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void ButtonConvertFromDateTime_Click(object sender, RoutedEventArgs e)
        {
            // The button click is ignored while any of the four time fields fails validation, but
            // focus is still taken off the button.
            if(DateTimeInputsAreValid)
            {
                ConvertDateTimeToUnixTime();
            }

            uiHelper.RemoveFocusFromUIElement((UIElement)sender);
        }

        /// <summary>
        /// Keyboard shortcut to convert user input time and date to corresponding unix time
        /// </summary>
        /// <param name="sender">
        /// The calling TextBox object
        /// </param>
        /// <param name="e">
        /// Keyboard event arguments
        /// </param>
        private void TextBoxConvertToUnixTime_KeyDown(object sender, KeyEventArgs e)
        {
            // Return only converts when all four hour, minute, second and millisecond fields are
            // valid.
            if (e.Key == Key.Return && DateTimeInputsAreValid)
            {
                ConvertDateTimeToUnixTime();
                (sender as TextBox).SelectAll();
            }
        }

        /// <summary>
        /// Populates the input fields with the current date and time, and applies the conversion to get a unix time stamp
        /// </summary>
        /// <param name="sender">
        /// The calling Button object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void ButtonConvertCurrentTimeToUnixTime_Click(object sender, RoutedEventArgs e)
        {
            // Uses UTC time when DateTimeIsUTC is checked, local wall-clock time otherwise, so the
            // fields match the kind they are read as during conversion.
            DateTime now = DateTimeIsUTC ? DateTime.UtcNow : DateTime.Now;
            DateTimeDate = now.Date;
            DateTimeHours = now.Hour;
            DateTimeMinutes = now.Minute;
            DateTimeSeconds = now.Second;
            // Each setter updates a bound TextBox, whose TextChanged handler revalidates the field
            // and recomputes DateTimeInputsAreValid.
            DateTimeMillis = now.Millisecond;
            // Converts straight away without checking DateTimeInputsAreValid; values taken from
            // DateTime.Now are always in range.
            ConvertDateTimeToUnixTime();
            uiHelper.RemoveFocusFromUIElement((UIElement)sender);
        }

        /// <summary>
        /// Perform actual conversion
        /// </summary>
        private void ConvertDateTimeToUnixTime()
        {
            // Only the date part of DateTimeDate is used, combined with the separately entered
            // time fields. The Kind decides how the converter treats the value: for example 12:00
            // entered as Local in a UTC+2 zone is 10:00 UTC.
            DateTime dateTimeToConvert = new DateTime(DateTimeDate.Year, DateTimeDate.Month, DateTimeDate.Day, DateTimeHours, DateTimeMinutes, DateTimeSeconds, DateTimeMillis, DateTimeIsUTC ? DateTimeKind.Utc : DateTimeKind.Local);
            // Produces a millisecond-based result, unlike the reset path, which uses the
            // seconds-based conversion.
            ConvertedDateTime = unixTimeConverter.ConvertDateTimeToUnixTimeMilliseconds(dateTimeToConvert);
        }

        /// <summary>
        /// Check user input hours, represented as string
        /// </summary>
        /// <param name="sender">
        /// Calling TextBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBoxDateTimeHours_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // The hours, minutes, seconds and millis handlers share this pattern and differ only
            // in the validator they call.
            TestingToolsParsingResult<string, int> parsingResult = parser.TryParseStringToInt(tb.Text);

            if (parsingResult.Success)
            {
                TestingToolsValidationResult<int> validationResult = validationHelper.ValidateIntAsHours(parsingResult.ParsedValue);
                if(validationResult.Success)
                {
                    DateTimeHoursToConvertIsValid = true;
                    // Clears the message even if another field is still invalid, so the status bar
                    // shows only the last edited field's state; DateTimeInputsAreValid still
                    // reflects all fields.
                    applicationMainWindow.StatusMessage = null;     // Everything is ok
                }
                else
                {
                    DateTimeHoursToConvertIsValid = false;
                    applicationMainWindow.StatusMessage = validationResult.ErrorMessage;
                }
            }
            else
            {
                DateTimeHoursToConvertIsValid = false;
                applicationMainWindow.StatusMessage = parsingResult.ErrorMessage;
            }

            // Must run after this field's flag is updated, or the combined flag would use the
            // previous value.
            ValidateAllDateTimeInputs();
        }

        /// <summary>
        /// Check user input minutes, represented as string
        /// </summary>
        /// <param name="sender">
        /// Calling TextBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBoxDateTimeMinutes_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            TestingToolsParsingResult<string, int> parsingResult = parser.TryParseStringToInt(tb.Text);

            if (parsingResult.Success)
            {
                TestingToolsValidationResult<int> validationResult = validationHelper.ValidateIntAsMinutes(parsingResult.ParsedValue);
                if (validationResult.Success)
                {
                    DateTimeMinutesToConvertIsValid = true;
                    applicationMainWindow.StatusMessage = null;     // Everything is ok
                }
                else
                {
                    DateTimeMinutesToConvertIsValid = false;
                    applicationMainWindow.StatusMessage = validationResult.ErrorMessage;
                }
            }
            else
            {
                DateTimeMinutesToConvertIsValid = false;
                applicationMainWindow.StatusMessage = parsingResult.ErrorMessage;
            }

            ValidateAllDateTimeInputs();
        }

        /// <summary>
        /// Check user input seconds, represented as string
        /// </summary>
        /// <param name="sender">
        /// Calling TextBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBoxDateTimeSeconds_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            TestingToolsParsingResult<string, int> parsingResult = parser.TryParseStringToInt(tb.Text);

            if (parsingResult.Success)
            {
                TestingToolsValidationResult<int> validationResult = validationHelper.ValidateIntAsSeconds(parsingResult.ParsedValue);
                if (validationResult.Success)
                {
                    DateTimeSecondsToConvertIsValid = true;
                    applicationMainWindow.StatusMessage = null;     // Everything is ok
                }
                else
                {
                    DateTimeSecondsToConvertIsValid = false;
                    applicationMainWindow.StatusMessage = validationResult.ErrorMessage;
                }
            }
            else
            {
                DateTimeSecondsToConvertIsValid = false;
                applicationMainWindow.StatusMessage = parsingResult.ErrorMessage;
            }

            ValidateAllDateTimeInputs();
        }

        /// <summary>
        /// Check user input milliseconds, represented as string
        /// </summary>
        /// <param name="sender">
        /// Calling TextBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBoxDateTimeMillis_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            TestingToolsParsingResult<string, int> parsingResult = parser.TryParseStringToInt(tb.Text);

            if (parsingResult.Success)
            {
                
                TestingToolsValidationResult<int> validationResult = validationHelper.ValidateIntAsMilliseconds(parsingResult.ParsedValue);
                if (validationResult.Success)
                {
                    DateTimeMillisToConvertIsValid = true;
                    applicationMainWindow.StatusMessage = null;     // Everything is ok
                }
                else
                {
                    DateTimeMillisToConvertIsValid = false;
                    applicationMainWindow.StatusMessage = validationResult.ErrorMessage;
                }
            }
            else
            {
                DateTimeMillisToConvertIsValid = false;
                applicationMainWindow.StatusMessage = parsingResult.ErrorMessage;
            }

            ValidateAllDateTimeInputs();
        }

        /// <summary>
        /// Helper method for validating all the user inputs for time and date 
        /// </summary>
        /// <remarks>
        /// Success of the collective validation is set as a property, not returned.
        /// </remarks>
        private void ValidateAllDateTimeInputs()
        {
            // All four flags start false and only become true through their TextChanged handlers,
            // so conversion stays disabled until every field has been checked at least once.
            DateTimeInputsAreValid = DateTimeHoursToConvertIsValid
                && DateTimeMinutesToConvertIsValid
                && DateTimeSecondsToConvertIsValid
                && DateTimeMillisToConvertIsValid;
        }
        #endregion

        #region Event handling methods - general / common
        /// <summary>
        /// Open links to external web site invoked by user interaction with a hyperlink
        /// </summary>
        /// <param name="sender">
        /// The calling Hyperlink object
        /// </param>
        /// <param name="e">
        /// Attributes of the event
        /// </param>
        private void HyperLinkUnixTimeWiki_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Start a new process form the command line to navigate to the web page
            System.Diagnostics.ProcessStartInfo hyperlinkStartInfo = new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri);
            // Opens the URI through the shell, which uses the system default browser; the
            // hyperlink does not navigate inside the WPF control.
            System.Diagnostics.Process.Start(hyperlinkStartInfo);
            // Marked handled so WPF does not also try to navigate to the link itself.
            e.Handled = true;
        }

        /// <summary>
        /// Select all in TextBox control
        /// </summary>
        /// <param name="sender">
        /// TextBox control that received focus
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// Preview method to set focus to TextBox with mouse click
        /// </summary>
        /// <param name="sender">
        /// Calling TextBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Without this the mouse click would place the caret and undo the SelectAll from
            // GotFocus; the first click focuses and selects, and later clicks behave normally.
            if (!textBox.IsFocused)
            {
                textBox.Focus();
                textBox.SelectAll();
                // Handling the event stops the default mouse processing that would clear the
                // selection.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Auto copy selection to clipboard on selection change, if AutoCopyToClipBoard is set to true
        /// </summary>
        /// <param name="sender">
        /// TextBox object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Fires on every selection change, including SelectAll on focus, so with the flag on
            // the clipboard is overwritten each time a box gains focus.
            if (AutoCopyToClipboard)
            { 
                var textBox = sender as TextBox;
                clipboard.PlaceInClipboard(textBox.SelectedText);
            }
        }

        /// <summary>
        /// Open help window
        /// </summary>
        /// <param name="sender">
        /// Calling Button object
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void ButtonOpenTimeHelpWindow_Click(object sender, RoutedEventArgs e)
        {
            uiHelper.RemoveFocusFromUIElement((UIElement)sender);
            // A closed WPF window cannot be shown again, so a new one is created once the earlier
            // instance reports IsClosed.
            if (timeHelpWindow == null || timeHelpWindow.IsClosed == true)
            {
                timeHelpWindow = new TestingToolsHtmlHelpWindow("Help: Time Converter", @"TimeConverter\TimeConverterHelp.html");
                // The owner keeps the help window above the main window and minimizes it with it.
                timeHelpWindow.Owner = applicationMainWindow;
            }

            timeHelpWindow.Show();

            // Show does not restore a minimized window, so the state is reset here to bring it
            // back into view.
            if (timeHelpWindow.WindowState == WindowState.Minimized)
            {
                timeHelpWindow.WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// Reset tab asking for turn confirmation from the user
        /// </summary>
        /// <param name="sender">
        /// Calling Button object 
        /// </param>
        /// <param name="e">
        /// Not used
        /// </param>
        private void ButtonResetTimeTab_Click(object sender, RoutedEventArgs e)
        {
            // A No answer or a closed dialog changes nothing; only Yes resets the tab.
            MessageBoxResult result = MessageBox.Show("Are you sure that you want to reset the Time tab?", "Reset...", MessageBoxButton.YesNo);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    SetEverythingToDefaultValues();
                    // Cleared after the reset because the new values raise TextChanged validation,
                    // which could otherwise leave a message behind.
                    applicationMainWindow.StatusMessage = null;
                    break;
                case MessageBoxResult.No:
                    break;
            }

            uiHelper.RemoveFocusFromUIElement((UIElement)sender);
        }
        #endregion

        #region Other event-handling / common methods
        /// <summary>
        /// Sets control to the initial / default values as defined in the 'app.config' file 
        /// </summary>
        private void SetEverythingToDefaultValues()
        {
            // Option flags are set before the input values so that validation triggered by the new
            // values uses the default settings.
            AssumeMilliseconds = defaultValues.TimeConverter.AssumeMilliseconds;
            DateTimeIsUTC = defaultValues.TimeConverter.DateTimeIsUTC;
            AutoCopyToClipboard = defaultValues.ApplicationAutoCopyToClipBoard;
            DateTime now = DateTime.Now;                                                // Time / date is relative to local time zone , i.e. this is not UTC
            DateTimeDate = now.Date;
            DateTimeHours = now.Hour;
            DateTimeMinutes = now.Minute;
            DateTimeSeconds = now.Second;
            DateTimeMillis = now.Millisecond;
            // The stamp is based on the current instant, but the converted display treats it as
            // UTC, so the shown time can differ from the local fields by the zone offset.
            UnixTimeToConvert = unixTimeConverter.ConvertDateTimeToUnixTimeSeconds(now).TimeAsUnixTimeInSeconds; // Represents the initial local time only, but is interpreted as UTC time
            // Clearing both results keeps any earlier output from appearing next to the new
            // defaults.
            ConvertedUnixTime = null;
            ConvertedDateTime = null;
        }
        #endregion
        /*******************************************************************************************
         * WPF eventhandling methods (including code for setting and resetting UI component properties) END
         * ****************************************************************************************/
        /*******************************************************************************************
         * Functionality END
         * ****************************************************************************************/
    }
}
