using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitInstallChangeReqestManagementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitInstallChangeReqestManagementWindow : MainWindowBase
    {
        /// <summary>
        /// This window has no design-mode guard and loads its XAML in the designer too.
        /// </summary>
        public MeterUnitInstallChangeReqestManagementWindow()
        {
            InitializeComponent();
        }
    }
}
