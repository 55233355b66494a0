using AutoUpdaterDotNET;
using EldaVio;
using DorleZo;
using System.ComponentModel;
using System.IO.Compression;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static NorveVio.MainWindow;
using Icon = System.Drawing.Icon;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for DetailViewReRegistSiteInfoDialog.xaml
    /// </summary>
    public partial class DetailViewReRegistSiteInfoDialog : DialogWindowBase
    {
        #region [프로퍼티 선언부]

        #endregion

        #region [생성자 선언부]

        public DetailViewReRegistSiteInfoDialog()
        {
            // Skips XAML loading in the designer, so ContentRow and FilesRow are not built there
            // and the dialog shows empty.
            if(DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Builds the content row and the auto-height FilesRow below it. Code that fills either
            // row must run after this call.
            InitializeComponent();
        }
        #endregion
    }
}
