/*
 * Exposes the bindable state and the commands of the company status screen: grid column titles,
 * popup and permission flags, the result list with its current selection, and the lazily created
 * relay commands. Every setter goes through SetProperty, and some setters set other properties in
 * turn. Assigning the bookmark-add list decides ShowBookMarkGroupPopup, and assigning the
 * bookmark-remove list then reads that flag to set HasOnlyRemoveItems, so the add list must be
 * assigned before the remove list. The bookmark apply handler uses those two flags to pick between
 * a direct delete with a reload broadcast and a hand-off to the interest-group menu.
 */
using LanvoRix;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public partial class ASCompanyStatusViewModel : DialogViewModel
    {

        #region [초기화 제어]

        /// <summary>
        /// 데이터 그리드 컬럼 타이틀 정보 리스트
        /// </summary>
        public string CaliberTypeTitle { get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value); }

        /// <summary>
        /// 미터단위유형
        /// </summary>
        public string MeterUnitTypeTitle { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }

        /// <summary>
        /// 계기구분
        /// </summary>
        public string MeterCategoryTitle { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }

        /// <summary>
        /// 미터단위교체일
        /// </summary>
        public string MeterUnitReplaceDateTitle { get => _meterUnitReplaceDateTitle; set => SetProperty(ref _meterUnitReplaceDateTitle, value); }

        /// <summary>
        /// 밸브 상태
        /// </summary>
        public string FaucetStatusTitle { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }

        /// <summary>
        /// 시설구분
        /// </summary>
        public string BusinessSectorTitle { get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value); }

        /// <summary>
        /// AS업체사-고유번호
        /// </summary>
        public string RemoteUnitUniqueIdTitle { get => _remoteUnitUniqueIdTitle; set => SetProperty(ref _remoteUnitUniqueIdTitle, value); }

        /// <summary>
        /// AS업체사-유형
        /// </summary>
        public string RemoteUnitTypeTitle { get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value); }

        /// <summary>
        /// AS업체사-설치일
        /// </summary>
        public string RemoteUnitInstallDateTitle { get => _remoteUnitInstallDateTitle; set => SetProperty(ref _remoteUnitInstallDateTitle, value); }

        /// <summary>
        /// 통신종류
        /// </summary>
        public string CommTypeTitle { get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value); }


        /// <summary>
        /// 건물상태
        /// </summary>
        public string BuildStatusTitle { get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value); }

        /// <summary>
        /// 봉쇄상태
        /// </summary>
        public string BlockTitle { get => _blockTitle; set => SetProperty(ref _blockTitle, value); }

        #endregion

        #region [속성]

        /// <summary>
        /// 컬럼 선택자 뷰모델
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        /// <summary>
        /// 컬럼 선택기 출력 플래그
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }

        /// <summary>
        /// 북마크 그룹 선택 팝업
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            // Written only by the SuyonggaInfoListToBookmarkAdd setter in this class. It is read
            // by the remove-list setter and by OnApplyInterestSuyongga to choose the add/remove
            // path.
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        /// <summary>
        /// 북마크 제거 전용 플래그
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            // True only when the remove list was assigned non-empty while ShowBookMarkGroupPopup
            // was false. Later changes to the add list do not recompute it.
            // OnApplyInterestSuyongga reads it to run a delete without opening the popup.
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        /// <summary>
        /// 북마크 신규 추가 대상
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // SetProperty returns false when the new value equals the stored one, so assigning
                // the same list again leaves the popup flag untouched.
                if(SetProperty(ref _suyonggaInfoListToBookmarkAdd , value))
                {
                    // A null or empty list hides the group popup and any item shows it. The
                    // remove-list setter depends on this result, so the add list has to be set
                    // first.
                    if(_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else
                    {
                        ShowBookMarkGroupPopup = true;
                    }
                }
            }
        }

        /// <summary>
        /// 북마크 제거 대상
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                // As with the add list, the flag is recalculated only when the stored reference
                // actually changes.
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // The popup flag is taken from the add list's last assignment. For
                        // example, with 2 items to add the popup is shown, so 3 items to remove
                        // give false (mixed add/remove). With no items to add the popup is hidden,
                        // so the same 3 items give true (delete only).
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }

        /// <summary>
        /// 메모조회가능
        /// </summary>
        public bool IsShowMemoEnabled { get => _isShowMemoEnabled; set => SetProperty(ref _isShowMemoEnabled, value); }

        /// <summary>
        /// 메모등록가능
        /// </summary>
        public bool IsRegisterMemoEnabled { get => _isRegisterMemoEnabled; set => SetProperty(ref _isRegisterMemoEnabled, value); }

        /// <summary>
        /// AS업체설정가능
        /// </summary>
        public bool IsASCompanySetEnabled { get => _isASCompanySetEnabled; set => SetProperty(ref _isASCompanySetEnabled, value); }

        /// <summary>
        /// AS등록가능
        /// </summary>
        public bool IsRegisterASEnabled { get => _isRegisterASEnabled; set => SetProperty(ref _isRegisterASEnabled, value); }

        /// <summary>
        /// 설치완료관리가능
        /// </summary>
        public bool IsInstallDoneManagementEnabled { get => _isInstallDoneManagementEnabled; set => SetProperty(ref _isInstallDoneManagementEnabled, value); }

        /// <summary>
        /// 설치변경정보관리가능
        /// </summary>
        public bool IsInstallChangeManagementEnabled { get => _isInstallChangeManagementEnabled; set => SetProperty(ref _isInstallChangeManagementEnabled, value); }

        /// <summary>
        /// 원격장치 미설치처리가능
        /// </summary>
        public bool IsRemoteUnitDumpAsNotAvailableEnabled { get => _isRemoteUnitDumpAsNotAvailableEnabled; set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }

        /// <summary>
        /// 원격장치 분실처리가능
        /// </summary>
        public bool IsRemoteUnitDumpAsLostEnabled { get => _isRemoteUnitDumpAsLostEnabled; set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }

        /// <summary>
        /// 원격장치 설치취소회수처리가능
        /// </summary>
        public bool IsRemoteUnitInstallCancelRetrieveEnabled { get => _isRemoteUnitInstallCancelRetrieveEnabled; set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }

        /// <summary>
        /// 계량기대조정보 리스트
        /// </summary>
        public ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            // Holds the search results. HasSingleSuyongga, HasNoSuyongga and the SelectedSuyongga
            // getter read its Items and RawItems, so these must not be null when they are read.
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        /// <summary>
        /// 선택된 수용가
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // Each read can overwrite the backing field. When Items holds exactly one entry, the
            // first element of RawItems becomes the selection even if something else was stored.
            // This happens without a change notification and without passing through the setter.
            get
            {
                /// 결과값이 한개일 경우 Default로 선택되도록 처리
                if (HasSingleSuyongga)
                {
                    // The count is taken from Items but the element from RawItems, so both
                    // collections have to hold that row for the default pick to work.
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;
            }
            set
            {
                // SubPanelVM receives the selection only here, when the value changes through the
                // setter. The single-result default applied in the getter does not reach
                // SubPanelVM by this route.
                if(SetProperty(ref _selectedSuyongga , value))
                {
                    /// 하위 검침내역의 조회조건에 전달(바인딩)
                    SubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        /// <summary>
        /// 수용가검색 결과 갯수(단건)
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                // Recomputed and cached on every read, with no property-change notification.
                // Bindings that show it refresh only when something else makes them read it again.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// 수용가검색 결과 갯수(0건)
        /// </summary>
        public bool HasNoSuyongga { get => SuyonggaTotalInfoListVM.Items.Count <= 0; }

        /// <summary>
        /// 마지막 페이지 조회 조건 항목 뷰모델(SignalR)
        /// </summary>
        public PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel> LastPageQueryParam
        {
            // Kept as the query item for the last page so a later request can reuse the same
            // parameters.
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        /// <summary>
        /// 컬럼 리스트 항목 뷰모델
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        /// <summary>
        /// 체크된 컬럼 타입 리스트
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            // Assigning a new sequence replaces the old one. SetProperty compares the reference,
            // not the column types inside.
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        public List<Dictionary<string, string>> dics       // Whole Domain 통합제어코드 모음
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        #region [설치정보관리]

        /// <summary>
        /// 설치정보관리 팝업 표출 플래그
        /// </summary>
        public bool ShowInstallInfoManagementPopUp
        {
            get => _showInstallInfoManagementPopUp;
            set => SetProperty(ref _showInstallInfoManagementPopUp, value);
        }

        /// <summary>
        /// 설치상태 신규 초기화
        /// </summary>
        public bool InstallInfoManagementPopUpStatusAsNew
        {
            // Paired with ShowInstallInfoManagementPopUp. The popup is opened with its status
            // reset to new when this flag is true.
            get => _installInfoManagementPopUpStatusAsNew;
            set => SetProperty(ref _installInfoManagementPopUpStatusAsNew, value);
        }
        #endregion

        #region [AS업체 설정값]

        /// <summary>
        /// AS업체선택 팝업 표출 플래그
        /// </summary>
        public bool ShowASCompanySelectPopUp
        {
            get => _showASCompanySelectPopUp;
            set => SetProperty(ref _showASCompanySelectPopUp, value);
        }

        /// <summary>
        /// AS업체선택 팝업 타이틀
        /// </summary>
        public string ASCompanySelectPopUpTitle
        {
            get => _aSCompanySelectPopUpTitle;
            set => SetProperty(ref _aSCompanySelectPopUpTitle, value);
        }

        /// <summary>
        /// AS업체선택 팝업 타입(조회결과 전체 또는 선택 수용가 설정)
        /// </summary>
        public bool IsASCompanySelectAllPopUp
        {
            get => _isASCompanySelectAllPopUp;
            set
            {
                // The title is set only when the flag actually flips. While the flag keeps its
                // first value, the title stays whatever the backing field started with.
                if (SetProperty(ref _isASCompanySelectAllPopUp, value))
                {
                    /// 전체 조회결과 설정
                    if (_isASCompanySelectAllPopUp)
                    {
                        // True means the setting covers every row of the query result, and false
                        // means only the chosen rows. The popup title spells out which mode is
                        // active.
                        ASCompanySelectPopUpTitle = "단말기 AS업체 선택(조회결과 전체 설정)";
                    }
                    else
                    {
                        /// 선택 수용가 설정
                        ASCompanySelectPopUpTitle = "단말기 AS업체 선택(선택 수용가 설정)";
                    }
                }
            }
        }

        /// <summary>
        /// AS업체리스트
        /// </summary>
        public ObservableCollection<CompanyInfoDtoViewModel> ASCompanyList
        {
            get => _aSCompanyList;
            set => SetProperty(ref _aSCompanyList, value);
        }

        public CompanyInfoDtoViewModel SelectedASCompany
        {
            get => _selectedASCompany;
            set
            {
                // The null check only returns early, so apart from the change notification from
                // SetProperty, selecting a company has no further effect here.
                if (SetProperty(ref _selectedASCompany, value))
                {
                    if (_selectedASCompany is null)
                    {
                        return;
                    }
                }
            }
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> AsCompanyTargetSuyonggaList
        {
            get => _asCompanyTargetSuyonggaList;
            set
            {
                // SetProperty runs unconditionally, and the next line refreshes the command's
                // enabled state even when the list did not change.
                SetProperty(ref _asCompanyTargetSuyonggaList , value);
                // The field is read directly with a null-conditional call. Before
                // ASCompanySetCommand has been read once, there is no command yet and nothing is
                // notified.
                _aSCompanySetCommand?.NotifyCanExecuteChanged();
            }
        }
        #endregion


        #endregion

        #region [커맨드]

        /// <summary>
        /// 컬럼 선택 커맨드
        /// </summary>
        public ICommand SelectColumnCommand
        {
            // Each command property here builds its RelayCommand on the first read and caches it
            // in the backing field with ??=. Later reads return the same instance, which lets
            // setters such as AsCompanyTargetSuyonggaList call NotifyCanExecuteChanged on the
            // object the view is bound to.
            get => _selectColumnCommand ??=
                new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        }

        /// <summary>
        /// 즐겨찾기 수용가 적용 커맨드
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand
        {
            // Enabled only while CanApplyInterestSuyongga returns true, which follows IsDirty. The
            // view re-queries that state only when the command raises CanExecuteChanged.
            get => _applyInterestSuyonggaCommand ??=
                new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
        }

        /// <summary>
        /// 메모조회팝업 오픈 커맨드
        /// </summary>
        public ICommand ShowMemoCommand
        {
            get => _showMemoCommand ??=
                new RelayCommand<object>(OnShowMemo, CanShowMemo);
        }

        /// <summary>
        /// 엑셀 추출 커맨드
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand ??=
                new RelayCommand<object>(OnExcelExport, CanExcelExport);
        }

        /// <summary>
        /// 원격단위별 분할 조회결과 커맨드
        /// </summary>
        public ICommand OverallBySuyonggaWithRemoteUnitCommand
        {
            get => _overallBySuyonggaWithRemoteUnitCommand ??=
                new RelayCommand<object>(OnOverallBySuyonggaWithRemoteUnit, CanOverallBySuyonggaWithRemoteUnit);
        }

        /// <summary>
        /// 메모등록 커맨드
        /// </summary>
        public ICommand RegisterMemoCommand
        {
            get => _registerMemoCommand ??=
                new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
        }

        /// <summary>
        /// AS업체설정 커맨드
        /// </summary>
        public ICommand ASCompanySetCommand
        {
            // Its can-execute state is refreshed from the AsCompanyTargetSuyonggaList setter, so
            // changing that list updates whether this command is enabled.
            get => _aSCompanySetCommand ??=
                new RelayCommand<object>(OnASCompanySet, CanASCompanySet);
        }

        /// <summary>
        /// 조회결과 AS업체 전체설정 커맨드
        /// </summary>
        public ICommand ASCompanySetAllCommand
        {
            // Separate from ASCompanySetCommand so the company popup can be opened for the whole
            // query result rather than for selected rows. IsASCompanySelectAllPopUp holds which of
            // the two modes is active.
            get => _aSCompanySetAllCommand ??=
                new RelayCommand<object>(OnASCompanySetAll, CanASCompanySetAll);
        }

        /// <summary>
        /// AS업체 저장 커맨드
        /// </summary>
        public ICommand ASCompanySaveCommand
        {
            get => _aSCompanySaveCommand ??=
                new RelayCommand<object>(OnASCompanySave, CanASCompanySave);
        }

        /// <summary>
        /// AS신청 커맨드
        /// </summary>
        public ICommand RegisterASCommand
        {
            get => _registerASCommand ??=
                new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
        }

        /// <summary>
        /// AS이력 커맨드
        /// </summary>
        public ICommand RegisterASHistoryCommand
        {
            get => _registerASHistoryCommand ??=
                new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory);
        }

        /// <summary>
        /// 설치정보관리 뷰 오픈 커맨드
        /// </summary>
        public ICommand InstallInfoManagementViewCommand
        {
            get => _installInfoManagementViewCommand ??=
                new RelayCommand<object>(OnInstallInfoManagementView, CanInstallInfoManagementView);
        }

        /// <summary>
        /// 설치정보관리(원격장치설치정보기준) 뷰 오픈 커맨드
        /// </summary>
        public ICommand InstallInfoManagementByRemoteUnitInstallViewCommand
        {
            get => _installInfoManagementByRemoteUnitInstallViewCommand ??=
                new RelayCommand<object>(OnInstallInfoManagementByRemoteUnitInstallView, CanInstallInfoManagementByRemoteUnitInstallView);
        }

        /// <summary>
        /// 설치정보관리(설치정보내역기준) 뷰 오픈 커맨드
        /// </summary>
        public ICommand InstallInfoManagementByInstallInfoDetailCommand
        {
            get => _installInfoManagementByInstallInfoDetailCommand ??=
                new RelayCommand<object>(OnInstallInfoManagementByInstallInfoDetail, CanInstallInfoManagementByInstallInfoDetail);
        }

        /// <summary>
        /// 설치정보관리(AS처리기준) 뷰 오픈 커맨드
        /// </summary>
        public ICommand InstallInfoManagementByASProcessCommand
        {
            get => _installInfoManagementByASProcessCommand ??=
                new RelayCommand<object>(OnInstallInfoManagementByASProcess, CanInstallInfoManagementByASProcess);
        }

        /// <summary>
        /// 설치정보관리(설치변경요청정보기준) 뷰 오픈 커맨드
        /// </summary>
        public ICommand InstallInfoManagementByInstallChangeRequestCommand
        {
            get => _installInfoManagementByInstallChangeRequestCommand ??=
                new RelayCommand<object>(OnInstallInfoManagementByInstallChangeRequest, CanInstallInfoManagementByInstallChangeRequest);
        }

        /// <summary>
        /// 설치정보관리(설치정보변경정보기준) 뷰 오픈 커맨드
        /// </summary>
        public ICommand InstallInfoManagementByInstallInfoChangeCommand
        {
            get => _installInfoManagementByInstallInfoChangeCommand ??=
                new RelayCommand<object>(OnInstallInfoManagementByInstallInfoChange, CanInstallInfoManagementByInstallInfoChange);
        }

        /// <summary>
        /// 원격장치 미설치처리 커맨드
        /// </summary>
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get => _remoteUnitDumpAsNotAvailableCommand ??=
                new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);
        }

        /// <summary>
        /// 원격장치 분실처리 커맨드
        /// </summary>
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get => _remoteUnitDumpAsLostCommand ??=
                new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);
        }

        /// <summary>
        /// 원격장치 설치취소회수처리 커맨드
        /// </summary>
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get => _remoteUnitInstallCancelRetrieveCommand ??=
                new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);
        }

        /// <summary>
        /// 과제선정배제 커맨드
        /// </summary>
        public ICommand ProjectProhibitCommand
        {
            get => _projectProhibitCommand ??=
                new RelayCommand<object>(OnProjectProhibit, CanProjectProhibit);
        }

        /// <summary>
        /// 조회 커맨드
        /// </summary>
        public ICommand QueryCommand
        {
            // Runs the search that fills SuyonggaTotalInfoListVM. The single-result and no-result
            // properties above are derived from that list.
            get => _queryCommand ??=
                new RelayCommand<object>(OnQuery, CanQuery);
        }

        /// <summary>
        /// 과제선정선택 변경 커맨드
        /// </summary>
        public ICommand ProjectSelectionChangedCommand
        {
            get => _projectSelectionChangedCommand ??=
                new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged);
        }

        /// <summary>
        /// 기간별조회사진_포토출력하기 커맨드
        /// </summary>
        public ICommand PhotoExportByPeriodLinkCommand
        {
            get => _photoExportByPeriodLinkCommand ??=
                new RelayCommand<object>(OnPhotoExportByPeriodLink, CanPhotoExportByPeriodLink);
        }

        /// <summary>
        /// TEST 용도 커맨드
        /// </summary>
        public ICommand TestCommand
        {
            get => _testCommand ??=
                new RelayCommand<object>(async obj =>
                {
                });
        }

        #endregion

        #region [뷰모델 공통]

        /// <summary>
        /// 참조 설명서
        /// </summary>
        public override bool CanManualView(object obj)
        {
            // No extra condition is added here, so the manual is available exactly when the base
            // class allows it.
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            // The base handler runs first. After it, the manual is opened as a web menu through
            // the overlay, with ManualLinkUrl as its load parameter.
            base.OnManualView(obj);

            // The request goes through Overlay rather than MainVM, so the manual opens on top of
            // the current screen.
            Overlay.RequestMenu(MenuType.MANUAL_WEB,
                                loadParam: ManualLinkUrl);
        }
        #endregion

        #region [컬럼 설정]
        private bool CanSelectColumn(object obj)
        {
            // Always true, so the column selector can always be toggled and the guard in
            // OnSelectColumn never returns early.
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                // The condition is checked again here so direct calls to the handler follow the
                // same rule as the bound command.
                if (!CanSelectColumn(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                // Each call flips the flag. Two clicks open and then close the column selector,
                // and the value logged just before is the state prior to the toggle.
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var columnFilterListVM = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                // Any failure is logged with type, message and stack trace and then swallowed, so
                // the command never throws to the view.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        #endregion

        #region [즐겨찾기]

        /// <summary>
        /// The bookmark apply action is enabled only while IsDirty is true, that is, while bookmark
        /// changes are pending.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            /// 수정작성중
            if (IsDirty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// An async void handler: nothing awaits it, so every exception has to be caught inside or
        /// it would go unobserved by the command.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                // Re-checks IsDirty at run time, so a call made after the pending state cleared
                // does nothing.
                if (!CanApplyInterestSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                // Filled inside the progress callback only when the delete fails, and it carries
                // the joined error details.
                string errorLog = default;

                /// BOOKMARK 제거처리
                if (HasOnlyRemoveItems)
                {
                    // Delete-only path: the remove list is saved directly with SetType.DELETE
                    // instead of opening the interest-group menu. Count() enumerates the list once
                    // just for the log.
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                    // Awaited, so the return below runs only after the progress operation,
                    // including the save and the message send, has finished.
                    await RunActionInProgressAsync(async progress =>
                    {
                        /// 프로그래스바 하부에 텍스트 설정
                        progress.Report($"{Res.common_BookmarkSuyongga}...");

                        /// BOOKMARK 제거 실행
                        var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);
                        // On failure the error log, result code, display error code and reason are
                        // joined on separate lines and logged, and no reload is sent. On success
                        // the reload target list is deduplicated: with the current menu being this
                        // screen and no last menu, it becomes this screen, NONE and the
                        // interest-group menu.
                        if (!result.QueryResult.IsSuccess)
                        {
                            errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                        }
                        else
                        {
                            // The current and last menus, this screen and the interest groups are asked to reload.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.AS업체설정현황, MenuType.관심그룹 }.Distinct().ToList(), MenuType.AS업체설정현황));
                        }

                    }, message: $"{Res.common_BookmarkSuyongga}");

                    // Ends here so the mixed add/remove branch below is not reached after a direct
                    // delete.
                    return;
                }

                // When neither flag is set, for example with both lists empty, the handler only
                // logs and does nothing else.
                if (ShowBookMarkGroupPopup)
                {
                    // Union drops repeated elements, so with add [A, B] and remove [B, C] the
                    // targets are [A, B, C]. An instance present in both lists is sent once.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if(bookmarkTargetItems.Count() <= 0)
                    {
                        // Thrown into the catch below, so an empty target set ends the action with
                        // an error log and no navigation.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    // Count() enumerates the union again. The combined items are then passed to
                    // MainVM.RequestMenu for the interest-group menu, with this screen's menu type
                    // as the source.
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                    /// 팝업 선택사항에 따른 BOOKMARK 저장 처리
                    MainVM.RequestMenu(MenuType.관심그룹,
                                       null,
                                       false,
                                       null,
                                       MenuType.AS업체설정현황,
                                       bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                // The same catch-and-log handling as the other handlers, which keeps the async
                // void method from letting an exception escape.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        #endregion


        #region [메모조회팝업 표출]

        /// <summary>
        /// Accepts either a sequence of rows or a single row as the command parameter. Null or any
        /// other type disables the command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            // The sequence check comes first. A non-empty list gives true, while an empty list
            // gives false and does not fall through to the single-row test.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfollist)
            {
                if (!suyonggaTotalInfollist.IsNullOrEmpty())
                {
                    return true;
                }
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaTotalInfo)
            {
                // A single row parameter is always accepted, with no check on its content.
                return true;
            }

            return false;
        }

        #endregion
    }
}
