/*
 * Search result dialog code-behind that skips InitializeComponent under the designer and otherwise
 * loads its XAML; the layout Loaded and Unloaded handlers take no action.
 */
using FensaTia;
using System.ComponentModel;
using DorleZo;
using System.Windows;

namespace NorveVio;

public partial class SuyonggaSearchResultDialog: DialogWindowBase
{
    public SuyonggaSearchResultDialog()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }

    private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void LayoutRoot_Unloaded(object sender, RoutedEventArgs e)
    {
    }
}
