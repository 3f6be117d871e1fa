using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

using TestingTools.ToolBox;
using TestingTools.HelpFiles;

namespace TestingTools.CreditCardGenerator
{
    public partial class CreditCardGeneratorUserControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Read once at construction, so the control must be created after the application main
        /// window has been assigned; the cast throws if the main window is not a MainWindow.
        /// </summary>
        private MainWindow applicationMainWindow = (MainWindow)Application.Current.MainWindow;
        private TestingToolsDefaultValuesProvider defaultValuesProvider = App.globalDefaultValuesProvider;
        private Validators.TestingToolsValidationHelper validationHelper = App.globalValidationHelper;
        private ClipboardHelper clipboard = App.globalClipboardHelper;
        private CreditCardFactory cardFactory = new CreditCardFactory();
        private TestingToolsHtmlHelpWindow creditCardGeneratorHelpWindow;

        /// <summary>
        /// Starts from the shared defaults; the default issuer is Any, so the first Generate lets
        /// the factory pick an issuer at random unless the user picks one.
        /// </summary>
        private CreditCardIssuer _selectedIssuer = App.globalDefaultValuesProvider.CreditCardGenerator.CreditCardIssuer;
        public CreditCardIssuer SelectedIssuer
        {
            get { return _selectedIssuer; }
            set
            {
                _selectedIssuer = value;
                OnPropertyChanged("SelectedIssuer");
            }
        }

        /// <summary>
        /// Fixed choices of one to ten for the maximum validity; the default of 5 falls inside this
        /// list, so the selector starts on a listed value.
        /// </summary>
        public int[] MaxValidities { get; } = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        private int _selectedMaxValidity = App.globalDefaultValuesProvider.CreditCardGenerator.MaxValidity;
        public int SelectedMaxValidity
        {
            get { return _selectedMaxValidity; }
            set
            {
                _selectedMaxValidity = value;
                OnPropertyChanged("SelectedMaxValidity");
            }
        }

        private bool _validNumber = App.globalDefaultValuesProvider.CreditCardGenerator.ValidNumber;
        public bool ValidNumber
        {
            get { return _validNumber; }
            set
            {
                _validNumber = value;
                OnPropertyChanged("ValidNumber");
            }
        }
        private bool _validExpiry = App.globalDefaultValuesProvider.CreditCardGenerator.ValidExpiry;
        public bool ValidExpiry
        {
            get { return _validExpiry; }
            set
            {
                _validExpiry = value;
                OnPropertyChanged("ValidExpiry");
            }
        }

        //The generated credit card to be displayed
        private CreditCard _currentCreditCard;
        public CreditCard CurrentCreditCard
        {
            get { return _currentCreditCard; }
            set
            {
                _currentCreditCard = value;
                OnPropertyChanged("CurrentCreditCard");
            }
        }
        //History of generated credit cards (max MaxNumberOfHistoryItems)
        public LimitedSizeCollection<CreditCard> GeneratedCreditCardHistory { get; private set; } = new LimitedSizeCollection<CreditCard>(App.globalDefaultValuesProvider.CreditCardGenerator.GeneratedCreditCardHistoryMaxNumberOfItems);

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                // PropertyChanged is null until WPF binds to it, so setters that run before
                // DataContext is assigned raise nothing.
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        //Constructor
        public CreditCardGeneratorUserControl()
        {
            this.InitializeComponent();
            // The control is its own binding source, so every property name passed to
            // OnPropertyChanged must match the property exactly, or the bound UI never refreshes.
            DataContext = this;
        }

        //Event handlers START
        /// <summary>
        /// Generate a new credit card
        /// with given values
        /// Update current credit card and add card to GeneratedCreditCardHistory
        /// </summary>
        private void ButtonGenerateCreditCard_Click(object sender, RoutedEventArgs e)
        {
            // Factory argument order is issuer, maximum validity, valid number, valid expiry;
            // swapping the two booleans still compiles.
            var newCard = cardFactory.GenerateCreditCard(SelectedIssuer, SelectedMaxValidity, ValidNumber, ValidExpiry);
            CurrentCreditCard = newCard;
            // The current card is set before the card is added to history, so the display updates
            // even when adding pushes the oldest history item out.
            GeneratedCreditCardHistory.Add(newCard);
        }
        /// <summary>
        /// Generate a random credit card
        /// with random values
        /// Update current credit card and add card to GeneratedCreditCardHistory
        /// </summary>
        private void ButtonGenerateRandomCreditCard_Click(object sender, RoutedEventArgs e)
        {
            var newCard = cardFactory.GenerateRandomCreditCard();
            CurrentCreditCard = newCard;
            GeneratedCreditCardHistory.Add(newCard);
        }
        /// <summary>
        /// Update current CurrentCreditCard
        /// with the credit card from the button in the GeneratedCreditCardHistory
        /// that has been pressed
        /// </summary>
        private void ButtonGeneratedCreditCardHistoryItem_Click(object sender, RoutedEventArgs e)
        {
            // Each history button takes the CreditCard item as its DataContext from the
            // ItemTemplate.
            CurrentCreditCard = (CreditCard)(sender as Button).DataContext;

            //Remove(clear) keyboard focus from current element
            RemoveFocusFromUIElement((UIElement)sender);
        }
        /// <summary>
        /// Toggle the selection
        /// Only used for deselecting the selected element(sets <see cref="ListBox.SelectedIndex"/> to -1)
        /// </summary>
        private void ListBoxCreditCardHistory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (sender as ListBox).SelectedIndex = -1;
        }
        /// <summary>
        /// Open the help window.
        /// Initializes a new TestingToolsHtmlHelpWindow with the correct values and file if needed
        /// Brings up the window if it is minimized
        /// </summary>
        private void ButtonOpenHelpWindow_Click(object sender, RoutedEventArgs e)
        {
            //Remove(clear) keyboard focus from button
            this.RemoveFocusFromUIElement((UIElement)sender);

            //Initialize the help window if it's null or closed
            if (creditCardGeneratorHelpWindow == null || creditCardGeneratorHelpWindow.IsClosed)
            {
                // The help window is rebuilt only when it is missing or has been closed, because a
                // closed WPF window cannot be shown again; while it is open, the same instance is
                // reused.
                creditCardGeneratorHelpWindow = new TestingToolsHtmlHelpWindow("Help: Credit Card Generator", "CreditCardGenerator\\CreditCardGeneratorHelp.html");
                //Set the help window owner
                creditCardGeneratorHelpWindow.Owner = applicationMainWindow;
            }
            //Open the help window
            creditCardGeneratorHelpWindow.Show();

            //Bring the help window forward if minimized
            if (creditCardGeneratorHelpWindow.WindowState == WindowState.Minimized)
                creditCardGeneratorHelpWindow.WindowState = WindowState.Normal;
        }
        /// <summary>
        /// ButtonResetCreditCardUserControl Click handler
        /// </summary>
        private void ButtonResetCreditCardUserControl_Click(object sender, RoutedEventArgs e)
        {
            // Only an explicit Yes resets the tab; No or closing the dialog leaves everything as
            // it was.
            if (MessageBox.Show("Are you sure that you want to reset the Credit Card tab?", "Reset...", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                ResetCreditCardUserControl();
            }
        }

        /// <summary>
        /// TextBox UiElement GotFocus/GotKeyboardFocus Event Handler.
        /// Will select all on UIElement if UiElement is a TextBox.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
        /// <summary>
        /// TextBox UiElement PreviewMouseDown/PreviewMouseLeftButtonDown Event Handler.
        /// Will focus in, and select all on UIelement if UiElement is a TextBox and the UiElement is not focused
        /// </summary>
        private void TextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBox;

            // Only the first click on an unfocused box is handled: it focuses the box and selects
            // all, and marking it handled stops the mouse from collapsing that selection. Later
            // clicks pass through, so part of the text can still be selected.
            if (tb.IsFocused != true)
            {
                tb.Focus();
                tb.SelectAll();
                e.Handled = true;
            }
        }

        /// <summary>
        /// TextBox UiElement SelectionChanged event handler.
        /// Will copy Selected text to clipboard if Application AutoCopyToClipBoard Check Box is checked
        /// </summary>
        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked.Value would throw if the box held the indeterminate null state; the
            // CheckBox is two-state and starts checked.
            if (CheckBoxAutoCopyToClipboard.IsChecked.Value)
            {
                //Set the clipboard to the selected text
                clipboard.PlaceInClipboard((sender as TextBox).SelectedText);
            }
        }

        private void CanvasCreditCard_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            //Focus the ListBoxCreditCardHistory as it doesn't contain any Focusable UiElements.
            ListBoxCreditCardHistory.Focus();
        }
        //Event handlers END

        /// <summary>
        /// Resets the CreditCardGeneratorUserControl
        /// </summary>
        private void ResetCreditCardUserControl()
        {
            SelectedIssuer = defaultValuesProvider.CreditCardGenerator.CreditCardIssuer;
            SelectedMaxValidity = defaultValuesProvider.CreditCardGenerator.MaxValidity;
            ValidNumber = defaultValuesProvider.CreditCardGenerator.ValidNumber;
            ValidExpiry = defaultValuesProvider.CreditCardGenerator.ValidExpiry;
            // The tab's auto-copy box resets to the application-wide default, not to a credit card
            // setting.
            CheckBoxAutoCopyToClipboard.IsChecked = defaultValuesProvider.ApplicationAutoCopyToClipBoard;

            GeneratedCreditCardHistory.Clear();
            // History is cleared before the current card is set to null; the card display then
            // binds to null and shows nothing.
            CurrentCreditCard = null;
        }

        /// <summary>
        /// Removes keyboard focus from the given element
        /// </summary>
        private void RemoveFocusFromUIElement(UIElement uiElement)
        {
            // Clearing the logical focus in the scope as well as the keyboard focus stops WPF from
            // putting focus back on the button when the window is activated again.
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(uiElement), null);
            Keyboard.ClearFocus();
        }
    }
}
