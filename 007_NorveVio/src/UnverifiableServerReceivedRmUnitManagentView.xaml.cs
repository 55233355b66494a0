using QuarelixCommonVariable.MDI.ExclusiveManagement;
using QuarelixCommonVariable.MDI.MultiPrograming;
using JalbeNex.GridSetting;
using FenteTro.Managements.Dlms;
using NorveVio.MiscHelper;
using System.Windows;
using System.Windows.Controls;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageContent;
using static QuarelixMainScreen.InfoMessageTooltip.QueryInfoMessageTooltip;

namespace NorveVio;

public partial class UnverifiableServerReceivedRmUnitManagentView : UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML. The list of terminals that server data cannot verify is
    /// defined in the markup.
    /// </summary>
    public UnverifiableServerReceivedRmUnitManagentView()
    {
        InitializeComponent();
    }
}
