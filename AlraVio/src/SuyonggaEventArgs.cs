/*
 * Four EventArgs types, each holding only what its constructor receives: a selection count with
 * the selected items, a count of displayed items, a worker id with a start/end date range and a
 * popup flag, and a sequence number with a list of WPF points.
 */
using System;
using System.Collections.Generic;


namespace AlraVio
{
    public class SuyonggaMapDotSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The count is stored as given and is not derived from items, so the two can disagree.
        /// </summary>
        public SuyonggaMapDotSelectionChangedEventArgs(int count, IEnumerable<object> items)
        {
            this.SelectedItemCount = count;
            this.SelectedItem = items;
        }
        public IEnumerable<object> SelectedItem { get; set; }
        public int SelectedItemCount { get; set; }
    }

    public class MapViewportItemDisplayChangedEventArgs : EventArgs
    {
        public MapViewportItemDisplayChangedEventArgs(int count)
        {
            this.DisplayItemCount = count;
        }
        public int DisplayItemCount { get; set; }
    }

    public class InstallProgressMarkerFilterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// No check is made that startdate precedes enddate.
        /// </summary>
        public InstallProgressMarkerFilterChangedEventArgs(int workerid, DateTime startdate, DateTime enddate, bool isDatailPopup)
        {
            this.WorkerSeqID = workerid;
            this.StartDate = startdate;
            this.EndDate = enddate;
            this.IsDatailPopup = isDatailPopup;
        }
        public int WorkerSeqID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsDatailPopup { get; set; }
    }

    public class TopographicalSectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The list reference itself is kept, so later changes by the sender are visible to
        /// handlers.
        /// </summary>
        public TopographicalSectionChangedEventArgs(int Seq, List<System.Windows.Point> Points)
        {
            this.Seq = Seq;
            this.Points = Points;
        }
        public int Seq { get; set; }
        public List<System.Windows.Point> Points { get; set; }
    }
}
