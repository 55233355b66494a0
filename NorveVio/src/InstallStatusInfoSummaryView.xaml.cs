
/*
 * User control that builds its XAML-defined content at runtime but not in design mode.
 */
namespace NorveVio
{
    public partial class InstallStatusInfoSummaryView : UserControl
    {
        public InstallStatusInfoSummaryView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
