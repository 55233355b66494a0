using AutoUpdaterDotNET;
using EldaVio;
using DorleZo;
using System.ComponentModel;
using System.IO.Packaging;
using static NorveVio.MainWindow;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for SiteInfoReRegistHistoryWindow.xaml
    /// </summary>
    public partial class SiteInfoReRegistHistoryWindow : MainWindowBase
    {
        #region [필드 선언부]

        #endregion

        #region [프로퍼티 선언부]

        #endregion

        #region [생성자 선언부]
        public SiteInfoReRegistHistoryWindow()
        {
            // Returns before InitializeComponent in the designer, so MainContentsArea,
            // SubPanelArea and ColumnSelectBtn stay null there and must not be used without this
            // check.
            if(DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Builds the two-column layout. The list sits in the star-width column and
            // SubPanelArea in the auto-width column, so the side panel takes only the width its
            // content needs.
            InitializeComponent();
        }

        #endregion
    }
}
