/*
 * Loads the control's markup and turns grid double-clicks into a view-model command call.
 */
using System.Windows.Controls;

namespace NorveVio
{
    public partial class ChangeStatusOfRemoteTargetNoticeBoardView : UserControl
    {
        public ChangeStatusOfRemoteTargetNoticeBoardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the command with null, ignoring which row was clicked; a different DataContext type
        /// or a null command makes it a no-op.
        /// </summary>
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as ChangeStatusOfRemoteTargetNoticeBoardViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
