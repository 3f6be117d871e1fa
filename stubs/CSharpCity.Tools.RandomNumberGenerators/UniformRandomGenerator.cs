// Stand-in: a small working replacement for the CSharpCity uniform random number generator,
// which no package registry serves. It holds only the member that TestingTools calls.
using System;

namespace CSharpCity.Tools.RandomNumberGenerators
{
    /// <summary>
    /// Draws uniformly distributed integers.
    /// </summary>
    public class UniformRandomGenerator
    {
        private readonly Random random = new Random();

        /// <summary>
        /// Returns an integer from <paramref name="minValue"/> up to, but not including,
        /// <paramref name="maxValue"/>, as <see cref="Random.Next(int, int)"/> does.
        /// </summary>
        public int Next(int minValue, int maxValue)
        {
            return random.Next(minValue, maxValue);
        }
    }
}
