/*
 * WPF binding validation rule that accepts any value whose text form parses as an int; a failure
 * carries "Not an integer" as its error content.
 */
using System.Windows.Controls;

namespace TestingTools.Validators
{
    public class StringToIntValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (int.TryParse(value.ToString(), out int result))
            {
                return new ValidationResult(true, null);
            }
            else
            {
                return new ValidationResult(false, "Not an integer");
            }
        }
    }
}
