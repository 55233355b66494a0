/*
 * Holds the communication status summary: five filter lists and a set of counts, rates and
 * day-over-day differences, each raising change notification through SetProperty. Assigning
 * CommunicationStatistics drives everything else. When the value changes, every number is reset to
 * zero, the statistics' fields are copied in if it is non-null, and the three ratio labels and the
 * operating-count label are rebuilt from the copied values. The labels share one alarm threshold
 * read from the main view model's sharp-decline setting. Because of this, the individual numeric
 * properties should be read as outputs of that setter, which overwrites them on every change.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// 통신현황 분석 종합
    /// </summary>
    public class CommunicationStatusAnalysisOverallDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// MainVM is taken from the singleton here, and the CommunicationStatistics setter relies
        /// on it not being null.
        /// </summary>
        public CommunicationStatusAnalysisOverallDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "통신관리 통신현황분석 토글필터 DTO VM";

            this.MainVM = ViewModelMain.Instance;
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Each filter list starts as an empty sequence rather than null, so bound controls
        /// enumerate nothing until real items are assigned.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _joJungCodeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> JoJungCodeList
        {
            get { return _joJungCodeList; }
            set { SetProperty(ref _joJungCodeList, value); }
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterTypeList
        {
            get { return _meterTypeList; }
            set { SetProperty(ref _meterTypeList, value); }
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _companyList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompanyList
        {
            get { return _companyList; }
            set { SetProperty(ref _companyList, value); }
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _commTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommTypeList
        {
            get { return _commTypeList; }
            set { SetProperty(ref _commTypeList, value); }
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _abnormalContinuousList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> AbnormalContinuousList
        {
            get { return _abnormalContinuousList; }
            set { SetProperty(ref _abnormalContinuousList, value); }
        }

        /// <summary>
        /// 통신 통계
        /// </summary>
        private CommunicationStatistics? _communicationStatistics;
        /// <summary>
        /// The setter populates the counts, rates, diffs and labels below; the getter returns the
        /// stored object only.
        /// </summary>
        public CommunicationStatistics? CommunicationStatistics
        {
            get
            {
                return _communicationStatistics;
            }
            set
            {
                // The recalculation runs only when SetProperty returns true, so assigning a value
                // it reports as unchanged leaves the labels as they were.
                if (SetProperty(ref _communicationStatistics, value))
                {
                    // Zeroing first means a null assignment leaves all counts, rates and diffs at
                    // 0 instead of keeping the previous statistics' values.
                    TotalRemoteUnitOperationCount = 0;
                    ReceiveSuccessCount = 0;
                    GumchimSuccessCount = 0;
                    CommunicationSuccessCount = 0;

                    ReceiveRateDiff = 0;
                    GumchimRateDiff = 0;
                    CommunicationRateDiff = 0;

                    ReceiveSuccessRate = 0;
                    GumchimSuccessRate = 0;
                    CommunicationSuccessRate = 0;

                    // With null statistics the block is skipped and the labels below are still
                    // rebuilt, now showing zeros.
                    if (_communicationStatistics != null)
                    {
                        // The operating count comes from TotalOperatingCount, which is named
                        // differently from the property it fills.
                        TotalRemoteUnitOperationCount = _communicationStatistics.TotalOperatingCount;
                        ReceiveSuccessCount = _communicationStatistics.ReceiveSuccessCount;
                        GumchimSuccessCount = _communicationStatistics.GumchimSuccessCount;
                        CommunicationSuccessCount = _communicationStatistics.CommunicationSuccessCount;

                        ReceiveRateDiff = _communicationStatistics.ReceiveRateDiff;
                        GumchimRateDiff = _communicationStatistics.GumchimRateDiff;
                        CommunicationRateDiff = _communicationStatistics.CommunicationRateDiff;

                        ReceiveSuccessRate = _communicationStatistics.ReceiveSuccessRate;
                        GumchimSuccessRate = _communicationStatistics.GumchimSuccessRate;
                        CommunicationSuccessRate = _communicationStatistics.CommunicationSuccessRate;
                    }

                    // If the sharp-decline view model is absent, thresholdValue becomes null and
                    // that null is passed to each ratio label.
                    var commStatusSharpDeclineVM = MainVM.CommStatusSharpDeclineVM;
                    double? thresholdValue = commStatusSharpDeclineVM?.DBValue;

                    // The label displays the count as text and also receives it as a number; "전"
                    // is the unit suffix.
                    TotalRemoteUnitOperationCountLabel = new LabelValueItemViewModel(
                        "총 원격검침 운영수량",
                        $"{TotalRemoteUnitOperationCount}",
                        TotalRemoteUnitOperationCount,
                        null,
                        "전");

                    // Arguments run as caption, count text, diff text and rate text, then the same
                    // three as numbers, the threshold, a flag and the unit suffixes. For example,
                    // a count of 120, a rate of 95.5 and a diff of -1.2 give the texts "120",
                    // "-1.2" and "95.5", and these texts are formatted with the current culture.
                    ReceiveSuccessLabel = new LabelValueRatioChangeAlarmViewModel(
                        "수신성공",
                        $"{ReceiveSuccessCount}",
                        $"{ReceiveRateDiff}",
                        $"{ReceiveSuccessRate}",
                        ReceiveSuccessCount, ReceiveSuccessRate, ReceiveRateDiff,
                        thresholdValue,
                        true,
                        "전", "%", "%");

                    GumchimSuccessLabel = new LabelValueRatioChangeAlarmViewModel(
                        "검침성공",
                        $"{GumchimSuccessCount}",
                        $"{GumchimRateDiff}",
                        $"{GumchimSuccessRate}",
                        GumchimSuccessCount,
                        GumchimSuccessRate,
                        GumchimRateDiff,
                        thresholdValue,
                        true,
                        "전", "%", "%");

                    // The communication label gets null for both count text and count value, so it
                    // shows only the rate and diff, and the count slot holds the basis text for
                    // the rate instead of a unit.
                    CommunicationSuccessLabel = new LabelValueRatioChangeAlarmViewModel("통신성공",
                        null,
                        $"{CommunicationRateDiff}",
                        $"{CommunicationSuccessRate}",
                        null,
                        CommunicationSuccessRate,
                        CommunicationRateDiff,
                        thresholdValue,
                        true,
                        "통신주기 수신건 기준", "%", "%");
                }
            }
        }
        /// <summary>
        /// 총 원격검침 운영수량
        /// </summary>
        private int _totalRemoteUnitOperationCount;
        /// <summary>
        /// Overwritten by the CommunicationStatistics setter: zeroed on change, then set from
        /// TotalOperatingCount.
        /// </summary>
        public int TotalRemoteUnitOperationCount
        {
            get { return _totalRemoteUnitOperationCount; }
            set { SetProperty(ref _totalRemoteUnitOperationCount, value); }
        }

        /// <summary>
        /// 총 원격검침 운영수량
        /// </summary>
        private LabelValueItemViewModel _totalRemoteUnitOperationCountLabel;
        /// <summary>
        /// Replaced with a new label object on every statistics change, not updated in place.
        /// </summary>
        public LabelValueItemViewModel TotalRemoteUnitOperationCountLabel
        {
            get { return _totalRemoteUnitOperationCountLabel; }
            set { SetProperty(ref _totalRemoteUnitOperationCountLabel, value); }
        }

        /// <summary>
        /// 수신성공 카운트
        /// </summary>
        private int _receiveSuccessCount;
        /// <summary>
        /// Filled from the statistics and also baked into ReceiveSuccessLabel at the moment that
        /// label is built.
        /// </summary>
        public int ReceiveSuccessCount
        {
            get { return _receiveSuccessCount; }
            set { SetProperty(ref _receiveSuccessCount, value); }
        }

        /// <summary>
        /// 검침성공 카운트
        /// </summary>
        private int _gumchimSuccessCount;
        /// <summary>
        /// Filled from the statistics and also passed into GumchimSuccessLabel when it is built.
        /// </summary>
        public int GumchimSuccessCount
        {
            get { return _gumchimSuccessCount; }
            set { SetProperty(ref _gumchimSuccessCount, value); }
        }

        /// <summary>
        /// 통신성공 카운트
        /// </summary>
        private int _communicationSuccessCount;
        /// <summary>
        /// Copied from the statistics but not passed into CommunicationSuccessLabel, which gets
        /// null for its count.
        /// </summary>
        public int CommunicationSuccessCount
        {
            get { return _communicationSuccessCount; }
            set { SetProperty(ref _communicationSuccessCount, value); }
        }

        /// <summary>
        /// 수신성공 전일 대비 증감율
        /// </summary>
        private double _receiveRateDiff;
        /// <summary>
        /// Copied from the statistics without modification, and can be negative when the rate
        /// dropped.
        /// </summary>
        public double ReceiveRateDiff
        {
            get { return _receiveRateDiff; }
            set { SetProperty(ref _receiveRateDiff, value); }
        }

        /// <summary>
        /// 검침성공 전일 대비 증감율
        /// </summary>
        private double _gumchimRateDiff;
        public double GumchimRateDiff
        {
            get { return _gumchimRateDiff; }
            set { SetProperty(ref _gumchimRateDiff, value); }
        }

        /// <summary>
        /// 통신성공 전일 대비 증감율
        /// </summary>
        private double _communicationRateDiff;
        public double CommunicationRateDiff
        {
            get { return _communicationRateDiff; }
            set { SetProperty(ref _communicationRateDiff, value); }
        }

        /// <summary>
        /// 수신성공율
        /// </summary>
        private double _receiveSuccessRate;
        /// <summary>
        /// Holds the rate as the statistics supply it; the labels append "%" to it as text.
        /// </summary>
        public double ReceiveSuccessRate
        {
            get { return _receiveSuccessRate; }
            set { SetProperty(ref _receiveSuccessRate, value); }
        }

        /// <summary>
        /// 검침성공율
        /// </summary>
        private double _gumchimSuccessRate;
        public double GumchimSuccessRate
        {
            get { return _gumchimSuccessRate; }
            set { SetProperty(ref _gumchimSuccessRate, value); }
        }

        /// <summary>
        /// 통신성공율
        /// </summary>
        private double _communicationSuccessRate;
        public double CommunicationSuccessRate
        {
            get { return _communicationSuccessRate; }
            set { SetProperty(ref _communicationSuccessRate, value); }
        }

        /// <summary>
        /// 수신 성공 ( 비율 변경도 표시해줘야함 )
        /// </summary>
        private LabelValueRatioChangeAlarmViewModel _receiveSuccessLabel;
        /// <summary>
        /// Each ratio label is rebuilt by the statistics setter, so setting this directly is undone
        /// by the next statistics change.
        /// </summary>
        public LabelValueRatioChangeAlarmViewModel ReceiveSuccessLabel
        {
            get { return _receiveSuccessLabel; }
            set { SetProperty(ref _receiveSuccessLabel, value); }
        }

        /// <summary>
        /// 검침 성공 ( 비율 변경도 표시해줘야함 )
        /// </summary>
        private LabelValueRatioChangeAlarmViewModel _gumchimSuccessLabel;
        public LabelValueRatioChangeAlarmViewModel GumchimSuccessLabel
        {
            get { return _gumchimSuccessLabel; }
            set { SetProperty(ref _gumchimSuccessLabel, value); }
        }


        /// <summary>
        /// 통신 성공 ( 비율 변경도 표시해줘야함 )
        /// </summary>
        private LabelValueRatioChangeAlarmViewModel _communicationSuccessLabel;
        /// <summary>
        /// Built from the rate and diff only, using the same threshold as the other two ratio
        /// labels.
        /// </summary>
        public LabelValueRatioChangeAlarmViewModel CommunicationSuccessLabel
        {
            get { return _communicationSuccessLabel; }
            set { SetProperty(ref _communicationSuccessLabel, value); }
        }
    }
}
