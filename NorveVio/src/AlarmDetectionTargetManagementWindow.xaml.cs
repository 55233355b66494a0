using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// AlarmDetectionTargetManagementWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AlarmDetectionTargetManagementWindow : MainWindowBase
    {
        /// <summary>
        /// Builds the layout from XAML, with a query filter row above the list grid.
        /// </summary>
        public AlarmDetectionTargetManagementWindow()
        {
            InitializeComponent();
        }
    }
}
