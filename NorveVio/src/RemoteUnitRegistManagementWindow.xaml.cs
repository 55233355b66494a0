/*
 * Window on MainWindowBase; the constructor only loads the XAML layout, with no design-mode check.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class RemoteUnitRegistManagementWindow : MainWindowBase
    {
        public RemoteUnitRegistManagementWindow()
        {          
            this.InitializeComponent();           
        }       
    }
}
