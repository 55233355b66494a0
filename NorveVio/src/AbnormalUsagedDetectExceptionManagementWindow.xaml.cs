using AutoUpdaterDotNET;
using DorleZo;
using System.ComponentModel;
using static NorveVio.MainWindow;
using System.Windows;
using System.Windows.Controls;
using AlraVio;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for AbnormalUsagedDetectExceptionManagementWindow.xaml
    /// </summary>
    public partial class AbnormalUsagedDetectExceptionManagementWindow : MainWindowBase
    {
        #region [필드 선언부]

        #endregion

        #region [생성자 선언부]

        public AbnormalUsagedDetectExceptionManagementWindow()
        {
            // In the designer this returns before InitializeComponent, so the named XAML parts
            // such as SuyonggaCommonFuncArea and the DataGrid columns are never created there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Runs only at run time. Named elements like CheckCol, BookmarkCol and OuterBorder
            // exist only after this call, so any code touching them must run afterwards.
            InitializeComponent();
        }

        #endregion
    }
}
