/*
 * WPF user control whose constructor just loads its XAML-defined layout.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class DisposeAndCommunicationCloseRmUnitManagementView : UserControl
{
    public DisposeAndCommunicationCloseRmUnitManagementView()
    {
        InitializeComponent();
    }
}
