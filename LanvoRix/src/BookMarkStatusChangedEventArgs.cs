/*
 * Event data carrying a bookmark status and a flag, true by default, that tells handlers whether
 * to assign a bookmark group. Both values are set once at construction.
 */
namespace LanvoRix
{
    public class BookMarkStatusChangedEventArgs : EventArgs
    {
        public BookMarkStatusChangedEventArgs(BookMarkStatus bookMarkStatus, bool assignBookmarkGroup = true)
        {
            BookMarkStat = bookMarkStatus;
            AssignBookmarkGroup = assignBookmarkGroup;
        }

        public BookMarkStatus BookMarkStat { get; init; }
        public bool AssignBookmarkGroup { get; init; } 
    }
}
