using FensaTia;
using ObvoTo;
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// AnalysisByCommunicationStatusPeriodOverallWindow 창을 나타냅니다.
    /// </summary>
    /// <remarks>
    /// 이 클래스는 통신 현황 기간별 분석 종합 창의 초기화 및 UI 이벤트 처리를 담당합니다.
    /// </remarks>
    public partial class AnalysisByCommunicationStatusPeriodOverallWindow : MainWindowBase
    {
        /// <summary>
        /// AnalysisByCommunicationStatusPeriodOverallWindow 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        /// <remarks>
        /// XAML에서 생성된 InitializeComponent() 호출하여 UI를 초기화합니다.
        /// </remarks>
        public AnalysisByCommunicationStatusPeriodOverallWindow()
        {
            // Returning early in the designer leaves the window uninitialised, so the designer
            // shows no content for it.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) return;
            // Runs only at run time because of the guard above.
            InitializeComponent();
        }
    }
}
