/*
 * Event data reporting a data change. Constructed with no arguments, it describes one unnamed
 * dirty item: IsDataChanged true, ChangedItemCount 1 and ChangedItemName null.
 */
namespace LanvoRix
{
    public class DataChangedEventArgs : EventArgs
    {
        public DataChangedEventArgs(bool isDirty = true, int changedItemCount = 1, string changedItemName = null)
        {
            IsDataChanged = isDirty;
            ChangedItemCount = changedItemCount;
            ChangedItemName = changedItemName;
        }

        public bool IsDataChanged { get; set; }
        public int ChangedItemCount { get; set; }
        public string ChangedItemName { get; set; }
    }
}
