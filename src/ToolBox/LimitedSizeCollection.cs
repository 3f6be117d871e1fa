using System.Collections.ObjectModel;

namespace TestingTools.ToolBox
{
    /// <summary>
    /// An <see cref="ObservableCollection{T}"/> that keeps at most a given number of items; once
    /// an added item takes the count past it, the oldest item (index 0) is removed.
    /// </summary>
    public class LimitedSizeCollection<T> : ObservableCollection<T>
    {
        private readonly int maxNumberOfItems;

        public LimitedSizeCollection(int maxNumberOfItems)
        {
            this.maxNumberOfItems = maxNumberOfItems;
        }

        /// <summary>
        /// Add goes through InsertItem, so every way of adding keeps the limit.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            while (Count > maxNumberOfItems)
            {
                RemoveAt(0);
            }
        }
    }
}
