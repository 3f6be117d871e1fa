using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace TestingTools.VerbNoun
{
    /// <summary>
    /// Represents an Action/Task that gets displayed to the user
    /// </summary>
    public class VerbNounAction : INotifyPropertyChanged
    {
        private string actionVerb;
        private string actionNoun;
        private bool hasBeenExecuted;

        /// <summary>
        /// Creates a new VerbNounAction instance
        /// </summary>
        /// <param name="actionVerb">The verb of the action</param>
        /// <param name="actionNoun">The noun of the action</param>
        public VerbNounAction(string actionVerb, string actionNoun)
        {
            // Goes through the property so the initial state matches what a toggle would produce.
            HasBeenExecuted = false;
            this.actionVerb = actionVerb;
            this.actionNoun = actionNoun;
            // Built once here; the verb and noun cannot change afterwards.
            GeneratedAction = $"{actionVerb} {actionNoun}";
        }

        #region Visibile Properties

        /// <summary>
        /// Gets or sets a bool flag indicating if the action has been executed, triggers ActionToolTip, too
        /// </summary>
        public bool HasBeenExecuted
        {
            get => hasBeenExecuted;
            set {
                hasBeenExecuted = value;
                NotifyPropertyChanged("HasBeenExecuted");
                // ActionToolTip is derived from ToString, which includes the flag, so the bound
                // tooltip has to be refreshed with it.
                NotifyPropertyChanged("ActionToolTip");
            }
        }

        /// <summary>
        /// Gets the generated action <example>{actionVerb} {actionNoun}</example>
        /// </summary>
        public string GeneratedAction { get; private set; }

        /// <summary>
        /// Gets the current tooltip for the action <example>ToString()</example>
        /// </summary>
        public string ActionToolTip { get => ToString(); }

        #endregion

        /// <summary>
        /// Gets a string representation of the action <example>HasBeenExecuted: {hasBeenExecuted} - Verb: {actionVerb} - Noun: {actionNoun}</example>
        /// </summary>
        /// <returns>HasBeenExecuted: {hasBeenExecuted} - Verb: {actionVerb} - Noun: {actionNoun}</returns>
        public override string ToString()
        {
            return $"HasBeenExecuted: {HasBeenExecuted} - Verb: {actionVerb} - Noun: {actionNoun}";
        }

        /// <summary>
        /// Toggles the HasBeenExecuted bool flag
        /// </summary>
        public void ToggleHasBeenExecuted()
        {
            HasBeenExecuted = !HasBeenExecuted;
        }

        /// <summary>
        /// Custom prop changed implementation
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
