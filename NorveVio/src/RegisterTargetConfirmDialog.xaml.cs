/*
 * Code-behind for a dialog derived from DialogWindowBase that loads its XAML content only when it
 * is not running in a designer.
 */
using EldaVio;
using JalbeNex;
using DorleZo;
using System.ComponentModel;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 이벤트 재확인 등록대상 DialogWindow
    /// </summary>
    public partial class RegisterTargetConfirmDialog : DialogWindowBase
    {
        public RegisterTargetConfirmDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // The base constructor has already run at this point.
                return;
            }

            InitializeComponent();
        }
    }
}
