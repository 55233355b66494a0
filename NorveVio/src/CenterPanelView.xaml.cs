/*
 * Center panel control whose XAML content is built at run time but skipped in a designer.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class CenterPanelView : UserControl
{
    public CenterPanelView()
    {
        if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        this.InitializeComponent();
    }

}
