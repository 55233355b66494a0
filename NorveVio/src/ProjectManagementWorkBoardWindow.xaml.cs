/*
 * Window derived from MainWindowBase whose constructor builds its XAML-defined content only when
 * it runs outside a designer.
 */
using DorleZo;

namespace NorveVio
{
    public partial class ProjectManagementWorkBoardWindow : MainWindowBase
    {
        public ProjectManagementWorkBoardWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
