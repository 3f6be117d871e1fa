/*
 * Shows a help text file in a window with a caller-given title, loading the whole file into its
 * text box when built, and records in IsClosed that closing has begun.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace TestingTools.HelpFiles
{
    /// <summary>
    /// Interaction logic for TestingToolsHelpWindow.xaml
    /// </summary>
    public partial class TestingToolsHelpWindow : Window
    {
        #region Properties

        public bool IsClosed { get; private set; }

        #endregion

        #region Constructors

        public TestingToolsHelpWindow(string windowTitle, string helpFilePath )
        {
                InitializeComponent();

                // A missing or unreadable path makes File.ReadAllText throw, so construction
                // fails.
                TextBoxHelpWindowContent.Text = File.ReadAllText(helpFilePath);
                this.Title = windowTitle;
        }
        #endregion

        #region Window Event Handlers

        private void WindowTestingToolsHelpWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Once set to true, this class never resets it.
            IsClosed = true;
        }

        #endregion
    }
}
