using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 하자만료일 변경 대화상자 (menu 하자만료일변경_단말기); its DataContext is the DefectExpirationDateChangeViewModel RequestMenu hands it.
/// </summary>
public partial class DefectExpirationDateChangeDialog : DialogWindowBase
{
    public DefectExpirationDateChangeDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
