/*
 * Dialog derived from DialogWindowBase whose constructor builds the XAML content at runtime.
 */
namespace NorveVio
{
    public partial class ProjectInfoRegisterManagementDialog : DialogWindowBase
    {
        public ProjectInfoRegisterManagementDialog()
        {
            // GetIsInDesignMode is true when a visual designer creates the dialog, and the early
            // return keeps InitializeComponent from running there.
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
