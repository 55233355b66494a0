/*
 * Dialog built on DialogWindowBase whose constructor skips InitializeComponent under a designer
 * and otherwise loads its XAML.
 */
namespace NorveVio
{
    public partial class FileItemsViewerOnPhotoOutputByPeriodDialog : DialogWindowBase
    {
        public FileItemsViewerOnPhotoOutputByPeriodDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
