using System.Windows.Controls;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NorveVio
{
    public partial class CommunicationStatusAnalysisOverallByHourView : UserControl
    {
        public CommunicationStatusAnalysisOverallByHourView()
        {
            // Must stay the first call, because the named elements declared in the XAML are null
            // until it runs.
            InitializeComponent();
        }
    }
}
