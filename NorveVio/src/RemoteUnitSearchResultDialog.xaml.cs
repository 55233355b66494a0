using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 원격단말기검색결과 창: shows RemoteUnitSearchResultView for the RemoteUnitSearchResultViewModel
/// that RemoteUnitSearchViewModel hands to RequestMenu(원격단말기검색결과).
/// </summary>
public partial class RemoteUnitSearchResultDialog : DialogWindowBase
{
    public RemoteUnitSearchResultDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
