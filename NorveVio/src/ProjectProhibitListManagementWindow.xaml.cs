/*
 * WPF window code-behind deriving from MainWindowBase; its constructor does nothing beyond loading
 * the window's XAML.
 */
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// ProjectProhibitListManagementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProjectProhibitListManagementWindow : MainWindowBase
    {
        public ProjectProhibitListManagementWindow()
        {
            // Builds the XAML-declared content; nothing else is set up here.
            InitializeComponent();
        }
    }
}
