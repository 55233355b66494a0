/*
 * Drives a per-record summary dialog in which an embedded search panel picks a Suyongga record and
 * eight tab view models each load details for that record on demand. A selection arrives through
 * the search setter, the load-parameter setter or the dialog's own LoadAsync, and every path ends
 * in SelectedSuyonggaInfo, whose setter clears all tab flags and reloads the current tab.
 * LoadAsync seeds four date filters, the record list and the search panel from the caller's
 * parameter, then selects the tab on the dispatcher. The previous/next command walks that list.
 * Dispose detaches the search events, disposes the children and drops references, and the async
 * paths check MainVM for null to stop after that.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace NorveVio
{
    /// <summary>
    /// Holds the shared selection and navigation state for the dialog and owns the eight tab view
    /// models. All of them are created in the constructor with this instance as their parent.
    /// </summary>
    public class OverallBySuyonggaViewModel : DialogViewModel
    {
        EventHandler<RunResultEventArgs> _runCompletedHandler;
        EventHandler<DataItemSelectedEventArgs> _dataItemSelectedHandler;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentViewModel"></param>
        public OverallBySuyonggaViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가별 종합정보  VM";

            // MainVM and UserInfo are taken from the singleton once, at construction. Dispose
            // later sets MainVM to null, and several async paths test it for null to stop work
            // that finishes after disposal.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // QueryParameterVM is created here and kept for the dialog's lifetime. LoadAsync
            // copies the caller's values into it instead of replacing it, so bindings to it stay
            // valid.
            QueryParameterVM = new OverallBySuyonggaQueryParameterDtoViewModel(this);

            TitleText = $"수용가별 종합정보";

            // The search panel is embedded without its own border or result view. Its results
            // reach this class only through the two events subscribed below.
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = null,
                LayoutType = ControlLayoutType.HORIZONTAL,
                Title = "검색대상",
                IsBorderVisible = false,
                IsResultViewVisible = false,
            };

            // Weak subscriptions keep the search view model from holding this instance alive.
            // Dispose removes both with the same source and method groups, which must match for
            // the removal to take effect. RunCompleted reports whether a search succeeded, and
            // DataItemSelected passes the picked row into SelectedSuyonggaInfoBySearch.
            WeakEventManager<SuyonggaSearchViewModel, RunResultEventArgs>.AddHandler(SuyonggaSearchVM, nameof(SuyonggaSearchViewModel.RunCompleted), RunCompleted);            
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(SuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);

            // The tab view models are created eagerly but query nothing until
            // LoadViewBySelectedMenu reaches their menu type while their IsLoaded flag is false.
            SuyonggaInfoVM = new SuyonggaInfoBySuyonggaViewModel(this);
            RemoteUnitInfoVM = new RemoteUnitInfoBySuyonggaViewModel(this);
            SuyonggaMeterHistoryByDayVM = new SuyonggaMeterHistoryByDayViewModel(this);
            SuyonggaMeterHistoryByHourVM = new SuyonggaMeterHistoryByHourViewModel(this);
            MonthlyCostLinkHistoryBySuyonggaVM = new MonthlyCostLinkHistoryBySuyonggaViewModel(this);
            AlertAndAbnormalStatusInfoVM = new AlertAndAbnormalStatusBySuyonggaViewModel(this);
            ASRequestStatusInfoVM = new ASRequestStatusBySuyonggaViewModel(this);
            CommStatusInfoVM = new CommStatusInfoBySuyonggaViewModel(this);
        }

        #region 속성-일반
        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }

        public SettingByMenu MenuSetting { get; set; }
        #endregion

        #region 속성-정적
        /// <summary>
        /// 기능별 이력 조회 정보 모음
        /// </summary>
        SuyonggaMaintenanceTotalHistoryResultDtoViewModel _suyonggaMaintenanceTotalHistoryResult;
        /// <summary>
        /// Filled by QuerySuyonggaMaintenanceTotalHistoryResult on a successful query. Its remote
        /// unit and meter unit image lists are copied onto the selected record before the record
        /// info or terminal info tab loads.
        /// </summary>
        public SuyonggaMaintenanceTotalHistoryResultDtoViewModel SuyonggaMaintenanceTotalHistoryResult
        {
            get { return _suyonggaMaintenanceTotalHistoryResult; }
            set => SetProperty(ref _suyonggaMaintenanceTotalHistoryResult, value);
        }

        /// <summary>
        /// 수용가 검색된 항목
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;
        /// <summary>
        /// The central selection: the search setter and the load-parameter setter both end here,
        /// and bindings and tab loads read this value.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
        {
            get { return _selectedSuyonggaInfo; }
            set
            {
                // Everything below runs only when the reference actually changes, so assigning the
                // same record again does not reset or reload any tab.
                if (SetProperty(ref _selectedSuyonggaInfo, value))
                {
                    // The title is updated before the null check, so clearing the selection also
                    // removes the record title from it. The null-conditional chain gives an empty
                    // suffix when SuyonggaInfo is missing.
                    TitleText = $"수용가별 종합정보         {_selectedSuyonggaInfo?.SuyonggaInfo?.SuyonggaTitle}";
                    if (_selectedSuyonggaInfo == null)
                    {
                        (base.ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
                        return;
                    }
                    // With no tab chosen (NONE), nothing loads yet. The SelectedMenuType setter
                    // loads the tab later, once a tab is set.
                    if (SelectedMenuType != MenuType.NONE) 
                    {
                        // 대상 수용가 변경시에 종합정보/우측정보 모두 초기화
                        ResetVMLoadedStatus();
                        // The flags are reset first so that the current tab's guard in
                        // LoadViewBySelectedMenu sees false and queries the new record. Other tabs
                        // reload only when they are next selected.
                        LoadViewBySelectedMenu(selectedMenuType: SelectedMenuType, selectedSuyonggaInfo: _selectedSuyonggaInfo);
                    }

                    // Both display flags are computed from the selected record's meter data, so
                    // bindings must re-read them after every change of record.
                    OnPropertiesChanged(new[] { nameof(IsUseJojungCodeDisplay) });  //조정코드 적용여부
                    OnPropertiesChanged(new[] { nameof(IsUseMeterTypeDisplay) });   //계량기종류 적용여부
                }
            }
        }
        /// <summary>
        /// 수용가 검색된 항목
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfoBySearch;
        /// <summary>
        /// Receives the row picked in the search panel. A null value is stored but not forwarded,
        /// so the clearing done by RunCompleted on a failed search leaves the displayed record in
        /// place.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfoBySearch
        {
            get { return _selectedSuyonggaInfoBySearch; }
            set
            {
                if (SetProperty(ref _selectedSuyonggaInfoBySearch, value))
                {
                    if (_selectedSuyonggaInfoBySearch != null)
                        SelectedSuyonggaInfo = _selectedSuyonggaInfoBySearch;
                }
            }
        }
        //조정코드 적용여부
        public bool IsUseJojungCodeDisplay
        {
            get
            {
                if (SelectedSuyonggaInfo == null)
                    return false;

                // True only when the selected meter's CalibrationCode equals the MstCode of a
                // calibration common code whose display name matches the display name of
                // GaugeSuyClosure. A null MeterUnitInfo yields a null code, which matches only if
                // some filtered MstCode is itself null.
                if (MainVM.CommonCodeByCalibrationCodeList
                    .Where(c =>
                        c.MstInnerMngCodeDisplayName == UtilExtensions.GetDisplayAttributeInfo(CommonCodeInnerType.GaugeSuyClosure, DisplayAttrType.NAME))
                    .Select(c => c.MstCode)
                    .Contains(SelectedSuyonggaInfo.MeterUnitInfo?.CalibrationCode))
                    return true;

                return false;
            }
        }
        //계량기종류 적용여부
        public bool IsUseMeterTypeDisplay
        {
            get
            {
                if (SelectedSuyonggaInfo == null)
                    return false;

                // Unlike the calibration check, this filter keeps codes whose display name differs
                // from the GaugeMeterTypeAmr one. Example: with code A marked with that name and
                // code B marked otherwise, a meter type B gives true, A gives false and an
                // unlisted type gives false.
                if (MainVM.CommonCodeByMeterUnitTypeCodeList
                    .Where(c => c.MstInnerMngCodeDisplayName != UtilExtensions.GetDisplayAttributeInfo(CommonCodeInnerType.GaugeMeterTypeAmr, DisplayAttrType.NAME))
                    .Select(c => c.MstCode)
                    .Contains(SelectedSuyonggaInfo.MeterUnitInfo?.MeterType))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// 설정된(대상) 수용가 정보
        /// DB 수용가 마스터 테이블의 행 정보임
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfoByLoadParam;
        /// <summary>
        /// Set by ChangeCurrentSuyongga when stepping through the record list, and used as the
        /// position from which previous/next are found. A null value shows a toast and is not
        /// forwarded, so the displayed record stays.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfoByLoadParam
        {
            get { return _selectedSuyonggaInfoByLoadParam; }
            set
            {
                if (SetProperty(ref _selectedSuyonggaInfoByLoadParam, value))
                {
                    if (_selectedSuyonggaInfoByLoadParam == null)
                    {
                        (base.ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
                        return;
                    }

                    SelectedSuyonggaInfo = _selectedSuyonggaInfoByLoadParam;
                }
            }
        }
        /// <summary>
        /// 이전 수용가
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _previousSuyonggaInfoByLoadParam;
        /// <summary>
        /// This property and NextSuyonggaInfoByLoadParam hold the neighbours of the current record
        /// in QueryParameterVM.SuyonggaTotalInfoList, as set by UpdatePreNextSuyongga. Either is
        /// null at that end of the list, and both are null when the list has fewer than two items
        /// or lacks the record.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel PreviousSuyonggaInfoByLoadParam
        {
            get { return _previousSuyonggaInfoByLoadParam; }
            set => SetProperty(ref _previousSuyonggaInfoByLoadParam, value);
        }
        /// <summary>
        /// 다음 수용가
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _nextSuyonggaInfoByLoadParam;
        public SuyonggaTotalInfoDtoViewModel NextSuyonggaInfoByLoadParam
        {
            get { return _nextSuyonggaInfoByLoadParam; }
            set => SetProperty(ref _nextSuyonggaInfoByLoadParam, value);
        }

        /// <summary>
        /// 수용가 검색 뷰모델
        /// </summary>
        SuyonggaSearchViewModel _suyonggaSearchVM;
        public SuyonggaSearchViewModel SuyonggaSearchVM
        {
            get { return _suyonggaSearchVM; }
            set => SetProperty(ref _suyonggaSearchVM, value);
        }

        bool _isRunCompleted;
        /// <summary>
        /// Set to true by RunCompleted when a search finishes, and back to false by
        /// DataItemSelected once a row is picked.
        /// </summary>
        public bool IsRunCompleted
        {
            get { return _isRunCompleted; }
            set => SetProperty(ref _isRunCompleted, value);
        }

        OverallBySuyonggaQueryParameterDtoViewModel _queryParameterVM;
        public OverallBySuyonggaQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set => SetProperty(ref _queryParameterVM, value);
        }

        MenuType _selectedMenuType;
        public MenuType SelectedMenuType
        {
            get { return _selectedMenuType; }
            set
            {
                // The result of SetProperty is not checked, so the manual link update and tab load
                // below run even when the same tab is set again. The tab's IsLoaded flag then
                // stops a second query for the same record.
                SetProperty(ref _selectedMenuType, value);

                // During disposal MainVM is null; the menu type is still stored, but no manual
                // lookup or load follows.
                if (MainVM == null)
                    return;

                // A menu type with no manual entry falls back to a new ManualConfigInfo, so the
                // link settings are overwritten with its defaults rather than left over from the
                // previous tab. OnManualView opens ManualLinkUrl.
                var manualInfo = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(_selectedMenuType) ?? new ManualConfigInfo();
                IsManualLinkEnabled = manualInfo.IsManualLinkEnabled;
                ManualLinkUrl = manualInfo.ManualLinkUrl;

                // 하단 탭 변경시 조회
                if (SelectedSuyonggaInfo != null)
                {
                    // A tab change loads that tab for the record already selected. Without a
                    // record, only the menu type and manual link change.
                    LoadViewBySelectedMenu(selectedMenuType: _selectedMenuType, selectedSuyonggaInfo: SelectedSuyonggaInfo);
                }
            }
        }

        #endregion

        #region 속성-서브 패널 관련 속성
        SubPanelViewModel _subPanelVM;
        public SubPanelViewModel SubPanelVM
        {
            get { return _subPanelVM; }
            set => SetProperty(ref _subPanelVM, value);
        }
        #endregion

        #region 속성-하단 탭 표시 VM
        /// <summary>
        /// 수용가정보
        /// </summary>
        SuyonggaInfoBySuyonggaViewModel _suyonggaInfoVM;
        public SuyonggaInfoBySuyonggaViewModel SuyonggaInfoVM
        {
            get => _suyonggaInfoVM;
            set => SetProperty(ref _suyonggaInfoVM, value);
        }
        /// <summary>
        /// Each IsLoaded flag below pairs with the tab view model above it. LoadViewBySelectedMenu
        /// sets the flag after starting that tab's load, and ResetVMLoadedStatus clears all of them
        /// when the record changes or LoadAsync runs.
        /// </summary>
        bool _isLoadedSuyonggaInfoVM;
        public bool IsLoadedSuyonggaInfoVM
        {
            get => _isLoadedSuyonggaInfoVM;
            set => SetProperty(ref _isLoadedSuyonggaInfoVM, value);
        }


        /// <summary>
        /// 원격단위기정보
        /// </summary>
        RemoteUnitInfoBySuyonggaViewModel _remoteUnitInfoVM;
        public RemoteUnitInfoBySuyonggaViewModel RemoteUnitInfoVM
        {
            get => _remoteUnitInfoVM;
            set => SetProperty(ref _remoteUnitInfoVM, value);
        }
        bool _isLoadedRemoteUnitInfoVM;
        public bool IsLoadedRemoteUnitInfoVM
        {
            get => _isLoadedRemoteUnitInfoVM;
            set => SetProperty(ref _isLoadedRemoteUnitInfoVM, value);
        }

        /// <summary>
        /// 수용가별계량기정보 - 일별
        /// </summary>
        SuyonggaMeterHistoryByDayViewModel _suyonggaMeterHistoryByDayVM;
        public SuyonggaMeterHistoryByDayViewModel SuyonggaMeterHistoryByDayVM
        {
            get => _suyonggaMeterHistoryByDayVM;
            set => SetProperty(ref _suyonggaMeterHistoryByDayVM, value);
        }
        bool _isLoadedSuyonggaMeterHistoryByDayVM;
        public bool IsLoadedSuyonggaMeterHistoryByDayVM
        {
            get => _isLoadedSuyonggaMeterHistoryByDayVM;
            set => SetProperty(ref _isLoadedSuyonggaMeterHistoryByDayVM, value);
        }
        /// <summary>
        /// 수용가별계량기정보 - 시별
        /// </summary>
        SuyonggaMeterHistoryByHourViewModel _suyonggaMeterHistoryByHourVM;
        public SuyonggaMeterHistoryByHourViewModel SuyonggaMeterHistoryByHourVM
        {
            get => _suyonggaMeterHistoryByHourVM;
            set => SetProperty(ref _suyonggaMeterHistoryByHourVM, value);
        }
        bool _isLoadedSuyonggaMeterHistoryByHourVM;
        public bool IsLoadedSuyonggaMeterHistoryByHourVM
        {
            get => _isLoadedSuyonggaMeterHistoryByHourVM;
            set => SetProperty(ref _isLoadedSuyonggaMeterHistoryByHourVM, value);
        }

        /// <summary>
        /// 수용가별 월 요금제 적용이력 정보
        /// </summary>
        MonthlyCostLinkHistoryBySuyonggaViewModel _monthlyCostLinkHistoryBySuyonggaVM;
        public MonthlyCostLinkHistoryBySuyonggaViewModel MonthlyCostLinkHistoryBySuyonggaVM
        {
            get => _monthlyCostLinkHistoryBySuyonggaVM;
            set => SetProperty(ref _monthlyCostLinkHistoryBySuyonggaVM, value);
        }
        bool _isLoadedMonthlyCostLinkHistoryBySuyonggaVM;
        public bool IsLoadedMonthlyCostLinkHistoryBySuyonggaVM
        {
            get => _isLoadedMonthlyCostLinkHistoryBySuyonggaVM;
            set => SetProperty(ref _isLoadedMonthlyCostLinkHistoryBySuyonggaVM, value);
        }

        /// <summary>
        /// 수용가별 경보,이상현황
        /// </summary>
        AlertAndAbnormalStatusBySuyonggaViewModel _alertAndAbnormalStatusInfoVM;
        public AlertAndAbnormalStatusBySuyonggaViewModel AlertAndAbnormalStatusInfoVM
        {
            get => _alertAndAbnormalStatusInfoVM;
            set => SetProperty(ref _alertAndAbnormalStatusInfoVM, value);
        }
        bool _isLoadedAlertAndAbnormalStatusInfoVM;
        public bool IsLoadedAlertAndAbnormalStatusInfoVM
        {
            get => _isLoadedAlertAndAbnormalStatusInfoVM;
            set => SetProperty(ref _isLoadedAlertAndAbnormalStatusInfoVM, value);
        }

        /// <summary>
        /// 상세보기-수용가별 AS요청현황 VM
        /// </summary>
        ASRequestStatusBySuyonggaViewModel _aSRequestStatusInfoVM;
        public ASRequestStatusBySuyonggaViewModel ASRequestStatusInfoVM
        {
            get => _aSRequestStatusInfoVM;
            set => SetProperty(ref _aSRequestStatusInfoVM, value);
        }
        bool _isLoadedASRequestStatusInfoVM;
        public bool IsLoadedASRequestStatusInfoVM
        {
            get => _isLoadedASRequestStatusInfoVM;
            set => SetProperty(ref _isLoadedASRequestStatusInfoVM, value);
        }

        /// <summary>
        /// 수용가별 통신모듈 통신현황
        /// </summary>
        CommStatusInfoBySuyonggaViewModel _commStatusInfoVM;
        public CommStatusInfoBySuyonggaViewModel CommStatusInfoVM
        {
            get => _commStatusInfoVM;
            set => SetProperty(ref _commStatusInfoVM, value);
        }
        bool _isLoadedCommStatusInfoVM;
        public bool IsLoadedCommStatusInfoVM
        {
            get => _isLoadedCommStatusInfoVM;
            set => SetProperty(ref _isLoadedCommStatusInfoVM, value);
        }
        #endregion

        #region 속성-각 화면별 조회 파라미터
        /// <summary>
        /// 수용가정보
        /// </summary>
        QueryFilterBaseDtoViewModel _extraInfoDeliveryQueryFilterItemBySuyongga;
        /// <summary>
        /// The four filters are built fresh in LoadAsync and handed once to their tab's query
        /// parameter. LoadViewBySelectedMenu then sets each to null, so a later load of the same
        /// tab after a record change passes a null filter.
        /// </summary>
        public QueryFilterBaseDtoViewModel ExtraInfoDeliveryQueryFilterItemBySuyongga
        {
            get => _extraInfoDeliveryQueryFilterItemBySuyongga;
            set => SetProperty(ref _extraInfoDeliveryQueryFilterItemBySuyongga, value);
        }
        /// <summary>
        /// 원격단위기정보
        /// </summary>
        QueryFilterBaseDtoViewModel _extraInfoDeliveryQueryFilterItemByRemoteUnit;
        public QueryFilterBaseDtoViewModel ExtraInfoDeliveryQueryFilterItemByRemoteUnit
        {
            get => _extraInfoDeliveryQueryFilterItemByRemoteUnit;
            set => SetProperty(ref _extraInfoDeliveryQueryFilterItemByRemoteUnit, value);
        }

        /// <summary>
        /// 유량이력(일별)
        /// </summary>
        QueryFilterBaseDtoViewModel _extraInfoDeliveryQueryFilterItemByDay;
        public QueryFilterBaseDtoViewModel ExtraInfoDeliveryQueryFilterItemByDay
        {
            get => _extraInfoDeliveryQueryFilterItemByDay;
            set => SetProperty(ref _extraInfoDeliveryQueryFilterItemByDay, value);
        }
        /// <summary>
        /// 유량이력(시간별)
        /// </summary>
        QueryFilterBaseDtoViewModel _extraInfoDeliveryQueryFilterItemByHour;
        public QueryFilterBaseDtoViewModel ExtraInfoDeliveryQueryFilterItemByHour
        {
            get => _extraInfoDeliveryQueryFilterItemByHour;
            set => SetProperty(ref _extraInfoDeliveryQueryFilterItemByHour, value);
        }
        #endregion

        #region CommandBinding handler
        RelayCommand<object> _selectedSuyonggaChangeCommand = null;
        public ICommand SelectedSuyonggaChangeCommand
        {
            // The command is created on first read and reused afterwards. The CanExecute delegate
            // always returns true.
            get { return _selectedSuyonggaChangeCommand ?? (_selectedSuyonggaChangeCommand = new RelayCommand<object>(OnSelectedSuyonggaChange, CanSelectedSuyonggaChange)); }
        }
        bool CanSelectedSuyonggaChange(object obj)
        {
            return true;
        }

        /// <summary>
        /// The parameter is expected to be a bool: true moves to the next record and false to the
        /// previous one. Any other value is logged and ignored.
        /// </summary>
        async void OnSelectedSuyonggaChange(object obj)
        {
            if (CanSelectedSuyonggaChange(obj))
            {
                try
                {
                    LogUtil.AddLog($"선택 수용가 변경: obj={obj}");

                    if (obj is bool isNext)
                    {
                        // ChangeCurrentSuyongga assigns SelectedSuyonggaInfoByLoadParam, which
                        // passes the record on to SelectedSuyonggaInfo and reloads the tab. The
                        // neighbours are recomputed afterwards from the new position.
                        ChangeCurrentSuyongga(QueryParameterVM.SuyonggaTotalInfoList, SelectedSuyonggaInfoByLoadParam, isNext);
                        UpdatePreNextSuyongga(QueryParameterVM.SuyonggaTotalInfoList, SelectedSuyonggaInfoByLoadParam);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are caught and logged here because an async void method has no
                    // task through which a caller could observe them.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }
            }
        }
        #endregion

        #region CommandBinding handler - 엑셀내보내기
        RelayCommand<object> _excelExportCommand = null;
        public ICommand ExcelExportCommand
        {
            get { return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport)); }
        }
        /// <summary>
        /// A null parameter disables the export command, so it is enabled only while the binding
        /// supplies a value.
        /// </summary>
        bool CanExcelExport(object obj)
        {
            if (obj == null)
                return false;

            return true;
        }

        async void OnExcelExport(object obj)
        {
            if (CanExcelExport(obj))
            {
                try
                {
                    LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }
            }
        }
        #endregion

        #region CommandBinding handler - 조회
        RelayCommand<object> _queryCommand = null;
        public ICommand QueryCommand
        {
            get { return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery)); }
        }
        /// <summary>
        /// 조회버튼 액션 수행 여부 체크하는 메서드
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// 조회버튼 액션 수행 메서드
        /// </summary>
        /// <param name="obj"></param>
        async void OnQuery(object obj)
        {
            try
            {
                // CanQuery returns true for every argument, so the query path is always taken.
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");
                // QueryAsync validates QueryParameterVM and reports any problem in an alert; its
                // own try/finally clears IsBusy.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region override 메서드
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // The manual opens as a separate web menu, using the URL that the SelectedMenuType
            // setter chose for the current tab.
            base.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: this.ManualLinkUrl);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Entry point when the dialog opens. It expects an
        /// OverallBySuyonggaQueryParameterDtoViewModel, seeds the filters, copies the selection and
        /// list, and then, on the dispatcher at ContextIdle priority, drives the search panel and
        /// selects the tab.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");

            // IsLoaded stays false until the end of this method. All tab flags are cleared so
            // every tab queries afresh for this load.
            IsLoaded = false;
            ResetVMLoadedStatus();

            if (loadParam is OverallBySuyonggaQueryParameterDtoViewModel queryParam)
            {
                // All four filters get the same year range (2020 to 2035) and month range (1 to
                // 12), and they start a number of months back from today and end at the end of
                // today. Example: if today is day 15 of month 5, the record, terminal and day
                // filters start on day 15 of month 2, and the hour filter on day 15 of month 3.
                // AddMonths clamps the day, so day 31 becomes the last day of a shorter month.
                var now = DateTime.Today;
                ExtraInfoDeliveryQueryFilterItemBySuyongga = new QueryFilterBaseDtoViewModel(
                    2020,
                    2035,
                    1,
                    12,
                    true)
                {
                    StartDate = now.AddMonths(-3),
                    EndDate = now.EndOfDay(),
                };
                ExtraInfoDeliveryQueryFilterItemByRemoteUnit = new QueryFilterBaseDtoViewModel(
                    2020,
                    2035,
                    1,
                    12,
                    true)
                {
                    StartDate = now.AddMonths(-3),
                    EndDate = now.EndOfDay(),
                };
                ExtraInfoDeliveryQueryFilterItemByDay = new QueryFilterBaseDtoViewModel(
                    2020,
                    2035,
                    1,
                    12,
                    true)
                {
                    StartDate = now.AddMonths(-3),
                    EndDate = now.EndOfDay(),
                };
                ExtraInfoDeliveryQueryFilterItemByHour = new QueryFilterBaseDtoViewModel(
                    2020,
                    2035,
                    1,
                    12,
                    true)
                {
                    StartDate = now.AddMonths(-2),
                    EndDate = now.EndOfDay(),
                };

                // Only the menu type and, when present, the extra filter are copied into the
                // existing QueryParameterVM. A null filter in the parameter keeps the one already
                // there.
                QueryParameterVM.SelectedMenuType = queryParam.SelectedMenuType;
                if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                    QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;

                // Without a selected record only a toast appears; the list, neighbours and
                // selection are left as they were, and the tab is still set in the callback below.
                if (queryParam.SelectedSuyonggaInfo == null)
                {
                    (base.ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
                }
                else
                {
                    //대상 수용가
                    QueryParameterVM.SelectedSuyonggaInfo = queryParam.SelectedSuyonggaInfo;

                    // The caller's sequence is copied with ToList, so navigation uses a snapshot
                    // taken at load time. The neighbours are computed against that copy right
                    // away.
                    QueryParameterVM.SuyonggaTotalInfoList = queryParam.SuyonggaTotalInfoList.ToList();
                    UpdatePreNextSuyongga(QueryParameterVM.SuyonggaTotalInfoList, QueryParameterVM.SelectedSuyonggaInfo);

                    // The backing fields are written directly to bypass the setters, so no tab
                    // load starts yet. Notifications are raised by hand instead, and the tab loads
                    // when SelectedMenuType is set in the dispatcher callback.
                    _selectedSuyonggaInfoByLoadParam = queryParam.SelectedSuyonggaInfo;
                    _selectedSuyonggaInfo = queryParam.SelectedSuyonggaInfo;
                    TitleText = $"수용가별 종합정보         {_selectedSuyonggaInfo?.SuyonggaInfo?.SuyonggaTitle}";
                    OnPropertyChanged(nameof(SelectedSuyonggaInfo));
                    OnPropertyChanged(nameof(IsUseJojungCodeDisplay));
                    OnPropertyChanged(nameof(IsUseMeterTypeDisplay));
                }

                // Deferring to ContextIdle lets bindings settle before the search panel is driven.
                // The callback checks MainVM again because the dialog may have been disposed while
                // it waited.
                await base.InvokeAsync(() =>
                {
                    if (MainVM == null) return;

                    // The search runs only for a record that has a non-blank SuyPkMain. Otherwise
                    // only the tab is selected.
                    if (SuyonggaSearchVM != null 
                        && SelectedSuyonggaInfo != null 
                        && SelectedSuyonggaInfo.SuyonggaInfo != null 
                        && !string.IsNullOrWhiteSpace(SelectedSuyonggaInfo.SuyonggaInfo.SuyPkMain))
                    {
                        //시군구 기본 선택=>신규 또는 없으면 조회되지 않음
                        SuyonggaSearchVM.SelectedSiGunGu = SuyonggaSearchVM.SiGunGuList.FirstOrDefault();

                        // The search type is set to SUY_PK_2. FirstOrDefault leaves null when no
                        // entry matches, and the same applies to the area list above when it is
                        // empty.
                        SuyonggaSearchVM.SelectedSuyonggaSearchTypeItem = SuyonggaSearchVM
                            .SuyonggaSearchTypeItemList
                            .FirstOrDefault(i => i.SuyonggaSearchType == SuyonggaSearchType.SUY_PK_2);


                        string suyPkMain = "";
                        // The value searched for is SuyonggaNumberInput, not the SuyPkMain tested
                        // above. Clearing the property to null first turns the next assignment
                        // into a change from null, so a property that notifies only on change
                        // still notifies when the number equals the old one.
                        suyPkMain = SelectedSuyonggaInfo.SuyonggaInfo.SuyonggaNumberInput;
                        SuyonggaSearchVM.SuyonggaManagementNumber = null;
                        SuyonggaSearchVM.SuyonggaManagementNumber = suyPkMain;
                        // Only the two JALMENEX sites search by customer number. On every other
                        // site the search keeps the management number set above, and suyPkMain
                        // stays that value for the log line.
                        switch (MainVM.CustomerSite)
                        {
                            case ServerCode.인천:
                            case ServerCode.인천_외부:
                                // The same null-then-set step is applied to CustomerNumber.
                                suyPkMain = SelectedSuyonggaInfo.SuyonggaInfo.CustomerNumberInput;
                                SuyonggaSearchVM.CustomerNumber = null;
                                SuyonggaSearchVM.CustomerNumber = suyPkMain;
                                break;
                        }

                        LogUtil.AddLog($"CustomerSite={MainVM.CustomerSite} / suyPk={suyPkMain}", LogType.DEBUG);

                        // SearchCommand starts the panel's search. Its outcome returns through
                        // RunCompleted and DataItemSelected, and a picked row may replace the
                        // selection made above.
                        SuyonggaSearchVM.SearchCommand?.Execute(null);
                    }

                    // The tab is set last. That runs LoadViewBySelectedMenu for the record already
                    // in SelectedSuyonggaInfo, whether or not a search ran.
                    SelectedMenuType = queryParam.SelectedMenuType;
                }, DispatcherPriority.ContextIdle);
                // Checked again after the await so that a dialog disposed during the callback
                // returns here without alerting or marking itself loaded.
                if (MainVM == null) return;
            }
            else
            {
                // With a parameter of the wrong type, all setup is skipped. The message is logged
                // and shown as an alert below, and IsLoaded still becomes true.
                LogStr = $"loadParam type mismatch - 수용가별종합정보화면: {loadParam}";
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(base.Overlay, LogStr);
            }

            // Raised by name because the backing field was written directly above, bypassing its
            // setter.
            OnPropertyChanged("SelectedSuyonggaInfoByLoadParam");
            IsLoaded = true;
        }

        public override void ResetVM([CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion

        #region override 메서드-메시징

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            base.MessagingService = MessagingManager.Instance;
            // The dialog reloads when a DataReloadRequestMessageWithTarget lists this menu among
            // its targets; other targets are ignored. Dispose unregisters the subscription.
            base.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                if (message != null && message.TargetList.Contains(MenuType.수용가별종합정보))
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                    // 재로드
                    await ReLoadAsync(caller: nameof(InitMessaging));
                }
            });
        }

        #endregion

        #region override 메서드-해제
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so event links and child view models are
            // released first.
            Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue prevents the cleanup from running twice; base.Dispose is still called
            // on every pass.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The handlers are removed before SuyonggaSearchVM is disposed and nulled,
                    // because RemoveHandler needs the same source instance they were added to.
                    WeakEventManager<SuyonggaSearchViewModel, RunResultEventArgs>.RemoveHandler(SuyonggaSearchVM, nameof(SuyonggaSearchViewModel.RunCompleted), RunCompleted);
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(SuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);

                    // 참조 끊기
                    MainVM = null;
                    UserInfo = null;

                    SuyonggaMaintenanceTotalHistoryResult = null;
                    // The selection fields are cleared directly so that no setter runs, which
                    // avoids tab loads and toasts during disposal. The neighbour and filter
                    // properties go through their setters and only raise notifications.
                    _selectedSuyonggaInfoBySearch = null;
                    _selectedSuyonggaInfoByLoadParam = null;
                    _selectedSuyonggaInfo = null;
                    PreviousSuyonggaInfoByLoadParam = null;
                    NextSuyonggaInfoByLoadParam = null;
                    QueryParameterVM.SuyonggaTotalInfoList = null;
                    QueryParameterVM = null;

                    ExtraInfoDeliveryQueryFilterItemBySuyongga = null;
                    ExtraInfoDeliveryQueryFilterItemByRemoteUnit = null;
                    ExtraInfoDeliveryQueryFilterItemByDay = null;
                    ExtraInfoDeliveryQueryFilterItemByHour = null;

                    SubPanelVM = null;
                    // Each child is disposed before its property is cleared. The null-conditional
                    // call skips a child that is already null.
                    SuyonggaSearchVM?.Dispose();
                    SuyonggaSearchVM = null;
                    SuyonggaInfoVM?.Dispose();
                    SuyonggaInfoVM = null;
                    RemoteUnitInfoVM?.Dispose();
                    RemoteUnitInfoVM = null;
                    SuyonggaMeterHistoryByDayVM?.Dispose();
                    SuyonggaMeterHistoryByDayVM = null;
                    SuyonggaMeterHistoryByHourVM?.Dispose();
                    SuyonggaMeterHistoryByHourVM = null;
                    MonthlyCostLinkHistoryBySuyonggaVM?.Dispose();
                    MonthlyCostLinkHistoryBySuyonggaVM = null;
                    AlertAndAbnormalStatusInfoVM?.Dispose();
                    AlertAndAbnormalStatusInfoVM = null;
                    ASRequestStatusInfoVM?.Dispose();
                    ASRequestStatusInfoVM = null;
                    CommStatusInfoVM?.Dispose();
                    CommStatusInfoVM = null;


                    // 메시지 구독 취소
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// 수용가를 변경 하기 위한 로직
        /// </summary>
        /// <param name="suyonggaList"></param>
        /// <param name="currentSuyongga"></param>
        /// <param name="isNext"></param>
        void ChangeCurrentSuyongga(
            IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList,
            SuyonggaTotalInfoDtoViewModel currentSuyongga,
            bool isNext)
        {
            // Each failure case below clears both neighbours, logs the message and shows it as a
            // toast. The caller recomputes the neighbours afterwards.
            string title = null;
            if (currentSuyongga == null)
            {
                title = "현재 수용가가 없습니다!";
                LogUtil.AddLog(title);
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = null;

                base.ToastAsync(title, NotiLevel.NORMAL);
                return;
            }

            if (suyonggaList.IsNullOrEmpty())
            {
                title = "수용가 목록이 비었습니다!";
                LogUtil.AddLog(title);
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = null;

                base.ToastAsync(title, NotiLevel.NORMAL);
                return;
            }

            // The list is materialised so that IndexOf can be used. IndexOf compares with Equals,
            // which is reference equality unless the record type overrides it, so the current
            // record must be an instance from the list.
            var itemList = suyonggaList.ToList();
            var count = itemList.Count();
            // With fewer than two items there is nowhere to move.
            if (count <= 1)
            {
                title = "수용가 목록 항목이 1개입니다!";
                LogUtil.AddLog(title);
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = null;

                base.ToastAsync(title, NotiLevel.NORMAL);
                return;
            }

            var index = itemList.IndexOf(currentSuyongga);
            // The current record is not in the list, for example when the list was replaced after
            // the selection was made.
            if (index == -1)
            {
                title = "수용가 목록에서 현재 항목을 찾을수 없습니다!";
                LogUtil.AddLog(title);
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = null;

                base.ToastAsync(title, NotiLevel.NORMAL);
                return;
            }

            SuyonggaTotalInfoDtoViewModel current = null;
            SuyonggaTotalInfoDtoViewModel next = null;

            //현재 수용가가 첫번째 수용가인 경우
            if (index == 0)
            {
                // At the first item, moving back only shows a toast, while moving forward takes
                // index 1.
                if (isNext)
                {
                    next = itemList.ElementAt(index + 1);
                    SelectedSuyonggaInfoByLoadParam = next;
                }
                else
                {
                    title = "첫번째 항목입니다!";
                    LogUtil.AddLog(title);

                    base.ToastAsync(title, NotiLevel.NORMAL);
                }
                return;
            }

            //현재 수용가가 마지막 수용가인 경우
            if (index == count - 1)
            {
                // At the last item, moving forward only shows a toast, while moving back takes
                // index count - 2.
                if (isNext)
                {
                    title = "마지막 항목입니다!";
                    LogUtil.AddLog(title);

                    base.ToastAsync(title, NotiLevel.NORMAL);
                }
                else
                {
                    current = itemList.ElementAt(index - 1);
                    SelectedSuyonggaInfoByLoadParam = current;
                }
                return;
            }

            //그렇지 않은 경우
            current = itemList.ElementAt(index - 1);
            // A middle item has both neighbours. Example: with five items and the current one at
            // index 2, next selects index 3 and previous selects index 1.
            next = itemList.ElementAt(index + 1);
            if (isNext)
            {
                // Assigning the property forwards the record to SelectedSuyonggaInfo, which resets
                // the tab flags and reloads the current tab.
                SelectedSuyonggaInfoByLoadParam = next;
            }
            else
            {
                SelectedSuyonggaInfoByLoadParam = current;
            }
        }

        /// <summary>
        /// Applies the same boundary rules as ChangeCurrentSuyongga but sets only the neighbour
        /// properties and shows nothing. Example with three items: a current record at index 0
        /// gives (null, item 1), at index 1 gives (item 0, item 2) and at index 2 gives (item 1,
        /// null); a record not in the list gives (null, null).
        /// </summary>
        void UpdatePreNextSuyongga(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList, SuyonggaTotalInfoDtoViewModel currentSuyongga)
        {
            if (suyonggaList.IsNullOrEmpty() || currentSuyongga == null)
            {
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = null;
                return;
            }

            var itemList = suyonggaList.ToList();
            var count = itemList.Count();
            if (count <= 1)
            {
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = null;
                return;
            }

            var index = itemList.IndexOf(currentSuyongga);
            if (index == -1)
            {
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = null;
                return;
            }

            SuyonggaTotalInfoDtoViewModel preItem = null;
            SuyonggaTotalInfoDtoViewModel nextItem = null;

            //현재 수용가가 첫번째 수용가인 경우
            if (index == 0)
            {
                nextItem = itemList.ElementAt(index + 1);
                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = nextItem;
                return;
            }

            //현재 수용가가 마지막 수용가인 경우
            if (index == count - 1)
            {
                preItem = itemList.ElementAt(index - 1);
                PreviousSuyonggaInfoByLoadParam = preItem;
                NextSuyonggaInfoByLoadParam = null;
                return;
            }

            //그렇지 않은 경우
            preItem = itemList.ElementAt(index - 1);
            nextItem = itemList.ElementAt(index + 1);
            PreviousSuyonggaInfoByLoadParam = preItem;
            NextSuyonggaInfoByLoadParam = nextItem;
        }

        /// <summary>
        /// Fetches the maintenance history with images for one record, keyed by SuyPkMain. It
        /// stores the result in SuyonggaMaintenanceTotalHistoryResult and writes the chosen image
        /// lists onto the record object itself, which the record info and terminal info tabs then
        /// receive.
        /// </summary>
        async Task QuerySuyonggaMaintenanceTotalHistoryResult(
            SuyonggaTotalInfoDtoViewModel suyonggaInfo,
            ProjectSearchType projectSearchType,
            bool isIncludeRawImage)
        {
            try
            {
                LogUtil.AddLog($"수용가 이력조회");

                // errorLog is captured by the lambda and read after RunActionInProgressAsync
                // returns, so a failure is alerted once the progress action has finished.
                string errorLog = null;
                if (suyonggaInfo == null || suyonggaInfo.SuyonggaInfo == null)
                    return;

                // The key is read before the progress action starts, so the query uses the record
                // as it was when this method was called.
                var suyPkMain = suyonggaInfo.SuyonggaInfo.SuyPkMain;
                await base.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");

                    // MainVM is copied to a local and checked, because disposal sets the property
                    // to null while this action may still be pending.
                    var mainVM = MainVM;
                    if (mainVM == null)
                        return;

                    var result = await mainVM.FundamentalDataQuerySuyonggaMaintenanceHistoryWithImage(
                        suyPkMain,
                        projectSearchType, //원격단위기로그 유무 조회 방식
                        isIncludeRawImage: isIncludeRawImage);
                    if (result.QueryResult.IsSuccess)
                    {
                        SuyonggaMaintenanceTotalHistoryResult = result.ResultData;

                        if (SuyonggaMaintenanceTotalHistoryResult != null)
                        {
                            var itemByRemoteUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnit;
                            var itemThumbByRemoteUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnitThumbnailList;
                            var itemFileByRemoteUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnitImageList;

                            // Null lists count as zero, so the selection below needs no further
                            // null checks.
                            var thumbCountByRemoteUnit = itemThumbByRemoteUnit != null ? itemThumbByRemoteUnit.Count() : 0;
                            var fileCountByRemoteUnit = itemFileByRemoteUnit != null ? itemFileByRemoteUnit.Count() : 0;

                            // 원격단위기 관련 우선 순위(선택된 suyonggaInfo에 바로 세팅)
                            // 1) 처리이력 추출 이미지 우선
                            // 2) 수용가 통신이력 추출 이미지
                            LogUtil.AddLog($"thumbCountByRemoteUnit={thumbCountByRemoteUnit} / fileCountByRemoteUnit={fileCountByRemoteUnit}", LogType.DEBUG);
                            // Full images take priority over thumbnails. With neither, an empty
                            // sequence is stored rather than null. Example: 0 images and 3
                            // thumbnails gives the 3 thumbnails.
                            if (fileCountByRemoteUnit > 0)
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = itemFileByRemoteUnit.ToList();
                            else if (thumbCountByRemoteUnit > 0)
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = itemThumbByRemoteUnit.ToList();
                            else
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = Enumerable.Empty<FileInfoViewModel>();

                            var itemByMeterUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnit;
                            var itemThumbByMeterUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnitThumbnailList;
                            var itemFileByMeterUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnitImageList;

                            var thumbCountByMeterUnit = itemThumbByMeterUnit != null ? itemThumbByMeterUnit.Count() : 0;
                            var fileCountByMeterUnit = itemFileByMeterUnit != null ? itemFileByMeterUnit.Count() : 0;

                            // 계량기 관련 우선 순위(선택된 suyonggaInfo에 바로 세팅)
                            // 1) 처리이력 추출 이미지 우선
                            // 2) 수용가 통신이력 추출 이미지
                            LogUtil.AddLog($"thumbCountByMeterUnit={thumbCountByMeterUnit} / fileCountByMeterUnit={fileCountByMeterUnit}", LogType.DEBUG);
                            // The meter unit images follow the same priority, but these lists are
                            // assigned as returned rather than copied with ToList.
                            if (fileCountByMeterUnit > 0)
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = itemFileByMeterUnit;
                            else if (thumbCountByMeterUnit > 0)
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = itemThumbByMeterUnit;
                            else
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = Enumerable.Empty<FileInfoViewModel>();
                        }
                        else
                        {
                            // A successful result that carries no data is still reported as an
                            // error in the alert.
                            errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                        }
                    }
                    else
                    {
                        // Any error text from the result is followed by a dashed separator and
                        // then the result code, error code display and reason. Without error text,
                        // only those code lines are used.
                        errorLog = result.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------" +
                                $"\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                        }
                    }
                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);

                // The alert is shown only when one of the branches above left a message. A thrown
                // exception is only logged by the catch below.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    IsBusy = false;
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(base.Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Starts the load of the single tab that matches selectedMenuType, at most once per
        /// record. A case runs only while its view model exists and its IsLoaded flag is false, and
        /// it sets the flag after starting the child's LoadAsync. The child load tasks are not
        /// awaited, so this method returns before their data arrives.
        /// </summary>
        async Task LoadViewBySelectedMenu(MenuType selectedMenuType, SuyonggaTotalInfoDtoViewModel selectedSuyonggaInfo)
        {
            if (selectedMenuType == MenuType.NONE)
            {
                LogUtil.AddLog($"selectedMenuType == MenuType.NONE");
                return;
            }

            if (selectedSuyonggaInfo == null)
            {
                (base.ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
                return;
            }
            var now = DateTime.Today;

            switch (selectedMenuType)
            {
                case MenuType.수용가별종합정보_수용가정보:
                    // The record info and terminal info tabs first fetch the maintenance history,
                    // so the image lists are on the record before the child receives it.
                    if (SuyonggaInfoVM != null && IsLoadedSuyonggaInfoVM == false)
                    {
                        var projectSearchType = ProjectSearchType.전체;
                        var isIncludeRawImage = false;
                        await QuerySuyonggaMaintenanceTotalHistoryResult(selectedSuyonggaInfo, projectSearchType, isIncludeRawImage);
                        // Stops if the dialog was disposed while the history query ran.
                        if (MainVM == null) return;

                        // This tab passes false as the second constructor argument, and the
                        // terminal tab passes true. Apart from the filter, the two parameters are
                        // otherwise the same.
                        SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel suyonggaInfoVMQueryParam = new SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel(this, false)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };
                        suyonggaInfoVMQueryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = ExtraInfoDeliveryQueryFilterItemBySuyongga;
                        SuyonggaInfoVM?.LoadAsync(suyonggaInfoVMQueryParam);
                        // The filter is handed over only once. After a record change this tab's
                        // next load passes null.
                        ExtraInfoDeliveryQueryFilterItemBySuyongga = null;
                        IsLoadedSuyonggaInfoVM = true;
                    }
                    break;
                case MenuType.수용가별종합정보_단말기정보:
                    if (RemoteUnitInfoVM != null && IsLoadedRemoteUnitInfoVM == false)
                    {
                        var projectSearchType = ProjectSearchType.전체;
                        var isIncludeRawImage = false;
                        // The history query runs again here even if the record info tab already
                        // ran it for the same record.
                        await QuerySuyonggaMaintenanceTotalHistoryResult(selectedSuyonggaInfo, projectSearchType, isIncludeRawImage);
                        // ---------------------------원격단위기
                        if (MainVM == null) return;

                        SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel remoteUnitInfoVMQueryParam = new SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel(this, true)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };
                        remoteUnitInfoVMQueryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = ExtraInfoDeliveryQueryFilterItemByRemoteUnit;
                        RemoteUnitInfoVM?.LoadAsync(remoteUnitInfoVMQueryParam);
                        ExtraInfoDeliveryQueryFilterItemByRemoteUnit = null;
                        IsLoadedRemoteUnitInfoVM = true;
                    }
                    break;
                case MenuType.수용가별종합정보_검침이력_일:
                    if (SuyonggaMeterHistoryByDayVM != null && IsLoadedSuyonggaMeterHistoryByDayVM == false)
                    {
                        // The day, hour and communication status tabs share this parameter type.
                        // Only the day and hour tabs receive a filter from LoadAsync.
                        MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel inParam = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(this)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };

                        inParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = ExtraInfoDeliveryQueryFilterItemByDay;
                        SuyonggaMeterHistoryByDayVM?.LoadAsync(inParam);
                        ExtraInfoDeliveryQueryFilterItemByDay = null;
                        IsLoadedSuyonggaMeterHistoryByDayVM = true;
                    }
                    break;
                case MenuType.수용가별종합정보_검침이력_시:
                    if (SuyonggaMeterHistoryByHourVM != null && IsLoadedSuyonggaMeterHistoryByHourVM == false)
                    {
                        MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel inParam = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(this)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };
                        inParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = ExtraInfoDeliveryQueryFilterItemByHour;
                        SuyonggaMeterHistoryByHourVM?.LoadAsync(inParam);
                        ExtraInfoDeliveryQueryFilterItemByHour = null;
                        IsLoadedSuyonggaMeterHistoryByHourVM = true;
                    }
                    break;
                case MenuType.수용가별종합정보_월과금연계이력:
                    if (MonthlyCostLinkHistoryBySuyonggaVM != null && IsLoadedMonthlyCostLinkHistoryBySuyonggaVM == false)
                    {
                        MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel inParam = new MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel(this)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };
                        // The cost link history, alert and AS request tabs receive only the
                        // selected record, without an extra filter.
                        MonthlyCostLinkHistoryBySuyonggaVM?.LoadAsync(inParam);
                        IsLoadedMonthlyCostLinkHistoryBySuyonggaVM = true;
                    }
                    break;
                case MenuType.수용가별종합정보_경보_이상_알람:
                    if (AlertAndAbnormalStatusInfoVM != null && IsLoadedAlertAndAbnormalStatusInfoVM == false)
                    {
                        MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel inParam = new MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel(this)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };
                        AlertAndAbnormalStatusInfoVM?.LoadAsync(inParam);
                        IsLoadedAlertAndAbnormalStatusInfoVM = true;
                    }
                    break;
                case MenuType.수용가별종합정보_AS요청현황:
                    if (ASRequestStatusInfoVM != null && IsLoadedASRequestStatusInfoVM == false)
                    {
                        NoticeBoardByAsRequestManagementQueryParameterDtoViewModel inParam = new NoticeBoardByAsRequestManagementQueryParameterDtoViewModel(this)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };
                        ASRequestStatusInfoVM?.LoadAsync(inParam);
                        IsLoadedASRequestStatusInfoVM = true;
                    }
                    break;
                case MenuType.수용가별종합정보_통신현황:
                    if (CommStatusInfoVM != null && IsLoadedCommStatusInfoVM == false)
                    {
                        MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel inParam = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(this)
                        {
                            SelectedSuyongga = selectedSuyonggaInfo,
                        };
                        CommStatusInfoVM?.LoadAsync(inParam);
                        IsLoadedCommStatusInfoVM = true;
                    }
                    break;
                // Any other menu type shows the same missing-record toast used elsewhere and loads
                // nothing.
                default:
                    (base.ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
                    break;
            }
        }

        /// <summary>
        /// OnQuery 버튼 클릭에 의한 조회 수행
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only an OverallBySuyonggaQueryParameterDtoViewModel is accepted, but the checks
                // that follow read QueryParameterVM rather than the argument.
                if (loadParam is OverallBySuyonggaQueryParameterDtoViewModel inParam)
                {
                    if (QueryParameterVM == null)
                    {
                        // A missing parameter object or a missing selected record puts a message
                        // in LogStr instead of running the action.
                        LogStr = $"조회 파라미터가 없습니다!";
                    }
                    else if (QueryParameterVM.SelectedSuyonggaInfo == null)
                    {
                        LogStr = $"{Res.common_NoSelectedSuyongga} \r\n수용가를 검색하여 대상 수용가를 선택하세요!";
                    }
                    else
                    {
                        await base.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report(Res.common_Begin ?? "");
                            progress?.Report(Res.common_End ?? "");
                        }, Res.common_OnQuery);
                    }
                }
                else
                {
                    var msg = $"loadParam type mismatch: {loadParam}";
                    // On a type mismatch the message is appended to any text already in LogStr,
                    // separated by a dashed line, so both reach the alert.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{msg ?? ""}";
                    }
                    else
                    {
                        LogStr = $"{LogStr}\r\n---------------\r\n{msg}";
                    }
                }

                // Any message collected above is logged and shown as one alert, with IsBusy
                // cleared first.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(base.Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared on every exit, so each message is alerted once and does not
                // carry into the next call. IsBusy is also cleared whatever the outcome.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Marks every tab as not loaded, so the next LoadViewBySelectedMenu call for each tab
        /// queries again. The callers reload the current tab, and the others wait until they are
        /// chosen.
        /// </summary>
        private void ResetVMLoadedStatus() 
        {
            IsLoadedCommStatusInfoVM = false;
            IsLoadedASRequestStatusInfoVM = false;
            IsLoadedAlertAndAbnormalStatusInfoVM = false;
            IsLoadedMonthlyCostLinkHistoryBySuyonggaVM = false;
            IsLoadedSuyonggaMeterHistoryByHourVM = false;
            IsLoadedSuyonggaMeterHistoryByDayVM = false;
            IsLoadedRemoteUnitInfoVM = false;
            IsLoadedSuyonggaInfoVM = false;
        }

        /// <summary>
        /// Handles the search panel's completion event. On failure the search selection is cleared
        /// and the reason is logged, and SelectedSuyonggaInfo keeps its record because
        /// SelectedSuyonggaInfoBySearch does not forward null.
        /// </summary>
        void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                SelectedSuyonggaInfoBySearch = null;
                LogUtil.AddLog($"{runResult.Reason}", LogType.ERROR);
            }

            // Set whether or not the search succeeded; DataItemSelected resets it to false.
            IsRunCompleted = true;
        }

        /// <summary>
        /// Copies the row picked in the search panel into SelectedSuyonggaInfoBySearch, which
        /// forwards non-null rows to SelectedSuyonggaInfo and so reloads the current tab.
        /// </summary>
        void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
            var viewModel = SuyonggaSearchVM;
            // After disposal MainVM and SuyonggaSearchVM are null, so an event that arrives late
            // is ignored.
            if (MainVM == null || viewModel == null) return;

            SelectedSuyonggaInfoBySearch = viewModel.SelectedSuyongga;

            IsRunCompleted = false;
        }
    }
}
