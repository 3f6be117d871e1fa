/*
 * A main window that binds to itself: its own properties act as the binding source, and
 * StatusMessage notifies bound controls whenever it is set.
 */
using System.ComponentModel;
using System.Windows;

namespace TestingTools
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private string _statusMessage;

        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The local copy keeps a handler that is unsubscribed after the null check from being
            // invoked as null.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                // There is no equality check, so assigning the same text still raises
                // PropertyChanged.
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }
    }
}
