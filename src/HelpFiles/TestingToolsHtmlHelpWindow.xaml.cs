using System;
using System.Windows;
using System.IO;
using System.Reflection;
using System.ComponentModel;

namespace TestingTools.HelpFiles
{
	#region public class TestingToolsHtmlHelpWindow

	/// <summary>
	/// Interaction logic for *.xaml. Generic Html Help Window, reads specified help file from a predefined directory.
	/// </summary>
	public partial class TestingToolsHtmlHelpWindow : Window
	{
		#region public properties

		/// <summary>
		/// Property to check whether the Help Window was closed or not by the user.
		/// </summary>
		public bool IsClosed
		{
			// Set once the window starts closing; the owner uses it to decide whether a new window
			// has to be created.
			get;
			private set;
		}
		#endregion public properties
		
		#region constructor

		/// <summary>
		/// Generic <see cref="TestingToolsHtmlHelpWindow"/> consstructor.
		/// </summary>
		/// <param name="windowTitle">Window title</param>
		/// <param name="htmlHelpFileName">Html help file name</param>
        public TestingToolsHtmlHelpWindow(string windowTitle, string htmlHelpFileName)
        {
            InitializeComponent();
			this.Title = windowTitle;
            // The help file is resolved relative to the executing assembly's folder under
            // HelpFiles, so it does not depend on the current working directory.
            var uri = new Uri(string.Format("{0}\\HelpFiles\\{1}", System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), htmlHelpFileName));
            WebBrowserHelpContent.Navigate(uri);
        }
		#endregion constructor

		#region TestingToolsHtmlHelpWindow event handlers

		/// <summary>
		/// Handles the Closing event of Window <see cref="WindowTestingToolsHtmlHelpWindow"/>.
		/// </summary>
		/// <param name="sender">Reference to the sender <see cref="Window"/></param>
		/// <param name="e">Closing Event Arguments</param>
        private void WindowTestingToolsHelpWindow_Closing(object sender, CancelEventArgs e)
        {
			// Closing is also raised when the owner window closes, so the flag is set in that case
			// too.
			IsClosed = true;
        }
		#endregion TestingToolsHtmlHelpWindow event handlers
	}
	#endregion public class TestingToolsHtmlHelpWindow
}
