/*
 * Holds one shared instance of each helper as public static fields on the WPF application class,
 * so other code reaches the same objects through App instead of creating its own.
 */
using System.Windows;

using TestingTools.ToolBox;
using TestingTools.Validators;

using CSharpCity.Tools.RandomNumberGenerators;


namespace TestingTools
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// These fields are public and writable, so any code can replace an instance, and every
        /// later reader sees the replacement.
        /// </summary>
        public static TestingToolsDefaultValuesProvider globalDefaultValuesProvider = new TestingToolsDefaultValuesProvider();
        public static UniformRandomGenerator globalUniformRng = new UniformRandomGenerator();
        public static WeightedRandom globalWeightedRandom = new WeightedRandom();
        public static TestingToolsValidationHelper globalValidationHelper = new TestingToolsValidationHelper();
        public static TestingToolsParser globalParser = new TestingToolsParser();
        public static ClipboardHelper globalClipboardHelper = new ClipboardHelper();
        public static UIHelper globalUIHelper = new UIHelper();
    }
}
