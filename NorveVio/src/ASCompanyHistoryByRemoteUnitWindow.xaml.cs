using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace NorveVio
{
    // <summary>
    // AS업체(단말기) 이력조회 윈도우 (DataGrid 표시)
    // </summary>
    public partial class ASCompanyHistoryByRemoteUnitWindow : MainWindowBase
    {
        // <summary>
        // 생성자
        // </summary>
        public ASCompanyHistoryByRemoteUnitWindow()
        {
            // With no design-mode check here, InitializeComponent also runs in the designer,
            // unlike the other windows.
            InitializeComponent();
        }
    }
}
