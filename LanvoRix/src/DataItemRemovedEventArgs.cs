/*
 * Event data for a removal, defaulting to a successful removal of one item.
 */
namespace LanvoRix
{
    public class DataItemRemovedEventArgs : EventArgs
    {
        public DataItemRemovedEventArgs(bool isRemoved = true, int removeItemsCount = 1)
        {
            IsRemoved = isRemoved;

            // The count is stored only on success, so (false, 5) leaves RemovedItemsCount at 0.
            if (IsRemoved)
            {
                RemovedItemsCount = removeItemsCount;
            }
        }

        public bool IsRemoved { get; set; }
        public int RemovedItemsCount { get; set; }
    }
}
