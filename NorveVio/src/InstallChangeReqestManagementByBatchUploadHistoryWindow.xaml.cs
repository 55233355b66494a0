using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 교체목록 일괄등록 업로드이력 창 (menu 설치관리_설치변경요청관리_교체목록일괄등록_업로드이력); its DataContext is the InstallChangeReqestManagementByBatchUploadHistoryViewModel RequestMenu hands it.
/// </summary>
public partial class InstallChangeReqestManagementByBatchUploadHistoryWindow : MainWindowBase
{
    public InstallChangeReqestManagementByBatchUploadHistoryWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
