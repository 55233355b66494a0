/*
 * Dialog derived from DialogWindowBase that loads its XAML content through InitializeComponent
 * when the program runs.
 */
namespace NorveVio
{
    public partial class ProjectManagementWorkBoardItemAddModifyDialog : DialogWindowBase
    {
        public ProjectManagementWorkBoardItemAddModifyDialog()
        {
            // The early return means a designer gets an instance on which InitializeComponent has
            // not run, so none of the XAML-built content exists.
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
