/*
 * Loads the control's markup and hands grid double-clicks to a view-model command.
 */
using System.Windows.Controls;

namespace NorveVio
{
    public partial class SuyonggaMemoManagementNoticeBoardView : UserControl
    {
        public SuyonggaMemoManagementNoticeBoardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The command receives null, so it cannot learn the row from here; another DataContext
        /// type or a null command means nothing happens.
        /// </summary>
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as SuyonggaMemoManagementNoticeBoardViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
