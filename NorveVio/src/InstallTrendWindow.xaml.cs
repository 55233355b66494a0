/*
 * Window derived from MainWindowBase whose XAML loads at runtime and never inside the designer.
 */
namespace NorveVio
{
    public partial class InstallTrendWindow : MainWindowBase
    {
        public InstallTrendWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
