/*
 * WPF window code-behind deriving from MainWindowBase; constructing it consists solely of loading
 * the XAML.
 */
using FensaTia;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RegisterWorkManagementByRemoteUnitWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegisterWorkManagementByRemoteUnitWindow : MainWindowBase
    {
        public RegisterWorkManagementByRemoteUnitWindow()
        {
            // Creates the element tree declared in the window's XAML.
            InitializeComponent();
        }
    }
}
