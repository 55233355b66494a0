using System.Windows.Controls;
using System.Windows;
using NorveVio.viewModels.화면구분._050.통신관리.통신현황분석;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using System.Web;
using static NorveVio.viewModels.화면구분._050.통신관리.통신현황분석.CommunicationStatusAnalysisViewModelBase;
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
