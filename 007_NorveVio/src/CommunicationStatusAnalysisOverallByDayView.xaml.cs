using System.Windows.Controls;
using System.Windows;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using System.Web;
using System.Net.Http;
using System.Windows.Controls.Primitives;

namespace NorveVio
{
    public partial class CommunicationStatusAnalysisOverallByDayView : UserControl
    {
        public CommunicationStatusAnalysisOverallByDayView()
        {
            // Must stay the first call, because the named elements declared in the XAML are null
            // until it runs.
            InitializeComponent();
        }
    }
}
