/*
 * Code-behind for a window derived from MainWindowBase. Its constructor returns early in design
 * mode, so the XAML content is loaded only at run time.
 */
using EldaVio;
using MelvaNex;
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary> 사업별 수용가 등록 관리(지자체->사업자단위)  
    /// </summary>
    public partial class RegisterSuyonggaManagementByProjectWindow : MainWindowBase
    {
        public RegisterSuyonggaManagementByProjectWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }
    }
}
