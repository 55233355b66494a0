/*
 * WPF window code-behind deriving from MainWindowBase; the constructor does nothing except load
 * the window's XAML.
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
    /// RemoteUnitWorkersStatusWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RemoteUnitWorkersStatusWindow : MainWindowBase
    {
        public RemoteUnitWorkersStatusWindow()
        {
            // Instantiates the elements the XAML declares for this window.
            InitializeComponent();
        }
    }
}
