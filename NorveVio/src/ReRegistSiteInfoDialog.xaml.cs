using EldaVio;
using DorleZo;
using System.ComponentModel;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AlraVio;

namespace NorveVio
{
    /// <summary>
    /// Interaction logic for ReRegistSiteInfoDialog.xaml
    /// </summary>
    public partial class ReRegistSiteInfoDialog : DialogWindowBase
    {
        #region [프로퍼티 선언부]

        #endregion

        #region [생성자 선언부]

        public ReRegistSiteInfoDialog()
        {
            // Design mode returns early, so the QuarelixMapView declared in the XAML is never
            // created in the designer and MapView stays null.
            if(DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Creates MapView and the AttatchedInputRow. Map setup or input-row code placed in
            // this constructor must come after this line, or those fields will still be null.
            InitializeComponent();
        }
        #endregion
    }
}
