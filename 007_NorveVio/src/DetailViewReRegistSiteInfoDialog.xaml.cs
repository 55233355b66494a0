using AutoUpdaterDotNET;
using LanvoRix.Common;
using LanvoRix.Models;
using LanvoRix.ViewModels;
using FensaTia.Common;
using EldaVio;
using EldaVio.Dtos.Responses;
using EldaVio.Primitives;
using EldaVio.Requests;
using EldaVio.Responses;
using DorleZo;
using DorleZo.Converters;
using DorleZo.Services;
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
