/*
 * Result-display UserControl whose constructor returns before InitializeComponent when running in
 * a designer, so its markup content is not loaded there.
 */
using System.Windows.Controls;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// 수용가 선택된 결과 전시
    /// </summary>
    public partial class SuyonggaSearchResultByMeterUnitProjectView : UserControl
    {
        public SuyonggaSearchResultByMeterUnitProjectView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;    
            InitializeComponent();
        } 
    }
}
