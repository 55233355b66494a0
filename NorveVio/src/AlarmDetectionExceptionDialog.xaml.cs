/*
 * Dialog window built on DialogWindowBase whose XAML content is loaded only at run time, not in a
 * designer.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// AlarmDetectionExceptionDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AlarmDetectionExceptionDialog : DialogWindowBase
    {
        public AlarmDetectionExceptionDialog()
        {
            // In a designer host InitializeComponent is skipped, so the dialog stays empty there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
