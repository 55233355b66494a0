/*
 * Result-display UserControl with no logic beyond construction, which skips InitializeComponent in
 * a designer so its markup is not loaded.
 */
using System.Windows.Controls; 
using System.ComponentModel;
          
namespace NorveVio
{
    /// <summary>
    /// 수용가 선택된 결과 전시
    /// </summary>
    public partial class SuyonggaSearchResultView : UserControl
    {
        public SuyonggaSearchResultView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
