using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkInfoView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkInfoView : UserControl
    {
        /// <summary>
        /// Editable work info control; the read-only one is a separate class.
        /// </summary>
        public MeterUnitWorkInfoView()
        {
            InitializeComponent();                    
        }          
    }
}
