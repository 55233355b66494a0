/*
 * Window derived from MainWindowBase whose constructor loads the XAML layout except when a
 * designer hosts it.
 */
using DorleZo;

namespace NorveVio
{
    public partial class ProjectInfoDetailWindow : MainWindowBase
    {
        public ProjectInfoDetailWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
