/*
 * Turns field-worker and meter-job status records into label view models for a WPF view. Setting
 * MeterJobWorkerStatusInfos rebuilds the per-worker label list and wraps it in a filterable
 * collection view. It then refills the authority-name choices from AuthorityInfos and picks a
 * default, which installs the filter, so AuthorityInfos must be set before the worker status list.
 * FilterText and SelectedMeterJobWorkerAuthorityName install the same predicate, matching on
 * worker text and authority together. The public and private MeterJobMngType status lists each
 * produce three summary labels (Close, Change, New), whose change counts LabelChangeValueRefresh
 * clears.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace NorveVio
{
    /// <summary>
    /// Derives from ServiceBaseViewModel and raises change notifications through the inherited
    /// SetProperty, so every bound property below updates the view when assigned.
    /// </summary>
    public class MeterUnitWorkerManRegistStatusDtoViewModel : ServiceBaseViewModel
    {
        #region 외부 사용 Field


        /// <summary>
        /// The parent view model is optional and handed straight to the base constructor; MainVM
        /// and UserInfo are taken from the application-wide ViewModelMain singleton at construction
        /// time.
        /// </summary>
        public MeterUnitWorkerManRegistStatusDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "작업등록 현장작업자 등록현황 DTO  VM";
            // MainVM is init-only, so this singleton reference cannot be swapped after
            // construction; UserInfo is read once here and is not refreshed if the app config
            // changes later.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = MainVM.AppConfig.UserInfo;

           
        }

        #endregion


        #region 개체 Property

        /// <summary>
        /// 메인 VM 인스턴스
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// 프로그램 유저 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 필터링 전용 CollectionView (CollectionViewSource 대신)
        /// </summary>
        public ICollectionView FilteredCollection { get; set; }

        /// <summary>
        /// 필터링 텍스트
        /// </summary>
        private string _filterText = string.Empty;
        /// <summary>
        /// 필터링 텍스트
        /// </summary>
        public string FilterText
        {
            get => _filterText;
            set
            {
                // The field is stored first because the filter predicate reads _filterText when
                // each item is evaluated, not when the predicate is created.
                SetProperty(ref _filterText, value);
                // Before the worker status list has been set there is no collection view, so the
                // new text is only stored and takes effect once a view exists and a predicate is
                // installed.
                if (FilteredCollection == null)
                {
                    return;
                }
                // Assigning a predicate to ICollectionView.Filter makes the view re-evaluate every
                // item, so each keystroke re-runs this over the whole list.
                FilteredCollection.Filter = item =>

                {
                    // Every item the filter evaluates is unchecked, so changing the filter text or
                    // the authority clears all check marks, and SelectedMeterJobWorkerList is
                    // empty until the user checks rows again.
                    var meterStatus = item as MeterUnitWorkCompleteLabelViewModel;
                    meterStatus.IsChecked = false;
                    if (SelectedMeterJobWorkerAuthorityName == null)
                    {
                        // With no authority selected only the text is matched; string.Contains is
                        // case-sensitive and an empty filter text matches every row.
                        return meterStatus != null &&
                          meterStatus.WorkManInfo.Contains(_filterText);
                    }
                    // With an authority selected a row must match both; for example text "01" with
                    // authority A keeps "u01(B)" only if its AuthorityName is exactly A. Rows with
                    // a null AuthorityName, such as the unassigned-worker row, never match a
                    // non-null selection.
                    return meterStatus != null &&
                           meterStatus.WorkManInfo.Contains(_filterText) &&
                           meterStatus.AuthorityName == _selectedMeterJobWorkerAuthorityName;
                };

            }
        }
        /// <summary>
        /// 시스템 권한 정보
        /// </summary>
        private IEnumerable<AuthorityInfo> _authorityInfos;
        /// <summary>
        /// 시스템 권한 정보
        /// </summary>
        public IEnumerable<AuthorityInfo> AuthorityInfos
        {
            get => _authorityInfos;
            set => SetProperty(ref _authorityInfos, value);
        }

        /// <summary>
        /// 시스템 권한 정보
        /// </summary>
        private AuthorityInfo _selectedAuthorityInfo;
        /// <summary>
        /// 시스템 권한 정보
        /// </summary>
        public AuthorityInfo SelectedAuthorityInfo
        {
            get => _selectedAuthorityInfo;
            set => SetProperty(ref _selectedAuthorityInfo, value);
        }

        /// <summary>
        /// 현장 작업자 Status 정보
        /// </summary>
        private IEnumerable<MeterJobWorkerStatusInfo> _meterJobWorkerStatusInfo;
        /// <summary>
        /// 현장 작업자 Status 정보
        /// </summary>
        public IEnumerable<MeterJobWorkerStatusInfo> MeterJobWorkerStatusInfos
        {
            get
            {
                return _meterJobWorkerStatusInfo;
            }
            set
            {
                // The setter stores the new value even when it is null or empty, but in that case
                // it leaves the previous labels, view and authority choices untouched.
                SetProperty(ref _meterJobWorkerStatusInfo, value);
                if (!_meterJobWorkerStatusInfo.IsNullOrEmpty())
                {
                    // The existing collection instance is cleared and refilled rather than
                    // replaced, so bindings and the default view stay attached to the same object.
                    this.MeterJobWorkerStatusInfoLabels.Clear();
                    // Rows with no worker or no user name sort first (key 0), then named rows by
                    // user name. Each label gets the worker's sequence id, a display text of
                    // "UserId(UserName)" such as "u01(A)" or a fixed unassigned text when
                    // WorkerInfo is null, the incomplete count and a change direction: change 3
                    // gives true, -2 gives false, 0 gives null.
                    this.MeterJobWorkerStatusInfoLabels.AddRange(_meterJobWorkerStatusInfo.OrderBy(x => x.WorkerInfo?.UserName != null ? 1 : 0).ThenBy(c => c.WorkerInfo?.UserName).Select(c => new MeterUnitWorkCompleteLabelViewModel(c.WorkerInfo?.UserSeqId, c.WorkerInfo == null ? "작업자 미지정" : $"{c.WorkerInfo.UserId}({c.WorkerInfo.UserName})", false, c.InCompleteCnt, "전", c.InCompleteChangeCnt, c.InCompleteChangeCnt == 0 ? null : c.InCompleteChangeCnt >= 0
                        , false, 0, c.WorkerInfo == null, c.WorkerInfo?.AuthorityInfo?.AuthorityName)));
                    // The view is obtained from CollectionViewSource.GetDefaultView of the label
                    // collection, so filtering it filters what any control bound to that
                    // collection shows.
                    this.FilteredCollection = CollectionViewSource.GetDefaultView(MeterJobWorkerStatusInfoLabels);

                    // Authority choices are rebuilt from AuthorityInfos as it stands now; if
                    // AuthorityInfos has not been set yet the choice list stays empty and the
                    // selection becomes null.
                    MeterJobWorkerAuthorityNames.Clear();
                    if (!AuthorityInfos.IsNullOrEmpty())
                    {
                        MeterJobWorkerAuthorityNames.AddRange(AuthorityInfos.Select(c => c.AuthorityName));
                    }
                    // The default selection is the first authority name containing either of the
                    // two keywords; this assumes no null entries in AuthorityName.
                    var defaultAuthorityName = _meterJobWorkerAuthorityNames.Where(c => c.Contains("계량") || c.Contains("급수")).FirstOrDefault();
                    if (defaultAuthorityName != null)
                    {
                        this.SelectedMeterJobWorkerAuthorityName = defaultAuthorityName;
                    }
                    else
                    {
                        // If no name matches the keywords the first choice is used, or null when
                        // there are none, which leaves the filter matching on text alone.
                        this.SelectedMeterJobWorkerAuthorityName = _meterJobWorkerAuthorityNames.FirstOrDefault();
                    }
                }
            }
        }
        /// <summary>
        /// 현장 작업자 권한 정보
        /// </summary>
        private ObservableCollection<string> _meterJobWorkerAuthorityNames = new();
        /// <summary>
        /// 현장 작업자 권한 정보
        /// </summary>
        public ObservableCollection<string> MeterJobWorkerAuthorityNames
        {
            get => _meterJobWorkerAuthorityNames;
            set => SetProperty(ref _meterJobWorkerAuthorityNames, value);
        }
        /// <summary>
        /// 현장 작업자 권한 정보
        /// </summary>
        private string _selectedMeterJobWorkerAuthorityName;
        /// <summary>
        /// 현장 작업자 권한 정보
        /// </summary>
        public string SelectedMeterJobWorkerAuthorityName
        {
            get => _selectedMeterJobWorkerAuthorityName;
            set
            {
                // This setter uses FilteredCollection without a null check, so it relies on the
                // status-list setter having created the view before assigning a selection.
                SetProperty(ref _selectedMeterJobWorkerAuthorityName, value);
                // Setting a selection rebuilds the shared predicate and refreshes the view, which
                // also unchecks every evaluated row as in FilterText.
                FilteredCollection.Filter = item =>

                {
                    var meterStatus = item as MeterUnitWorkCompleteLabelViewModel;
                    meterStatus.IsChecked = false;
                    if (SelectedMeterJobWorkerAuthorityName == null)
                    {
                        return meterStatus != null &&
                          meterStatus.WorkManInfo.Contains(_filterText);
                    }
                    return meterStatus != null &&
                           meterStatus.WorkManInfo.Contains(_filterText) &&
                            meterStatus.AuthorityName == _selectedMeterJobWorkerAuthorityName;
                };

            }
        }
        /// <summary>
        /// 현장 작업자 정보
        /// </summary>
        private ObservableCollection<MeterUnitWorkCompleteLabelViewModel> _meterJobWorkerStatusInfoLabels = new();
        /// <summary>
        /// 현장 작업자 정보
        /// </summary>
        public ObservableCollection<MeterUnitWorkCompleteLabelViewModel> MeterJobWorkerStatusInfoLabels
        {
            get => _meterJobWorkerStatusInfoLabels;
            set => SetProperty(ref _meterJobWorkerStatusInfoLabels, value);
        }
        /// <summary>
        /// 현장 작업자 정보
        /// </summary>
        public IEnumerable<int> SelectedMeterJobWorkerList
        {
            get
            {
                // Evaluated lazily on each enumeration, so it reflects the current check marks;
                // rows with a null UserSeqId, such as the unassigned-worker row, are excluded even
                // when checked.
                return MeterJobWorkerStatusInfoLabels.Where(c => c.IsChecked == true && c.UserSeqId != null).Select(c => (int)c.UserSeqId);
            }
        }
        /// <summary>
        /// 휴대폰 함작업 단순 상태 정보
        /// </summary>
        private IEnumerable<MeterJobMngTypeStatusInfo> _publicMeterJobStatusList;
        /// <summary>
        /// 휴대폰 함작업 단순 상태 정보
        /// </summary>
        public IEnumerable<MeterJobMngTypeStatusInfo> PublicMeterJobStatusList
        {
            get => _publicMeterJobStatusList;
            set
            {
                // Like the worker list, a null or empty value is stored but leaves the three
                // Common labels as they were.
                SetProperty(ref _publicMeterJobStatusList, value);
                if (!_publicMeterJobStatusList.IsNullOrEmpty())
                {
                    // Only the first entry of each job type is used; further entries with the same
                    // type are ignored.
                    var tempCloseMeter = _publicMeterJobStatusList.Where(c => c.MeterJobMngType == MeterJobMngType.계량기관리_폐전작업).FirstOrDefault();
                    // A missing job type gives a default label rather than null, so
                    // LabelChangeValueRefresh can always write to it. A present one carries
                    // incomplete and complete counts and the same change direction rule, where 0
                    // gives null.
                    CommonWorkCloseMeterUnitCountLabel = tempCloseMeter == null ? new() : new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false, tempCloseMeter.InCompleteCnt, "전", tempCloseMeter.InCompleteChangeCnt, tempCloseMeter.InCompleteChangeCnt == 0 ? null : tempCloseMeter.InCompleteChangeCnt >= 0, true, tempCloseMeter.CompleteCnt, false, "");
                    var tempChangeMeter = _publicMeterJobStatusList.Where(c => c.MeterJobMngType == MeterJobMngType.계량기관리_교체설치).FirstOrDefault();
                    CommonWorkChangeMeterUnitCountLabel = tempChangeMeter == null ? new() : new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false, tempChangeMeter.InCompleteCnt, "전", tempChangeMeter.InCompleteChangeCnt, tempChangeMeter.InCompleteChangeCnt == 0 ? null : tempChangeMeter.InCompleteChangeCnt >= 0, true, tempChangeMeter.CompleteCnt, false, "");
                    var tempNewMeter = _publicMeterJobStatusList.Where(c => c.MeterJobMngType == MeterJobMngType.계량기관리_신규설치).FirstOrDefault();
                    CommonWorkNewMeterUnitCountLabel = tempNewMeter == null ? new() : new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false, tempNewMeter.InCompleteCnt, "전", tempNewMeter.InCompleteChangeCnt, tempNewMeter.InCompleteChangeCnt == 0 ? null : tempNewMeter.InCompleteChangeCnt >= 0, true, tempNewMeter.CompleteCnt, false, "");
                }
            }
        }
        /// <summary>
        /// 휴대폰 함작업 완종 정보
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _commonWorkCloseMeterUnitCountLabel = new();
        /// <summary>
        /// 휴대폰 함작업 완종 정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel CommonWorkCloseMeterUnitCountLabel
        {
            get => _commonWorkCloseMeterUnitCountLabel;
            set => SetProperty(ref _commonWorkCloseMeterUnitCountLabel, value);
        }
        /// <summary>
        /// 휴대폰 함작업 교체 정보
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _commonWorkChangeMeterUnitCountLabel = new();
        /// <summary>
        /// 휴대폰 함작업 교체 정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel CommonWorkChangeMeterUnitCountLabel
        {
            get => _commonWorkChangeMeterUnitCountLabel;
            set => SetProperty(ref _commonWorkChangeMeterUnitCountLabel, value);
        }
        /// <summary>
        /// 휴대폰 함작업 신규 정보
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _commonWorkNewMeterUnitCountLabel = new();
        /// <summary>
        /// 휴대폰 함작업 신규 정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel CommonWorkNewMeterUnitCountLabel
        {
            get => _commonWorkNewMeterUnitCountLabel;
            set => SetProperty(ref _commonWorkNewMeterUnitCountLabel, value);
        }

        /// <summary>
        /// 휴대폰 상수 단순 상태 정보
        /// </summary>
        private IEnumerable<MeterJobReplaceTypeStatusInfo> _publicMeterJobReplaceStatusList;
        /// <summary>
        /// 휴대폰 상수 단순 상태 정보
        /// </summary>
        public IEnumerable<MeterJobReplaceTypeStatusInfo> PublicMeterJobReplaceStatusList
        {
            get => _publicMeterJobReplaceStatusList;
            // Stored as received; no summary labels are derived from the replace-type list.
            set => SetProperty(ref _publicMeterJobReplaceStatusList, value);
        }

        /// <summary>
        /// 휴대폰 개인 단순 상태 정보
        /// </summary>
        private IEnumerable<MeterJobMngTypeStatusInfo> _privateMeterJobStatusList;
        /// <summary>
        /// 휴대폰 개인 단순 상태 정보
        /// </summary>
        public IEnumerable<MeterJobMngTypeStatusInfo> PrivateMeterJobStatusList
        {
            get => _privateMeterJobStatusList;
            set
            {
                // Same mapping as PublicMeterJobStatusList, writing to the three Individual labels
                // instead, and skipped when the list is null or empty.
                SetProperty(ref _privateMeterJobStatusList, value);
                if (!_privateMeterJobStatusList.IsNullOrEmpty())
                {
                    var tempCloseMeter = _privateMeterJobStatusList.Where(c => c.MeterJobMngType == MeterJobMngType.계량기관리_폐전작업).FirstOrDefault();
                    // As with the Common labels, an absent job type yields a default-constructed
                    // label so the property is never null.
                    IndividualWorkCloseMeterUnitCountLabel = tempCloseMeter == null ? new() : new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false, tempCloseMeter.InCompleteCnt, "전", tempCloseMeter.InCompleteChangeCnt, tempCloseMeter.InCompleteChangeCnt == 0 ? null : tempCloseMeter.InCompleteChangeCnt >= 0, true, tempCloseMeter.CompleteCnt, false, "");
                    var tempChangeMeter = _privateMeterJobStatusList.Where(c => c.MeterJobMngType == MeterJobMngType.계량기관리_교체설치).FirstOrDefault();
                    IndividualWorkChangeMeterUnitCountLabel = tempChangeMeter == null ? new() : new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false, tempChangeMeter.InCompleteCnt, "전", tempChangeMeter.InCompleteChangeCnt, tempChangeMeter.InCompleteChangeCnt == 0 ? null : tempChangeMeter.InCompleteChangeCnt >= 0, true, tempChangeMeter.CompleteCnt, false, "");
                    var tempNewMeter = _privateMeterJobStatusList.Where(c => c.MeterJobMngType == MeterJobMngType.계량기관리_신규설치).FirstOrDefault();
                    IndividualWorkNewMeterUnitCountLabel = tempNewMeter == null ? new() : new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false, tempNewMeter.InCompleteCnt, "전", tempNewMeter.InCompleteChangeCnt, tempNewMeter.InCompleteChangeCnt == 0 ? null : tempNewMeter.InCompleteChangeCnt >= 0, true, tempNewMeter.CompleteCnt, false, "");
                }
            }
        }
        /// <summary>
        /// 휴대폰 개인 완종 정보
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _individualWorkCloseMeterUnitCountLabel = new();
        /// <summary>
        /// 휴대폰 개인 완종 정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel IndividualWorkCloseMeterUnitCountLabel
        {
            get => _individualWorkCloseMeterUnitCountLabel;
            set => SetProperty(ref _individualWorkCloseMeterUnitCountLabel, value);
        }
        /// <summary>
        /// 휴대폰 개인 교체 정보
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _individualWorkChangeMeterUnitCountLabel = new();
        /// <summary>
        /// 휴대폰 개인 교체 정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel IndividualWorkChangeMeterUnitCountLabel
        {
            get => _individualWorkChangeMeterUnitCountLabel;
            set => SetProperty(ref _individualWorkChangeMeterUnitCountLabel, value);
        }
        /// <summary>
        /// 휴대폰 개인 신규 정보
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _individualWorkNewMeterUnitCountLabel = new();
        /// <summary>
        /// 휴대폰 개인 신규 정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel IndividualWorkNewMeterUnitCountLabel
        {
            get => _individualWorkNewMeterUnitCountLabel;
            set => SetProperty(ref _individualWorkNewMeterUnitCountLabel, value);
        }

        /// <summary>
        /// 휴대폰 개인 단순 상태 정보
        /// </summary>
        private IEnumerable<MeterJobReplaceTypeStatusInfo> _privateMeterJobReplaceStatusList;
        /// <summary>
        /// 휴대폰 개인 단순 상태 정보
        /// </summary>
        public IEnumerable<MeterJobReplaceTypeStatusInfo> PrivateMeterJobReplaceStatusList
        {
            get => _privateMeterJobReplaceStatusList;
            // Stored as received with no derived labels, like the public replace-type list.
            set => SetProperty(ref _privateMeterJobReplaceStatusList, value);
        }

        /// <summary>
        /// 전체 보기 여부
        /// </summary>
        private bool _isAllWorkViewVisible = true;
        /// <summary>
        /// 전체 보기 여부
        /// </summary>
        public bool IsAllWorkViewVisible
        {
            // Starts true while IsWorkManViewVisible starts false; nothing here switches between
            // them, so any toggling is done by callers.
            get => _isAllWorkViewVisible;
            set => SetProperty(ref _isAllWorkViewVisible, value);
        }
        /// <summary>
        /// 검침원 보기 여부
        /// </summary>
        private bool _isWorkManViewVisible;
        /// <summary>
        /// 검침원 보기 여부
        /// </summary>
        public bool IsWorkManViewVisible
        {
            get => _isWorkManViewVisible;
            set => SetProperty(ref _isWorkManViewVisible, value);
        }

        /// <summary>
        /// 선택된 수용가 리스트 기준으로 다시 검증 (검침원 휴대폰 상태 점검용)
        /// </summary>
        private bool _isTargetSuyonggaListValid;
        /// <summary>
        /// 선택된 수용가 리스트 기준으로 다시 검증 (검침원 휴대폰 상태 점검용)
        /// </summary>
        public bool IsTargetSuyonggaListValid
        {
            // Only holds a flag for binding; nothing in this class reads or sets it.
            get => _isTargetSuyonggaListValid;
            set => SetProperty(ref _isTargetSuyonggaListValid, value);
        }
        #endregion





        #region 공개 메서드

        /// <summary>
        /// 변경 건수 초기화
        /// </summary>
        public void LabelChangeValueRefresh()
        {
            // Only the six summary labels are reset; per-worker labels in
            // MeterJobWorkerStatusInfoLabels keep their change counts. Each label is non-null,
            // starting as new() and only ever replaced by new instances.
            CommonWorkCloseMeterUnitCountLabel.ChangeCount = 0;
            CommonWorkChangeMeterUnitCountLabel.ChangeCount = 0;
            CommonWorkNewMeterUnitCountLabel.ChangeCount = 0;
            IndividualWorkCloseMeterUnitCountLabel.ChangeCount = 0;
            IndividualWorkChangeMeterUnitCountLabel.ChangeCount = 0;
            IndividualWorkNewMeterUnitCountLabel.ChangeCount = 0;
        }


        #endregion
    }

}
