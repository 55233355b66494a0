/*
 * Loads the control's markup and forwards grid double-clicks to the view model, keeping what a
 * double-click does out of the view.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NorveVio
{
    public partial class MaintenanceNoticeBoardView : UserControl
    {
        public MaintenanceNoticeBoardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes null, not the clicked row, to the command; the call is skipped when DataContext
        /// is not a MaintenanceNoticeBoardViewModel or the command is null.
        /// </summary>
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as MaintenanceNoticeBoardViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
