/*
 * Dialog built on DialogWindowBase whose XAML-defined elements exist only after
 * InitializeComponent, which the constructor calls outside design mode.
 */
namespace NorveVio
{
    public partial class ProjectManagementWorkBoardItemDetailDialog : DialogWindowBase
    {
        public ProjectManagementWorkBoardItemDetailDialog()
        {
            // Code that reads named elements must not run in design mode, because those fields
            // stay unassigned there.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void LayoutRoot_Unloaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
