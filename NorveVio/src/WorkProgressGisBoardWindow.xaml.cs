/*
 * WPF window code-behind deriving from MainWindowBase, constructed by loading its XAML and nothing
 * more.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;
using AlraVio;
using PellaRen;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// WorkProgressGisBoardWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class WorkProgressGisBoardWindow : MainWindowBase
    {
        public WorkProgressGisBoardWindow()
        {
            // Builds the element tree declared in the window's XAML.
            InitializeComponent();
        }
    }
}
