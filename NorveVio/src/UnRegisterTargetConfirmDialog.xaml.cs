/*
 * Code-behind for a dialog derived from DialogWindowBase that skips loading its XAML content when
 * a designer hosts it.
 */
using EldaVio;
using JalbeNex;
using DorleZo;
using System.ComponentModel;
using System.Windows;

namespace NorveVio
{
    /// 이벤트 재확인 등록해지대상 DialogWindow
    public partial class UnRegisterTargetConfirmDialog : DialogWindowBase
    {
        public UnRegisterTargetConfirmDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // Designer instances stay empty.
                return;
            }

            InitializeComponent();
        }
    }
}
