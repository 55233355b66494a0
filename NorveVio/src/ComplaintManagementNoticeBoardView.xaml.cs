/*
 * Loads the control's markup and does nothing else; the control has no event handlers or fields
 * here.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NorveVio
{
    public partial class ComplaintManagementNoticeBoardView : UserControl
    {
        public ComplaintManagementNoticeBoardView()
        {
            InitializeComponent();
        }
    }
}
