/*
 * Code-behind for a MainWindowBase-derived window that only loads its XAML-defined content; with
 * no design-mode check, InitializeComponent also runs inside a designer.
 */
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using Google.Protobuf;
using Microsoft.Windows.Themes;

namespace NorveVio
{
    /// <summary>
    /// OriginalCommunicationAnalysisWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OriginalCommunicationAnalysisWindow : MainWindowBase
    {
        public OriginalCommunicationAnalysisWindow()
        {
            InitializeComponent();
        }

    }
}
