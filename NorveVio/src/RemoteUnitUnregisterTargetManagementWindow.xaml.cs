/*
 * Window derived from MainWindowBase that runs InitializeComponent in its constructor unless a
 * visual designer creates it.
 */
namespace NorveVio
{
    public partial class RemoteUnitUnregisterTargetManagementWindow : MainWindowBase
    {
        public RemoteUnitUnregisterTargetManagementWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
