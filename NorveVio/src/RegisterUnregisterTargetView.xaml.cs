/*
 * Code-behind for a user control that calls InitializeComponent only at run time, so the control
 * stays empty in a designer preview.
 */
using EldaVio;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 이벤트 재확인 등록및등록해지  통합 UserControl
    /// </summary>
    public partial class RegisterUnregisterTargetView : UserControl
    {
        public RegisterUnregisterTargetView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }
    }
}
