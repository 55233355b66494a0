using DorleZo;
using System.ComponentModel;
using static NorveVio.MainWindow;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for ManagementRequiredRmUnitStatusOverallWindow.xaml
    /// </summary>
    public partial class ManagementRequiredRmUnitStatusOverallWindow : MainWindowBase
    {
        #region [프로퍼티 선언부]

        #endregion

        #region [생성자 선언부]

        /// <summary>
        /// Returns in the designer before the XAML loads, so the TabControl named Tab is not
        /// created there.
        /// </summary>
        public ManagementRequiredRmUnitStatusOverallWindow()
        {
            if(DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Creates Tab, which starts with no items. Its pages must be added after this call.
            InitializeComponent();
        }
        #endregion
    }
}
