using AutoUpdaterDotNET;
using DorleZo;
using static NorveVio.MainWindow;
using Color = System.Drawing.Color;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ToolTipService = System.Windows.Controls.ToolTipService;
using Size = System.Windows.Size;

namespace NorveVio
{
    /// <summary>
    /// InstallCancelAndRecallRmUnitManagementView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class InstallCancelAndRecallRmUnitManagementView : UserControl
    {
        #region [생성자 선언부]

        /// <summary>
        /// There is no design-mode check here, so the XAML, including ColumnSelectBtn and CheckCol,
        /// loads in the designer as well as at run time.
        /// </summary>
        public InstallCancelAndRecallRmUnitManagementView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
