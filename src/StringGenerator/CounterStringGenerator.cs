namespace TestingTools.StringGenerator
{
    using System.Linq;

    using TestingTools.ToolBox;

    /// <summary>
    /// Handles generation and bisection of counterstrings (also called counting strings)
    /// </summary>
    public class CounterStringGenerator
    {
        /// <summary>
        /// Reads its settings from its own provider instance, not the application-wide one.
        /// </summary>
        private TestingToolsDefaultValuesProvider defaultValues = new TestingToolsDefaultValuesProvider();

        /// <summary>
        /// Records action codes, "C" for a generated counter string and "B" for a bisection, in the
        /// order they happened, capped by the configured size.
        /// </summary>
        private LimitedSizeCollection<string> counterStringActionTypeHistory;
        private Bisection previousBisection;
        /// <summary>
        /// The two most recent items are the two endpoints used for the first bisection.
        /// </summary>
        private CounterStringItem lastCounterString;
        private CounterStringItem nextToLastCounterString;
        private int numberOfGeneratedCounterStrings;

        /// <summary>
        /// Check if the latest counter string values are bisectable
        /// </summary>
        /// <returns>
        /// True if latest values are bisectable, false otherwise
        /// </returns>
        public bool CurrentValuesAreBisectable
        {
            get
            {
                // Returns the newest action first, so "CB" means a counter string was generated
                // right after a bisection.
                string latestActionHistory = GetLatestActionHistory(2);
                // Fewer than two actions means there are not yet two lengths to bisect between.
                if (latestActionHistory.Length < 2)
                {
                    // Must contain at least two entries
                    return false;
                }
                else if (latestActionHistory != "CB")
                {
                    // "CC", "BB" and "BC" are all accepted; the two most recent items supply the
                    // limits.
                    return true;
                }
                else
                {
                    // A new counter string directly following a bisection is not bisectable
                    return false;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the 'CounterStringGenerator' class
        /// </summary>
        public CounterStringGenerator()
        {
            // Decide how many lines should be 'remembered'
            counterStringActionTypeHistory = new LimitedSizeCollection<string>(defaultValues.StringGenerator.CounterStringHistoryMaxNumberOfItems);
        }

        /// <summary>
        /// Generates a counter string with a given length and a given separator
        /// </summary>
        /// <param name="length">
        /// Length of the generated counter string
        /// </param>
        /// <param name="separator">
        /// Separator to be inserted in the counter string
        /// </param>
        /// <returns>
        /// The generated counter string
        /// </returns>
        public CounterStringItem GenerateCounterString(int length, string separator)
        {
            // A plain generation clears the bisection state, so the next bisection starts again
            // from the last two lengths.
            return GenerateCounterString(length, separator, "C" /*Counterstring*/, true /*Clear previous bisection*/);
        }

        /// <summary>
        /// Performs the bisect up operation - the method name refers to the numeric values that bisect, not to the generated counter strings
        /// </summary>
        /// <param name="separator">
        /// Separator to be inserted in the counter string
        /// </param>
        /// <returns>
        /// The new counter string bisection
        /// </returns>
        public CounterStringItem BisectUp(string separator)
        {
            if (CurrentValuesAreBisectable)
            {   
                Bisection bisection;
                CounterStringItem counterStringItem;

                if (previousBisection == null)
                {   
                    // The first step bisects between the last two generated lengths; Bisection
                    // sorts them, so their order does not matter. For example 100 and 50 give 75.
                    bisection = new Bisection(lastCounterString.CounterStringLength, nextToLastCounterString.CounterStringLength);
                    counterStringItem = GenerateCounterString(bisection.MiddleLimit, separator, "B" /*Bisection*/, false /*Do not clear previous bisection */);
                    // Stored so the next step narrows from this range and not from the latest
                    // items.
                    previousBisection = bisection;  // Keep track
                }
                else
                {
                    // Up keeps the upper half: from 50..100 (middle 75) the next range is 75..100,
                    // giving 87.
                    bisection = new Bisection(previousBisection.UpperLimit, previousBisection.MiddleLimit);
                    counterStringItem = GenerateCounterString(bisection.MiddleLimit, separator, "B" /*Bisection*/, false /*Do not clear previous bisection */);
                    previousBisection = bisection;  // Keep track
                }

                return counterStringItem;
            }
            else
            {
                // Callers are expected to check CurrentValuesAreBisectable first; otherwise a
                // general exception is thrown.
                throw new System.Exception("Current values are not bisectable...");
            }
        }

        /// <summary>
        /// Performs the bisect down operation - the method name refers to the numeric values that bisect, not to the generated counter strings
        /// </summary>
        /// <param name="separator">
        /// Separator to be inserted in the counter string
        /// </param>
        /// <returns>
        /// The new counter string bisection
        /// </returns>
        public CounterStringItem BisectDown(string separator)
        {
            if (CurrentValuesAreBisectable)
            {
                Bisection bisection;
                CounterStringItem counterStringItem;

                if (previousBisection == null)
                {
                    // The first step is the same for up and down; the direction only matters from
                    // the second step on.
                    bisection = new Bisection(lastCounterString.CounterStringLength, nextToLastCounterString.CounterStringLength);
                    counterStringItem = GenerateCounterString(bisection.MiddleLimit, separator, "B" /*Bisection*/, false /*Do not clear previous bisection */);
                    previousBisection = bisection;  // Keep track
                }
                else
                {
                    // Down keeps the lower half: from 50..100 (middle 75) the next range is
                    // 50..75, giving 62.
                    bisection = new Bisection(previousBisection.MiddleLimit, previousBisection.LowerLimit);
                    counterStringItem = GenerateCounterString(bisection.MiddleLimit, separator, "B" /*Bisection*/, false /*Do not clear previous bisection */);
                    previousBisection = bisection;  // Keep track
                }

                return counterStringItem;
            }
            else
            {
                throw new System.Exception("Current values are not bisectable...");
            }
        }

        /// <summary>
        /// Encapsulates the actual counter string generation
        /// </summary>
        /// <param name="length">
        /// Length of the generated counter string
        /// </param>
        /// <param name="separator">
        /// Separator to be inserted in the counter string
        /// </param>
        /// <param name="action">
        /// Code representing the action for the generated counter string
        /// </param>
        /// <param name="clearPreviousBisection">
        /// Flag indicating whether to clear previous bisection (if any)
        /// </param>
        /// <returns>
        /// The new counter string
        /// </returns>
        private CounterStringItem GenerateCounterString(int length, string separator, string action, bool clearPreviousBisection)
        {
            string generatedCounterString = "";
            // The action is recorded before generating, so CurrentValuesAreBisectable sees it as
            // the newest entry from now on.
            counterStringActionTypeHistory.Add(action);

            // Clear previousBisection, if needed
            if(clearPreviousBisection)
            {
                // Only plain generations clear the bisection; bisection steps keep it so the range
                // can keep narrowing.
                previousBisection = null;
            }
            
            // Generate counter string
            while (generatedCounterString.Length < length)
            {
                // Each number gives the position of the separator placed after it, and the string
                // is built from the end backwards. For length 10 with "*" this builds
                // "1*3*5*7*10*", and the trim below keeps its last 10 characters, "*3*5*7*10*".
                generatedCounterString = (length - generatedCounterString.Length) + separator + generatedCounterString;
            }

            // Remove prefix, if needed
            generatedCounterString = generatedCounterString.Substring(generatedCounterString.Length - length);

            // Store the new counter string item with its index
            CounterStringItem cs = new CounterStringItem(numberOfGeneratedCounterStrings, length, separator, generatedCounterString);
            // The index increases on every generation, including bisections, and only returns to
            // zero on Reset.
            numberOfGeneratedCounterStrings++;

            // Remove the item in front of nextToLastCounterString from history...
            nextToLastCounterString = lastCounterString;
            // ...and remember the new to 'lastCounterString' item
            lastCounterString = cs;

            // Return the new counter string
            return cs;
        }

        /// <summary>
        /// Get latest action history, representing validation of new values in this class
        /// </summary>
        /// <param name="numberOfActionsToRetrieve">
        /// Number of latest actions to return
        /// </param>
        /// <returns>
        /// Latest retrieved action codes
        /// </returns>
        private string GetLatestActionHistory(int numberOfActionsToRetrieve)
        {
            // An empty result makes CurrentValuesAreBisectable return false.
            string returnValue = "";

            if (counterStringActionTypeHistory == null)
            {
                return returnValue;
            }
            int recordsInHistory = counterStringActionTypeHistory.Count;

            // Max records that can be asked for is currently present in history
            int itemsToReturn = recordsInHistory < numberOfActionsToRetrieve ? recordsInHistory : numberOfActionsToRetrieve;

            for (int i = 0; i < itemsToReturn; i++)
            {
                // Walks backwards from the newest entry, so index 0 of the result is the most
                // recent action.
                returnValue += counterStringActionTypeHistory.ElementAt(recordsInHistory - 1 - i);
            }

            return returnValue;
        }

        /// <summary>
        /// Reset all values in this class
        /// </summary>
        internal void Reset()
        {
            previousBisection = null;
            // The history is emptied but not replaced, so its configured size limit stays the
            // same.
            counterStringActionTypeHistory.Clear();
            lastCounterString = null;
            nextToLastCounterString = null;
            numberOfGeneratedCounterStrings = 0;
        }
    }
}
