/*
 * Code-behind for a user control that loads its XAML only at run time, skipping
 * InitializeComponent when shown in the designer.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// DebugView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DebugView : UserControl
    {
        public DebugView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            InitializeComponent();
        }
    }
}
