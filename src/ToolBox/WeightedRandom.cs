using System;
using System.Collections.Generic;
using System.Linq;

namespace TestingTools.ToolBox
{
    /// <summary>
    /// Picks an index from a list of weights, index i with probability weight[i] / sum of the
    /// weights.
    /// </summary>
    public class WeightedRandom
    {
        private Random rng = new Random();

        /// <summary>
        /// Returns a random index of <paramref name="weights"/>; an index whose weight is 0 is
        /// never picked.
        /// </summary>
        /// <param name="weights">Weights, none negative and at least one above 0</param>
        public int GetRandomIndex(IList<int> weights)
        {
            int pick = rng.Next(weights.Sum());
            int index = 0;
            // Walks the cumulative weights until the pick falls inside one of them.
            while (pick >= weights[index])
            {
                pick -= weights[index];
                index++;
            }
            return index;
        }
    }
}
