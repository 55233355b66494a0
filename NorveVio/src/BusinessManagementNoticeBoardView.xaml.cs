/*
 * Loads the control's markup and does nothing else, with no handlers or state.
 */
using System.Windows.Controls;

namespace NorveVio
{
    public partial class BusinessManagementNoticeBoardView : UserControl
    {
        public BusinessManagementNoticeBoardView()
        {
            InitializeComponent();
        }
    }
}
