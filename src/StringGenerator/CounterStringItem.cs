namespace TestingTools.StringGenerator
{
    /// <summary>
    /// This class represents a counter string item, handling both the actual counter string and a little more information
    /// </summary>
    public class CounterStringItem
    {
        /// <summary>
        /// Initializes a new instance of the CounterStringItem class
        /// </summary>
        /// <param name="index">
        /// Index of the counter sring in collection, lowest index is 0
        /// </param>
        /// <param name="length">
        /// Length of the counter string
        /// </param>
        /// <param name="separator">
        /// Separator used in the counter string
        /// </param>
        /// <param name="counterString">
        /// Counter string
        /// </param>
        public CounterStringItem(int index, int length, string separator, string counterString)
        {
            // The index comes from the generator's running count, so it is only unique until the
            // generator is reset.
            ItemIndex = index;
            CounterStringLength = length;
            CounterStringSeparator = separator;
            CounterString = counterString;
        }

        /// <summary>
        /// Index of the counter sring item
        /// </summary>
        public int ItemIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Length of the counter string
        /// </summary>
        public int CounterStringLength
        {
            get;
            private set;
        }

        /// <summary>
        /// Separator used in the counter string
        /// </summary>
        public string CounterStringSeparator
        {
            get;
            private set;
        }

        /// <summary>
        /// The actual counter string
        /// </summary>
        public string CounterString
        {
            get;
            private set;
        }

        /// <summary>
        /// The counter string in a short format
        /// </summary>
        public string CounterStringHistoryItemPresentationString
        {
            get
            {
                // Length and separator only, e.g. length 10 with "*" gives "10*"; the string
                // itself is left out.
                return CounterStringLength.ToString() + CounterStringSeparator;
            }
        }

        /// <summary>
        /// Override that returns the full presentation string of the counter string
        /// </summary>
        /// <returns>
        /// A string representing the counterstring item
        /// </returns>
        public override string ToString()
        {
            // Adds the index in front of the short form, e.g. "3: 10*".
            return string.Format("{0}: {1}{2}", ItemIndex, CounterStringLength, CounterStringSeparator);
        }
    }
}
