/*
 * Code-behind for a dialog derived from DialogWindowBase; the constructor loads its XAML unless it
 * is running inside a designer, and adds no other logic.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// ManualMeterUploadResultDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ManualMeterUploadResultDialog : DialogWindowBase
    {
        public ManualMeterUploadResultDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }

    }
}
