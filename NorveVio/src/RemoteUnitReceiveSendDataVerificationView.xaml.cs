/*
 * Code-behind for a WPF user control whose constructor just calls InitializeComponent, so its
 * content comes from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// RemoteUnitReceiveSendDataVerificationView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RemoteUnitReceiveSendDataVerificationView : UserControl
    {
        public RemoteUnitReceiveSendDataVerificationView()
        {
            InitializeComponent();
        }
    }
}
