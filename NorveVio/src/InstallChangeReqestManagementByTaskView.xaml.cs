using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio;

/// <summary>
/// One tab of 단말기 설치변경 요청관리; its DataContext is the tab's view model (InstallTransferVM, InstallCancelVM,
/// InstallExchangeVM or BatchRegisterVM of InstallChangeReqestManagementViewModel).
/// </summary>
public partial class InstallChangeReqestManagementByTaskView : UserControl
{
    public InstallChangeReqestManagementByTaskView()
    {
        if (DesignerProperties.GetIsInDesignMode(this)) return;
        InitializeComponent();
    }
}
