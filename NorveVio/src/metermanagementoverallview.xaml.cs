using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NorveVio;

/// <summary>
/// 검침이력종합정보 화면의 사용자 컨트롤입니다.
/// </summary>
public partial class MeterManagementOverallView : UserControl
{
    /// <summary>
    /// 생성자
    /// </summary>
    public MeterManagementOverallView()
    {
        // Only the designer skips loading the tab content and the child views it holds.
        if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            // After this return, LayoutRoot and every tab field remain null.
            return;
        }
        // This builds each child view inside the tabs.
        this.InitializeComponent();
    }
}
