/*
 * User control code-behind that loads its XAML content at run time and skips loading when hosted
 * in a designer.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using FensaTia;
using PellaRen;

namespace NorveVio
{
    /// <summary>
    /// RemoteUnitWorkManTargetManagementView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RemoteUnitWorkManTargetManagementView : UserControl
    {
        public RemoteUnitWorkManTargetManagementView()
        {
            // Returning before InitializeComponent leaves the control empty in design mode.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
