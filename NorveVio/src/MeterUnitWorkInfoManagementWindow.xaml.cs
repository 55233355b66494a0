using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkInfoManagementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkInfoManagementWindow : MainWindowBase    
    {
        /// <summary>
        /// Editable work info window; the read-only variant is a separate class.
        /// </summary>
        public MeterUnitWorkInfoManagementWindow()
        {
            InitializeComponent();
        }
    }
}
