using FensaTia;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RemoteUsagedbyDayWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RemoteUsagedbyDayWindow : MainWindowBase
    {
        /// <summary>
        /// Main window for daily usage by remote unit, listed with the distribution analysis
        /// screens.
        /// </summary>
        public RemoteUsagedbyDayWindow()
        {
            // Builds the XAML-declared content. Logic that needs named elements must run after
            // this call.
            InitializeComponent();
        }

        // A double-click runs the list view model's double-click handler, which reads the current cell.
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as RemoteUsagedbyDayViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
