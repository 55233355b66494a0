using AutoUpdaterDotNET;
using EldaVio;
using DorleZo;
using System.ComponentModel;
using static NorveVio.MainWindow;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for AbnormalUsagedDetectExceptionRegisterDialog.xaml
    /// </summary>
    public partial class AbnormalUsagedDetectExceptionRegisterDialog : DialogWindowBase
    {
        #region [필드 선언부]

        #endregion

        #region [프로퍼티 선언부]

        #endregion

        #region [생성자 선언부]
        public AbnormalUsagedDetectExceptionRegisterDialog()
        {
            // Design mode returns early, leaving both tabs and their row definitions unbuilt in
            // the designer.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Builds the two tabs, TabBySuyongga and TabByBusinessAndCaliber. Code using TitleRow,
            // ContentInputRow2 or the other named rows must run after this.
            InitializeComponent();
        }
        #endregion
    }
}
