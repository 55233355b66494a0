/*
 * Holds the display state for a monthly usage analysis filter panel: two section titles, three
 * total counts, three lists of selectable status entries, and a set of label view models that show
 * per-status counts. Setting a total count or the transmission-status list builds new label
 * objects and assigns them through their own properties, so every label change passes through
 * SetProperty. The label fields are initialised with zero-valued defaults, so the panel has labels
 * to show before any data is assigned. The non-transmission and customer-status lists are only
 * stored. Initialisation, loading and disposal pass straight to the base view model.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using FenteTro;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection.Metadata.Ecma335;

namespace NorveVio {
    /// <summary>
    /// 종합정보 월과금사용량 분석 토글 필터   DTO VM  class
    /// </summary>
    public class MonthlyCostUsageAnalysisToggleFilterDtoViewModel : ServiceBaseViewModel {

        /// <summary>
        /// Backing fields for the three totals; each starts at 0, which matches the count held by
        /// the default total labels below, so the labels agree with the fields before any
        /// assignment.
        /// </summary>
        private int _gumchimSendStatusTotalCount;
        private int _gumchimSendNotCompleteTotalCount;
        private int _gumchimSendAbnormalTotalCount;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">호출한 부모 뷰모델(윈도우)</param>
        public MonthlyCostUsageAnalysisToggleFilterDtoViewModel(
            ViewModelBase parentViewModel = null) : base(parentViewModel) {
            this.WhoAmI = " 검침관리  종합정보 월과금사용량 분석 토글 필터   DTO VM";
        }


        private string _taxSendStatusListTitle = "전송현황 (원격검침 운영대상)";
        /// <summary>
        /// (타이틀) 전송현황 (원격검침 운영대상)
        /// </summary>
        public string TaxSendStatusListTitle {
            get {
                return _taxSendStatusListTitle;
            }
            set {
                SetProperty(ref _taxSendStatusListTitle, value);
            }
        }

        /// <summary>
        /// Total count for the transmission-status section; a change replaces
        /// TaxSendStatusTotalLabel, so the label is derived from this value and should not be set
        /// on its own.
        /// </summary>
        public int GumchimSendStatusTotalCount {
            get => _gumchimSendStatusTotalCount;
            set {
                var IsChanged = SetProperty(ref _gumchimSendStatusTotalCount, value);
                if (IsChanged) {
                    // The count goes in the third constructor argument while the second (text)
                    // argument stays null; width 100 matches every other transmission-status
                    // label.
                    TaxSendStatusTotalLabel = new LabelValueItemViewModel("전체", null, _gumchimSendStatusTotalCount, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                }
            }
        }

        /// <summary>
        /// Count for the not-yet-reached regular-day status; a change replaces
        /// TaxSendStatusByRegularDayNotReachedLabel the same way the total count does.
        /// </summary>
        public int GumchimSendNotCompleteTotalCount {
            get => _gumchimSendNotCompleteTotalCount;
            set {
                var IsChanged = SetProperty(ref _gumchimSendNotCompleteTotalCount, value);
                if (IsChanged) {
                    TaxSendStatusByRegularDayNotReachedLabel = new LabelValueItemViewModel("정례일 미도래", null, _gumchimSendNotCompleteTotalCount, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                }
            }
        }

        /// <summary>
        /// Starts as an empty sequence rather than null, so readers of TaxSendStatusList get an
        /// enumerable before any data is assigned.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _taxSendStatusListList = Enumerable.Empty < SelectableItemViewModel<FilterStatusInfo>>();
        /// <summary>
        /// 전송현황(원격검침 운영대상) 리스트 모델
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> TaxSendStatusList {
            get {
                return _taxSendStatusListList;
            }
            set {
                // The labels are only rebuilt when SetProperty reports a change; assigning a value
                // it treats as equal leaves every label as it was.
                var isChanged = SetProperty(ref _taxSendStatusListList, value);
                if (isChanged) {
                    // Each status is found by matching an Enum-type payload whose ItemId equals
                    // the enum value cast to ushort; FirstOrDefault takes only the first match, so
                    // later entries with the same id are ignored.
                    var itemTaxGumChimSendStatus = _taxSendStatusListList.Where(i => (i.Payload.ItemType == ItemType.Enum && i.Payload.ItemId == (ushort)TaxGumChimSendStatus.완료)).FirstOrDefault();
                    string displayName = null;
                    string labelValue = null;
                    // When the list has no entry for this status the label is not touched and
                    // keeps whatever it showed before, either the field default or the value from
                    // an earlier list.
                    if (itemTaxGumChimSendStatus != null) {
                        // The label caption comes from the enum member's display name, not from a
                        // fixed string, so renaming the display attribute changes what is shown.
                        displayName = (((TaxGumChimSendStatus)itemTaxGumChimSendStatus.Payload.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                        // N0 adds digit grouping with no decimals; for example Cnt1 = 1234 and
                        // Cnt2 = 5 give "1,234 (수기대체: 5)" in a culture that groups with commas.
                        labelValue = $"{itemTaxGumChimSendStatus.Payload.Cnt1:N0} (수기대체: {itemTaxGumChimSendStatus.Payload.Cnt2:N0})";
                        TaxSendStatusByCompleteLabel = new LabelValueItemViewModel(displayName, labelValue, null, null, "") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                    }

                    // The same lookup repeats for the resend-waiting status; displayName and
                    // labelValue are reused from the previous block and are overwritten before
                    // use.
                    itemTaxGumChimSendStatus = _taxSendStatusListList.Where(i => (i.Payload.ItemType == ItemType.Enum && i.Payload.ItemId == (ushort)TaxGumChimSendStatus.재전송대기)).FirstOrDefault();
                    if (itemTaxGumChimSendStatus != null) {
                        displayName = (((TaxGumChimSendStatus)itemTaxGumChimSendStatus.Payload.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                        labelValue = $"{itemTaxGumChimSendStatus.Payload.Cnt1:N0} (수기대체: {itemTaxGumChimSendStatus.Payload.Cnt2:N0})";
                        TaxSendStatusByWaitingReSendLabel = new LabelValueItemViewModel(displayName, labelValue, null, null, "") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                    }

                    itemTaxGumChimSendStatus = _taxSendStatusListList.Where(i => (i.Payload.ItemType == ItemType.Enum && i.Payload.ItemId == (ushort)TaxGumChimSendStatus.재전송실패)).FirstOrDefault();
                    if (itemTaxGumChimSendStatus != null) {
                        displayName = (((TaxGumChimSendStatus)itemTaxGumChimSendStatus.Payload.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                        // Here the count is passed as a number in the third argument instead of as
                        // formatted text, and only Cnt1 is shown.
                        TaxSendStatusByResendFailedLabel = new LabelValueItemViewModel(displayName, null, itemTaxGumChimSendStatus.Payload.Cnt1, null, "") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                    }

                    itemTaxGumChimSendStatus = _taxSendStatusListList.Where(i => (i.Payload.ItemType == ItemType.Enum && i.Payload.ItemId == (ushort)TaxGumChimSendStatus.전송불가)).FirstOrDefault();
                    if (itemTaxGumChimSendStatus != null) {
                        displayName = (((TaxGumChimSendStatus)itemTaxGumChimSendStatus.Payload.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                        // This is the one transmission label built with DataColorType.CannotSend
                        // instead of Default.
                        TaxSendStatusByCannotSendLabel = new LabelValueItemViewModel(displayName, null, itemTaxGumChimSendStatus.Payload.Cnt1, null, "") { DataColorType = DataColorType.CannotSend, LabelWidth = 100 };
                    }

                    itemTaxGumChimSendStatus = _taxSendStatusListList.Where(i => (i.Payload.ItemType == ItemType.Enum && i.Payload.ItemId == (ushort)TaxGumChimSendStatus.정상)).FirstOrDefault();
                    if (itemTaxGumChimSendStatus != null) {
                        displayName = (((TaxGumChimSendStatus)itemTaxGumChimSendStatus.Payload.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                        labelValue = $"{itemTaxGumChimSendStatus.Payload.Cnt1:N0} (수기대체: {itemTaxGumChimSendStatus.Payload.Cnt2:N0})";
                        TaxSendStatusByCompleteLabel = new LabelValueItemViewModel(displayName, labelValue, null, null, "") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                    } else {
                        TaxSendStatusByCompleteLabel = new LabelValueItemViewModel("정상", "0(수기대체: 0)", null, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                    }

                    itemTaxGumChimSendStatus = _taxSendStatusListList.Where(i => (i.Payload.ItemType == ItemType.Enum && i.Payload.ItemId == (ushort)TaxGumChimSendStatus.상태이상)).FirstOrDefault();
                    if (itemTaxGumChimSendStatus != null) {
                        displayName = (((TaxGumChimSendStatus)itemTaxGumChimSendStatus.Payload.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                        TaxSendStatusByResendFailedLabel = new LabelValueItemViewModel(displayName, null, itemTaxGumChimSendStatus.Payload.Cnt1, null, "") { DataColorType = DataColorType.Default, LabelWidth = 100 };
                    } else {
                        TaxSendStatusByCannotSendLabel = new LabelValueItemViewModel("상태이상", null, 0, null, "") { DataColorType = DataColorType.CannotSend, LabelWidth = 100 };
                    }
                }
            }
        }

        #region 전송현황 라벨 프로퍼티
        /// <summary>
        /// Default labels for the transmission-status section; each one is replaced whole by the
        /// list or count setters above rather than having its values changed in place.
        /// </summary>
        private LabelValueItemViewModel _taxSendStatusListTotalLabel = new LabelValueItemViewModel("전체", null, 0, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 100 };
        /// <summary>
        /// [전송현황(원격검침 운영대상)] (전체) 라벨
        /// </summary>
        public LabelValueItemViewModel TaxSendStatusTotalLabel {
            get {
                return _taxSendStatusListTotalLabel;
            }
            set {
                SetProperty(ref _taxSendStatusListTotalLabel, value);
            }
        }

        private LabelValueItemViewModel _taxSendStatusListByRegularDayNotReachedLabel = new LabelValueItemViewModel("정례일 미도래", null, 0, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 100 };
        /// <summary>
        /// [전송현황(원격검침 운영대상)] (정례일 미도래) 라벨
        /// </summary>
        public LabelValueItemViewModel TaxSendStatusByRegularDayNotReachedLabel {
            get {
                return _taxSendStatusListByRegularDayNotReachedLabel;
            }
            set {
                SetProperty(ref _taxSendStatusListByRegularDayNotReachedLabel, value);
            }
        }

        /// <summary>
        /// Default complete label shows its count as preset text in the second argument, unlike the
        /// total label, which holds a numeric 0 in the third.
        /// </summary>
        private LabelValueItemViewModel _taxSendStatusByCompleteLabel = new LabelValueItemViewModel("완료", "0(수기대체: 0)", null, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 100 };
        /// <summary>
        /// [전송현황(원격검침 운영대상)] (완료) 라벨
        /// </summary>
        public LabelValueItemViewModel TaxSendStatusByCompleteLabel {
            get {
                return _taxSendStatusByCompleteLabel;
            }
            set {
                SetProperty(ref _taxSendStatusByCompleteLabel, value);
            }
        }

        private LabelValueItemViewModel _taxSendStatusByWaitingReSendLabel = new LabelValueItemViewModel("재전송 대기", "0(수기대체: 0)", null, null, "") { DataColorType = DataColorType.Default, LabelWidth = 100 };
        /// <summary>
        /// [전송현황(원격검침 운영대상)] (재전송 대기) 라벨
        /// </summary>
        public LabelValueItemViewModel TaxSendStatusByWaitingReSendLabel {
            get {
                return _taxSendStatusByWaitingReSendLabel;
            }
            set {
                SetProperty(ref _taxSendStatusByWaitingReSendLabel, value);
            }
        }

        private LabelValueItemViewModel _taxSendStatusByResendFailedLabel = new LabelValueItemViewModel("재전송 실패", null, 0, null, "") { DataColorType = DataColorType.Default, LabelWidth = 100 };
        /// <summary>
        /// [전송현황(원격검침 운영대상)] (재전송 실패) 라벨
        /// </summary>
        public LabelValueItemViewModel TaxSendStatusByResendFailedLabel {
            get {
                return _taxSendStatusByResendFailedLabel;
            }
            set {
                SetProperty(ref _taxSendStatusByResendFailedLabel, value);
            }
        }

        /// <summary>
        /// The cannot-send default uses the CannotSend colour type, matching the label that the
        /// list setter builds for that status.
        /// </summary>
        private LabelValueItemViewModel _taxSendStatusByCannotSendLabel = new LabelValueItemViewModel("전송 불가", null, 0, null, "") { DataColorType = DataColorType.CannotSend, LabelWidth = 100 };
        /// <summary>
        /// [전송현황(원격검침 운영대상)] (전송 불가) 라벨
        /// </summary>
        public LabelValueItemViewModel TaxSendStatusByCannotSendLabel {
            get {
                return _taxSendStatusByCannotSendLabel;
            }
            set {
                SetProperty(ref _taxSendStatusByCannotSendLabel, value);
            }
        }
        #endregion 전송현황 라벨 프로퍼티


        /// <summary>
        /// Title for the cannot-send detail section, separate from the transmission-status title.
        /// </summary>
        private string _unableTaxSendStatusTitle = "전송불가 상세현황";
        /// <summary>
        /// (타이틀) 전송불가 상세현황
        /// </summary>
        public string UnableTaxSendStatusTitle {
            get {
                return _unableTaxSendStatusTitle;
            }
            set {
                SetProperty(ref _unableTaxSendStatusTitle, value);
            }
        }

        /// <summary>
        /// Total for the cannot-send detail section; each assignment replaces
        /// UnableTaxSendStatusTotalLabel with a new label holding this count.
        /// </summary>
        public int GumchimSendAbnormalTotalCount {
            get => _gumchimSendAbnormalTotalCount;
            set {
                var IsChanged = SetProperty(ref _gumchimSendAbnormalTotalCount, value);
                
                // This label uses width 200, twice the width of the transmission-status labels.
                UnableTaxSendStatusTotalLabel = new LabelValueItemViewModel("전체", null, _gumchimSendAbnormalTotalCount, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 200 };
            }
        }

        /// <summary>
        /// Stored as given; unlike TaxSendStatusList, assigning it derives no labels.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _unableTaxSendStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        /// <summary>
        /// 전송불가 상세현황 리스트 모델
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> UnableTaxSendStatusList {
            get {
                return _unableTaxSendStatusList;
            }
            set {
                SetProperty(ref _unableTaxSendStatusList, value);
            }
        }

        #region 전송불가 상세현황 라벨 프로퍼티
        /// <summary>
        /// Default total label for the cannot-send section, holding 0 with the same width of 200
        /// that the setter uses.
        /// </summary>
        private LabelValueItemViewModel _unableTaxSendStatusTotalLabel = new LabelValueItemViewModel("전체", null, 0, null, " ") { DataColorType = DataColorType.Default, LabelWidth = 200 };
        /// <summary>
        /// [전송불가 상세현황] (전체) 라벨
        /// </summary>
        public LabelValueItemViewModel UnableTaxSendStatusTotalLabel {
            get {
                return _unableTaxSendStatusTotalLabel;
            }
            set {
                SetProperty(ref _unableTaxSendStatusTotalLabel, value);
            }
        }

        #endregion 전송불가 상세현황 라벨 프로퍼티


        /// <summary>
        /// Customer-status list; like the cannot-send list it is only stored and raises change
        /// notification.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _suyonggaStatusByRegularDayList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        /// <summary>
        /// 수용가 상태(원격검침 운영대상) 리스트 모델
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> SuyonggaStatusByRegularDayList {
            get {
                return _suyonggaStatusByRegularDayList;
            }
            set {
                SetProperty(ref _suyonggaStatusByRegularDayList, value);
            }
        }

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller">실행위치</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            // When no argument is passed, CallerMemberName fills caller with the name of the
            // calling member before it is forwarded.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 데이터 로딩
        /// </summary>
        /// <param name="caller">실행위치</param>
        /// <returns>작업 테스크</returns>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
            // Loading adds nothing here; the result is the base task, passed back unchanged along
            // with loadParam.
            return base.LoadAsync(loadParam, caller);
        }

        protected override void Dispose(bool disposing) {
            if (!this.disposedValue) {
            }
            // Base disposal runs on every call, whatever disposing is.
            base.Dispose(disposing);
        }

    }
}
