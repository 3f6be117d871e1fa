/*
 * Holds the outcome of one validation: the checked value, whether it passed, and an error message
 * that the shown validators set only when it fails.
 */
namespace TestingTools.Validators
{
    /// <summary>
    /// Stores the validation result
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TestingToolsValidationResult<T>
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public T OriginalValue { get; private set; }
        public TestingToolsValidationResult(T originalValue)
        {
            this.OriginalValue = originalValue;
        }
    }
}
