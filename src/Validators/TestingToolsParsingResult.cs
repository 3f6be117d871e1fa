namespace TestingTools.Validators
{
    /// <summary>
    /// Stores the result from calls to a <see cref="TestingToolsParser"/> method
    /// </summary>
    /// <typeparam name="K"><see cref="string"/></typeparam>
    /// <typeparam name="T"><see cref="TestingToolsParser"/></typeparam>
    public class TestingToolsParsingResult<K, T>
    {
        /// <summary>
        /// Success and ParsedValue both default to false and zero, so a result built with an error
        /// message already reads as a failure.
        /// </summary>
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public T ParsedValue { get; set; }
        public K OriginalValue { get; private set; }
        public TestingToolsParsingResult(K originalValue)
        {
            this.OriginalValue = originalValue;
        }
        /// <summary>
        /// This constructor is used for results that parsed but failed validation; it keeps the
        /// input text for display next to the message.
        /// </summary>
        public TestingToolsParsingResult(K originalValue, string errorMessage)
        {
            this.OriginalValue = originalValue;
            this.ErrorMessage = errorMessage;
        }
    }
}
