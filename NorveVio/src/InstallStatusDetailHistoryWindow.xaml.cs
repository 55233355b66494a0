using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 설치현황 상세내역 창 (menu 설치현황상세내역); its DataContext is the InstallStatusDetailHistoryViewModel RequestMenu hands it.
/// </summary>
public partial class InstallStatusDetailHistoryWindow : MainWindowBase
{
    public InstallStatusDetailHistoryWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
