using FensaTia;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio;

public partial class SuyonggaTaxMonthUsageLinkHistoryWindow : MainWindowBase
{
    /// <summary>
    /// Holds the search, filter, chart and list rows named in the XAML; each is non-null only after
    /// InitializeComponent.
    /// </summary>
    internal SuyonggaTaxMonthUsageLinkHistoryWindow LayoutRoot;
    internal RowDefinition SuyonggaSearchRow;
    internal RowDefinition FilterRow;
    internal RowDefinition ChartRow;
    internal RowDefinition ListRow;
    internal StackPanel SuyonggaCommonFuncArea;
    internal StackPanel SuyonggaVariableFuncArea;

    /// <summary>
    /// The window skips InitializeComponent in the designer, so no field below is set there, and
    /// any code reaching them must allow for null.
    /// </summary>
    public SuyonggaTaxMonthUsageLinkHistoryWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
