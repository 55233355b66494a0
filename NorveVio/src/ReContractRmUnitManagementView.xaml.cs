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
    /// ReContractRmUnitManagementView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ReContractRmUnitManagementView : UserControl
    {
        #region [생성자 선언부]

        /// <summary>
        /// There is no design-mode guard, so the layout loads in the designer too. Its right-hand
        /// area is named RmunitVariableFuncArea, not SuyonggaVariableFuncArea.
        /// </summary>
        public ReContractRmUnitManagementView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
