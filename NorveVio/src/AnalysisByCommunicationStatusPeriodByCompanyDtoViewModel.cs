/*
 * Holds one company's period rows for the communication-status analysis and turns the selected row
 * into six summary labels and a three-line rate chart. Setting SelectedItem rebuilds both the
 * labels and the chart. Each label shows the first-versus-last period change for one rate. The
 * chart's series and x-axis format depend on TrendType, so TrendType must be set before a row is
 * selected. DynamicColumnHeaderSequence derives grid column headers from the first row's dated
 * history and updates DynamicColumnCount as a side effect of being read.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// 통신관리 - 통신현황 - 통신현황기간별분석 - 단말기업체별 DTO ViewModel
    /// </summary>
    public class AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// The default value equals the name of the row property that DynamicColumnHeaderSequence
        /// reads the dated history from.
        /// </summary>
        private string _bindingPath = "CommunicationHistoryTotalDtoVM";
        /// <summary>
        /// 통신현황기간별분석 - 단말기업체별 DTO ViewModel 생성자
        /// </summary>
        public AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신관리 통신현황 기간별 분석 - 단말기업체별 DTO VM";
            // MainVM is init-only, so the shared ViewModelMain instance taken here stays fixed for
            // the object's lifetime.
            MainVM = ViewModelMain.Instance;
        }
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        IEnumerable<CommunicationStatusPeriodRowData>? _baseCommunicationStatusPeriodRowData = null;
        public IEnumerable<CommunicationStatusPeriodRowData>? BaseCommunicationStatusPeriodRowData { get => _baseCommunicationStatusPeriodRowData; set => SetProperty(ref _baseCommunicationStatusPeriodRowData, value); }

        IEnumerable<CommunicationStatusPeriodRowData>? _communicationStatusPeriodRowData = null;
        public IEnumerable<CommunicationStatusPeriodRowData>? CommunicationStatusPeriodRowData { get => _communicationStatusPeriodRowData; set => SetProperty(ref _communicationStatusPeriodRowData, value); }

        CommunicationStatusPeriodRowData? _selectedItem = null;
        public CommunicationStatusPeriodRowData? SelectedItem
        {
            get => _selectedItem;
            set
            {
                // The differences start at 0. When the selection is cleared, every label is
                // rebuilt showing 0.0 and the chart comes back empty.
                double rate1 = 0;
                double rate2 = 0;
                double rate3 = 0;
                double rate4 = 0;
                double rate5 = 0;
                double rate6 = 0;

                // The differences are filled only when SetProperty returns true and the new row is
                // non-null. Otherwise they stay 0, while the labels and chart below are still
                // rebuilt.
                if (SetProperty(ref _selectedItem, value) && _selectedItem != null)
                {
                    // Each difference is first-period rate minus last-period rate. For example,
                    // FirstRcvRate 97.5 and LastRcvRate 99.0 give rate1 = -1.5, which the label
                    // below shows as "1.5".
                    rate1 = _selectedItem.FirstRcvRate - _selectedItem.LastRcvRate;
                    rate2 = _selectedItem.FirstGumchimRate - _selectedItem.LastGumchimRate;
                    rate3 = _selectedItem.FirstCommRate - _selectedItem.LastCommRate;
                    rate4 = _selectedItem.FirstRegAckRate - _selectedItem.LastRegAckRate;
                    rate5 = _selectedItem.FirstRegAckSuccessRate - _selectedItem.LastRegAckSuccessRate;
                    rate6 = _selectedItem.FirstRegAckFailRate - _selectedItem.LastRegAckFailRate;
                }

                // Only the magnitude of the change is passed, both as an "n1" string (one decimal,
                // group separators) and as a number, together with the last-period rate. The
                // rise-or-fall direction comes solely from the row's IsRcvRateIncreased flag,
                // which is null when nothing is selected.
                CommStatusByRcvLabel = new LabelValueRatioItemViewModel(Res.common_ReceiveRate, (rate1 < 0 ? rate1 * -1 : rate1).ToString("n1"), _selectedItem == null ? 0 : _selectedItem.LastRcvRate, rate1 < 0 ? rate1 * -1 : rate1, _selectedItem?.IsRcvRateIncreased, "%", "%")
                {
                    IsValueNumericInteger = false,
                    IsRatioNumericInteger = false,
                    IsIncDecIconVisible = true
                };
                // Same pattern for the meter rate, using the Gumchim first, last and increase
                // fields.
                CommStatusByGumchimLabel = new LabelValueRatioItemViewModel(Res.common_MeterRate, (rate2 < 0 ? rate2 * -1 : rate2).ToString("n1"), _selectedItem == null ? 0 : _selectedItem.LastGumchimRate, rate2 < 0 ? rate2 * -1 : rate2, _selectedItem?.IsGumchimRateIncreased, "%", "%")
                {
                    IsValueNumericInteger = false,
                    IsRatioNumericInteger = false,
                    IsIncDecIconVisible = true
                };
                // Same pattern for the communication rate.
                CommStatusByCommLabel = new LabelValueRatioItemViewModel(Res.common_CommunicationRate, (rate3 < 0 ? rate3 * -1 : rate3).ToString("n1"), _selectedItem == null ? 0 : _selectedItem.LastCommRate, rate3 < 0 ? rate3 * -1 : rate3, _selectedItem?.IsCommRateIncreased, "%", "%")
                {
                    IsValueNumericInteger = false,
                    IsRatioNumericInteger = false,
                    IsIncDecIconVisible = true
                };
                // The three response-rate labels use fixed Korean text rather than Res entries,
                // matching their field initializers below.
                CommStatusByRegAckLabel = new LabelValueRatioItemViewModel("응답율", (rate4 < 0 ? rate4 * -1 : rate4).ToString("n1"), _selectedItem == null ? 0 : _selectedItem.LastRegAckRate, rate4 < 0 ? rate4 * -1 : rate4, _selectedItem?.IsRegAckRateIncreased, "%", "%")
                {
                    IsValueNumericInteger = false,
                    IsRatioNumericInteger = false,
                    IsIncDecIconVisible = true
                };
                CommStatusByRegAckSuccessLabel = new LabelValueRatioItemViewModel("응답-성공율", (rate5 < 0 ? rate5 * -1 : rate5).ToString("n1"), _selectedItem == null ? 0 : _selectedItem.LastRegAckSuccessRate, rate5 < 0 ? rate5 * -1 : rate5, _selectedItem?.IsRegAckSuccessRateIncreased, "%", "%")
                {
                    IsValueNumericInteger = false,
                    IsRatioNumericInteger = false,
                    IsIncDecIconVisible = true
                };
                CommStatusByRegAckFailLabel = new LabelValueRatioItemViewModel("응답-실패율", (rate6 < 0 ? rate6 * -1 : rate6).ToString("n1"), _selectedItem == null ? 0 : _selectedItem.LastRegAckFailRate, rate6 < 0 ? rate6 * -1 : rate6, _selectedItem?.IsRegAckFailRateIncreased, "%", "%")
                {
                    IsValueNumericInteger = false,
                    IsRatioNumericInteger = false,
                    IsIncDecIconVisible = true
                };

                // The chart is rebuilt on every set, including null. It reads the current
                // TrendType, so a TrendType change alone does not refresh an existing chart.
                CommStatusAnalysisByDayChartVM = SeriseChartInit(_selectedItem);

            }
        }

        /// <summary>
        /// TrendType selects the header format, the chart data and tooltip types, and the x-axis
        /// label format. Those are all read on demand rather than updated when TrendType is set.
        /// </summary>
        TrendType _trendType;
        public TrendType TrendType { get => _trendType; set => SetProperty(ref _trendType, value); }

        int _dynamicColumnCount = 0;
        /// <summary>
        /// DynamicColumnCount is written by the DynamicColumnHeaderSequence getter each time the
        /// headers are read.
        /// </summary>
        public int DynamicColumnCount { get => _dynamicColumnCount; set => SetProperty(ref _dynamicColumnCount, value); }

        public string BindingPath { get => _bindingPath; set => SetProperty(ref _bindingPath, value); }

        /// <summary>
        /// Returns an empty sequence when there are no rows. Otherwise the headers are the
        /// BaseDateTime values of the first row's history, in source order and unsorted, so every
        /// row is laid out against the first row's dates.
        /// </summary>
        public IEnumerable<object>? DynamicColumnHeaderSequence
        {
            get
            {
                IEnumerable<object> retDataSource = [];

                // A null or empty row collection is handled here. A first row whose history is
                // empty still reaches MakeDataItemDateTimeHeader, which throws.
                if (this.CommunicationStatusPeriodRowData.IsNullOrEmpty())
                    return retDataSource;

                retDataSource = MakeDataItemDateTimeHeader(this.CommunicationStatusPeriodRowData.First().CommunicationHistoryTotalDtoVM);

                DynamicColumnCount = retDataSource.Count();

                return retDataSource;
            }
        }

        bool _dynamicColumnNoti = false;
        public bool DynamicColumnNoti { get => _dynamicColumnNoti; set => SetProperty(ref _dynamicColumnNoti, value); }

        /// <summary>
        /// Yearly trends show year plus month because their columns are months. Monthly shows month
        /// only. Daily and any other value fall back to month-day.
        /// </summary>
        public string HeaderFormatString
        {
            get
            {
                if (TrendType == TrendType.일별)
                    return "MM-dd";
                if (TrendType == TrendType.연별)
                    return "yyyy년 MM월";
                if (TrendType == TrendType.월별)
                    return "MM월";

                return "MM-dd";
            }
        }

        /// <summary>
        /// Every branch returns DATE, so the result is the same for every TrendType.
        /// </summary>
        public HeaderSequenceType HeaderSequenceType
        {
            get
            {
                if (TrendType == TrendType.일별)
                    return HeaderSequenceType.DATE;
                if (TrendType == TrendType.연별)
                    return HeaderSequenceType.DATE;
                if (TrendType == TrendType.월별)
                    return HeaderSequenceType.DATE;

                return HeaderSequenceType.DATE;
            }
        }

        /// <summary>
        /// These placeholder labels carry null value, ratio and direction and an empty first unit.
        /// The SelectedItem setter replaces them with instances that use "%" for both units.
        /// </summary>
        LabelValueRatioItemViewModel _commStatusByRcvLabel = new LabelValueRatioItemViewModel(Res.common_ReceiveRate, null, 0, null, null, "", "%");
        public LabelValueRatioItemViewModel CommStatusByRcvLabel { get => _commStatusByRcvLabel; set => SetProperty(ref _commStatusByRcvLabel, value); }

        LabelValueRatioItemViewModel _commStatusByGumchimLabel = new LabelValueRatioItemViewModel(Res.common_MeterRate, null, 0, null, null, "", "%");
        public LabelValueRatioItemViewModel CommStatusByGumchimLabel { get => _commStatusByGumchimLabel; set => SetProperty(ref _commStatusByGumchimLabel, value); }

        LabelValueRatioItemViewModel _commStatusByCommLabel = new LabelValueRatioItemViewModel(Res.common_CommunicationRate, null, 0, null, null, "", "%");
        public LabelValueRatioItemViewModel CommStatusByCommLabel { get => _commStatusByCommLabel; set => SetProperty(ref _commStatusByCommLabel, value); }

        LabelValueRatioItemViewModel _commStatusByRegAckLabel = new LabelValueRatioItemViewModel("응답율", null, 0, null, null, "", "%");
        public LabelValueRatioItemViewModel CommStatusByRegAckLabel { get => _commStatusByRegAckLabel; set => SetProperty(ref _commStatusByRegAckLabel, value); }

        LabelValueRatioItemViewModel _commStatusByRegAckSuccessLabel = new LabelValueRatioItemViewModel("응답-성공율", null, 0, null, null, "", "%");
        public LabelValueRatioItemViewModel CommStatusByRegAckSuccessLabel { get => _commStatusByRegAckSuccessLabel; set => SetProperty(ref _commStatusByRegAckSuccessLabel, value); }

        LabelValueRatioItemViewModel _commStatusByRegAckFailLabel = new LabelValueRatioItemViewModel("응답-실패율", null, 0, null, null, "", "%");
        public LabelValueRatioItemViewModel CommStatusByRegAckFailLabel { get => _commStatusByRegAckFailLabel; set => SetProperty(ref _commStatusByRegAckFailLabel, value); }

        /// <summary>
        /// The chart stays null until SelectedItem is first set.
        /// </summary>
        SeriesChartViewModel? _commStatusAnalysisByDayChartVM;
        public SeriesChartViewModel? CommStatusAnalysisByDayChartVM { get => _commStatusAnalysisByDayChartVM; set => SetProperty(ref _commStatusAnalysisByDayChartVM, value); }

        /// <summary>
        /// 기간별 통신상태 차트 초기화
        /// </summary>
        /// <param name="dto"></param>
        public SeriesChartViewModel SeriseChartInit(CommunicationStatusPeriodRowData dto)
        {
            // The default instance is always replaced below. Daily trends and any unlisted value
            // use COMM_STATUS with key-value tooltips. Monthly uses COMM_STATUS_MONTH with week
            // tooltips, and yearly uses COMM_STATUS_MONTH with month tooltips.
            var chartVM = new SeriesChartViewModel() { ChartTitle = "" };

            if(chartVM != null)
            {
                if (TrendType == TrendType.일별)
                    chartVM = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE) { ChartTitle = "" };
                else if (TrendType == TrendType.월별)
                    chartVM = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS_MONTH, SeriseChartToolTipType.COMM_STATUS_WEEK) { ChartTitle = "" };
                else if (TrendType == TrendType.연별)
                    chartVM = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS_MONTH, SeriseChartToolTipType.COMM_STATUS_MONTH) { ChartTitle = "" };
                else
                    chartVM = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE) { ChartTitle = "" };
            }

            // The axes are cleared before being added, so the chart ends with exactly one X axis,
            // one Y axis, and at most three series.
            chartVM.ClearAxesX();
            chartVM.ClearAxesY();

            // Monthly and yearly both label the x axis with month only. An unlisted TrendType
            // leaves the format empty, and the yearly grid header uses a different format from its
            // axis.
            string xLabelTimeFormatString = "";
            if (TrendType == TrendType.일별)
            {
                xLabelTimeFormatString = "MM-dd";
            }
            else if (TrendType == TrendType.월별)
            {
                xLabelTimeFormatString = "MM월";
            }
            else if (TrendType == TrendType.연별)
            {
                xLabelTimeFormatString = "MM월";
            }

            chartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Right, Visibility.Visible, "XDataDateTime", "", xLabelTimeFormatString, "HH시mm분");
            // The quoted '%' is a literal suffix, so values are not multiplied by 100. For
            // example, 97.4 renders as "97%" because ###0 drops the decimals.
            chartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0'%'", "HH시mm분ss초");

            chartVM.ClearRenderableSeriesVM();


            // A null row yields a chart with axes but no series, which is what a cleared selection
            // shows.
            if (dto == null)
                return chartVM;


            // The history is sorted ascending by BaseDateTime. Because OrderBy is deferred, each
            // Select below re-sorts the same source, so the x values and y values pair up by
            // index.
            var seqItems = dto.CommunicationHistoryTotalDtoVM.OrderBy(c => c.BaseDateTime);

            var dtItems = seqItems.Select(i => i.BaseDateTime);
            var xyItems1 = seqItems.Select(i => i.GumchimSuccessRate);
            var xyItems2 = seqItems.Select(i => i.ReceiveSuccessRate);
            var xyItems3 = seqItems.Select(i => i.CommunicationSuccessRate);

            // One tooltip entry is created per point, each with a "%" unit.
            var toolTipItems = seqItems.Select(i => new ToolTipMetadata("%"));

            // FindResource throws if a key is missing from the application resources, and the cast
            // requires each resource to be a SolidColorBrush.
            var dtBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
            var dt2Brush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
            var dt3Brush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

            // The series are added in the order receive, meter, communication. Note that xyItems2
            // holds the receive rates and xyItems1 the meter rates, so variable numbers do not
            // follow series order.
            chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, dtItems, xyItems2, toolTipItems, ChartGraphType.Line, dtBrush, dtBrush.Color, Res.common_ReceiveRate, "");
            chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, dtItems, xyItems1, toolTipItems, ChartGraphType.Line, dt2Brush, dt2Brush.Color, Res.common_MeterRate, "");
            chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, dtItems, xyItems3, toolTipItems, ChartGraphType.Line, dt3Brush, dt3Brush.Color, Res.common_CommunicationRate, "");

            return chartVM;
        }

        /// <summary>
        /// 뷰모델 비지니스 로직 처리 수행
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing beyond the base initialization and forwards the caller name.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 뷰모델 상태 로드 to await
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Adds nothing beyond the base load and forwards the parameter and caller name.
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 일별 통신현황 분석 그리드 헤더에 보여줄 채널별 달력 일자 만들기<br/>
        /// </summary>
        public static IEnumerable<object> MakeDataItemDateTimeHeader(IEnumerable<CommunicationHistoryTotalDtoViewModel> source)
        {
            // An empty but non-null source is treated like null: an error is logged and
            // ArgumentNullException is thrown.
            if (source.IsNullOrEmpty())
            {
                LogUtil.AddLog("source is NULL", LogType.ERROR, caller: $@"{nameof(MakeDataItemDateTimeHeader)}");
                throw new ArgumentNullException(nameof(source));
            }

            List<object> retObjs = new List<object>();

            // Each BaseDateTime is boxed to object in source order with no sorting or
            // de-duplication. For example, three history items give three headers, even when two
            // of them share a date.
            var items = source.Select(i => i.BaseDateTime);

            if (!items.IsNullOrEmpty())
            {
                foreach (var item in items)
                {
                    retObjs.Add(item);
                }
            }

            return retObjs;
        }
    }
}
