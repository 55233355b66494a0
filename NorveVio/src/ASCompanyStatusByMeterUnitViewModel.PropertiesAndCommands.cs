/*
 * Holds the bindable state and commands of a dialog view model that lists customer rows with meter
 * data and AS company settings: column titles, popup and enable flags, the paged customer list
 * with its selection, and the AS company choice. Values are stored through SetProperty, and
 * several setters act only when SetProperty reports a change, passing the change on to other
 * properties such as the bookmark popup flag, the remove-only flag, the popup title and the
 * sub-panel's current record. Commands are built lazily on first read and cached as
 * RelayCommand<object> instances that pair an execute method with its can-execute check. The
 * bookmark flow depends on call order: the add list must be assigned before the remove list,
 * because the remove setter derives HasOnlyRemoveItems from the popup flag that the add setter
 * sets.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// AS업체설정현황(계량기)
    /// </summary>
    public partial class ASCompanyStatusByMeterUnitViewModel : DialogViewModel
    {
        #region properties

        /// <summary>
        /// Each title property below holds one display string; SetProperty stores it and raises a
        /// change notification only when it reports a change, so reassigning the same text does not
        /// notify bindings.
        /// </summary>
        public string ManufacturerCompanyTitle
        {
            get { return _manufacturerCompanyTitle; }
            set { SetProperty(ref _manufacturerCompanyTitle, value); }
        }

        public string MeterUnitNumberTitle
        {
            get { return _meterUnitNumberTitle; }
            set { SetProperty(ref _meterUnitNumberTitle, value); }
        }

        public string CaliberTypeTitle
        {
            get { return _caliberTypeTitle; }
            set { SetProperty(ref _caliberTypeTitle, value); }
        }

        public string MeterUnitTypeTitle
        {
            get { return _meterUnitTypeTitle; }
            set { SetProperty(ref _meterUnitTypeTitle, value); }
        }

        public string MeterCategoryTitle
        {
            get { return _meterCategoryTitle; }
            set { SetProperty(ref _meterCategoryTitle, value); }
        }

        public string MeterUnitReplaceDateTitle
        {
            get { return _meterUnitReplaceDateTitle; }
            set { SetProperty(ref _meterUnitReplaceDateTitle, value); }
        }

        public string FaucetStatusTitle
        {
            get { return _faucetStatusTitle; }
            set { SetProperty(ref _faucetStatusTitle, value); }
        }

        public string BusinessSectorTitle
        {
            get { return _businessSectorTitle; }
            set { SetProperty(ref _businessSectorTitle, value); }
        }

        public string RemoteUnitUniqueIdTitle
        {
            get { return _remoteUnitUniqueIdTitle; }
            set { SetProperty(ref _remoteUnitUniqueIdTitle, value); }
        }

        public string RemoteUnitTypeTitle
        {
            get { return _remoteUnitTypeTitle; }
            set { SetProperty(ref _remoteUnitTypeTitle, value); }
        }

        public string RemoteUnitInstallDateTitle
        {
            get { return _remoteUnitInstallDateTitle; }
            set { SetProperty(ref _remoteUnitInstallDateTitle, value); }
        }

        public string CommTypeTitle
        {
            get { return _commTypeTitle; }
            set { SetProperty(ref _commTypeTitle, value); }
        }

        public string BuildStatusTitle
        {
            get { return _buildStatusTitle; }
            set { SetProperty(ref _buildStatusTitle, value); }
        }

        public string BlockTitle
        {
            get { return _blockTitle; }
            set { SetProperty(ref _blockTitle, value); }
        }

        /// <summary>
        /// 컬럼 선택기 ViewModel
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }

        /// <summary>
        /// 컬럼 선택기 Visible
        /// </summary>
        public bool ColumnSelectorVisible
        {
            // OnSelectColumn flips this flag on each run, so two runs in a row show the selector
            // and then hide it again.
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }

        /// <summary>
        /// 즐겨찾기그룹 팝업 Show 여부
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value); }
        }

        /// <summary>
        /// 즐겨찾기 설정 or 해제 모드를 지원
        /// true: 즐겨찾기 설정된 수용가 즐겨찾기 해제, false: 즐겨찾기 비설정된 수용가 즐겨찾기 설정
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            // OnApplyInterestSuyongga reads this flag to choose the remove-only path; the
            // SuyonggaInfoListToBookmarkRemove setter writes it from the popup flag.
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value); }
        }

        /// <summary>
        /// 즐겨찾기 추가 대상 SuyonggaInfo 모음
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                // The popup flag is recomputed only when SetProperty reports a change; if it
                // reports none, ShowBookMarkGroupPopup keeps its current value.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // Null and empty are treated alike here: either one hides the bookmark group
                    // popup, while a list with at least one row shows it.
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                        return;
                    }
                    else
                    {
                        ShowBookMarkGroupPopup = true;
                    }
                }
            }
        }
        /// <summary>
        /// 즐겨찾기 제거 대상 SuyonggaInfo 모음
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    // An empty or null remove list never means remove-only, whatever the popup
                    // state is.
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                        return;
                    }

                    // This reads ShowBookMarkGroupPopup as it is at this moment, so the add list
                    // must already be assigned. Example: an add list with 2 rows and then a remove
                    // list with 3 rows give popup true and HasOnlyRemoveItems false; an empty add
                    // list and then a remove list with 3 rows give popup false and
                    // HasOnlyRemoveItems true.
                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }

        /// <summary>
        /// 수용가 별 계량기의 최신 원격단말기 정보 조회 시, 사용 가능한 메모
        /// </summary>
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        /// <summary>
        /// 현재 상태를 메모로 등록 가능한지 여부
        /// </summary>
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        /// <summary>
        /// 현재 상태를 AS 업체로 설정 가능한지 여부
        /// </summary>
        public bool IsASCompanySetEnabled
        {
            get => _isASCompanySetEnabled;
            set => SetProperty(ref _isASCompanySetEnabled, value);
        }

        /// <summary>
        /// AS 등록 가능 여부
        /// </summary>
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        /// <summary>
        /// 설치완료 처리 가능 여부
        /// </summary>
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }

        /// <summary>
        /// 설치정보 변경 처리 가능 여부
        /// </summary>
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        /// <summary>
        /// WL 원격단말기 사용불가 덤프
        /// </summary>
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        /// <summary>
        /// 원격단말기 분실 덤프
        /// </summary>
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        /// <summary>
        /// 원격단말기 설치 취소 및 회수 요청
        /// </summary>
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }


        /// <summary>
        /// 계량기 별 AS업체 등록여부
        /// </summary>
        public ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get { return _suyonggaTotalInfoListVM; }
            set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
        }

        /// <summary>
        /// 선택된 계량기 별 AS업체 등록여부
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // When the list holds exactly one row, that row overrides any stored selection,
                // and the backing field is overwritten on every read.
                if (HasSingleSuyongga)
                {
                    // This write goes straight to the field and does not use the setter, so it
                    // raises no change notification and does not pass the row to SubPanelVM. Only
                    // assignments through the setter do that.
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;
            }
            set
            {
                // The sub-panel gets the row only when the selection actually changes, so choosing
                // the current row again does not refresh it.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    SubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        /// <summary>
        /// 단건의 SuyonggaTotalInfo인지 여부
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                // This is recomputed from the list's current Items count on every read and cached
                // in the field. Because it is computed, a change in the list raises no
                // notification for it.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// SuyonggaTotalInfo 데이터가 없는 여부
        /// </summary>
        public bool HasNoSuyongga
        {
            // This is also computed on each read, and it is true when Items holds no rows.
            get { return SuyonggaTotalInfoListVM.Items.Count <= 0; }
        }

        /// <summary>
        /// 마지막 조회에 대한 PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel>
        /// </summary>
        public PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        /// <summary>
        /// Grid 컬럼 옵션 ViewModel
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }

        /// <summary>
        /// 체크된 DataGridColumnType 속성 값
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }
        public List<Dictionary<string, string>> dics
        {
            get
            {
                return _dics;
            }

            set
            {
                SetProperty(ref _dics, value);
            }
        }

        /// <summary>
        /// 설치정보 일괄 관리 팝업 Show 여부
        /// </summary>
        public bool ShowInstallInfoManagementPopUp
        {
            get { return _showInstallInfoManagementPopUp; }
            set { SetProperty(ref _showInstallInfoManagementPopUp, value); }
        }

        /// <summary>
        /// 설치정보 일괄 관리 팝업의 계량기 신규설치 여부
        /// </summary>
        public bool InstallInfoManagementPopUpStatusAsNew
        {
            get { return _installInfoManagementPopUpStatusAsNew; }
            set { SetProperty(ref _installInfoManagementPopUpStatusAsNew, value); }
        }

        /// <summary>
        /// AS업체 선택 팝업 Show 여부
        /// </summary>
        public bool ShowASCompanySelectPopUp
        {
            get { return _showASCompanySelectPopUp; }
            set { SetProperty(ref _showASCompanySelectPopUp, value); }
        }

        /// <summary>
        /// AS업체 선택 팝업 Title 문자열
        /// </summary>
        public string ASCompanySelectPopUpTitle
        {
            get { return _aSCompanySelectPopUpTitle; }
            set { SetProperty(ref _aSCompanySelectPopUpTitle, value); }
        }

        /// <summary>
        /// AS업체 선택 팝업의 '조회 결과 전체 설정' 여부.
        /// false일 경우 '선택 수용가 설정'으로 간주.
        /// </summary>
        public bool IsASCompanySelectAllPopUp
        {
            get { return _isASCompanySelectAllPopUp; }
            set
            {
                // The title is rewritten only when the flag changes. Assigning false while the
                // flag is already false leaves ASCompanySelectPopUpTitle at whatever value it held
                // before.
                if (SetProperty(ref _isASCompanySelectAllPopUp, value))
                {
                    if (_isASCompanySelectAllPopUp)
                    {
                        ASCompanySelectPopUpTitle = "계량기 AS업체 선택(조회결과 전체 설정)";
                    }
                    else
                    {
                        ASCompanySelectPopUpTitle = "계량기 AS업체 선택(선택 수용가 설정)";
                    }
                }
            }
        }

        /// <summary>
        /// AS업체 목록
        /// </summary>
        public ObservableCollection<CompanyInfoDtoViewModel> ASCompanyList
        {
            get { return _aSCompanyList; }
            set { SetProperty(ref _aSCompanyList, value); }
        }

        /// <summary>
        /// 선택된 AS업체
        /// </summary>
        public CompanyInfoDtoViewModel SelectedASCompany
        {
            get { return _selectedASCompany; }
            set
            {
                if (SetProperty(ref _selectedASCompany, value))
                {
                    if (_selectedASCompany is not null)
                    {
                        // do nothing
                    }
                }
            }
        }

        /// <summary>
        /// ASCompany를 설정할 수용가 목록
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> AsCompanyTargetSuyonggaList
        {
            get { return _asCompanyTargetSuyonggaList; }
            set
            {
                // NotifyCanExecuteChanged runs on every assignment, whether or not the value
                // changed, so ASCompanySetCommand asks CanASCompanySet again each time the target
                // list is set.
                SetProperty(ref _asCompanyTargetSuyonggaList, value);
                // The null-conditional handles the case where ASCompanySetCommand has not been
                // read yet. That command is built lazily, so until then there is nothing to
                // notify.
                _aSCompanySetCommand?.NotifyCanExecuteChanged();
            }
        }
        #endregion properties

        #region commands
        /// <summary>
        /// 컬럼 선택 버튼 Command
        /// </summary>
        public ICommand SelectColumnCommand
        {
            get
            {
                // Lazy creation: the first read builds the RelayCommand, and later reads return
                // the same instance, so bindings and NotifyCanExecuteChanged calls all reach one
                // object. The other command properties follow the same pattern.
                return _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
            }
        }

        /// <summary>
        /// CanSelectColumn Method of SelectColumnCommand
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSelectColumn(object obj)
        {
            // Column selection is always allowed, so this command is always enabled.
            return true;
        }

        /// <summary>
        /// OnSelectColumn Method of SelectColumnCommand
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectColumn(object obj)
        {
            try
            {
                // The handler repeats the can-execute check, so a call that skips
                // ICommand.CanExecute still stops when the check returns false. With
                // CanSelectColumn as it stands, it never does.
                if (CanSelectColumn(obj).Equals(false))
                {
                    return;
                }

                LogUtil.AddLog(log: $"{Res.common_SelectColumn}: obj={obj}");

                // The value is logged before the toggle, so a logged false is followed by the
                // selector becoming visible.
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;

                // This reads the column filter list and throws the value away, so the line matters
                // only for whatever that getter does when it runs.
                _ = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                // Any exception in the handler is logged as ERROR with its type, message and stack
                // trace, and it is not rethrown.
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                return;
            }
        }

        /// <summary>
        /// 즐겨찾기 설정/해제 버튼 Command
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand
        {
            get { return _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga)); }
        }

        /// <summary>
        /// CanApplyInterestSuyongga Method of ApplyInterestSuyonggaCommand
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanApplyInterestSuyongga(object obj)
        {
            // 데이터편집: 변경된 데이터가 있는지 여부
            if (IsDirty)
            {
                // The button is enabled only while IsDirty reports changed data. Once that clears,
                // the command is disabled.
                return true;
            }

            return false;
        }

        /// <summary>
        /// OnApplyInterestSuyongga Method of ApplyInterestSuyonggaCommand
        /// </summary>
        /// <param name="obj"></param>
        private async void OnApplyInterestSuyongga(object obj)
        {
            // As an async void command handler, this method has only its outer catch to handle
            // exceptions; anything that escapes it is not returned to the caller as a faulted
            // task.
            try
            {
                if (CanApplyInterestSuyongga(obj).Equals(false))
                {
                    return;
                }

                LogUtil.AddLog(log: $"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                // 진행상태 알림
                Exception errorLog = default;
                // There are three outcomes. The remove-only case deletes bookmarks in place. The
                // popup case opens the interest group menu with the add and remove targets
                // together. If neither flag is set, the handler does nothing.
                if (HasOnlyRemoveItems)
                {
                    // Count() enumerates the remove list. If that list is null, this throws, and
                    // the exception lands in the outer catch.
                    LogUtil.AddLog(log: $"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LogType.INFO);
                    // 즐겨찾기에 해제 대상만 있는 경우
                    await RunActionInProgressAsync(
                        async (x) =>
                        {
                            // This runs inside RunActionInProgressAsync with the bookmark progress
                            // message. The inner try stores failures in errorLog and the log
                            // instead of throwing them out of the progress wrapper.
                            try
                            {
                                // 해제 대상 수용가 즐겨찾기 해제
                                var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);
                                // If the delete call completes but reports failure, the code only
                                // logs the error log, result code, error code display and reason.
                                // Control then continues as it does on success.
                                if (!result.QueryResult.IsSuccess)
                                {
                                    LogUtil.AddLog($"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}", LogType.ERROR);
                                }

                                return;
                            }
                            catch (Exception taskError)
                            {
                                LogUtil.AddLog($"{taskError}");
                                errorLog = taskError;
                                return;
                            }
                        },
                        message: Res.common_BookmarkSuyongga);
                }
                else if (ShowBookMarkGroupPopup)
                {
                    // Union merges both lists and drops duplicates by default equality, so a row
                    // that is in both lists is sent once. Example: add {A,B} and remove {B,C} give
                    // {A,B,C}, a count of 3. Both lists must be non-null, or Union throws and the
                    // outer catch logs it.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        // Throwing here sends an empty merged set to the outer catch, which logs
                        // it, and the menu request is skipped.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    // The merged sequence is enumerated again for the count. The same sequence is
                    // then passed as loadParam to the interest group menu request, which names
                    // this screen as the source menu.
                    LogUtil.AddLog(log: $"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", logType: LogType.INFO);
                    // 팝업을 통한 그룹 즐겨찾기 추가
                    MainVM.RequestMenu(
                        targetMenu: MenuType.관심그룹,
                        fromMenu: MenuType.AS업체설정현황_계량기,
                        loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                // This catch handles the empty-target exception, errors from null lists and any
                // other failure. It logs each one as ERROR and returns without retrying.
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                return;
            }

            return;
        }

        /// <summary>
        /// 메모 보기 버튼 Command
        /// </summary>
        public ICommand ShowMemoCommand
        {
            get { return _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo)); }
        }

        /// <summary>
        /// CanShowMemo Method of ShowMemoCommand
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanShowMemo(object obj)
        {
            // Memo viewing accepts either a non-empty list of rows or a single row. An empty list,
            // null or any other argument type disables it. Example: a list of 0 rows gives false,
            // and a list of 2 rows or a single row gives true.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList
                && suyonggaInfoList.IsNullOrEmpty().Equals(false)
            )
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// 엑셀 내보내기 Command
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get { return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport)); }
        }

        /// <summary>
        /// 수용가 별 원격단말기 종합 Command
        /// </summary>
        public ICommand OverallBySuyonggaWithRemoteUnitCommand
        {
            get { return _overallBySuyonggaWithRemoteUnitCommand ?? (_overallBySuyonggaWithRemoteUnitCommand = new RelayCommand<object>(OnOverallBySuyonggaWithRemoteUnit, CanOverallBySuyonggaWithRemoteUnit)); }
        }

        /// <summary>
        /// 메모 등록 Command
        /// </summary>
        public ICommand RegisterMemoCommand
        {
            get { return _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo)); }
        }

        /// <summary>
        /// AS업체 설정(선택 수용가) Command
        /// </summary>
        public ICommand ASCompanySetCommand
        {
            // The instance built here is cached in _aSCompanySetCommand, which the
            // AsCompanyTargetSuyonggaList setter notifies. Until this getter runs, those
            // notifications are skipped.
            get { return _aSCompanySetCommand ?? (_aSCompanySetCommand = new RelayCommand<object>(OnASCompanySet, CanASCompanySet)); }
        }

        /// <summary>
        /// AS업체 설정(조회결과 전체) Command
        /// </summary>
        public ICommand ASCompanySetAllCommand
        {
            get { return _aSCompanySetAllCommand ?? (_aSCompanySetAllCommand = new RelayCommand<object>(OnASCompanySetAll, CanASCompanySetAll)); }
        }

        /// <summary>
        /// AS업체 저장 Command
        /// </summary>
        public ICommand ASCompanySaveCommand
        {
            get { return _aSCompanySaveCommand ?? (_aSCompanySaveCommand = new RelayCommand<object>(OnASCompanySave, CanASCompanySave)); }
        }

        /// <summary>
        /// AS 등록 Command
        /// </summary>
        public ICommand RegisterASCommand
        {
            get { return _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS)); }
        }

        /// <summary>
        /// AS 이력 등록 Command
        /// </summary>
        public ICommand RegisterASHistoryCommand
        {
            get { return _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory)); }
        }

        /// <summary>
        /// 설치정보 관리 보기 Command
        /// </summary>
        public ICommand InstallInfoManagementViewCommand
        {
            get { return _installInfoManagementViewCommand ?? (_installInfoManagementViewCommand = new RelayCommand<object>(OnInstallInfoManagementView, CanInstallInfoManagementView)); }
        }

        /// <summary>
        /// 원격단말기 설치 기준 설치정보 관리 보기 Command
        /// </summary>
        public ICommand InstallInfoManagementByRemoteUnitInstallViewCommand
        {
            get { return _installInfoManagementByRemoteUnitInstallViewCommand ?? (_installInfoManagementByRemoteUnitInstallViewCommand = new RelayCommand<object>(OnInstallInfoManagementByRemoteUnitInstallView, CanInstallInfoManagementByRemoteUnitInstallView)); }
        }

        /// <summary>
        /// 설치정보 상세 기준 설치정보 관리 Command
        /// </summary>
        public ICommand InstallInfoManagementByInstallInfoDetailCommand
        {
            get { return _installInfoManagementByInstallInfoDetailCommand ?? (_installInfoManagementByInstallInfoDetailCommand = new RelayCommand<object>(OnInstallInfoManagementByInstallInfoDetail, CanInstallInfoManagementByInstallInfoDetail)); }
        }

        /// <summary>
        /// AS 처리 기준 설치정보 관리 Command
        /// </summary>
        public ICommand InstallInfoManagementByASProcessCommand
        {
            get { return _installInfoManagementByASProcessCommand ?? (_installInfoManagementByASProcessCommand = new RelayCommand<object>(OnInstallInfoManagementByASProcess, CanInstallInfoManagementByASProcess)); }
        }

        /// <summary>
        /// 설치변경 요청 기준 설치정보 관리 Command
        /// </summary>
        public ICommand InstallInfoManagementByInstallChangeRequestCommand
        {
            get { return _installInfoManagementByInstallChangeRequestCommand ?? (_installInfoManagementByInstallChangeRequestCommand = new RelayCommand<object>(OnInstallInfoManagementByInstallChangeRequest, CanInstallInfoManagementByInstallChangeRequest)); }
        }

        /// <summary>
        /// 설치정보 변경 기준 설치정보 관리 Command
        /// </summary>
        public ICommand InstallInfoManagementByInstallInfoChangeCommand
        {
            get { return _installInfoManagementByInstallInfoChangeCommand ?? (_installInfoManagementByInstallInfoChangeCommand = new RelayCommand<object>(OnInstallInfoManagementByInstallInfoChange, CanInstallInfoManagementByInstallInfoChange)); }
        }

        /// <summary>
        /// 원격단말기 사용불가 덤프 Command
        /// </summary>
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get { return _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable)); }
        }

        /// <summary>
        /// 원격단말기 분실 덤프 Command
        /// </summary>
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get { return _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost)); }
        }

        /// <summary>
        /// 원격단말기 설치 취소 및 회수 요청 Command
        /// </summary>
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get { return _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve)); }
        }

        /// <summary>
        /// 프로젝트 금지 Command
        /// </summary>
        public ICommand ProjectProhibitCommand
        {
            get { return _projectProhibitCommand ?? (_projectProhibitCommand = new RelayCommand<object>(OnProjectProhibit, CanProjectProhibit)); }
        }

        /// <summary>
        /// 조회 Command
        /// </summary>
        public ICommand QueryCommand
        {
            get { return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery)); }
        }

        /// <summary>
        /// 프로젝트 선택 변경 Command
        /// </summary>
        public ICommand ProjectSelectionChangedCommand
        {
            get { return _projectSelectionChangedCommand ?? (_projectSelectionChangedCommand = new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged)); }
        }

        /// <summary>
        /// 기간별 사진 내보내기 링크 Command
        /// </summary>
        public ICommand PhotoExportByPeriodLinkCommand
        {
            get { return _photoExportByPeriodLinkCommand ?? (_photoExportByPeriodLinkCommand = new RelayCommand<object>(OnPhotoExportByPeriodLink, CanPhotoExportByPeriodLink)); }
        }
        #endregion commands

        #region methods
        /// <summary>
        /// 매뉴얼 보기 CanExecute
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj)
        {
            // This keeps the base class rule for whether the manual can be opened, unchanged.
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 매뉴얼 보기 Execute
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            // The base behavior runs first. The manual page is then requested on the overlay with
            // ManualLinkUrl as its load parameter, so one run does both.
            base.OnManualView(obj);

            Overlay.RequestMenu(targetMenu: MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        #endregion methods
    }
}
