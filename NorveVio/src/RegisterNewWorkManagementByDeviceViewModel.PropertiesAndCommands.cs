using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace NorveVio
{
    public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
    {
        #region Properties + Fields
        #region Column Header
        // SiGunGuTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // AddressTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // ManufacturerCompanyTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // MeterUnitNumberTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // CaliberTypeTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // MeterUnitTypeTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // MeterCategoryTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // MeterUnitReplaceDateTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // FaucetStatusTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // BusinessSectorTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // RemoteUnitUniqueIdTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // RemoteUnitTypeTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // RemoteUnitInstallDateTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // CommTypeTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // BuildStatusTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // BlockTitle: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        #endregion
        #region ColumnSelector
        // ColumnSelectorVM: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set => this.SetProperty(ref _columnSelectorVisible, value);
        }
        #endregion
        #region BookMarkGrouping
        /// <summary>
        /// 계량기 설치 작업(t_이력테이블) 추가용 북마크 그룹 팝업 표시
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set => this.SetProperty(ref _showBookMarkGroupPopup, value);
        }
        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set => this.SetProperty(ref _hasOnlyRemoveItems, value);
        }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // A null or empty add list hides the popup. Any non-empty list shows it. The
                    // popup flag follows only changes to this list, not direct edits to its
                    // contents.
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty()) { ShowBookMarkGroupPopup = false; return; }
                    ShowBookMarkGroupPopup = true;
                }
            }
        }
        /// <summary>
        /// 계량기 설치 작업(t_이력테이블) 취소용 북마크 그룹 팝업 표시
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    // An empty remove list always clears HasOnlyRemoveItems, whatever the popup
                    // state is.
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty()) { HasOnlyRemoveItems = false; return; }
                    // This reads ShowBookMarkGroupPopup at the moment this setter runs. Assigning
                    // the add list first gives the right result: HasOnlyRemoveItems is true only
                    // when there are remove items and the add popup is not shown. Reversing the
                    // assignment order can leave a stale value.
                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
        #endregion
        #region Button Visibility
        /// <summary>
        /// 엑셀 내보내기 가능 여부 표시
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set => this.SetProperty(ref _isExcelExportEnabled, value);
        }
        /// <summary>
        /// 계량기 사용불가, 분실, 설치취소 메모 사항 조회 가능 여부 표시
        /// </summary>
        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set => this.SetProperty(ref _isShowMemoEnabled, value);
        }
        /// <summary>
        /// 계량기 사용불가, 분실 메모 등록 가능 여부 표시
        /// </summary>
        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set => this.SetProperty(ref _isRegisterMemoEnabled, value);
        }
        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set => this.SetProperty(ref _isRegisterASEnabled, value);
        }
        /// <summary>
        /// 설치완료 시간 등록 가능 여부 표시
        /// </summary>
        public bool IsInstallDoneManagementEnabled
        {
            get { return _isInstallDoneManagementEnabled; }
            set => this.SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
        /// <summary>
        /// 계량기 변경 가능 여부 표시
        /// </summary>
        public bool IsInstallChangeManagementEnabled
        {
            get { return _isInstallChangeManagementEnabled; }
            set => this.SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
        /// <summary>
        /// 계량기 사용불가 등록 가능 여부 표시
        /// </summary>
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
            set => this.SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
        /// <summary>
        /// 계량기 분실 등록 가능 여부 표시
        /// </summary>
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get { return _isRemoteUnitDumpAsLostEnabled; }
            set => this.SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
        /// <summary>
        /// 설치 취소 가능 여부 표시
        /// </summary>
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
            set => this.SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }
        #endregion
        #region Query
        // SuyonggaTotalInfoListVM: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        /// <summary>
        /// 조회된 SuyonggaInfoList에서 계량기교체대상자가 1건일 경우 선택된 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // While exactly one row is listed, the getter overwrites the backing field with
                // the first raw item. Any value assigned through the setter is ignored until the
                // row count differs from 1.
                if (HasSingleSuyongga)
                {
                    // This assumes RawItems holds at least the one item that Items reports.
                    // First() throws if RawItems is empty.
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set => this.SetProperty(ref _selectedSuyongga, value);
        }
        /// <summary>
        /// 계량기교체대상자 조회된 건수가 1건인지 여부
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                // This is computed on every read and never raises a change notification.
                // SuyonggaTotalInfoListVM must be set before any binding reads it, or this throws.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        /// <summary>
        /// 계량기교체대상자 조회된 건수가 0건인지 여부
        /// </summary>
        public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;
        public PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set => this.SetProperty(ref _lastPageQueryParam, value);
        }
        #endregion
        #region Selected Targets, Final Playload
        /// <summary>
        /// 표시 대상 선택목록(지도 또는 보기전용 체크박스 선택)
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
        {
            get => _selectedTargetSuyonggaList;
            set
            {
                // A null or empty value is stored as given, without filtering, and the count
                // becomes 0.
                if (value.IsNullOrEmpty())
                {
                    if (SetProperty(ref _selectedTargetSuyonggaList, value))
                    {
                        if (_selectedTargetSuyonggaList.IsNullOrEmpty()) { SelectedSuyonggaCountByList = 0; return; }
                        SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                    }
                    return;
                }
                // A non-empty selection is filtered before it is stored. What is kept depends on
                // whether any registration request exists yet. The count is refreshed only when
                // the stored list actually changes.
                List<SuyonggaTotalInfoDtoViewModel> actual = new List<SuyonggaTotalInfoDtoViewModel>();
                List<SuyonggaTotalInfoDtoViewModel> selected = value.ToList();
                // Before any registration attempt, an item is dropped only when all three
                // conditions hold: it has maintenance history, it belongs to the selected project,
                // and its meter status is Manufactured. Items with no maintenance history are
                // always kept.
                if (RegistRequestList.IsNullOrEmpty()) /// 등록 시도하지 않은 경우
                {
                    var filterNontarget = selected.Where(c => c.HistoryByMeterUnitMaintenance != null &&
                         c.ProjectCompanyInfo?.ProjectId == SelectedProjectId &&
                         c.HistoryByMeterUnitMaintenance.MeterStatus == MeterStatus.작업불가).ToList();
                    // Removal matches by reference against the filtered copy. Duplicate references
                    // in the input are therefore all removed together.
                    selected.RemoveAll(item => filterNontarget.Contains(item)); /// 계량기 현재상태가 제조사출고의 경우 원격 설치 작업 불가능함.
                    actual.AddRange(selected);
                }
                else
                {
                    // After registration requests exist, only items whose SuyPkMain is absent from
                    // every request's DataList are kept. No meter-status filter is applied in this
                    // branch. Every request's DataList must be non-null, because SelectMany
                    // enumerates each one.
                    foreach (var targetItem in selected)
                    {
                        // The flattened key set is rebuilt for every selected item. Cost grows as
                        // selected count times total DataList size.
                        if (!RegistRequestList.SelectMany(c => c.DataList).Contains(targetItem.SuyonggaInfo.SuyPkMain)) ///RegistRequestList에 등록처리되지 않은 수용가 추가.
                            actual.Add(targetItem);
                    }
                }
                // SetProperty compares against the freshly built list, which is always a new
                // instance. A non-empty selection therefore always raises a change, even if its
                // contents are unchanged.
                if (SetProperty(ref _selectedTargetSuyonggaList, actual))
                {
                    if (_selectedTargetSuyonggaList.IsNullOrEmpty()) { SelectedSuyonggaCountByList = 0; return; }
                    SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                }
            }
        }
        public List<MeterJobRegistWorkersSetRequestDTO> RegistRequestList
        {
            // The backing field behind the registration request list is _finalTarget. A null or
            // empty value means no registration has been attempted, which changes how
            // SelectedTargetSuyonggaList filters.
            get { return _finalTarget; }
            set => this.SetProperty(ref _finalTarget, value);
        }
        /// <summary>
        /// FinalPlayLoad inside
        /// </summary>
        public MeterUnitRegisterTargetDtoViewModel TargetDataVM
        {
            get { return _targetDataVM; }
            // Assigning a new target model cascades into TargetSuyonggaList, which in turn updates
            // IsTargetSuyonggaListValid and the save command. A null model clears the list and
            // disables saving.
            set { if (SetProperty(ref _targetDataVM, value)) TargetSuyonggaList = _targetDataVM?.ExportTargetSuyonggaList; }
        }
        /// <summary>
        /// TargetDataVM.ExportTargetSuyonggaList
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaList
        {
            get => _targetSuyonggaList;
            set
            {
                if (SetProperty(ref _targetSuyonggaList, value))
                {
                    // A null or empty list marks the target invalid, and any non-empty list marks
                    // it valid. The save command's CanSave is re-queried only when validity flips.
                    if (_targetSuyonggaList.IsNullOrEmpty()) { IsTargetSuyonggaListValid = false; return; }
                    IsTargetSuyonggaListValid = true;
                }
            }
        }
        public MeterJobType TargetMeterJobType 
        { 
            get { return _targetMeterJobType; } 
            set => this.SetProperty(ref _targetMeterJobType, value); 
        }
        /// <summary>
        /// 저장 대상 계량기교체대상자 목록(HasData) 여부
        /// </summary>
        public bool IsTargetSuyonggaListValid 
        {
            get => _isTargetSuyonggaListValid;
            set
            {
                // The null-conditional is needed because _saveCommand stays null until SaveCommand
                // is first read. Validity changes before that raise nothing.
                if (SetProperty(ref _isTargetSuyonggaListValid, value)) _saveCommand?.NotifyCanExecuteChanged();
            }
        }
        #endregion
        #region Upload
        public SuyonggaUploadResultInfoDtoViewModel UploadResultInfo
        {
            get { return _uploadResultInfo; }
            set => this.SetProperty(ref _uploadResultInfo, value);
        }
        public string SelectedExcelFilePath
        {
            get { return _selectedExcelFilePath; }
            set => this.SetProperty(ref _selectedExcelFilePath, value);
        }
        public bool IsVerifySectionHighlighted
        {
            get { return _isVerifySectionHighlighted; }
            set => this.SetProperty(ref _isVerifySectionHighlighted, value);
        }
        public bool IsUploadFinished
        {
            get => _isUploadFinished;
            set
            {
                if (SetProperty(ref _isUploadFinished, value))
                    _targetUploadResultCommand?.NotifyCanExecuteChanged();
            }
        }
        // IsExcludeDisposedFaucet: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        #endregion
        #region CountsText
        /// <summary>
        /// 조회된 SuyonggaInfoList에서 표시 대상 선택 ToolTip(지도 표시배경색 참조)
        /// </summary>
        public string ToolTipByCalibrationCodeAnomaly
        {
            get
            {
                // The tooltip is rebuilt on every read from MainVM's calibration code names. A
                // value assigned through the setter is stored but replaced on the next read.
                var anomaly = MainVM.CommonCodeByCalibrationCodeList.Select(i => i.MstName).AggregatedPrint(true, ",", 1, "항목");
                if (string.IsNullOrWhiteSpace(anomaly))
                {
                    // When the aggregated name text is null or whitespace, a fixed reason word is
                    // used so the sentence still has content.
                    anomaly = "폐전";
                }
                _toolTipByCalibrationCodeAnomaly = $"이상사유: {anomaly} 등으로 계량기 교체 대상이 아닌 수용가";
                return _toolTipByCalibrationCodeAnomaly;
            }
            set
            {
                this.SetProperty(ref _toolTipByCalibrationCodeAnomaly, value);
            }
        }
        /// <summary>
        /// (공통, 조회 수용가 추가) 선택리스트 건수
        /// </summary>
        public int SelectedSuyonggaCountByList
        {
            get => _selectedSuyonggaCountByList;
            set
            {
                // The label below depends on this view model's counts. The dependent property
                // change is raised on every assignment, even when SetProperty reports no change.
                SetProperty(ref _selectedSuyonggaCountByList, value);
                OnPropertiesChanged(nameof(SelectSuyonggaCountLabel));
            }
        }
        public int DisplaySuyonggaCount
        {
            get => _displaySuyonggaCount; set
            {
                SetProperty(ref _displaySuyonggaCount, value);
                // DisplaySuyonggaCountLabel is a computed property, so its change must be raised
                // here for bindings to refresh.
                OnPropertiesChanged(nameof(DisplaySuyonggaCountLabel));
            }
        }
        public LabelValueItemViewModel DisplaySuyonggaCountLabel
        {
            get
            {
                // A new label instance is created on each read. Bindings see a different object
                // every time the property is re-read, for example displaying 3 as "3" with the
                // count suffix.
                return new LabelValueItemViewModel(FensaTia.Localization.Res.common_DisplayOnScreen, $"{DisplaySuyonggaCount}", DisplaySuyonggaCount, isIncreased: null, unit: "건");
            }
        }
        /// <summary>
        /// (지도) (조회 수용가 추가) 선택된 지도 마커 건수
        /// </summary>
        public int SelectedSuyonggaCountByMap { get => _selectedSuyonggaCountByMap; set =>
                SetProperty(ref _selectedSuyonggaCountByMap, value); }
        public LabelValueItemViewModel SelectSuyonggaCountLabel
        {
            get
            {
                // Like the display label, this is rebuilt on each read and reflects
                // SelectedSuyonggaCountByMap.
                return new LabelValueItemViewModel(FensaTia.Localization.Res.common_Select, $"{SelectedSuyonggaCountByMap}", SelectedSuyonggaCountByMap, isIncreased: null, unit: "건");
            }
        }
        #endregion
        #region DataGrid
        public bool IsSelectedCompanyCompleted
        {
            get => _isSelectedCompanyCompleted;
            set   => this.SetProperty(ref _isSelectedCompanyCompleted, value);
        }
        #endregion
        #region CommonItems(WorkReason, Project, Company, Date+Time)
        // WorkerTypeList: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // SelectedWorkerType: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        /// <summary>
        /// Computed without notification, so bindings will not refresh when WorkerTypeList changes.
        /// WorkerTypeList must be non-null when this is read, or this throws.
        /// </summary>
        public bool IsUseWorkerType => WorkerTypeList.Where(c => !c.IsDummy).Any();
        // WorkerReasonList: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // SelectedWorkerReason: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        /// <summary>
        /// 선책된 고객사 Type
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set => this.SetProperty(ref _customerSite, value);
        }
        /// <summary>
        /// 선책된 고객사 이름
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set => this.SetProperty(ref _customerSiteName, value);
        }

        /// <summary>
        /// 협력업체 역할 여부
        /// </summary>
        public bool AsCompanyRole
        {
            get { return _asCompanyRole; }
            set => this.SetProperty(ref _asCompanyRole, value);
        }
        public QueryFilterGroupType QueryFilterGroup 
        {
            get { return _queryFilterGroup; }
            set => this.SetProperty(ref _queryFilterGroup, value);
        }
        /// <summary>
        /// 진행 프로젝트 Tree View Item 목록
        /// </summary>
        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get { return _targetProjectList; }
            set => this.SetProperty(ref _targetProjectList, value);
        }
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get { return _selectedTargetProject; }
            set
            {
                SetProperty(ref _selectedTargetProject, value);
            }
        }
        /// <summary>
        /// 등록대기 상세현황(작업유형에 따른 표시)
        /// </summary>
        public MeterUnitWorkerRegistMngStatusDtoViewModel MeterUnitWorkerRegistMngStatusDtoVM
        {
            get { return _meterUnitWorkerRegistMngStatusDtoVM; }
            set => this.SetProperty(ref _meterUnitWorkerRegistMngStatusDtoVM, value);
        }
        /// <summary>
        /// 등록대기 상세현황(작업유형에 따른 표시)
        /// </summary>
        public MeterUnitWorkerManRegistStatusDtoViewModel MeterUnitWorkerManRegistStatusDtoVM
        {
            get { return _meterUnitWorkerManRegistStatusDtoVM; }
            set => this.SetProperty(ref _meterUnitWorkerManRegistStatusDtoVM, value);
        }
        /// <summary>
        /// 시공업체 list
        /// </summary>
        public IEnumerable<MeterWorkerType> MeterWorkerTypes
        {
            get => _meterWorkerTypes;
            // Setting the worker type list does not change the current selection.
            set
            {
                SetProperty(ref _meterWorkerTypes, value);
            }
        }
        public MeterWorkerType SelectedMeterWorkerType
        {
            get => _selectedMeterWorkerType;
            set
            {
                SetProperty(ref _selectedMeterWorkerType, value);
                // The two views are mutually exclusive. TypeMore shows the all-work view, and
                // every other value, including the default, shows the per-worker view. The
                // visibility flags are set even when SetProperty reports no change.
                if (_selectedMeterWorkerType == MeterWorkerType.공동작업자)
                {
                    IsAllWorkViewVisible = true;
                    IsWorkManViewVisible = false;
                    return;
                }
                IsAllWorkViewVisible = false;
                IsWorkManViewVisible = true;
            }
        }
        public bool IsAllWorkViewVisible
        {
            get { return _isAllWorkViewVisible; }
            set => this.SetProperty(ref _isAllWorkViewVisible, value);
        }
        public bool IsWorkManViewVisible
        {
            get { return _isWorkManViewVisible; }
            set => this.SetProperty(ref _isWorkManViewVisible, value);
        }
        public MeterJobStatusInfoPerCompany LastMeterJobStatusInfoPerCompany
        {
            get { return _lastMeterJobStatusInfoPerCompany; }
            set => this.SetProperty(ref _lastMeterJobStatusInfoPerCompany, value);
        }
        #endregion
        #region LookupData
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set => this.SetProperty(ref _dics, value);
        }
        #endregion
        #region Command
        // _selectColumnCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _applyInterestSuyonggaCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _showMemoCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _excelExportCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _queryCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _projectSelectionChangedCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _companySelectionChangedCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _saveCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _targetClearCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _registerCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        // _formDownloadCommand: the copy built is in RegisterNewWorkManagementByDeviceViewModel.cs
        /// <summary>
        /// 선택한 컬럼 표시
        /// </summary> 
        public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        /// <summary>
        /// 선택 후 계량기 설치 작업 대상으로 지정
        /// By BookMarkAdd/Remove...
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
        /// <summary>
        /// 계량기 사용불가, 분실, 설치취소 상세 확인
        /// </summary>
        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        /// <summary>
        /// 엑셀 내보내기
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        /// <summary>
        /// 조회
        /// </summary>
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        /// <summary>
        /// 진행 프로젝트 선택 시 고객사 표시
        /// </summary>
        public ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ??= new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged);
        /// <summary>
        /// 진행 협력업체 선택시 협력업체 인원현황 및 보기전용 체크박스 선택 해제
        /// </summary>
        public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ??= new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged);
        /// <summary>
        /// 계량기 설치작업 등록(_t이력) 저장
        /// </summary>
        public ICommand SaveCommand => _saveCommand ??= new RelayCommand<object>(OnSave, CanSave);
        /// <summary>
        /// 선택한 수용가 선택 초기화
        /// By TargetClearCommand...
        /// </summary>
        public ICommand TargetClearCommand => _targetClearCommand ??= new RelayCommand<object>(OnTargetClear, CanTargetClear);
        /// <summary>
        /// 등록결과보기
        /// </summary>
        public ICommand RegisterCommand => _registerCommand ??= new RelayCommand<object>(OnRegister, CanRegister);

        /// <summary>
        /// 양식 다운로드
        /// </summary>
        public ICommand FormDownloadCommand => _formDownloadCommand ??= new RelayCommand<object>(OnFormDownload, CanFormDownload);
        #endregion
        #endregion
    }
}
