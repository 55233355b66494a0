/*
 * Window on MainWindowBase whose constructor only loads its XAML layout, with no further setup.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DorleZo;

namespace NorveVio
{
    public partial class NewRemoteUnitRegistWindow : MainWindowBase
    {
        public NewRemoteUnitRegistWindow()
        {
            this.InitializeComponent();
           
        }
    }
}
