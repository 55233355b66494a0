/*
 * User control whose code-behind loads its XAML and passes grid double-clicks to the view model.
 * The handler casts DataContext to CommunicationStatusAnalysisOverallByDayViewModel, so with no
 * data context, another type, or a null command, the click does nothing; the command gets no
 * parameter.
 */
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
            InitializeComponent();
        }

        // A double-click runs the list view model's double-click handler, which reads the current cell.
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as CommunicationStatusAnalysisOverallByDayViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
