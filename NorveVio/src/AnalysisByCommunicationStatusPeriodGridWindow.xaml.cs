using DorleZo;
using ObvoTo;
using FensaTia;
using System.Windows;
using System.Windows.Controls;
using GridViewCellContentAlignment = System.Windows.HorizontalAlignment;
using GridViewCellVerticalContentAlignment = System.Windows.VerticalAlignment;

namespace NorveVio
{
    /// <summary>
    /// 통신현황기간별분석(통신사업단,단말기업체/공급업체,통신타입별) 그리드 보여주는 창
    /// </summary>
    /// <remarks>
    /// - 이 클래스는 표보기.xaml.cs 
    /// </remarks>
    public partial class AnalysisByCommunicationStatusPeriodGridWindow : MainWindowBase
    {
        /// <summary>
        /// AnalysisByCommunicationStatusPeriodGridWindow 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        /// <remarks>
        /// XAML에서 생성된 InitializeComponent()를 호출하여 UI를 초기화합니다.
        /// </remarks>
        public AnalysisByCommunicationStatusPeriodGridWindow()
        {
            // Window that shows the period analysis as a table. It has three rows, FilterRow,
            // TrendChartRow and GridViewRow. OuterBorder sits in the third row and wraps an inner
            // grid whose single row is named ItemsListCol.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) return;

            // The row definitions and OuterBorder are only reachable after this call. Code that
            // resizes rows by name must run afterwards.
            InitializeComponent();
        }
    }
}
