/*
 * Code-behind for a user control that builds its XAML content at run time but leaves it unbuilt
 * when a designer hosts it.
 */
using EldaVio;
using MelvaNex;
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary> 사업별 수용가 신규 등록 관리(지자체->사업자단위)  
    /// </summary>
    public partial class RegisterNewSuyonggaManagementByProjectView : UserControl
    {
        public RegisterNewSuyonggaManagementByProjectView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Reached only outside design mode.
            InitializeComponent();
        }
    }
}
