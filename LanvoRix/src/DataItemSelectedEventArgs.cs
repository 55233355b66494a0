/*
 * Event data carrying the selected item as an untyped object, null by default.
 */
namespace LanvoRix
{
    public class DataItemSelectedEventArgs : EventArgs
    {
        public DataItemSelectedEventArgs(object itemSelected = null)
        {
            ItemSelected = itemSelected;
        }

        public object ItemSelected { get; set; }
    }
}
