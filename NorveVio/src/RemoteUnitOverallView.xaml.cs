using AutoUpdaterDotNET;
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RemoteUnitOverallView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RemoteUnitOverallView : UserControl
    {
        #region [생성자 선언부]

        /// <summary>
        /// Unlike the windows, this control has no design-mode check, so InitializeComponent also
        /// runs in the designer and builds titleborder there.
        /// </summary>
        public RemoteUnitOverallView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
