/*
 * Code-behind for a window derived from MainWindowBase that loads its XAML content unconditionally
 * when constructed, in a designer or at run time.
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
    /// 단말설치정보 Window(조회모드)
    /// </summary>
    public partial class RemoteUnitInstallInfomationManagementReadOnlyWindow : MainWindowBase
    {
        public RemoteUnitInstallInfomationManagementReadOnlyWindow()
        {
            InitializeComponent();
        }
    }
}
