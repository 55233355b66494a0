/*
 * Code-behind for a MainWindowBase-derived window whose constructor only calls
 * InitializeComponent, building the content declared in its XAML with no further setup.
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
    /// OriginalCommunicationVerificationUtilWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OriginalCommunicationVerificationUtilWindow : MainWindowBase
    {
        

        public OriginalCommunicationVerificationUtilWindow()
        {
            InitializeComponent();
        }
        
    }
}
