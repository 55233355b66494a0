using System.ComponentModel;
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
    public partial class NewRemoteUnitRegistConfirmDialog : DialogWindowBase
    {
        public NewRemoteUnitRegistConfirmDialog()
        {
            // The design-mode check comes first, so the designer never builds the XAML tree. Any
            // setup placed after InitializeComponent is likewise skipped there.
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            this.InitializeComponent();
        }       
    }
}
