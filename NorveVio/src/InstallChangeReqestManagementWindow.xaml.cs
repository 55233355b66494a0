using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 단말기 설치변경 요청관리 창: 설치이전/설치맞교환/설치취소/교체목록 일괄등록 tabs (menu 설치관리_설치변경요청관리_설치이전); its DataContext is the InstallChangeReqestManagementViewModel RequestMenu hands it.
/// </summary>
public partial class InstallChangeReqestManagementWindow : MainWindowBase
{
    public InstallChangeReqestManagementWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
