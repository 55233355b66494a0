/*
 * Code-behind for a MainWindowBase window that only loads its XAML.
 */
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitInstallChangeReqestManagementByBatchUploadHistoryWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitInstallChangeReqestManagementByBatchUploadHistoryWindow : MainWindowBase
    {
        public MeterUnitInstallChangeReqestManagementByBatchUploadHistoryWindow()
        {
            // This runs after the MainWindowBase constructor, so the base setup is done before the
            // content loads.
            InitializeComponent();
        }
    }
}
