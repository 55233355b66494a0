/*
 * Code-behind for a window derived from MainWindowBase whose constructor only loads its XAML
 * content, with no design-mode check.
 */
using EldaVio;
using DorleZo;
using MelvaNex;
using JalbeNex;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementWindow : MainWindowBase
    {
        public RemoteUnitInstallInfomationManagementWindow()
        {
            InitializeComponent();
        }
    }
}
