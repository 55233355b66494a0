/*
 * Loads the control's markup and hands grid double-clicks to the view model, so all row-opening
 * logic stays in the bound model.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NorveVio
{
    public partial class ASRequestNoticeBoardView : UserControl
    {
        public ASRequestNoticeBoardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sender and event arguments are ignored and the command gets null; if DataContext is not
        /// an ASRequestNoticeBoardViewModel, or the command is null, nothing runs.
        /// </summary>
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as ASRequestNoticeBoardViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
