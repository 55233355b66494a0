/*
 * Code-behind for a WPF user control whose constructor loads its XAML-defined content only when it
 * is not inside a visual designer.
 */
using EldaVio;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary> 사업별 수용가 등록해지 관리(지자체->사업자단위)  
    /// </summary>
    public partial class CancelRegisteredSuyonggaManagementByProjectView : UserControl
    {
        public CancelRegisteredSuyonggaManagementByProjectView()
        {
            // In design mode InitializeComponent is never reached, so the preview stays empty.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }
    }
}
