using FensaTia.배치도;
using FensaTiaSmartMetering.Models.검침;
using DorleZo;
using DorleZo.Common.Smart.AllUserControl.수용가별;
using NorveVio.ViewModels.화면구분._060.유지관리._060.수용가별종합정보.결보기값;
using NorveVio.ViewModels.화면구분._060.유지관리._060.수용가별종합정보.월요금연계이력;
using NorveVio.ViewModels.화면구분._060.유지관리._060.수용가별종합정보.시단위검침이력;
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
