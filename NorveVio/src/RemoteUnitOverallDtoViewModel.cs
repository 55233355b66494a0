/*
 * Collects counts and lists for a remote-unit overview screen and exposes them as bindable
 * properties on a ServiceBaseViewModel. Assigning RmUnitInformation is the main input path: each
 * record's AssetStatus routes its Count, WeeklyChangeCount and MonthlyChangeCount into one group
 * of three integer properties. Each weekly or monthly integer is paired with a
 * ValueUpDownViewModel property whose getter builds a new object from that integer, with a
 * direction flag chosen by its sign. The three summary counts are wrapped the same way by
 * LabelValueItemViewModel getters that rebuild their label object on every read. The remaining
 * collections, status objects and alert lists are stored exactly as assigned.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// Every setter in this class stores its value through the base SetProperty. The wrapper
    /// getters (LabelVM and the 1Week/1Month VM properties) derive their result from the integer
    /// properties alone, so changing a count is enough to change what the next read of its wrapper
    /// returns.
    /// </summary>
    public class RemoteUnitOverallDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Summary count shown through TotalRemoteUnitCountLabelVM; the RmUnitInformation setter
        /// never writes it, so it changes only through its own property setter.
        /// </summary>
        private int _totalRemoteUnitCount = 0;
        /// <summary>
        /// Written by the TotalRemoteUnitCountLabelVM setter; that property's getter composes its
        /// label object from TotalRemoteUnitCount instead.
        /// </summary>
        private LabelValueItemViewModel _totalRemoteUnitCountLabelVM = null;

        /// <summary>
        /// Summary count behind the red-valued label; like the total, it is set only through its
        /// own property.
        /// </summary>
        private int _unnecessaryChargeRemoteUnitCount = 0;
        private LabelValueItemViewModel _unnecessaryChargeRemoteUnitCountLabelVM = null;

        /// <summary>
        /// Summary count behind the blue-valued label; also outside the RmUnitInformation split.
        /// </summary>
        private int _installPossibleRemoteUnitCount = 0;
        private LabelValueItemViewModel _installPossibleRemoteUnitCountLabelVM = null;

        /// <summary>
        /// Last collection assigned to RmUnitInformation; the getter returns this same sequence,
        /// which the setter has already split into the per-status counts.
        /// </summary>
        private IEnumerable<RmUnitInformation> _rmUnitInformation = null;
        /// <summary>
        /// The per-status groups from here on each hold a current count plus a weekly and a monthly
        /// change count, all written by the RmUnitInformation setter; this group is filled from the
        /// 예비기기 record.
        /// </summary>
        private int _newRemoteUnitCount = 0;
        private int _newRemoteUnitBy1WeekCount = 0;
        /// <summary>
        /// The VM backing fields in these groups receive assigned wrappers; reads of the wrapper
        /// properties rebuild from the matching change count instead.
        /// </summary>
        private ValueUpDownViewModel _newRemoteUnitBy1WeekVM = null;
        private int _newRemoteUnitBy1MonthCount = 0;
        private ValueUpDownViewModel _newRemoteUnitBy1MonthVM = null;

        /// <summary>
        /// Filled from the 보류기기 record in RmUnitInformation.
        /// </summary>
        private int _recallRemoteUnitCount = 0;
        private int _recallRemoteUnit1WeekCount = 0;
        private ValueUpDownViewModel _recallRemoteUnit1WeekVM = null;
        private int _recallRemoteUnit1MonthCount = 0;
        private ValueUpDownViewModel _recallRemoteUnit1MonthVM = null;

        /// <summary>
        /// Filled from the 예비기기_회수완료 record in RmUnitInformation.
        /// </summary>
        private int _deferRemoteUnitCount = 0;
        private int _deferRemoteUnit1WeekCount = 0;
        private ValueUpDownViewModel _deferRemoteUnit1WeekVM = null;
        private int _deferRemoteUnit1MonthCount = 0;
        private ValueUpDownViewModel _deferRemoteUnit1MonthVM = null;

        /// <summary>
        /// Filled from the 운영기기 record in RmUnitInformation.
        /// </summary>
        private int _operationRemoteUnitCount = 0;
        private int _operationRemoteUnit1WeekCount = 0;
        private ValueUpDownViewModel _operationRemoteUnit1WeekVM = null;
        private int _operationRemoteUnit1MonthCount = 0;
        private ValueUpDownViewModel _operationRemoteUnit1MonthVM = null;

        /// <summary>
        /// Filled from the 폐기기기_불용 record in RmUnitInformation.
        /// </summary>
        private int _disuseRemoteUnitCount = 0;
        private int _disuseRemoteUnit1WeekCount = 0;
        private ValueUpDownViewModel _disuseRemoteUnit1WeekVM = null;
        private int _disuseRemoteUnit1MonthCount = 0;
        private ValueUpDownViewModel _disuseRemoteUnit1MonthVM = null;

        /// <summary>
        /// Filled from the 폐기기기_분실 record in RmUnitInformation.
        /// </summary>
        private int _lossRemoteUnitCount = 0;
        private int _lossRemoteUnit1WeekCount = 0;
        private ValueUpDownViewModel _lossRemoteUnit1WeekVM = null;
        private int _lossRemoteUnit1MonthCount = 0;
        private ValueUpDownViewModel _lossRemoteUnit1MonthVM = null;

        /// <summary>
        /// Filled from the 취소기기 record in RmUnitInformation.
        /// </summary>
        private int _closeRemoteUnitCount = 0;
        private int _closeRemoteUnit1WeekCount = 0;
        private ValueUpDownViewModel _closeRemoteUnit1WeekVM = null;
        private int _closeRemoteUnit1MonthCount = 0;
        private ValueUpDownViewModel _closeRemoteUnit1MonthVM = null;

        /// <summary>
        /// Filled from the 해지기기 record in RmUnitInformation.
        /// </summary>
        private int _cancelRemoteUnitCount = 0;
        private int _cancelRemoteUnit1WeekCount = 0;
        private ValueUpDownViewModel _cancelRemoteUnit1WeekVM = null;
        private int _cancelRemoteUnit1MonthCount = 0;
        private ValueUpDownViewModel _cancelRemoteUnit1MonthVM = null;

        /// <summary>
        /// No case in the RmUnitInformation switch writes this count; it changes only through
        /// CloseNotCompleteRemoteUnitCount.
        /// </summary>
        private int _closeNotCompleteRemoteUnitCount = 0;

        /// <summary>
        /// Both CommChargeInfoDtoViewModel collections start null and stay null until a caller
        /// assigns them.
        /// </summary>
        private IEnumerable<CommChargeInfoDtoViewModel> _rmUnitChangeHistory = null;
        private IEnumerable<CommChargeInfoDtoViewModel> _commCharge = null;

        /// <summary>
        /// Starts null until CommAlarmStatus is assigned.
        /// </summary>
        private CommAlarmStatus _commAlarmStatus = null;
        /// <summary>
        /// Created at construction, so CommFailStatus is non-null before any assignment, unlike
        /// CommAlarmStatus.
        /// </summary>
        private CommFailStatus _commFailStatus = new CommFailStatus();
        /// <summary>
        /// Starts null until CommFailStatusList is assigned.
        /// </summary>
        private IEnumerable<HisDailyCommStatusAlarmDtoViewModel> _commFailStatusList = null;

        /// <summary>
        /// Starts null until RemoteUnitInfos is assigned.
        /// </summary>
        IEnumerable<RemoteUnitInfoDtoViewModel> _remoteUnitInfos = null;

        /// <summary>
        /// Each alert list starts as an empty sequence rather than null, so it can be enumerated
        /// before the first assignment; each title starts as a fixed display string that its setter
        /// can replace.
        /// </summary>
        private string _meterUnitAlertTitle = "계량기 경보";
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _meterUnitAlertList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();

        private string _meterUnitInfoErrorTitle = "계량기 정보오류 경보";
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _meterUnitInfoErrorList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();

        private string _remoteUnitAlertTitle = "단말기 경보";
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _remoteUnitAlertList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();

        private string _remoteUnitInfoErrorTitle = " 단말기 정보오류 경보";
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _remoteUnitInfoErrorList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();

        #region constructor
        /// <summary>
        /// parentViewModel is optional and goes straight to the base constructor. No data is loaded
        /// here, so every count starts at zero and every ValueUpDownViewModel wrapper reports a
        /// null direction until values arrive.
        /// </summary>
        public RemoteUnitOverallDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI is a base-class member given a fixed descriptive string for this view model.
            WhoAmI = "원격단말기 종합정보 DTO 공용정보  VM";
        }
        #endregion constructor

        /// <summary>
        /// Read by TotalRemoteUnitCountLabelVM each time that label is requested.
        /// </summary>
        public int TotalRemoteUnitCount { get => _totalRemoteUnitCount; set => SetProperty(ref _totalRemoteUnitCount, value); }
        /// <summary>
        /// Each read returns a new LabelValueItemViewModel carrying the count both as text and as a
        /// number, unit EA, plus a fixed tooltip; for a count of 12 the value text is "12" and
        /// valueNumeric is 12. An assignment goes to _totalRemoteUnitCountLabelVM, while what a
        /// read returns depends only on TotalRemoteUnitCount.
        /// </summary>
        public LabelValueItemViewModel TotalRemoteUnitCountLabelVM { get => new LabelValueItemViewModel(label: "단말기자산(유효전체)", value: $"{TotalRemoteUnitCount}", valueNumeric: TotalRemoteUnitCount, unit: "EA") { LabelToolTip = "요금부과 대상, 원격단말기 전체 수량. (기기상태: 예비기기, 보류기기, 운영기기, 폐기기기)" }; set => SetProperty(ref _totalRemoteUnitCountLabelVM, value); }

        /// <summary>
        /// Read by UnnecessaryChargeRemoteUnitCountLabelVM on every request.
        /// </summary>
        public int UnnecessaryChargeRemoteUnitCount { get => _unnecessaryChargeRemoteUnitCount; set => SetProperty(ref _unnecessaryChargeRemoteUnitCount, value); }
        /// <summary>
        /// Built the same way as the total label, with a red value foreground taken from
        /// System.Windows.Media.Brushes and a two-line tooltip split by the embedded CR LF.
        /// </summary>
        public LabelValueItemViewModel UnnecessaryChargeRemoteUnitCountLabelVM { get => new LabelValueItemViewModel(label: "불필요한 요금부과 단말기", value: $"{UnnecessaryChargeRemoteUnitCount}", valueNumeric: UnnecessaryChargeRemoteUnitCount, unit: "EA") { ValueForegroundBrush = System.Windows.Media.Brushes.Red, LabelToolTip = "현장 미설치이나, 요금부과 중인 원격단말기. (기기상태: 예비기기, 보류기기, 폐기기기)\r\n특히! 폐기기기는 빠른 해지신청 필요." }; set => SetProperty(ref _unnecessaryChargeRemoteUnitCountLabelVM, value); }

        /// <summary>
        /// Read by InstallPossibleRemoteUnitCountLabelVM on every request.
        /// </summary>
        public int InstallPossibleRemoteUnitCount { get => _installPossibleRemoteUnitCount; set => SetProperty(ref _installPossibleRemoteUnitCount, value); }
        /// <summary>
        /// Built the same way as the total label, with a blue value foreground.
        /// </summary>
        public LabelValueItemViewModel InstallPossibleRemoteUnitCountLabelVM { get => new LabelValueItemViewModel(label: "현장설치 가능한 단말기", value: $"{InstallPossibleRemoteUnitCount}", valueNumeric: InstallPossibleRemoteUnitCount, unit: "EA") { ValueForegroundBrush = System.Windows.Media.Brushes.Blue, LabelToolTip = "현장설치 가능한, 원격단말기 수량. (기기상태: 예비기기, 보류기기)" }; set => SetProperty(ref _installPossibleRemoteUnitCountLabelVM, value); }


        /// <summary>
        /// Assigning a collection splits it by AssetStatus into the per-status count properties;
        /// the getter only returns the stored collection.
        /// </summary>
        public IEnumerable<RmUnitInformation> RmUnitInformation
        {
            get => _rmUnitInformation;
            set
            {
                // The split runs only when SetProperty returns true, so an assignment it treats as
                // unchanged leaves every count as it was. Whenever it does return true the new
                // value is enumerated at once, so it must not be null at that point.
                if (SetProperty(ref _rmUnitInformation, value))
                {
                    // Counts are overwritten, never reset first: a status missing from the new
                    // collection keeps the numbers from an earlier assignment, and if two items
                    // share a status the later one wins. Example: assigning [운영기기 Count 40] after
                    // [운영기기 30, 보류기기 5] leaves OperationRemoteUnitCount at 40 and
                    // RecallRemoteUnitCount still at 5.
                    foreach (RmUnitInformation item in _rmUnitInformation)
                    {
                        // A status without a case is skipped; each case writes all three of its
                        // properties from the same item, going through the property setters rather
                        // than the fields.
                        switch (item.AssetStatus)
                        {
                            case AssetStatus.예비기기:
                                NewRemoteUnitCount = item.Count;
                                NewRemoteUnitBy1WeekCount = item.WeeklyChangeCount;
                                NewRemoteUnitBy1MonthCount = item.MonthlyChangeCount;
                                break;
                            case AssetStatus.보류기기:
                                RecallRemoteUnitCount = item.Count;
                                RecallRemoteUnit1WeekCount = item.WeeklyChangeCount;
                                RecallRemoteUnit1MonthCount = item.MonthlyChangeCount;
                                break;
                            case AssetStatus.운영기기:
                                OperationRemoteUnitCount = item.Count;
                                OperationRemoteUnit1WeekCount = item.WeeklyChangeCount;
                                OperationRemoteUnit1MonthCount = item.MonthlyChangeCount;
                                break;
                            // 예비기기_회수완료 records feed the Defer group.
                            case AssetStatus.예비기기_회수완료:
                                DeferRemoteUnitCount = item.Count;
                                DeferRemoteUnit1WeekCount = item.WeeklyChangeCount;
                                DeferRemoteUnit1MonthCount = item.MonthlyChangeCount;
                                break;
                            case AssetStatus.폐기기기_불용:
                                DisuseRemoteUnitCount = item.Count;
                                DisuseRemoteUnit1WeekCount = item.WeeklyChangeCount;
                                DisuseRemoteUnit1MonthCount = item.MonthlyChangeCount;
                                break;
                            case AssetStatus.폐기기기_분실:
                                LossRemoteUnitCount = item.Count;
                                LossRemoteUnit1WeekCount = item.WeeklyChangeCount;
                                LossRemoteUnit1MonthCount = item.MonthlyChangeCount;
                                break;
                            // 취소기기 records feed the Close group.
                            case AssetStatus.취소기기:
                                CloseRemoteUnitCount = item.Count;
                                CloseRemoteUnit1WeekCount = item.WeeklyChangeCount;
                                CloseRemoteUnit1MonthCount = item.MonthlyChangeCount;
                                break;
                            // 해지기기 records feed the Cancel group.
                            case AssetStatus.해지기기:
                                CancelRemoteUnitCount = item.Count;
                                CancelRemoteUnit1WeekCount = item.WeeklyChangeCount;
                                CancelRemoteUnit1MonthCount = item.MonthlyChangeCount;
                                break;
                        }
                    }
                }
            }
        }


        #region 신규 단말기 자산
        /// <summary>
        /// Current 예비기기 count; the two change counts below are signed and may be negative.
        /// </summary>
        public int NewRemoteUnitCount { get => _newRemoteUnitCount; set => SetProperty(ref _newRemoteUnitCount, value); }

        public int NewRemoteUnitBy1WeekCount { get => _newRemoteUnitBy1WeekCount; set => SetProperty(ref _newRemoteUnitBy1WeekCount, value); }
        /// <summary>
        /// Computed on every read: the direction is false for a negative weekly change, true for a
        /// positive one and null for zero, then passed with the raw value, a constant true argument
        /// and unit EA. Example: a weekly change of -3 yields direction false with value -3.
        /// </summary>
        public ValueUpDownViewModel NewRemoteUnitBy1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                // Written as count < 0 here, while the other wrappers write 0 > count; both forms
                // compare the same way.
                if (NewRemoteUnitBy1WeekCount < 0)
                    orderStatus = false;
                else if (NewRemoteUnitBy1WeekCount > 0)
                    orderStatus = true;

                return new ValueUpDownViewModel(NewRemoteUnitBy1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _newRemoteUnitBy1WeekVM, value);
        }
        public int NewRemoteUnitBy1MonthCount { get => _newRemoteUnitBy1MonthCount; set => SetProperty(ref _newRemoteUnitBy1MonthCount, value); }
        /// <summary>
        /// Same sign rule applied to the monthly change: +7 gives true, 0 gives null, -2 gives
        /// false.
        /// </summary>
        public ValueUpDownViewModel NewRemoteUnitBy1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > NewRemoteUnitBy1MonthCount)
                    orderStatus = false;
                else if (0 < NewRemoteUnitBy1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(NewRemoteUnitBy1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _newRemoteUnitBy1MonthVM, value);
        }
        #endregion 신규 단말기 자산

        #region 단말기 보류자산
        /// <summary>
        /// Current 보류기기 count, from the same record as the two change counts below.
        /// </summary>
        public int RecallRemoteUnitCount { get => _recallRemoteUnitCount; set => SetProperty(ref _recallRemoteUnitCount, value); }

        public int RecallRemoteUnit1WeekCount { get => _recallRemoteUnit1WeekCount; set => SetProperty(ref _recallRemoteUnit1WeekCount, value); }
        /// <summary>
        /// Same sign-to-direction rule as NewRemoteUnitBy1WeekVM, over the 보류기기 weekly change.
        /// </summary>
        public ValueUpDownViewModel RecallRemoteUnit1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > RecallRemoteUnit1WeekCount)
                    orderStatus = false;
                else if (0 < RecallRemoteUnit1WeekCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(RecallRemoteUnit1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _recallRemoteUnit1WeekVM, value);
        }
        public int RecallRemoteUnit1MonthCount { get => _recallRemoteUnit1MonthCount; set => SetProperty(ref _recallRemoteUnit1MonthCount, value); }
        /// <summary>
        /// Same rule over the 보류기기 monthly change.
        /// </summary>
        public ValueUpDownViewModel RecallRemoteUnit1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > RecallRemoteUnit1MonthCount)
                    orderStatus = false;
                else if (0 < RecallRemoteUnit1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(RecallRemoteUnit1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _recallRemoteUnit1MonthVM, value);
        }
        #endregion 단말기 보류자산

        #region 단말기 실사자산
        /// <summary>
        /// Current 예비기기_회수완료 count.
        /// </summary>
        public int DeferRemoteUnitCount { get => _deferRemoteUnitCount; set => SetProperty(ref _deferRemoteUnitCount, value); }

        public int DeferRemoteUnit1WeekCount { get => _deferRemoteUnit1WeekCount; set => SetProperty(ref _deferRemoteUnit1WeekCount, value); }
        /// <summary>
        /// Same sign-to-direction rule over the Defer weekly change; a change of 0 gives a null
        /// direction.
        /// </summary>
        public ValueUpDownViewModel DeferRemoteUnit1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > DeferRemoteUnit1WeekCount)
                    orderStatus = false;
                else if (0 < DeferRemoteUnit1WeekCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(DeferRemoteUnit1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _deferRemoteUnit1WeekVM, value);
        }
        public int DeferRemoteUnit1MonthCount { get => _deferRemoteUnit1MonthCount; set => SetProperty(ref _deferRemoteUnit1MonthCount, value); }
        /// <summary>
        /// Same rule over the Defer monthly change.
        /// </summary>
        public ValueUpDownViewModel DeferRemoteUnit1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > DeferRemoteUnit1MonthCount)
                    orderStatus = false;
                else if (0 < DeferRemoteUnit1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(DeferRemoteUnit1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _deferRemoteUnit1MonthVM, value);
        }
        #endregion 단말기 실사자산

        #region 단말기 운영자산
        /// <summary>
        /// Current 운영기기 count.
        /// </summary>
        public int OperationRemoteUnitCount { get => _operationRemoteUnitCount; set => SetProperty(ref _operationRemoteUnitCount, value); }

        public int OperationRemoteUnit1WeekCount { get => _operationRemoteUnit1WeekCount; set => SetProperty(ref _operationRemoteUnit1WeekCount, value); }
        /// <summary>
        /// Same sign-to-direction rule over the 운영기기 weekly change; +4 gives true.
        /// </summary>
        public ValueUpDownViewModel OperationRemoteUnit1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > OperationRemoteUnit1WeekCount)
                    orderStatus = false;
                else if (0 < OperationRemoteUnit1WeekCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(OperationRemoteUnit1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _operationRemoteUnit1WeekVM, value);
        }
        public int OperationRemoteUnit1MonthCount { get => _operationRemoteUnit1MonthCount; set => SetProperty(ref _operationRemoteUnit1MonthCount, value); }
        /// <summary>
        /// Same rule over the 운영기기 monthly change.
        /// </summary>
        public ValueUpDownViewModel OperationRemoteUnit1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > OperationRemoteUnit1MonthCount)
                    orderStatus = false;
                else if (0 < OperationRemoteUnit1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(OperationRemoteUnit1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _operationRemoteUnit1MonthVM, value);
        }
        #endregion 단말기 운영자산

        #region 단말기 폐기자산
        /// <summary>
        /// Current 폐기기기_불용 count.
        /// </summary>
        public int DisuseRemoteUnitCount { get => _disuseRemoteUnitCount; set => SetProperty(ref _disuseRemoteUnitCount, value); }

        public int DisuseRemoteUnit1WeekCount { get => _disuseRemoteUnit1WeekCount; set => SetProperty(ref _disuseRemoteUnit1WeekCount, value); }
        /// <summary>
        /// Same sign-to-direction rule over the Disuse weekly change.
        /// </summary>
        public ValueUpDownViewModel DisuseRemoteUnit1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > DisuseRemoteUnit1WeekCount)
                    orderStatus = false;
                else if (0 < DisuseRemoteUnit1WeekCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(DisuseRemoteUnit1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _disuseRemoteUnit1WeekVM, value);
        }
        public int DisuseRemoteUnit1MonthCount { get => _disuseRemoteUnit1MonthCount; set => SetProperty(ref _disuseRemoteUnit1MonthCount, value); }
        /// <summary>
        /// Same rule over the Disuse monthly change.
        /// </summary>
        public ValueUpDownViewModel DisuseRemoteUnit1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > DisuseRemoteUnit1MonthCount)
                    orderStatus = false;
                else if (0 < DisuseRemoteUnit1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(DisuseRemoteUnit1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _disuseRemoteUnit1MonthVM, value);
        }
        #endregion 단말기 폐기자산

        #region 단말기 주탐자산
        /// <summary>
        /// Current 폐기기기_분실 count.
        /// </summary>
        public int LossRemoteUnitCount { get => _lossRemoteUnitCount; set => SetProperty(ref _lossRemoteUnitCount, value); }

        public int LossRemoteUnit1WeekCount { get => _lossRemoteUnit1WeekCount; set => SetProperty(ref _lossRemoteUnit1WeekCount, value); }
        /// <summary>
        /// Same sign-to-direction rule over the Loss weekly change.
        /// </summary>
        public ValueUpDownViewModel LossRemoteUnit1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > LossRemoteUnit1WeekCount)
                    orderStatus = false;
                else if (0 < LossRemoteUnit1WeekCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(LossRemoteUnit1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _lossRemoteUnit1WeekVM, value);
        }
        public int LossRemoteUnit1MonthCount { get => _lossRemoteUnit1MonthCount; set => SetProperty(ref _lossRemoteUnit1MonthCount, value); }
        /// <summary>
        /// Same rule over the Loss monthly change.
        /// </summary>
        public ValueUpDownViewModel LossRemoteUnit1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > LossRemoteUnit1MonthCount)
                    orderStatus = false;
                else if (0 < LossRemoteUnit1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(LossRemoteUnit1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _lossRemoteUnit1MonthVM, value);
        }
        #endregion 단말기 주탐자산

        #region 단말기 부탐자산
        /// <summary>
        /// Current 취소기기 count.
        /// </summary>
        public int CloseRemoteUnitCount { get => _closeRemoteUnitCount; set => SetProperty(ref _closeRemoteUnitCount, value); }

        public int CloseRemoteUnit1WeekCount { get => _closeRemoteUnit1WeekCount; set => SetProperty(ref _closeRemoteUnit1WeekCount, value); }
        /// <summary>
        /// Same sign-to-direction rule over the Close weekly change.
        /// </summary>
        public ValueUpDownViewModel CloseRemoteUnit1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > CloseRemoteUnit1WeekCount)
                    orderStatus = false;
                else if (0 < CloseRemoteUnit1WeekCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(CloseRemoteUnit1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _closeRemoteUnit1WeekVM, value);
        }
        public int CloseRemoteUnit1MonthCount { get => _closeRemoteUnit1MonthCount; set => SetProperty(ref _closeRemoteUnit1MonthCount, value); }
        /// <summary>
        /// Same rule over the Close monthly change.
        /// </summary>
        public ValueUpDownViewModel CloseRemoteUnit1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > CloseRemoteUnit1MonthCount)
                    orderStatus = false;
                else if (0 < CloseRemoteUnit1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(CloseRemoteUnit1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _closeRemoteUnit1MonthVM, value);
        }
        #endregion 단말기 부탐자산

        #region 단말기 해지자산
        /// <summary>
        /// Current 해지기기 count.
        /// </summary>
        public int CancelRemoteUnitCount { get => _cancelRemoteUnitCount; set => SetProperty(ref _cancelRemoteUnitCount, value); }

        public int CancelRemoteUnit1WeekCount { get => _cancelRemoteUnit1WeekCount; set => SetProperty(ref _cancelRemoteUnit1WeekCount, value); }
        /// <summary>
        /// Same sign-to-direction rule over the Cancel weekly change.
        /// </summary>
        public ValueUpDownViewModel CancelRemoteUnit1WeekVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > CancelRemoteUnit1WeekCount)
                    orderStatus = false;
                else if (0 < CancelRemoteUnit1WeekCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(CancelRemoteUnit1WeekCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _cancelRemoteUnit1WeekVM, value);
        }
        public int CancelRemoteUnit1MonthCount { get => _cancelRemoteUnit1MonthCount; set => SetProperty(ref _cancelRemoteUnit1MonthCount, value); }
        /// <summary>
        /// Same rule over the Cancel monthly change; -1 gives false with value -1.
        /// </summary>
        public ValueUpDownViewModel CancelRemoteUnit1MonthVM
        {
            get
            {
                bool? orderStatus = null;
                if (0 > CancelRemoteUnit1MonthCount)
                    orderStatus = false;
                else if (0 < CancelRemoteUnit1MonthCount)
                    orderStatus = true;

                return new ValueUpDownViewModel(CancelRemoteUnit1MonthCount, true, orderStatus, "EA");
            }
            set => SetProperty(ref _cancelRemoteUnit1MonthVM, value);
        }
        #endregion 단말기 해지자산

        public int CloseNotCompleteRemoteUnitCount { get => _closeNotCompleteRemoteUnitCount; set => SetProperty(ref _closeNotCompleteRemoteUnitCount, value); }

        /// <summary>
        /// Stored as given; no counts are derived from it.
        /// </summary>
        public IEnumerable<CommChargeInfoDtoViewModel> RmUnitChangeHistory { get => _rmUnitChangeHistory; set => SetProperty(ref _rmUnitChangeHistory, value); }

        /// <summary>
        /// Stored as given; no counts are derived from it.
        /// </summary>
        public IEnumerable<CommChargeInfoDtoViewModel> CommCharge { get => _commCharge; set => SetProperty(ref _commCharge, value); }

        /// <summary>
        /// Replaces the whole status object; the starting value is null.
        /// </summary>
        public CommAlarmStatus CommAlarmStatus { get => _commAlarmStatus; set => SetProperty(ref _commAlarmStatus, value); }
        /// <summary>
        /// Replaces the instance created at construction; assigning null here makes it null like
        /// any other field.
        /// </summary>
        public CommFailStatus CommFailStatus { get => _commFailStatus; set => SetProperty(ref _commFailStatus, value); }
        /// <summary>
        /// Stored as given; nothing else in this class reads it.
        /// </summary>
        public IEnumerable<HisDailyCommStatusAlarmDtoViewModel> CommFailStatusList { get => _commFailStatusList; set => SetProperty(ref _commFailStatusList, value); }

        /// <summary>
        /// Stored as given; nothing else in this class reads it.
        /// </summary>
        public IEnumerable<RemoteUnitInfoDtoViewModel> RemoteUnitInfos { get => _remoteUnitInfos; set => SetProperty(ref _remoteUnitInfos, value); }

        /// <summary>
        /// 계량기 경보 목록 제목
        /// </summary>
        public string MeterUnitAlertTitle { get => _meterUnitAlertTitle; set => SetProperty(ref _meterUnitAlertTitle, value); }
        /// <summary>
        /// 계량기 경보 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> MeterUnitAlertList { get => _meterUnitAlertList; set => SetProperty(ref _meterUnitAlertList, value); }

        /// <summary>
        /// 계량기 정보오류 경보 목록 제목
        /// </summary>
        public string MeterUnitInfoErrorTitle { get => _meterUnitInfoErrorTitle; set => SetProperty(ref _meterUnitInfoErrorTitle, value); }
        /// <summary>
        /// 계량기 정보오류 경보 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> MeterUnitInfoErrorList { get => _meterUnitInfoErrorList; set => SetProperty(ref _meterUnitInfoErrorList, value); }

        /// <summary>
        /// 원격단말기 경보 목록 제목
        /// </summary>
        public string RemoteUnitAlertTitle { get => _remoteUnitAlertTitle; set => SetProperty(ref _remoteUnitAlertTitle, value); }
        /// <summary>
        /// 원격단말기 경보 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> RemoteUnitAlertList { get => _remoteUnitAlertList; set => SetProperty(ref _remoteUnitAlertList, value); }

        /// <summary>
        /// 원격단말기 정보오류 경보 목록 제목
        /// </summary>
        public string RemoteUnitInfoErrorTitle { get => _remoteUnitInfoErrorTitle; set => SetProperty(ref _remoteUnitInfoErrorTitle, value); }
        /// <summary>
        /// 원격단말기 정보오류 경보 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> RemoteUnitInfoErrorList { get => _remoteUnitInfoErrorList; set => SetProperty(ref _remoteUnitInfoErrorList, value); }
    }
}
