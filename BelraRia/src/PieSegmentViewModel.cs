/*
 * A plain property bag for one pie segment that implements SciChart's IPieSegmentViewModel with
 * auto-properties and has no logic of its own.
 */
using SciChart.Charting.Visuals;
using System.Windows.Media;

namespace BelraRia
{
    public class PieSegmentViewModel : IPieSegmentViewModel
    {
        public string Name {  get; set; }
        public double Value { get; set; }
        public Brush Stroke { get; set; }
        public Brush Fill { get; set; }
        public double StrokeThickness { get; set; }
        public double Percentage { get; set; }
        public bool IsSelected { get; set; }
    }
}
