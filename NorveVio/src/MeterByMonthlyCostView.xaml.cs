using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;
using DorleZo;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace NorveVio
{
    /// <summary>
    /// MeterByMonthlyCostView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterByMonthlyCostView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Unlike the other views in this group, this constructor has no design-mode guard, so
        /// InitializeComponent also runs inside the XAML designer.
        /// </summary>
        public MeterByMonthlyCostView()
        {
            // Creates the named elements such as ColumnSelectBtn, CheckCol and the function areas,
            // so no code may touch them before this call.
            InitializeComponent();
        }

        // A double-click runs the list view model's double-click handler, which reads the current cell.
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as MeterByMonthlyCostViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
