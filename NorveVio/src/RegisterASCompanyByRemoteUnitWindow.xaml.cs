/*
 * Code-behind for a main window on MainWindowBase whose constructor only loads the XAML layout.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// RegisterASCompanyByRemoteUnitWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegisterASCompanyByRemoteUnitWindow : MainWindowBase
    {
        public RegisterASCompanyByRemoteUnitWindow()
        {
            // Runs in the designer too, since no design-mode check precedes it.
            InitializeComponent();
        }


    }
}
