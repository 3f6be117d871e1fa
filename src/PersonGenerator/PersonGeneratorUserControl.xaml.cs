using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TestingTools.HelpFiles;
using TestingTools.ToolBox;
using TestingTools.Validators;

namespace TestingTools.PersonGenerator
{
	#region PersonGeneratorUserControl class

	/// <summary> Interaction logic for *.xaml. </summary>
	public partial class PersonGeneratorUserControl : UserControl, INotifyPropertyChanged
	{
		#region private fields

		private TestingToolsHtmlHelpWindow personGeneratorHelpWindow;
		private Person _selectedPerson;
		private bool _minAgeIsValid;
		private bool _maxAgeIsValid;
		/// <summary>
		/// PersonGeneratorFactory
		/// </summary>
		private PersonGeneratorFactory personFactory;
		/// <summary>
		/// The main window of this application.
		/// </summary>
		private MainWindow applicationMainWindow = (MainWindow)Application.Current.MainWindow;
		/// <summary>
		/// All default values of the TestingTools application.
		/// </summary>
		private TestingToolsDefaultValuesProvider defaultValuesProvider = App.globalDefaultValuesProvider;
		/// <summary>
		/// Provides methods to validate user inputs.
		/// </summary>
		private TestingToolsValidationHelper validationHelper = App.globalValidationHelper;
        /// <summary>
		/// Provides methods to datatype conversion.
		/// </summary>
		private TestingToolsParser parser = App.globalParser;
        /// <summary>
        /// Handles operations accessing the clipboard of the current Windows session.
        /// </summary>
        private ClipboardHelper clipboard = App.globalClipboardHelper;

		#endregion private fields


		#region public properties

		/// <summary>
		/// Property accessing the desired <see cref="Gender"/> given by the user.
		/// </summary>
		public Gender SelectedGender
		{
			get;
			set;
		}

		/// <summary>
		/// Property accessing the desired <see cref="Nationality"/> given by the user.
		/// </summary>
		public Nationality SelectedNationality
		{
			get;
			set;
		}

		/// <summary>
		/// Property accessing the previously generated <see cref="Person"/>s.
		/// </summary>
		public LimitedSizeCollection<Person> GeneratedPersonHistory
		{
			get;
			private set;
		}

		/// <summary>
		/// Property accessing the currently selected <see cref="Person"/>.
		/// </summary>
		public Person SelectedPerson
		{
			get
			{
				return _selectedPerson;
			}
			private set
			{
				_selectedPerson = value;
				OnPropertyChanged("SelectedPerson");
			}
		}

		/// <summary>
		/// Property accessing the minimum age value parsed from the UI input validator.
		/// </summary>
		public int MinAge
		{
			get;
			private set;
		}

		/// <summary>
		/// Property checking the validation result of the parsed minimum age value.
		/// </summary>
		public bool MinAgeIsValid
		{
			get
			{
				return _minAgeIsValid;
			}
			private set
			{
				_minAgeIsValid = value;
				OnPropertyChanged("MinAgeIsValid");
			}
		}

		/// <summary>
		/// Property accessing the maximum age value parsed from the UI input validator.
		/// </summary>
		public int MaxAge
		{
			get;
			private set;
		}

		/// <summary>
		/// Property checking the validation result of the parsed maximum age value.
		/// </summary>
		public bool MaxAgeIsValid
		{
			get
			{
				return _maxAgeIsValid;
			}
			private set
			{
				_maxAgeIsValid = value;
				OnPropertyChanged("MaxAgeIsValid");
			}
		}

		/// <summary>
		/// Property accessing the desired <see cref="RandomDistributionType"/> given by the user.
		/// </summary>
		public RandomDistributionType SelectedRandomDistributionType
		{
			get;
			set;
		}

		#endregion public properties
		
		#region constructor

		/// <summary>
		/// Constructor having no parameters.
		/// </summary>
		public PersonGeneratorUserControl()
		{
			InitializeComponent();
			this.personFactory = new PersonGeneratorFactory();
			// GeneratedPersonHistory raises no change notice, so it must exist before DataContext
			// is set, or the history ListBox stays bound to null.
			this.GeneratedPersonHistory = new LimitedSizeCollection<Person>(defaultValuesProvider.PersonGenerator.GeneratedPersonHistoryMaxNumberOfItems);
			// DataContext is the control itself, so the XAML bindings to SelectedGender,
			// SelectedPerson, MinAgeIsValid and GeneratedPersonHistory resolve against these
			// properties; setting it before the age text is filled lets the validity flags reach
			// the Generate button on the first TextChanged.
			this.DataContext = this;
			// Filling the age text boxes raises their TextChanged handlers, which is what sets
			// MinAge, MaxAge and both validity flags; without this call they stay at 0 and false,
			// and the Generate button stays disabled.
			this.SetAgeRange(defaultValuesProvider.PersonGenerator.FullAgeRange);
		}
		#endregion constructor

		#region INotifyPropertyChanged 

		/// <summary>
		/// Event for updating changed property values.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Handles the property changed event.
		/// </summary>
		/// <param name="name">name of the changed property</param>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion INotifyPropertyChanged 

		#region PersonGeneratorUserControl event handlers

		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Generate Person" <see cref="Button"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonGeneratePerson_Click(object sender, RoutedEventArgs e)
		{
			// MinAge and MaxAge only change on a successful parse, so after a failed edit they
			// still hold the last valid value; the button is disabled by the XAML triggers while
			// either flag is false. MinAge greater than MaxAge is not rejected here and is passed
			// on as entered.
			Person person = personFactory.GetRandomPerson(SelectedGender, new Range<int>(MinAge, MaxAge), SelectedNationality, SelectedRandomDistributionType);
			// The history has a fixed capacity taken from the default values provider, so adding
			// here can push an older person out of the list.
			GeneratedPersonHistory.Add(person);
			SelectedPerson = person;
			RemoveFocusFromUIElement(sender as UIElement);
		}

		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Select childhood" <see cref="Button"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonSetAgeChild_Click(object sender, RoutedEventArgs e)
		{
			SetAgeRange(defaultValuesProvider.PersonGenerator.ChildAgeRange);
			RemoveFocusFromUIElement(sender as UIElement);
		}

		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Select adulthood" <see cref="Button"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonSetAgeAdult_Click(object sender, RoutedEventArgs e)
		{
			SetAgeRange(defaultValuesProvider.PersonGenerator.AdultAgeRange);
			RemoveFocusFromUIElement(sender as UIElement);
		}
		
		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Select elderly age" <see cref="Button"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonSetAgeSenior_Click(object sender, RoutedEventArgs e)
		{
			SetAgeRange(defaultValuesProvider.PersonGenerator.SeniorAgeRange);
			RemoveFocusFromUIElement(sender as UIElement);
		}

		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Select whole age range" <see cref="Button"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonSetAgeFull_Click(object sender, RoutedEventArgs e)
		{
			SetAgeRange(defaultValuesProvider.PersonGenerator.FullAgeRange);
			RemoveFocusFromUIElement(sender as UIElement);
		}

		/// <summary>
		/// Handles <see cref="TextBox"/> TextChanged event of "MinAge" <see cref="TextBox"/>. 
		/// Checks the new input and sets the <see cref="Background"/> <see cref="Brush"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="TextBox"/></param>
		/// <param name="e">Text Changed Event Arguments</param>
		private void TextBoxMinAge_TextChanged(object sender, TextChangedEventArgs e)
		{
			TestingToolsParsingResult<string, int> result = parser.TryParseStringToInt(TextBoxMinAge.Text);
			// The flag is set before the branch so the Generate button's DataTrigger reacts even
			// when parsing fails.
			this.MinAgeIsValid = result.Success;
			if (result.Success)
			{
				MinAge = result.ParsedValue;
				// A success on one age box clears the status message even if the other box still
				// holds an error.
				applicationMainWindow.StatusMessage = "";
				validationHelper.SetBackgroundForTextBox(sender as TextBox, defaultValuesProvider.BackgroundColorBrush);
			}
			else
			{
				applicationMainWindow.StatusMessage = result.ErrorMessage;
				validationHelper.SetBackgroundForTextBox(sender as TextBox, defaultValuesProvider.ErrorBackgroundColorBrush);
			}
		}

		/// <summary>
		/// Handles <see cref="TextBox"/> TextChanged event of "MaxAge" <see cref="TextBox"/>. 
		/// Checks the new input and sets the <see cref="Background"/> <see cref="Brush"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="TextBox"/></param>
		/// <param name="e">Text Changed Event Arguments</param>
		private void TextBoxMaxAge_TextChanged(object sender, TextChangedEventArgs e)
		{
			TestingToolsParsingResult<string, int> result = parser.TryParseStringToInt(TextBoxMaxAge.Text);
			this.MaxAgeIsValid = result.Success;
			if (result.Success)
			{
				MaxAge = result.ParsedValue;
				applicationMainWindow.StatusMessage = "";
				validationHelper.SetBackgroundForTextBox(sender as TextBox, defaultValuesProvider.BackgroundColorBrush);
			}
			else
			{
				applicationMainWindow.StatusMessage = result.ErrorMessage;
				validationHelper.SetBackgroundForTextBox(sender as TextBox, defaultValuesProvider.ErrorBackgroundColorBrush);
			}
		}

		/// <summary>
		/// Handles <see cref="ListBox"/> SelectionChanged event of "Generated Person History" <see cref="ListBox"/>. 
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="ListBox"/></param>
		/// <param name="e">Selection Changed Event Arguments</param>
		private void ListBoxGeneratedPersonHistory_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Selection is cleared at once so list rows never stay highlighted; the actual choice
			// of a person is made by the Button inside each row's template.
			ListBoxGeneratedPersonHistory.SelectedIndex = -1;
		}
		
		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Generated Person History Item" <see cref="Button"/>s. 
		/// Sets the <see cref="SelectedPerson"/> to the clicked <see cref="Person"/> <see cref="Button"/>'s <see cref="Button.DataContext"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonGeneratedPersonHistoryItem_Click(object sender, RoutedEventArgs e)
		{
			// Each history row's Button has the Person from the list as its DataContext through
			// the item template.
			SelectedPerson = (Person)(sender as Button).DataContext;
			RemoveFocusFromUIElement(sender as UIElement);
		}

		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Open Person Generator Help Window" <see cref="Button"/>.
		/// Opens the Person Generator Help window.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonOpenPersonGeneratorHelpWindow_Click(object sender, RoutedEventArgs e)
		{
			RemoveFocusFromUIElement(sender as UIElement);
			// A closed WPF window cannot be shown again, so a new one is created once the previous
			// one has raised Closing; otherwise the same window is reused and brought back.
			if (personGeneratorHelpWindow == null ||
				personGeneratorHelpWindow.IsClosed)
			{
				personGeneratorHelpWindow = new TestingToolsHtmlHelpWindow("Help: Person Generator", "Persongenerator\\PersonGeneratorHelp.html");
				// With the main window as Owner, the help window stays above it and is minimized
				// and closed along with it.
				personGeneratorHelpWindow.Owner = applicationMainWindow;
			}
			personGeneratorHelpWindow.Show();

			// Show does not restore a minimized window, so its state is reset explicitly.
			if (personGeneratorHelpWindow.WindowState == WindowState.Minimized)
			{
				personGeneratorHelpWindow.WindowState = WindowState.Normal;
			}
		}

		/// <summary>
		/// Handles <see cref="Button"/> Click event of "Reset Person Generator Tab" <see cref="Button"/>.
		/// Resets the whole tab including the history of generated persons. Requires user confirmation.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Button"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void ButtonResetPersonGeneratorTab_Click(object sender, RoutedEventArgs e)
		{
			MessageBoxResult result = MessageBox.Show("Are you sure that you want to reset the whole tab including the history of generated persons?", "Reset...", MessageBoxButton.YesNo);
			// Anything but Yes, including closing the dialog, leaves the tab unchanged.
			if (result != MessageBoxResult.Yes)
			{
				return;
			}
			this.ResetPersonGeneratorTab();
		}
		/// <summary>
		/// Handles <see cref="TextBox"/> GetFocus event of <see cref="TextBox"/>s having an own Context Menu item. 
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="TextBox"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void TextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			(sender as TextBox).SelectAll();
		}

		/// <summary>
		/// Handles <see cref="TextBox"/> PreviewMouseDown event of <see cref="TextBox"/>s having an own Context Menu item.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="TextBox"/></param>
		/// <param name="e">Mouse Button Event Arguments</param>
		private void TextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			TextBox senderTextBox = sender as TextBox;
			// Only the first click on an unfocused box selects all text; marking the event handled
			// stops that click from placing the caret and undoing the selection. Later clicks
			// behave normally.
			if (!senderTextBox.IsFocused)
			{
				senderTextBox.Focus();
				senderTextBox.SelectAll();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Handles <see cref="TextBox"/> SelectionChanged event of <see cref="TextBox"/>s having an own Context Menu item. 
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="TextBox"/></param>
		/// <param name="e">Routed Event Arguments</param>
		private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
		{
			// IsChecked is nullable; .Value assumes the check box is never in the indeterminate
			// state, which holds while IsThreeState stays off.
			if (CheckBoxAutoCopyToClipboard.IsChecked.Value)
			{
				clipboard.PlaceInClipboard((sender as TextBox).SelectedText);
			}
		}

		/// <summary>
		/// Handles <see cref="Label"/> MouseLeftButtonDown event of "SelectedPerson" <see cref="Label"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Label"/></param>
		/// <param name="e">Mouse Button Event Arguments</param>
		private void LabelFullNameSelect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// SelectedPerson is null after a reset or before the first generation; there is then
			// nothing to copy.
			if (SelectedPerson != null)
			{
				clipboard.PlaceInClipboard(SelectedPerson.FullName);
			}
		}

		/// <summary>
		/// Handles <see cref="Label"/> MouseLeftButtonDown event of "Favorite Color" <see cref="Label"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Label"/></param>
		/// <param name="e">Mouse Button Event Arguments</param>
		private void LabelFavoriteColor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The label's Background comes from SelectedPerson.FavoriteColor and is cast to
			// SolidColorBrush. Example output: "Hex: #FF336699" on one line, then "RGB:
			// (51,102,153)"; the hex form from Color.ToString includes the alpha byte.
			Color color = ((SolidColorBrush)(sender as Label).Background).Color;
			clipboard.PlaceInClipboard(string.Format("Hex: {0}{1}RGB: ({2},{3},{4})", color.ToString(), Environment.NewLine, color.R, color.G, color.B));
		}
		
		/// <summary>
		/// Handles <see cref="Grid"/> MouseDown event of "PersonGeneratorMainGrid" <see cref="Grid"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Grid"/></param>
		/// <param name="e">Mouse Button Event Arguments</param>
		private void GridPersonGeneratorMainGrid_MouseDown(object sender, MouseButtonEventArgs e)
		{
			RemoveFocusFromUIElement(sender as UIElement);
		}

		#endregion PersonGeneratorUserControl event handlers

		#region private methods

		/// <summary>
		/// Sets the Text of <see cref="TextBoxMinAge"/> and <see cref="TextBoxMaxAge"/> according the value of <paramref name="ageRange"/>.
		/// </summary>
		/// <param name="ageRange">Age Range</param>
		private void SetAgeRange(Range<int> ageRange)
		{
			// Setting Text fires the TextChanged handlers, so MinAge, MaxAge and the validity
			// flags update through parsing rather than directly.
			TextBoxMinAge.Text = ageRange.Minimum.ToString();
			TextBoxMaxAge.Text = ageRange.Maximum.ToString();
		}

		/// <summary>
		/// Resets the Person Generator tab by setting its controls and values in their default state.
		/// </summary>
		private void ResetPersonGeneratorTab()
		{
			// Index 0 selects the first enum value, which matches the SelectedIndex="0" start-up
			// state in the XAML.
			ComboBoxGenderSelect.SelectedIndex = 0;
			ComboBoxNationalitySelect.SelectedIndex = 0;
			this.SetAgeRange(defaultValuesProvider.PersonGenerator.FullAgeRange);
			ComboBoxDistribution.SelectedIndex = 0;
			// Clearing the selected person empties all bound detail fields.
			this.SelectedPerson = null;
			GeneratedPersonHistory.Clear();
		}

		/// <summary>
		/// Sets the current focus of <paramref name="uiElement"/> to null and clears the keyboard focus.
		/// UIElement MouseEventHandler can be grouped together.
		/// </summary>
		/// <param name="uiElement">UI element from which to remove focus</param>
		private void RemoveFocusFromUIElement(UIElement uiElement)
		{
			// Clearing the logical focus of the scope as well as keyboard focus stops a button or
			// text box from taking focus back when the window is reactivated.
			FocusManager.SetFocusedElement(FocusManager.GetFocusScope(uiElement), null);
			Keyboard.ClearFocus();
		}

		#endregion private methods
	}
	#endregion PersonGeneratorUserControl class
}
