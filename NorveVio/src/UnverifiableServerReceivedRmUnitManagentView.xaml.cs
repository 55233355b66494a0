/*
 * WPF user control that loads its XAML-defined content in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class UnverifiableServerReceivedRmUnitManagentView : UserControl
{
    public UnverifiableServerReceivedRmUnitManagentView()
    {
        InitializeComponent();
    }
}
