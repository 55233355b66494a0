/*
 * Holds the state behind a chart panel that owns one pie chart view model and one series chart
 * view model, both created in the constructor. IsChangeDiffType and SeriseChartDataType are read
 * only when a collection is assigned, so they must be set before ChartItems or CommChartItems. In
 * non-diff mode, assigning ChartItems refills the pie chart. In diff mode for COMM_STATUS_OLDNEW,
 * assigning CommChartItems replaces the series chart with a newly configured one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using DorleZo;

namespace BelraRia
{
    public class ChartItemPanelViewModel : DialogViewModel
    {
        /// <summary>
        /// Together with IsChangeDiffType, this decides whether a CommChartItems assignment builds
        /// the series chart, which happens only for COMM_STATUS_OLDNEW. It raises no change
        /// notification.
        /// </summary>
        public SeriseChartDataType SeriseChartDataType {  get; set; }
        public PieChartViewModel? PieChartVM { get => _pieChartVM; set => SetProperty(ref _pieChartVM, value); }
        public SeriesChartViewModel? SeriesChartVM { get => _seriesChartVM; set => SetProperty(ref _seriesChartVM, value); }

        public string? Title { get => _title; set => SetProperty(ref _title, value); }
        public string? SubTitle { get => _subTitle; set => SetProperty(ref _subTitle, value); }
        public string? ChartLabel { get => _chartLabel; set => SetProperty(ref _chartLabel, value); }
        public string? ExtraTitle { get => _extraTitle; set => SetProperty(ref _extraTitle, value); }
        /// <summary>
        /// The setter copies the value to each child chart view model that exists, even when the
        /// value did not change. A series chart built later by CommChartItems does not get the
        /// value from this setter.
        /// </summary>
        public bool ShowLegend 
        { 
            get => _showLegend; 
            set
            {
                SetProperty(ref _showLegend, value);
                if(SeriesChartVM != null)
                {
                    SeriesChartVM.ShowLegend = _showLegend;
                }
                if(PieChartVM != null)
                {
                    PieChartVM.ShowLegend = _showLegend;
                }
            }
        }
        public bool IsGraphFormEnabled{ get => _isGraphFormEnabled; set => SetProperty(ref _isGraphFormEnabled, value); }
        public bool IsGraphForm { get => _isGraphForm; set => SetProperty(ref _isGraphForm, value); }
        public bool IsChangeDiffType{ get => _isChangeDiffType; set => SetProperty(ref _isChangeDiffType, value); }
        public bool IsValue2Visible { get => _isValue2Visible; set => SetProperty(ref _isValue2Visible, value); }
        public bool IsSeriesChartExtraInfoVisible { get => _isSeriesChartExtraInfoVisible; set => SetProperty(ref _isSeriesChartExtraInfoVisible, value); }
        public ObservableCollection<LabelValueRatioChangedDiffItemViewModel>? ChartItems
        {
            get => _chartItems;
            set
            {
                // SetProperty returns false when the same collection is assigned again, so the pie
                // chart is rebuilt only for a different instance. Items added to or removed from
                // the collection afterwards do not reach the chart through this setter.
                if (SetProperty(ref _chartItems, value) == false)
                {
                    return;
                }
                if (IsChangeDiffType == false)
                {
                    IEnumerable<string> vmLabels = null!;
                    IEnumerable<double> vmValues = null!;
                    IEnumerable<Brush> vmFills = null!;

                    // The pie chart is cleared on every new assignment, so assigning null or an
                    // empty collection leaves it with no segments.
                    PieChartVM.ClearPieChartSegmentVM();
                    if(_chartItems?.Count > 0)
                    {
                        vmLabels = _chartItems.Select(i => i.Label!);
                        // Every item needs a non-null ValueNumeric. These Select queries are lazy
                        // and run only when InsertPieChartData enumerates them.
                        vmValues = _chartItems.Select(i => i.ValueNumeric!.Value);
                        vmFills = _chartItems.Select(i => i.BackgroundBrush!);
                        // If any item's brush is Brushes.Transparent, the brushes of all items are
                        // dropped and an empty sequence is passed instead. Item brushes therefore
                        // reach the chart only when none of them is transparent.
                        if (vmFills.Contains(Brushes.Transparent))
                        {
                            vmFills = Enumerable.Empty<Brush>();
                        }
                        PieChartVM.InsertPieChartData(vmLabels, vmValues, vmFills, ChartGraphType.Pie);
                    }
                }
            }
        }
        public ObservableCollection<LabelValueRatioChangedDiffItemViewModel>? CommChartItems
        {
            get => _commChartItems;
            set
            {
                // Charts are rebuilt only when a different collection is assigned, and only in
                // diff mode for the COMM_STATUS_OLDNEW data type.
                if(SetProperty(ref _commChartItems, value) == true)
                {
                    if(IsChangeDiffType == true)
                    {
                        if(SeriseChartDataType == SeriseChartDataType.COMM_STATUS_OLDNEW)
                        {
                            // Each rebuild creates a new SeriesChartViewModel in place of the
                            // previous one. The following lines use the backing field, which
                            // SetProperty has just updated.
                            SeriesChartVM = new SeriesChartViewModel(this, SeriseChartDataType, SeriseChartToolTipType.COMM_STATUS_OLDNEW, false)
                            {
                                ChartTitle = "",
                            };
                            _seriesChartVM.ClearAxesX();
                            _seriesChartVM.ClearAxesY();
                            _seriesChartVM.AddXAxis(ChartAxisDataType.NumbericCustom_OldNew, ChartAxisType.X, ChartAxisAlignment.Bottom, axisVisible: Visibility.Visible, axisTitle: "", textFormatting: "", subTextFormatting: "HH시mm분");
                            // The Y axis format adds a literal percent sign, so 42.6 is shown as
                            // 43%.
                            _seriesChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "", "", "###0'%'", "HH시mm분ss초", Visibility.Visible, 0d);
                            // A null collection returns here after the axes have been added, which
                            // leaves the chart configured but empty.
                            if (_commChartItems == null) { return; }
                            // X values are the items' 1-based positions kept while below 4.
                            // IndexOf returns the first match, so six distinct items give 1, 2 and
                            // 3.
                            var vmXValues = _commChartItems.Select(i => _commChartItems.IndexOf(i) + 1).Where(c => c < 4);
                            // Items are split by position: the first three feed the "당일" series
                            // and the items from the fourth on feed "전일". With six items, item 4
                            // pairs with X=1, item 5 with X=2 and item 6 with X=3.
                            var vmYValuesNew = _commChartItems.Take(3).Select(c => c.ValueNumeric);
                            var vmYValuesOld = _commChartItems.Skip(3).Select(c => c.ValueNumeric);
                            var vmToolTips = _commChartItems.Take(3).Select(i => new ToolTipMetadata((_commChartItems.IndexOf(i) + 1).ToString(), "%", SeriseChartDataType.COMM_STATUS_OLDNEW));
                            // The "전일" series is inserted before the "당일" series, and both are
                            // StackBar series, red and blue respectively.
                            _seriesChartVM.InsertXyDataSeries(SeriesChartDataType.IntPercent, vmXValues, vmYValuesOld, vmToolTips, ChartGraphType.StackBar, new SolidColorBrush(Colors.Red), Colors.Red, seriesName: "전일");
                            _seriesChartVM.InsertXyDataSeries(SeriesChartDataType.IntPercent, vmXValues, vmYValuesNew, vmToolTips, ChartGraphType.StackBar, new SolidColorBrush(Colors.Blue), Colors.Blue, seriesName: "당일");
                        }
                    }
                }
            }
        }
        public IList<string>? ChartItemColumnLabelList { get => _chartItemColumnLabelList; set => SetProperty(ref _chartItemColumnLabelList, value); }

        private PieChartViewModel? _pieChartVM;
        private SeriesChartViewModel? _seriesChartVM;
        private string? _title = "차트패널 타이틀";
        private string? _subTitle = "서브 타이틀";
        private string? _chartLabel = string.Empty;
        private string? _extraTitle = "추가 타이틀";
        private bool _showLegend = true;
        private bool _isGraphFormEnabled = true;
        private bool _isGraphForm = true;
        private bool _isChangeDiffType = false;
        private bool _isValue2Visible = false;
        private bool _isSeriesChartExtraInfoVisible = true;
        private ObservableCollection<LabelValueRatioChangedDiffItemViewModel>? _chartItems;
        private ObservableCollection<LabelValueRatioChangedDiffItemViewModel>? _commChartItems;
        private IList<string>? _chartItemColumnLabelList;
        private RelayCommand<object>? _categorySelectedCommand;
        /// <summary>
        /// The data type and diff mode are stored before the child charts are created. The
        /// ShowLegend default is not copied into these children here.
        /// </summary>
        public ChartItemPanelViewModel(bool isChangeDiffType = false, ViewModelBase? parentViewModel = null, SeriseChartDataType chartDataType = SeriseChartDataType.NONE) : base(parentViewModel)
        {
            WhoAmI = "차트아아템 패널 VM";
            SeriseChartDataType = chartDataType;
            IsChangeDiffType = isChangeDiffType;
            PieChartVM = new PieChartViewModel(this);
            SeriesChartVM = new SeriesChartViewModel(this);
        }
        public ICommand CategorySelectedCommand => _categorySelectedCommand??= new RelayCommand<object>(OnCategorySelected, CanCategorySelected);
        private bool CanCategorySelected(object? obj) => true;
        /// <summary>
        /// The handler only logs the selected object. Any exception is logged with its type,
        /// message and stack trace at ERROR level and does not propagate.
        /// </summary>
        private void OnCategorySelected(object? obj)
        {
            try
            {
                if(CanCategorySelected(obj) == false) { return; }
                LogUtil.AddLog($"CategorySelecte: obj={obj}");
            }
            catch (Exception ex) 
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        /// <summary>
        /// InitiaizeVM, LoadAsync and ResetVM add nothing of their own and only pass the caller
        /// name on to the base class.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void ResetVM([CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }
    }
}
