/*
 * Main window that loads its XAML content in the constructor except when a visual designer creates
 * it.
 */
using System.Windows;
using DorleZo;

namespace NorveVio
{
    public partial class SystemConfigWindow : MainWindowBase
    {
        public SystemConfigWindow()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
