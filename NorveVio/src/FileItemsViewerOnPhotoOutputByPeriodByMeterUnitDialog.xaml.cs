/*
 * Code-behind for a dialog derived from DialogWindowBase; it loads its XAML-defined content when
 * created at run time.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// FileItemsViewerOnPhotoOutputByPeriodByMeterUnitDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FileItemsViewerOnPhotoOutputByPeriodByMeterUnitDialog : DialogWindowBase
    {
        public FileItemsViewerOnPhotoOutputByPeriodByMeterUnitDialog()
        {
            // Inside a visual designer the constructor returns here, so InitializeComponent is
            // skipped in that case.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
