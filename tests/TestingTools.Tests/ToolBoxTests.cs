/*
 * Tests the size-limited collection and the weighted index picker.
 */
using TestingTools.ToolBox;
using Xunit;

namespace TestingTools.Tests
{
    public class ToolBoxTests
    {
        [Fact]
        public void LimitedSizeCollectionDropsTheOldestItem()
        {
            // Each initializer Add passes through InsertItem, so adding c pushes out a.
            var history = new LimitedSizeCollection<string>(2) { "a", "b", "c" };

            Assert.Equal(new[] { "b", "c" }, history);
        }

        [Fact]
        public void WeightedRandomNeverPicksAnIndexWithoutWeight()
        {
            var weightedRandom = new WeightedRandom();

            for (int i = 0; i < 50; i++)
            {
                // Any pick from 0 to 2 skips index 0, whose weight is zero, and stops within index
                // 1's weight of 3.
                Assert.Equal(1, weightedRandom.GetRandomIndex(new[] { 0, 3, 0 }));
            }
        }
    }
}
