/*
 * Code-behind for a user control that loads its XAML content unconditionally in the constructor,
 * with no design-mode check.
 */
using EldaVio;
using DorleZo;
using MelvaNex;
using JalbeNex;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 단말기 설치정보 UserControl
    /// </summary>
    public partial class RemoteUnitInstallInfoView : UserControl
    {
        public RemoteUnitInstallInfoView()
        {
            InitializeComponent();
        }
    }
}
