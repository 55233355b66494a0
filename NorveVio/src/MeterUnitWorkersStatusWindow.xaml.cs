using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkersStatusWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkersStatusWindow : MainWindowBase
    {
        public MeterUnitWorkersStatusWindow()
        {
            // Named XAML elements exist only after this call.
            InitializeComponent();
        }
    }
}
