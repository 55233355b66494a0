using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkInfoReadOnlyView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkInfoReadOnlyView : UserControl
    {
        /// <summary>
        /// Read-only work info control; the editable one is a separate class.
        /// </summary>
        public MeterUnitWorkInfoReadOnlyView()
        {
            InitializeComponent();
        }
    }
}
