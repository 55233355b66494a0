/*
 * WPF window code-behind deriving from MainWindowBase; its only behavior is loading the window's
 * XAML in the constructor.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;
using FensaTia;
using PellaRen;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf.Compiler;
using System.Windows.Media.Media3D;

namespace NorveVio
{
    /// <summary>
    /// WorkProgressTrendWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class WorkProgressTrendWindow : MainWindowBase
    {
        public WorkProgressTrendWindow()
        {
            // Creates the XAML-declared elements so the named ones can be used.
            InitializeComponent();
        }
    }
}
