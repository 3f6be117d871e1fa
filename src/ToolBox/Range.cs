namespace TestingTools.ToolBox
{
    /// <summary>
    /// A range given by its two ends.
    /// </summary>
    /// <typeparam name="T">Type of the ends</typeparam>
    public class Range<T>
    {
        public T Minimum { get; private set; }
        public T Maximum { get; private set; }

        public Range(T minimum, T maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }
    }
}
