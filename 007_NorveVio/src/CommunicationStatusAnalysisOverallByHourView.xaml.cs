using System.Windows.Controls;
using DorleZo;
using NorveVio.viewModels.화면구분._050.통신관리.통신현황분석;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using System.Net.Http;
using static NorveVio.viewModels.화면구분._050.통신관리.통신현황분석.CommunicationStatusAnalysisViewModelBase;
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
