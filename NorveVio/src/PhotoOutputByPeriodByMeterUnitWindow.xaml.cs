using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// PhotoOutputByPeriodByMeterUnitWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PhotoOutputByPeriodByMeterUnitWindow : MainWindowBase
    {
        public PhotoOutputByPeriodByMeterUnitWindow()
        {
            // Named XAML elements exist only after this call.
            InitializeComponent();
        }
    }
}
