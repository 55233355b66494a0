/*
 * Sets up a search view whose constructor skips InitializeComponent in design mode, so the
 * designer never loads its markup.
 */
using System.Windows.Controls;

namespace NorveVio;

public partial class SuyonggaSearchView : UserControl
{
    public SuyonggaSearchView()
    {
        if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        InitializeComponent();
    }
}
