/*
 * Holds one past counter-string request (its index, length and separator) and two display strings
 * built from those values.
 */
namespace TestingTools.StringGenerator
{
    public class CounterStringHistoryItem
    {
        public CounterStringHistoryItem(int index, int length, string separator)
        {
            this.HistoryItemIndex = index;
            this.CounterStringLength = length;
            this.CounterStringSeparator = separator;
            // Computed once from the constructor arguments: length 5 and separator "*" give "5*".
            this.CounterStringHistoryItemPresentationString = this.CounterStringLength + this.CounterStringSeparator;
        }

        public int HistoryItemIndex { get; private set; }
        public int CounterStringLength { get; private set; }
        public string CounterStringSeparator { get; private set; }
        public string CounterStringHistoryItemPresentationString { get; private set; }

        /// <summary>
        /// Unlike the presentation string, this adds the index in front, so index 3 gives "3: 5*".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}{2}", HistoryItemIndex, CounterStringLength, CounterStringSeparator);
        }
    }
}
