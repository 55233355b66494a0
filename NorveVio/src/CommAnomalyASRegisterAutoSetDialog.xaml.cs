using DorleZo;
using System.Collections.Concurrent;
using System.ComponentModel;
using static NorveVio.MainWindow;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for CommAnomalyASRegisterAutoSetDialog.xaml
    /// </summary>
    public partial class CommAnomalyASRegisterAutoSetDialog : DialogWindowBase
    {
        #region [프로퍼티 선언부]

        #endregion

        #region [생성자 선언부]
        public CommAnomalyASRegisterAutoSetDialog()
        {
            // Skips loading the XAML in the designer, so the five named rows are not created
            // there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Creates the rows from DataUserRow through MeterFailByMeterTimeRow. Any code that
            // reads or hides one of them depends on this running first.
            InitializeComponent();
        }
        #endregion
    }
}
