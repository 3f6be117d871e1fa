namespace TestingTools.StringGenerator
{
    /// <summary>
    /// A class providing limits and middle limits for bisection of numbers, with actual computation of limits as class properties
    /// </summary>
    public class Bisection
    {
        private int _upperLimit;
        /// <summary>
        /// Upper limit of bisection
        /// </summary>
        public int UpperLimit
        {
            get { return _upperLimit; }
            private set { _upperLimit = value; }
        }

        private int _lowerLimit;
        /// <summary>
        /// Lower limit of bisection
        /// </summary>
        public int LowerLimit
        {
            get { return _lowerLimit; }
            private set { _lowerLimit = value; }
        }

        /// <summary>
        /// Middle limit of bisection, computed from upper and lower limit.
        /// </summary>
        /// <remarks>
        /// The computation uses type 'int', so the result will be truncated instead of rounded.
        /// </remarks>
        /// <example>
        /// Valid value combinations
        /// * LowerLimit = 4, UpperLimit = 6
        ///     * MiddleLimit = 4 + (6 - 4) / 2 = 4 + 2 / 2 = 4 + 1 = 5 (i.e. middle limit is '5')
        /// * LowerLimit = 4, UpperLimit = 5
        ///     * MiddleLimit = 4 + (5 - 4) / 2 = 4 + 1 / 2 = 4 + (int)0.5 = 4 + 0 = 4 (i.e. middle limit is '4')
        /// </example>
        public int MiddleLimit
        {
            get
            {
                // Computed as an offset from the lower limit rather than as (Upper + Lower) / 2,
                // so large limits cannot overflow int.
                return LowerLimit + (UpperLimit - LowerLimit) / 2;
            }
        }

        /// <summary>
        /// Initializes a new instance of the 'Bisection' class, including sorting of input parameter values - the 'upper' limit will always be the higher of the two input parameters
        /// </summary>
        /// <param name="limit1">
        /// Lower or upper limit
        /// </param>
        /// <param name="limit2">
        /// Lower or upper limit
        /// </param>
        public Bisection(int limit1, int limit2)
        {
            // Equal limits give UpperLimit = LowerLimit = MiddleLimit, so bisecting such a range
            // keeps returning the same length.
            if (limit1 > limit2)
            {
                this.UpperLimit = limit1;
                this.LowerLimit = limit2;
            }
            else
            {
                this.UpperLimit = limit2;
                this.LowerLimit = limit1;
            }
        }
    }
}
