/*
 * User control whose constructor calls InitializeComponent only when it is not under a visual
 * designer.
 */
namespace NorveVio
{
    public partial class ProjectInfoSummaryView : UserControl
    {
        public ProjectInfoSummaryView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
