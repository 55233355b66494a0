/*
 * Dialog window built on DialogWindowBase whose XAML content is loaded only at run time, not in a
 * designer.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// RegisterCoverPhotoDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegisterCoverPhotoDialog : DialogWindowBase
    {
        public RegisterCoverPhotoDialog()
        {
            // In a designer host InitializeComponent never runs, so no XAML content is built.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
