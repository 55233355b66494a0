using DorleZo;
using System.ComponentModel;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class SuyonggaMeterHistoryByHourWindow : MainWindowBase
{
    /// <summary>
    /// Named parts are filled in by InitializeComponent, so in design mode they are all null and
    /// must not be touched.
    /// </summary>
    internal SuyonggaMeterHistoryByHourWindow LayoutRoot;
    internal RowDefinition FilterRow;
    internal RowDefinition ChartRow;
    internal RowDefinition ListRow;
    internal StackPanel SuyonggaCommonFuncArea;
    internal StackPanel SuyonggaVariableFuncArea;

    /// <summary>
    /// Same designer guard as the hour view: returning early leaves the window empty in the
    /// designer, while at run time it loads normally.
    /// </summary>
    public SuyonggaMeterHistoryByHourWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
