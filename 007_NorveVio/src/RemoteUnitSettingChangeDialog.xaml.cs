using QuarelixCommonVariable.MDI.ExclusiveManagement;
using QuarelixCommonVariable.MDI.Member;
using QuarelixCommunicationCommon.MultiProgrammings;
using QuarelixMainScreen.DetailManagementPanels;
using JalbeNex.GridSetting;
using DorleZo;
using FenteTro.Managements.Dlms;
using FenteTro.ManagementTool;
using System.Windows;
using System.Windows.Controls;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageContent;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageTooltip;

namespace NorveVio;

public partial class RemoteUnitSettingChangeDialog : DialogWindowBase
{
    /// <summary>
    /// Unlike the other dialogs, this constructor has no design-mode check, so the XAML is also
    /// built in the designer.
    /// </summary>
    public RemoteUnitSettingChangeDialog()
    {
        InitializeComponent();
    }
}
