using QuarelixCommonVariable.MDI.ExclusiveManagement;
using QuarelixCommonVariable.MDI.Member;
using QuarelixCommunicationCommon.MultiProgrammings;
using QuarelixMainScreen.DetailManagementPanels;
using JalbeNex.GridSetting;
using DorleZo;
using FenteTro.Managements.Dlms;
using FenteTro.ManagementTool;
using NorveVio.MiscHelper;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageContent;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageTooltip;

namespace NorveVio
{
    public partial class RemoteUnitAssetRegisterCancelTargetConfirmDialog : DialogWindowBase
    {
        public RemoteUnitAssetRegisterCancelTargetConfirmDialog()
        {
            // In design mode the constructor exits before InitializeComponent, so named elements
            // stay null there. Code placed below this check runs only at runtime.
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            InitializeComponent();
        }
    }
}
