/*
 * Code-behind for a user control whose constructor always loads its XAML content, even in a
 * designer, because it has no design-mode check.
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
    /// 단말기 설치정보 UserControl(조회모드)
    /// </summary>
    public partial class RemoteUnitInstallInfoReadOnlyView : UserControl
    {
        public RemoteUnitInstallInfoReadOnlyView()
        {
            InitializeComponent();
        }
    }
}
