/*
 * Code-behind for the ReceiveLogQueryView user control; its constructor only calls
 * InitializeComponent to build the XAML-defined content.
 */
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RemoteUnitReceiveLogQueryView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ReceiveLogQueryView : UserControl
    {
        public ReceiveLogQueryView()
        {
            InitializeComponent();
        }
        
    }
}
