using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using QuarelixCommonVariable.MDI.ExclusiveManagement;
using QuarelixCommonVariable.MDI.Member;
using QuarelixCommunicationCommon.MultiProgrammings;
using JalbeNex.GridSetting;
using DorleZo;
using FenteTro.Managements.Dlms;
using QuarelixMainScreen.DetailManagementPanels;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageTooltip;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageContent;
using NorveVio.MiscHelper;
using BidirectionalShortestPath;
using FenteTro.ManagementTool;
using QuarelixMainScreen.Managements.DeviceManagements;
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
