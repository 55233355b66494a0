/*
 * WPF window code-behind deriving from MainWindowBase; constructing it only loads the window's
 * XAML.
 */
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// GisDistributionAnalysisWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GisDistributionAnalysisWindow : MainWindowBase
    {
        public GisDistributionAnalysisWindow()
        {
            // Loads the element tree declared in the XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
