/*
 * WPF user control; its constructor only loads the markup-defined content through
 * InitializeComponent.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class ExcessiveRetransmissionRmUnitManagementView : UserControl
{
    public ExcessiveRetransmissionRmUnitManagementView()
    {
        InitializeComponent();
    }
}
