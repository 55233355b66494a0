/*
 * Holds the period-analysis grid data for one project and terminal company, and turns it into
 * titles, rate labels, gap values and a daily chart for a view. The caller fills the two
 * CommunicationStatistics sets and the two trend lists, then calls CountTypeSet, which picks
 * either the operation-count basis or the completion-count basis. CountTypeSet sets the three
 * title strings and routes one statistics set into TargetCommStatistics and the other into
 * ContrastTargetCommStatistics. Assigning a non-null TargetCommStatistics rebuilds the three rate
 * labels and the three completion-date gaps. The chart getter reads IsOperationCount on every get
 * to choose its trend list, so the same flag drives both the grid values and the chart.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// 통신관리 통신현황 기간별 분석 - 사업/단말기업체 - 표보기 DTO VM
    /// </summary>
    public class AnalysisByCommunicationStatusPeriodGridDtoViewModel : ServiceBaseViewModel
    {
        #region ViewModelMain

        /// <summary>
        /// Taken from ViewModelMain.Instance in the constructor; being init-only, it cannot be
        /// reassigned after construction and the object initializer.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        #endregion ViewModelMain

        #region UserInfo

        public UserItemInfo UserInfo { get; set; }
        #endregion UserInfo

        #region ProjectName  

        private string _projectName;
        /// <summary>
        /// 프로젝트 명
        /// </summary>
        public string ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }
        #endregion ProjectName

        #region ProjectId  

        private int _projectId;
        /// <summary>
        /// 프로젝트 아이디
        /// </summary>
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }
        #endregion ProjectId

        #region CompanyName

        private string _companytName;
        /// <summary>
        /// 단말기 업체명
        /// </summary>
        public string CompanyName
        {
            get => _companytName;
            set => SetProperty(ref _companytName, value);
        }
        #endregion CompanyName

        #region CompleteDateTime  

        private DateTime _completeDateTime;
        /// <summary>
        /// 준공일
        /// </summary>
        public DateTime CompleteDateTime
        {
            get => _completeDateTime;
            set => SetProperty(ref _completeDateTime, value);
        }

        #endregion CompleteDateTime

        #region CompleteCount  

        private int _completeCount;
        /// <summary>
        /// 준공수량
        /// </summary>
        public int CompleteCount
        {
            get => _completeCount;
            set => SetProperty(ref _completeCount, value);
        }
        #endregion CompleteCount

        #region DisplaySubTitle  
        /// <summary>
        /// Has no backing field, so its value follows ProjectName, CompanyName, CompleteDateTime
        /// and CompleteCount whenever it is read. The count is formatted with "n0": 12345 gives
        /// "12,345" in a culture that groups digits with commas, and no decimals are shown.
        /// </summary>
        public string DisplaySubTitle => $"{ProjectName}/{CompanyName} (준공일:{CompleteDateTime.ToString("yyyy년MM월dd일")}/준공수량:{CompleteCount.ToString("n0")}{"전"}) ";

        #endregion DisplaySubTitle

        #region CommunicationStatisticsByComplete  

        private CommunicationStatistics _communicationStatisticsByComplete;
        /// <summary>
        /// 통신현황 통계(준공수량 기준)
        /// </summary>
        public CommunicationStatistics CommunicationStatisticsByComplete
        {
            get => _communicationStatisticsByComplete;
            // Read only by CountTypeSet, which copies this reference into TargetCommStatistics or
            // ContrastTargetCommStatistics.
            set => SetProperty(ref _communicationStatisticsByComplete, value);


        }
        #endregion CommunicationStatisticsByComplete  

        #region CommunicationStatisticsByOperation  

        private CommunicationStatistics _communicationStatisticsByOperation;
        /// <summary>
        /// 통신현황 통계(운영수량 기준)
        /// </summary>
        public CommunicationStatistics CommunicationStatisticsByOperation
        {
            get => _communicationStatisticsByOperation;
            // Paired with CommunicationStatisticsByComplete; CountTypeSet decides which of the two
            // becomes the target and which becomes the contrast.
            set => SetProperty(ref _communicationStatisticsByOperation, value);
        }
        #endregion CommunicationStatisticsByOperation

        #region CommunicationHistoryTotalDtoVM

        private IEnumerable<CommunicationHistoryTotalDtoViewModel> _communicationHistoryTotalDtoVM;
        /// <summary>
        /// 검침결과 결측률 DTO VM 목록
        /// </summary>
        public IEnumerable<CommunicationHistoryTotalDtoViewModel> CommunicationHistoryTotalDtoVM
        {
            get => _communicationHistoryTotalDtoVM;
            set { _ = SetProperty(ref _communicationHistoryTotalDtoVM, value); }
        }
        #endregion CommunicationHistoryTotalDtoVM  


        #region ContrastTargetCommStatistics  

        private CommunicationStatistics _contrastTargetCommStatistics;
        /// <summary>
        /// 일자별 비교 대상 통계(수신율, 검침율, 통신율)
        /// </summary>
        public CommunicationStatistics ContrastTargetCommStatistics
        {
            get => _contrastTargetCommStatistics;
            // Only stored; unlike TargetCommStatistics, assigning it rebuilds no labels or gaps.
            set => SetProperty(ref _contrastTargetCommStatistics, value);
        }

        #endregion ContrastTargetCommStatistics  

        #region TargetCommStatistics  

        private CommunicationStatistics _targetCommStatistics;
        /// <summary>
        /// 일자별 대상 통계(수신율, 검침율, 통신율)
        /// </summary>
        public CommunicationStatistics TargetCommStatistics
        {
            get => _targetCommStatistics;
            set
            {
                // The value is stored first, and the code below reads the backing field, so it
                // always works with the value just assigned.
                SetProperty(ref _targetCommStatistics, value);
                // Only a non-null value rebuilds the labels and gaps; assigning null stores null
                // but leaves the previous labels and gap values unchanged.
                if (_targetCommStatistics != null)
                {
                    // Passes the signed difference formatted to one decimal, the success rate, the
                    // magnitude of the difference, and a direction flag that is true for a rise,
                    // false for a fall and null when the difference is exactly 0. Example:
                    // ReceiveRateDiff -2.34 gives the text "-2.3", the magnitude 2.34 and the flag
                    // false.
                    CommStatusByRcvLabel = new LabelValueRatioItemViewModel(Res.common_ReceiveRate, _targetCommStatistics.ReceiveRateDiff.ToString("n1"), _targetCommStatistics.ReceiveSuccessRate, _targetCommStatistics.ReceiveRateDiff < 0 ? _targetCommStatistics.ReceiveRateDiff * -1 : _targetCommStatistics.ReceiveRateDiff, _targetCommStatistics.ReceiveRateDiff != 0 ? !(_targetCommStatistics.ReceiveRateDiff < 0) : null,
                        "%", "%")
                    {
                        IsValueNumericInteger = false,
                        IsRatioNumericInteger = false,
                        IsIncDecIconVisible = true
                    };

                     // The distance between the current receive success rate and the rate on the
                     // completion date, so it is never negative: 95.0 against 97.5 gives 2.5, and
                     // so does 97.5 against 95.0.
                     CompleteDayByRcvRageGap = Math.Abs(_targetCommStatistics.ReceiveSuccessRate - _targetCommStatistics.ReceiveSuccessRateCompleteDate);

                    // Built the same way as the receive label, but from the Gumchim difference and
                    // success rate.
                    CommStatusByGumchimLabel = new LabelValueRatioItemViewModel(Res.common_MeterRate, _targetCommStatistics.GumchimRateDiff.ToString("n1"), _targetCommStatistics.GumchimSuccessRate, _targetCommStatistics.GumchimRateDiff < 0 ? _targetCommStatistics.GumchimRateDiff * -1 : _targetCommStatistics.GumchimRateDiff, _targetCommStatistics.GumchimRateDiff != 0 ? !(_targetCommStatistics.GumchimRateDiff < 0) : null,
                       "%", "%")
                    {
                        IsValueNumericInteger = false,
                        IsRatioNumericInteger = false,
                        IsIncDecIconVisible = true
                    };
                    // The absolute gap between the current Gumchim success rate and the rate on
                    // the completion date.
                    CompleteDayByGumchimRateGap = Math.Abs(_targetCommStatistics.GumchimSuccessRate - _targetCommStatistics.GumchimSuccessRateCompleteDate);


                    // Built the same way as the receive label, but from the communication
                    // difference and success rate.
                    CommStatusByCommLabel = new LabelValueRatioItemViewModel(Res.common_CommunicationRate, _targetCommStatistics.CommunicationRateDiff.ToString("n1"), _targetCommStatistics.CommunicationSuccessRate, _targetCommStatistics.CommunicationRateDiff < 0 ? _targetCommStatistics.CommunicationRateDiff * -1 : _targetCommStatistics.CommunicationRateDiff, _targetCommStatistics.CommunicationRateDiff != 0 ? !(_targetCommStatistics.CommunicationRateDiff < 0) : null,
                     "%", "%")
                    {
                        IsValueNumericInteger = false,
                        IsRatioNumericInteger = false,
                        IsIncDecIconVisible = true
                    };
                    // The absolute gap between the current communication success rate and the rate
                    // on the completion date.
                    CompleteDayByCommRateGap = Math.Abs(_targetCommStatistics.CommunicationSuccessRate - _targetCommStatistics.CommunicationSuccessRateCompleteDate);



                }
            }
        }

        #endregion TargetCommStatistics  

        #region CommStatusByRcvLabel

        /// <summary>
        /// A placeholder label that exists until TargetCommStatistics is first assigned a non-null
        /// value; the setter then replaces the whole instance rather than updating this one.
        /// </summary>
        private LabelValueRatioItemViewModel _commStatusByRcvLabel = new(Res.common_ReceiveRate, null, 0, null, null, "", "%", false, false, false, true);
        /// <summary>
        /// 상태별 수신율 Label
        /// </summary>
        public LabelValueRatioItemViewModel CommStatusByRcvLabel
        {
            get => _commStatusByRcvLabel;
            set => SetProperty(ref _commStatusByRcvLabel, value);
        }

        #endregion CommStatusByRcvLabel


        #region CompleteDayByGumchimRateGap

        /// <summary>
        /// Written only by the TargetCommStatistics setter, which stores an absolute value here.
        /// </summary>
        private double _completeDayByGumchimRateGap;
        /// <summary>
        /// 준공일 검침율 차이
        /// </summary>
        public double CompleteDayByGumchimRateGap
        {
            get => _completeDayByGumchimRateGap;
            set => SetProperty(ref _completeDayByGumchimRateGap, value);
        }

        #endregion CompleteDayByGumchimRateGap

        #region CompleteDayByRcvRageGap

        /// <summary>
        /// Written only by the TargetCommStatistics setter, as an absolute difference of receive
        /// rates.
        /// </summary>
        private double _completeDayByRcvRageGap;
        /// <summary>
        /// 준공일 수신율 차이
        /// </summary>
        public double CompleteDayByRcvRageGap
        {
            get => _completeDayByRcvRageGap;
            set => SetProperty(ref _completeDayByRcvRageGap, value);
        }

        #endregion CompleteDayByRcvRageGap

        #region CompleteDayByCommRateGap

        /// <summary>
        /// Written only by the TargetCommStatistics setter, as an absolute difference of
        /// communication rates.
        /// </summary>
        private double _completeDayByCommRateGap;
        /// <summary>
        /// 준공일 통신율 차이
        /// </summary>
        public double CompleteDayByCommRateGap
        {
            get => _completeDayByCommRateGap;
            set => SetProperty(ref _completeDayByCommRateGap, value);
        }

        #endregion CompleteDayByCommRateGap

        #region CommStatusByGumchimLabel

        /// <summary>
        /// A placeholder label that exists until a non-null TargetCommStatistics replaces it.
        /// </summary>
        private LabelValueRatioItemViewModel _commStatusByGumchimLabel = new(Res.common_MeterRate, null, 0, null, null, "", "%", false, false, false, true);
        /// <summary>
        /// 상태별 검침율 Label
        /// </summary>
        public LabelValueRatioItemViewModel CommStatusByGumchimLabel
        {
            get => _commStatusByGumchimLabel;
            set => SetProperty(ref _commStatusByGumchimLabel, value);
        }

        #endregion CommStatusByGumchimLabel

        #region CommStatusByCommLabel

        /// <summary>
        /// A placeholder label that exists until a non-null TargetCommStatistics replaces it.
        /// </summary>
        private LabelValueRatioItemViewModel _commStatusByCommLabel = new(Res.common_CommunicationRate, null, 0, null, null, "", "%", false, false, false, true);
        /// <summary>
        /// 상태별 통신율 Label
        /// </summary>
        public LabelValueRatioItemViewModel CommStatusByCommLabel
        {
            get => _commStatusByCommLabel;
            set => SetProperty(ref _commStatusByCommLabel, value);
        }

        #endregion CommStatusByCommLabel
        #region IsOperationCount  

        /// <summary>
        /// Set through CountTypeSet. The chart getter also reads it: true plots TrendData, false
        /// plots CompleteTrendData.
        /// </summary>
        private bool _isOperationCount;
        /// <summary>
        /// 운영수량 기준 여부
        /// </summary>
        public bool IsOperationCount
        {
            get => _isOperationCount;
            set => SetProperty(ref _isOperationCount, value);

        }
        #endregion IsOperationCount  

        #region DisplayMainTitleType  

        private string _displayMainTitleType;
        /// <summary>
        /// 메인 표시 항목(운영수량/준공수량)
        /// </summary>
        public string DisplayMainTitleType
        {
            get => _displayMainTitleType;
            set => SetProperty(ref _displayMainTitleType, value);
        }
        #endregion DisplayMainTitleType  

        #region DisplayGridTitleType  

        private string _displayGridTitleType;
        /// <summary>
        /// 그리드 대상 우영 표시 항목 (운영수량/준공수량)
        /// </summary>
        public string DisplayGridTitleType
        {
            get => _displayGridTitleType;
            set => SetProperty(ref _displayGridTitleType, value);
        }
        #endregion DisplayGridTitleType  

        #region DisplayBaseTargetTitle  

        private string _displayBaseTargetTitle;
        /// <summary>
        /// 기준 표시 항목 (운영수량/준공수량)
        /// </summary>
        public string DisplayBaseTargetTitle
        {
            get => _displayBaseTargetTitle;
            set => SetProperty(ref _displayBaseTargetTitle, value);
        }
        #endregion DisplayBaseTargetTitle  

        /// <summary>
        /// 수량 타입 설정 (운영수량/준공수량)
        /// </summary>
        /// <param name="isOper"></param>
        public void CountTypeSet(bool isOper)
        {
            // Assign both statistics sets before calling this. It copies their current references,
            // so a later assignment to CommunicationStatisticsByOperation or
            // CommunicationStatisticsByComplete does not reach the labels until CountTypeSet runs
            // again. If the chosen set is null, the labels keep their old values.
            IsOperationCount = isOper;
            if (IsOperationCount)
            {
                DisplayMainTitleType = "통신현황 트랜드 (운영수량)";
                DisplayGridTitleType = "준공일/전일현황(운영수량 기준)";
                DisplayBaseTargetTitle = "(준공수량기준)";

                // On the operation basis, the operation-count set drives the labels and the
                // completion-count set becomes the contrast.
                TargetCommStatistics = CommunicationStatisticsByOperation;
                ContrastTargetCommStatistics = CommunicationStatisticsByComplete;

            }
            else
            {
                DisplayMainTitleType = "통신현황 트랜드 (준공수량)";
                DisplayGridTitleType = "준공일/전일현황(준공수량 기준)";
                DisplayBaseTargetTitle = "(운영수량기준)";
                // On the completion basis the roles swap: the completion-count set drives the
                // labels.
                TargetCommStatistics = CommunicationStatisticsByComplete;
                ContrastTargetCommStatistics = CommunicationStatisticsByOperation;
            }
        }


        #region TrendData

        private List<CommunicationTrendData> _trendData;
        /// <summary>
        /// 통산 현황 트랜드 데이터 
        /// </summary>
        public List<CommunicationTrendData> TrendData
        {
            // Plotted by the chart getter when IsOperationCount is true.
            get => _trendData;
            set => SetProperty(ref _trendData, value);
        }
        #endregion TrendData 

        #region CompleteTrendData

        private List<CommunicationTrendData> _completeTrendData;
        /// <summary>
        /// 통산 현황 트랜드 준공수량 데이터 
        /// </summary>
        public List<CommunicationTrendData> CompleteTrendData
        {
            // Plotted by the chart getter when IsOperationCount is false.
            get => _completeTrendData;
            set => SetProperty(ref _completeTrendData, value);
        }

        #endregion CompleteTrendData


        #region CommStatusAnalysisByDayChartVM

        private SeriesChartViewModel _commStatusAnalysisByDayChartVM;
        /// <summary>
        /// 통신현황 분석(일) 차트 VM
        /// </summary>
        public SeriesChartViewModel CommStatusAnalysisByDayChartVM
        {
            get
            {
                // Created on the first read and then kept. Every later read still clears the axes
                // and series and rebuilds them, so each get costs a full rebuild and reflects the
                // current flag and lists.
                _commStatusAnalysisByDayChartVM ??= new(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE) { ChartTitle = string.Empty };
                _commStatusAnalysisByDayChartVM.ClearAxesX(string.Empty);
                _commStatusAnalysisByDayChartVM.ClearAxesY(string.Empty);

                _commStatusAnalysisByDayChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", string.Empty, "yyyy-MM-dd", $"HH시mm분");
                // The Y values are percentages with no decimals: with the "###0'%'" format, 87.6
                // shows as "88%".
                _commStatusAnalysisByDayChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", string.Empty, "###0'%'", $"HH시mm분ss초");
                // Series are cleared before the list is chosen, so an empty list leaves a chart
                // that has axes and no series.
                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                List<CommunicationTrendData> tgTrendData = new List<CommunicationTrendData>();
                // The chosen list follows IsOperationCount, which CountTypeSet sets.
                if (IsOperationCount)
                {
                    tgTrendData = TrendData;

                }
                else
                {
                    tgTrendData = CompleteTrendData;

                }
                // When the chosen list has no data, the chart is returned with its fresh axes and
                // no series.
                if (tgTrendData.IsNullOrEmpty())
                {
                    return _commStatusAnalysisByDayChartVM;
                }

                // Sorted by Index rather than by Date. The OrderBy query is deferred, so every
                // sequence selected from it re-sorts the list each time that sequence is
                // enumerated.
                var data = tgTrendData.OrderBy(c => c.Index);

                var dateTimes = data.Select(i => i.Date);
                // A day whose OperationCount is 0 is passed as NaN rather than as its stored rate.
                // The same rule applies to all three rates, so a 0 with no operating units is
                // never passed as 0%.
                var gumchimRates = data.Select(i => i.OperationCount == 0 ? double.NaN : i.GumchimRate);
                var receiveRates = data.Select(i => i.OperationCount == 0 ? double.NaN : i.ReceiveRate);
                var communicationRates = data.Select(i => i.OperationCount == 0 ? double.NaN : i.CommunicationRate);

                // Creates one metadata entry per point, each with a "%" argument, so the entries
                // line up with the dates.
                var toolTipMetadata = data.Select(i => new ToolTipMetadata("%"));

                // ── Theme brushes — fetched once ──
                var receiveItemBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                // FindResource throws when a key is missing, and the cast throws if the resource
                // is not a SolidColorBrush; the receive brush above is fetched the same way.
                var meterItemBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                var communicationItemBrush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                // Receive and Gumchim rates are drawn as bars. Each series gets its brush and,
                // separately, that brush's Color, plus a localized series name.
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries<DateTime, double>(SeriesChartDataType.DateTimePercent, dateTimes, receiveRates, toolTipMetadata, ChartGraphType.Bar, receiveItemBrush, receiveItemBrush.Color, Res.common_ReceiveRate, string.Empty, string.Empty, false);
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries<DateTime, double>(SeriesChartDataType.DateTimePercent, dateTimes, gumchimRates, toolTipMetadata, ChartGraphType.Bar, meterItemBrush, meterItemBrush.Color, Res.common_MeterRate, string.Empty, string.Empty, false);

                // The communication rate is drawn as a line over the two bar series, using the
                // same dates and metadata.
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries<DateTime, double>(SeriesChartDataType.DateTimePercent, dateTimes, communicationRates, toolTipMetadata, ChartGraphType.Line, communicationItemBrush, communicationItemBrush.Color, Res.common_CommunicationRate, string.Empty, string.Empty, false);
                
                return _commStatusAnalysisByDayChartVM;
            }
        }

        #endregion CommStatusAnalysisByDayChartVM



        #region Ctor
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public AnalysisByCommunicationStatusPeriodGridDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"통신관리 통신현황 기간별 분석 - 사업/단말기업체 - 표보기 DTO VM";
            // Only MainVM is set here; UserInfo is left for the caller to assign.
            MainVM = ViewModelMain.Instance;
        }
        #endregion Ctor

        #region 초기화
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Adds nothing of its own; it passes the caller name on so the base class receives the
            // original CallerMemberName.
            base.InitiaizeVM(caller);
        }
        #endregion 초기화

        #region 시작시 로드

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        { 
            // Returns the base class task unchanged, passing on both the load parameter and the
            // caller name.
            return base.LoadAsync(loadParam, caller);
        }

        #endregion 시작시 로드
    }
}
