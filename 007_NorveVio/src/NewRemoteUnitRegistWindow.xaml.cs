using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DorleZo;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageTooltip;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageContent;
using static NorveVio.NewMemberRegistWindow;

namespace NorveVio
{
    public partial class NewRemoteUnitRegistWindow : MainWindowBase
    {
        /// <summary>
        /// This window calls InitializeComponent unconditionally, including at design time.
        /// </summary>
        public NewRemoteUnitRegistWindow()
        {
            this.InitializeComponent();
           
        }
    }
}
