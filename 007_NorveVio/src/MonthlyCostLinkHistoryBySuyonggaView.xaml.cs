using FensaTia;
using System.IO;
using System.Net.Http;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio;

public partial class MonthlyCostLinkHistoryBySuyonggaView : UserControl
{
    /// <summary>
    /// These named fields, including the check, bookmark and abnormal columns, are set only once
    /// InitializeComponent has run.
    /// </summary>
    internal MonthlyCostLinkHistoryBySuyonggaView LayoutRoot;
    internal RowDefinition QueryFilterRow;
    internal RowDefinition StatusRow;
    internal RowDefinition ListRow;
    internal StackPanel SuyonggaCommonFuncArea;
    internal Button ColumnSelectBtn;
    internal StackPanel SuyonggaVariableFuncArea;
    internal DataGridTemplateColumn CheckCol;
    internal DataGridTemplateColumn BookmarkCol;
    internal DataGridTemplateColumn AbnormalCol;

    /// <summary>
    /// Unlike the sibling screens, this view has no designer check, so its XAML and whatever it
    /// constructs also run inside the designer.
    /// </summary>
    public MonthlyCostLinkHistoryBySuyonggaView()
    {
        InitializeComponent();
    }
}
