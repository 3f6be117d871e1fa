/*
 * Builds lists of verbs and nouns from two text boxes (Return or the add buttons; Delete removes
 * selected entries) and turns them into verb–noun actions that can be ticked off as executed.
 * Generation either pairs every verb with every noun in shuffled order, or draws NumberOfActions
 * random pairs with repetition. The control is its own DataContext, so each property setter raises
 * PropertyChanged for the XAML bindings. Errors and hints are written to the main window's
 * StatusMessage. The shared Random drives both the random draws and the shuffle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using TestingTools.ToolBox;
using TestingTools.Validators;
using TestingTools.HelpFiles;

namespace TestingTools.VerbNoun
{
    /// <summary>
    /// Interaction logic for VerbNounUserControl.xaml
    /// </summary>
    public partial class VerbNounUserControl : UserControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Read once at construction; every status message in this control is written through this
        /// window, which also becomes the help window's owner.
        /// </summary>
        readonly MainWindow applicationMainWindow = (MainWindow)Application.Current.MainWindow;
        readonly TestingToolsDefaultValuesProvider defaultValuesProvider = App.globalDefaultValuesProvider;
        readonly TestingToolsValidationHelper validationHelper = App.globalValidationHelper;
        readonly TestingToolsParser parser = App.globalParser;

        /// <summary>
        /// One generator is shared by the random pairing in GenerateActions and by ShuffleActions.
        /// </summary>
        readonly Random rng = new Random();
        /// <summary>
        /// Kept between clicks so the help window is reused; a new one is made only when none
        /// exists or the last one reports IsClosed.
        /// </summary>
        TestingToolsHtmlHelpWindow verbNounHelpWindow;

        /// <summary>
        /// Backing fields for the bound properties. Each setter raises PropertyChanged even when
        /// the value is unchanged.
        /// </summary>
        string _verb;
        bool _verbIsValid;
        string _noun;
        bool _nounIsValid;
        int _numberOfActions;
        bool _numberOfActionsIsValid;

        #endregion

        #region Properties

        public string Verb {
            get => _verb;
            set {
                _verb = value;
                OnPropertyChanged("Verb");
            }
        }

        public bool VerbIsValid
        {
            get => _verbIsValid;
            set {
                _verbIsValid = value;
                OnPropertyChanged("VerbIsValid");
            }
        }

        /// <summary>
        /// Entries are appended as typed, untrimmed, and duplicates are not rejected.
        /// </summary>
        public ObservableCollection<string> VerbList { get; private set; }

        public string Noun
        {
            get => _noun;
            set {
                _noun = value;
                OnPropertyChanged("Noun");
            }
        }

        public bool NounIsValid
        {
            get => _nounIsValid;
            set {
                _nounIsValid = value;
                OnPropertyChanged("NounIsValid");
            }
        }

        public ObservableCollection<string> NounList { get; private set; }

        /// <summary>
        /// Replaced wholesale by GenerateActions and emptied by ResetVerbNounTab.
        /// </summary>
        public ObservableCollection<VerbNounAction> AdvancedActionList { get; private set; }

        /// <summary>
        /// Loop bound for random generation only; zero or a negative value yields an empty action
        /// list.
        /// </summary>
        public int NumberOfActions
        {
            get => _numberOfActions;
            set {
                _numberOfActions = value;
                OnPropertyChanged("NumberOfActions");
            }
        }

        public bool NumberOfActionsIsValid
        {
            get => _numberOfActionsIsValid;
            set {
                _numberOfActionsIsValid = value;
                OnPropertyChanged("NumberOfActionsIsValid");
            }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// The collections are created before DataContext points at this control, so bindings
        /// resolve to existing lists. Setting the default count afterwards raises PropertyChanged
        /// for it.
        /// </summary>
        public VerbNounUserControl()
        {
            VerbList = new ObservableCollection<string>();
            NounList = new ObservableCollection<string>();
            AdvancedActionList = new ObservableCollection<VerbNounAction>();

            InitializeComponent();

            DataContext = this;

            NumberOfActions = defaultValuesProvider.VerbNoun.NumberOfActionsToGenerate;
            TextBoxVerbInput.Focus();
        }

        #endregion

        #region Property Changed Event Handler

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region Verb

        private void ButtonVerbAdd_Click(object sender, RoutedEventArgs e)
        {
            AddVerbToCollection();
        }

        private void TextBoxVerbInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Recomputed on every edit; an empty or whitespace-only text counts as invalid, which
            // blocks Return from adding it.
            VerbIsValid = !string.IsNullOrWhiteSpace(Verb);
        }

        private void TextBoxVerbInput_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                if (VerbIsValid)
                {
                    AddVerbToCollection();
                }
            }
        }

        /// <summary>
        /// Rechecks the text because the button path reaches here without the validity flag.
        /// Clearing Verb empties the box, and the resulting TextChanged turns VerbIsValid back to
        /// false.
        /// </summary>
        private void AddVerbToCollection()
        {
            if (!string.IsNullOrWhiteSpace(Verb))
            {
                VerbList.Add(Verb);
                Verb = "";
            }
            TextBoxVerbInput.Focus();
        }

        /// <summary>
        /// The index is captured before removal, and selection then moves to the item just before
        /// it. Example: [a,b,c,d] with c (index 2) deleted gives [a,b,d] and selects index 1, b.
        /// Deleting index 0 (or having nothing selected, index -1) selects the new first item. The
        /// previous position can lie past the end after several removals, so it is clamped to the
        /// last index. Remove deletes the first entry with equal text, so for duplicates the
        /// earliest copy goes.
        /// </summary>
        private void ListBoxVerbList_KeyDown(object sender, KeyEventArgs e)
        {
            int listBoxSelectedIndex = ListBoxVerbList.SelectedIndex;
            if (e.Key == Key.Delete)
            {
                foreach(string verbItem in ListBoxVerbList.SelectedItems.Cast<string>().ToArray())
                {
                    VerbList.Remove(verbItem);
                }
                if (ListBoxVerbList.Items.Count > 0) {
                    if (listBoxSelectedIndex - 1 < 0)
                    {
                        ListBoxVerbList.SelectedIndex = 0;
                    } else if(listBoxSelectedIndex - 1 >= ListBoxVerbList.Items.Count)
                    {
                        ListBoxVerbList.SelectedIndex = ListBoxVerbList.Items.Count - 1;
                    }
                    else
                    {
                        ListBoxVerbList.SelectedIndex = listBoxSelectedIndex - 1;
                    }
                    // UpdateLayout makes sure the item container exists before it is looked up.
                    // Focusing the ListBoxItem keeps keyboard focus in the list, so repeated
                    // Delete presses keep removing entries.
                    ListBoxVerbList.SelectedItem = ListBoxVerbList.Items[ListBoxVerbList.SelectedIndex];
                    ListBoxVerbList.UpdateLayout();
                    ((ListBoxItem)ListBoxVerbList.ItemContainerGenerator.ContainerFromItem(ListBoxVerbList.SelectedItem)).Focus();
                }
                else
                {
                    TextBoxVerbInput.Focus();
                }
            }
        }

        #endregion

        #region Noun

        private void ButtonNounAdd_Click(object sender, RoutedEventArgs e)
        {
            AddNounToCollection();
        }

        private void TextBoxNounInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            NounIsValid = !string.IsNullOrWhiteSpace(Noun);
        }
        private void TextBoxNounInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (NounIsValid)
                {
                    AddNounToCollection();
                }
            }
        }

        private void AddNounToCollection()
        {
            if (!string.IsNullOrWhiteSpace(Noun))
            {
                NounList.Add(Noun);
                Noun = "";
            }
            TextBoxNounInput.Focus();
        }
        /// <summary>
        /// Same removal and reselection rules as the verb list, applied to the noun list.
        /// </summary>
        private void ListBoxNounList_KeyDown(object sender, KeyEventArgs e)
        {
            int listBoxSelectedIndex = ListBoxNounList.SelectedIndex;
            if (e.Key == Key.Delete)
            {
                foreach (string nounItem in ListBoxNounList.SelectedItems.Cast<string>().ToArray())
                {
                    NounList.Remove(nounItem);
                }
                if (ListBoxNounList.Items.Count > 0)
                {
                    if (listBoxSelectedIndex - 1 < 0)
                    {
                        ListBoxNounList.SelectedIndex = 0;
                    }
                    else if (listBoxSelectedIndex - 1 >= ListBoxNounList.Items.Count)
                    {
                        ListBoxNounList.SelectedIndex = ListBoxNounList.Items.Count - 1;
                    }
                    else
                    {
                        ListBoxNounList.SelectedIndex = listBoxSelectedIndex - 1;
                    }
                    ListBoxNounList.SelectedItem = ListBoxNounList.Items[ListBoxNounList.SelectedIndex];
                    ListBoxNounList.UpdateLayout();
                    ((ListBoxItem)ListBoxNounList.ItemContainerGenerator.ContainerFromItem(ListBoxNounList.SelectedItem)).Focus();
                }
                else
                {
                    TextBoxNounInput.Focus();
                }
            }
        }

        #endregion

        #region Actions

        private void ListBoxActionsList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Preview is used so Return and Space toggle the selected action before the list or
            // its checkbox handle the key; Handled stops a second toggle. With no item selected
            // the key is left to the list.
            if ((e.Key == Key.Return || e.Key == Key.Space) && ListBoxActionsList.SelectedItem != null)
            {
                ((VerbNounAction)ListBoxActionsList.SelectedItem).ToggleHasBeenExecuted();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Colours the row when its checkbox is ticked. The checkbox's visual parent is cast to
        /// StackPanel. Marking the event handled stops it from bubbling further.
        /// </summary>
        private void CheckBoxActionHasBeenExecuted_Checked(object sender, RoutedEventArgs e)
        {
            (VisualTreeHelper.GetParent((DependencyObject)sender) as StackPanel).Background = defaultValuesProvider.ExecutedActionBackgroundColorBrush;
            e.Handled = true;
        }

        /// <summary>
        /// Restores the ordinary row background when the checkbox is cleared.
        /// </summary>
        private void CheckBoxActionHasBeenExecuted_Unchecked(object sender, RoutedEventArgs e)
        {
            (VisualTreeHelper.GetParent((DependencyObject)sender) as StackPanel).Background = defaultValuesProvider.BackgroundColorBrush;
            e.Handled = true;
        }

        #endregion

        #region Advanced Options

        /// <summary>
        /// In unique mode every verb–noun pair is generated regardless of the count, so the count
        /// box is disabled.
        /// </summary>
        private void CheckBoxOnlyUniqueActions_Checked(object sender, RoutedEventArgs e)
        {
            TextBoxNumberOfActions.IsEnabled = false;
        }

        private void CheckBoxOnlyUniqueActions_Unchecked(object sender, RoutedEventArgs e)
        {
            TextBoxNumberOfActions.IsEnabled = true;
        }

        /// <summary>
        /// Validates on every keystroke. Success clears the status message and the error
        /// background. Failure shows the rejected text in the status bar. The handler only sets the
        /// validity flag and does not assign NumberOfActions.
        /// </summary>
        private void TextBoxNumberOfActions_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox sendingBox = sender as TextBox;
            TestingToolsParsingResult<string, int> numberOfActionsParsingResult = parser.TryParseStringToInt(sendingBox.Text);
            NumberOfActionsIsValid = numberOfActionsParsingResult.Success;
            if (NumberOfActionsIsValid)
            {
                applicationMainWindow.StatusMessage = null;
                validationHelper.SetBackgroundForTextBox(sendingBox, defaultValuesProvider.BackgroundColorBrush);
            }
            else
            {
                validationHelper.SetBackgroundForTextBox(sendingBox, defaultValuesProvider.ErrorBackgroundColorBrush);
                applicationMainWindow.StatusMessage = $"Not a valid number for number of actions ({numberOfActionsParsingResult.OriginalValue})";
            }
        }

        private void TextBoxNumberOfActions_KeyDown(object sender, KeyEventArgs e)
        {
            // Return starts generation only while the count text parses, using the current state
            // of the unique checkbox.
            if (e.Key == Key.Return && NumberOfActionsIsValid) GenerateActions(CheckBoxOnlyUniqueActions.IsChecked.Value);
        }

        #endregion

        #region Buttons: Generate/Help/Reset

        private void ButtonGenerateActions_Click(object sender, RoutedEventArgs e)
        {
            GenerateActions(CheckBoxOnlyUniqueActions.IsChecked.Value);
        }

        /// <summary>
        /// Focus goes back to the verb box. An existing help window is brought up again and
        /// restored if minimised.
        /// </summary>
        private void ButtonOpenVerbNounHelpWindow_Click(object sender, RoutedEventArgs e)
        {
            TextBoxVerbInput.Focus();
            if (verbNounHelpWindow == null || verbNounHelpWindow.IsClosed)
            {
                verbNounHelpWindow = new TestingToolsHtmlHelpWindow("Help: Verb - Noun", @"VerbNoun\VerbNounHelp.html");
                verbNounHelpWindow.Owner = applicationMainWindow;
            }
            verbNounHelpWindow.Show();
            if(verbNounHelpWindow.WindowState == WindowState.Minimized)
            {
                verbNounHelpWindow.WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// The tab is reset only after the user answers Yes.
        /// </summary>
        private void ButtonResetVerbNounTab_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult resetConfirmation = MessageBox.Show("Are you sure that you want to reset the Verb/Noun Tab?", "Reset...", MessageBoxButton.YesNo);
            if(resetConfirmation == MessageBoxResult.Yes)
            {
                ResetVerbNounTab();
            }
        }

        /// <summary>
        /// Clearing Verb and Noun also resets their validity flags through TextChanged. The count
        /// returns to its default, and unchecking the unique box re-enables the count box.
        /// </summary>
        private void ResetVerbNounTab()
        {
            Verb = "";
            Noun = "";
            VerbList.Clear();
            NounList.Clear();
            AdvancedActionList.Clear();
            applicationMainWindow.StatusMessage = null;
            NumberOfActions = defaultValuesProvider.VerbNoun.NumberOfActionsToGenerate;
            CheckBoxOnlyUniqueActions.IsChecked = false;
            TextBoxVerbInput.Focus();
        }

        #endregion

        #region Generation Of Actions

        /// <summary>
        /// Both lists must be non-empty. Otherwise a message is shown, the box for the missing list
        /// is focused, and the previous actions stay untouched, because clearing happens only after
        /// these checks.
        /// </summary>
        private void GenerateActions(bool onlyUnique)
        {
            int verbItems = VerbList.Count;
            int nounItems = NounList.Count;
            if (verbItems < 1)
            {
                applicationMainWindow.StatusMessage = "At least one verb is required";
                TextBoxVerbInput.Focus();
                return;
            }
            if (nounItems < 1)
            {
                applicationMainWindow.StatusMessage = "At least one Noun is required";
                TextBoxNounInput.Focus();
                return;
            }
            AdvancedActionList.Clear();
            applicationMainWindow.StatusMessage = null;
            // Cross product: 2 verbs and 3 nouns give 6 actions, which are then shuffled.
            // Duplicate list entries produce repeated pairs.
            if (onlyUnique)
            {
                foreach (string verbItem in VerbList)
                {
                    foreach (string nounItem in NounList)
                    {
                        AdvancedActionList.Add(new VerbNounAction(verbItem, nounItem));
                    }
                }
                ShuffleActions();
            }
            else
            {
                string currentVerb;
                string currentNoun;
                // Each action draws a verb and a noun independently. rng.Next(n) returns 0 to n-1,
                // so draws cover the whole list, and repeated pairs are possible.
                for (int i = 0; i < NumberOfActions; i++)
                {
                    currentVerb = VerbList.ElementAt(rng.Next(verbItems));
                    currentNoun = NounList.ElementAt(rng.Next(nounItems));
                    AdvancedActionList.Add(new VerbNounAction(currentVerb, currentNoun));
                }
            }
            // Selects and focuses the first action so Space and Return toggle it straight away;
            // an empty list has nothing to select.
            if (AdvancedActionList.Count > 0)
            {
                ListBoxActionsList.SelectedIndex = 0;
                ListBoxActionsList.SelectedItem = ListBoxActionsList.Items[ListBoxActionsList.SelectedIndex];
                ListBoxActionsList.UpdateLayout();
                ((ListBoxItem)ListBoxActionsList.ItemContainerGenerator.ContainerFromItem(ListBoxActionsList.SelectedItem)).Focus();
            }
        }

        /// <summary>
        /// Fisher–Yates shuffle in place. n walks from Count-1 down to 1, and each position n is
        /// swapped with a random k in 0..n. With 3 items, n=2 picks k from {0,1,2}, then n=1 picks
        /// k from {0,1}. Lists of zero or one item are left as they are.
        /// </summary>
        private void ShuffleActions()
        {
            int n = AdvancedActionList.Count;
            while (n > 1)
            {
                n--;
                VerbNounAction swappedAction;
                int k = rng.Next(n + 1);
                swappedAction = AdvancedActionList[k];
                AdvancedActionList[k] = AdvancedActionList[n];
                AdvancedActionList[n] = swappedAction;
            }
        }

        #endregion
    }
}
