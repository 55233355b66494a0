/*
 * Window on MainWindowBase that loads its XAML layout only at runtime.
 */
using DorleZo;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RemoteUnitAssetManagementWindow : MainWindowBase
    {
        public RemoteUnitAssetManagementWindow()
        {
            // Design-time instances return early, leaving the markup unloaded.
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            InitializeComponent();
        }
    }
}
