using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 사업별 준공관리 창 (menu 사업별준공관리); its DataContext is the CompletionManagementViewModel RequestMenu hands it.
/// </summary>
public partial class CompletionManagementWindow : MainWindowBase
{
    public CompletionManagementWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
