/*
 * Event data listing the checked items as untyped objects; the list is null when none is passed.
 */
namespace LanvoRix
{
    public class DataItemCheckedEventArgs : EventArgs
    {
        public DataItemCheckedEventArgs(IEnumerable<object> itemsChecked = null)
        {
            ItemsChecked = itemsChecked;
        }

        public IEnumerable<object> ItemsChecked { get; set; }
    }
}
