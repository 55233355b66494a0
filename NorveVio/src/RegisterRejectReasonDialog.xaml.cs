/*
 * Dialog on DialogWindowBase whose XAML content is created at runtime and not in design mode.
 */
namespace NorveVio
{
    public partial class RegisterRejectReasonDialog : DialogWindowBase
    {
        public RegisterRejectReasonDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
