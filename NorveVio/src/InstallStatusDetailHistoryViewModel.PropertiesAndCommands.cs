/*
 * Holds the bindable state and commands of a dialog view model that lists Suyongga entries, tracks
 * a selected entry and drives several popups and management actions. Most members are plain
 * properties that store through SetProperty; a few derive or push state. Assigning the bookmark
 * add list sets ShowBookMarkGroupPopup, which the remove-list setter then reads to work out
 * HasOnlyRemoveItems, so the add list should be assigned first. A selected entry is passed on to
 * SubPanelVM, and changing the year count shifts DefectExpirationDate. Each command is built on
 * first use from an On handler and a Can predicate and is then reused.
 */
using LanvoRix;
using FensaTia.Localization;
using MelvaNex;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using static NorveVio.InstallStatusDetailHistoryViewModel;

namespace NorveVio
{
    public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
    {
        #region IsPhotoExportByPeriodLinkEnabled Property

        /// <summary>
        /// Like most properties below, this is a backing field stored through SetProperty; the
        /// bookmark-list setters further down use SetProperty's bool result so that they only act
        /// when the stored value changed.
        /// </summary>
        public bool IsPhotoExportByPeriodLinkEnabled
        {
            get => _isPhotoExportByPeriodLinkEnabled;
            set => SetProperty(ref _isPhotoExportByPeriodLinkEnabled, value);
        }
        #endregion  IsPhotoExportByPeriodLinkEnabled Property

        #region SubPanelVM Property

        /// <summary>
        /// The SelectedSuyongga setter writes into this sub-panel without a null check, so
        /// SubPanelVM must be assigned before any entry is selected.
        /// </summary>
        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }
        #endregion  SubPanelVM Property

        #region CustomerSite Property

        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }
        #endregion  CustomerSite Property

        #region CustomerSiteName Property

        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }
        #endregion  CustomerSiteName Property

        #region AsCompanyRole Property

        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }
        #endregion  AsCompanyRole Property

        #region QueryFilterGroup Property

        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }
        #endregion  QueryFilterGroup Property
        #region ProjectNameTitle Property

        /// <summary>
        /// These string properties, down to BlockTitle, only store and notify and contain no other
        /// logic, so a caller can change them in any order.
        /// </summary>
        public string ProjectNameTitle
        { get => _projectNameTitle; set => SetProperty(ref _projectNameTitle, value); }
        #endregion ProjectNameTitle Property
        #region CompanyTitle Property

        public string CompanyTitle
        { get => _companyTitle; set => SetProperty(ref _companyTitle, value); }
        #endregion CompanyTitle Property
        #region SuyonggaNameTitle Property

        public string SuyonggaNameTitle
        { get => _suyonggaNameTitle; set => SetProperty(ref _suyonggaNameTitle, value); }
        #endregion SuyonggaNameTitle Property
        #region CustomerNumberTitle Property

        public string CustomerNumberTitle
        { get => _customerNumberTitle; set => SetProperty(ref _customerNumberTitle, value); }
        #endregion CustomerNumberTitle Property
        #region SuyonggaManagementNumberTitle Property

        public string SuyonggaManagementNumberTitle
        { get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value); }
        #endregion SuyonggaManagementNumberTitle Property
        #region SuyonggaThingNumberTitle Property

        public string SuyonggaThingNumberTitle
        { get => _suyonggaThingNumberTitle; set => SetProperty(ref _suyonggaThingNumberTitle, value); }
        #endregion SuyonggaThingNumberTitle Property
        #region SiGunGuTitle Property

        public string SiGunGuTitle
        { get => _siGunGuTitle; set => SetProperty(ref _siGunGuTitle, value); }
        #endregion  SiGunGuTitle Property
        #region AddressTitle Property

        public string AddressTitle
        { get => _addressTitle; set => SetProperty(ref _addressTitle, value); }
        #endregion AddressTitle Property
        #region ManufacturerCompanyTitle Property

        public string ManufacturerCompanyTitle
        { get => _manufacturerCompanyTitle; set => SetProperty(ref _manufacturerCompanyTitle, value); }
        #endregion ManufacturerCompanyTitle Property
        #region MeterUnitNumberTitle Property

        public string MeterUnitNumberTitle
        { get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value); }
        #endregion MeterUnitNumberTitle Property
        #region CaliberTypeTitle Property

        public string CaliberTypeTitle
        { get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value); }
        #endregion CaliberTypeTitle Property
        #region MeterUnitTypeTitle Property

        public string MeterUnitTypeTitle
        { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }
        #endregion MeterUnitTypeTitle Property
        #region MeterCategoryTitle Property

        public string MeterCategoryTitle
        { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }
        #endregion MeterCategoryTitle Property
        #region MeterUnitReplaceDateTitle Property

        public string MeterUnitReplaceDateTitle
        { get => _meterUnitReplaceDateTitle; set => SetProperty(ref _meterUnitReplaceDateTitle, value); }
        #endregion MeterUnitReplaceDateTitle Property
        #region FaucetStatusTitle Property

        public string FaucetStatusTitle
        { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }
        #endregion FaucetStatusTitle Property
        #region BusinessSectorTitle Property

        public string BusinessSectorTitle
        { get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value); }
        #endregion BusinessSectorTitle Property
        #region RemoteUnitUniqueIdTitle Property

        public string RemoteUnitUniqueIdTitle
        { get => _remoteUnitUniqueIdTitle; set => SetProperty(ref _remoteUnitUniqueIdTitle, value); }
        #endregion RemoteUnitUniqueIdTitle Property
        #region RemoteUnitTypeTitle Property

        public string RemoteUnitTypeTitle
        { get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value); }
        #endregion RemoteUnitTypeTitle Property
        #region RemoteUnitInstallDateTitle Property

        public string RemoteUnitInstallDateTitle
        { get => _remoteUnitInstallDateTitle; set => SetProperty(ref _remoteUnitInstallDateTitle, value); }
        #endregion RemoteUnitInstallDateTitle Property
        #region CommTypeTitle Property

        public string CommTypeTitle
        { get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value); }
        #endregion CommTypeTitle Property
        #region BuildStatusTitle Property

        public string BuildStatusTitle
        { get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value); }
        #endregion BuildStatusTitle Property
        #region BlockTitle Property

        public string BlockTitle
        { get => _blockTitle; set => SetProperty(ref _blockTitle, value); }
        #endregion BlockTitle Property

        #region ColumnSelectorVM Property

        /// <summary>
        /// ColumnSelectorVisible below decides whether this selector is shown; OnSelectColumn flips
        /// it on each run.
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        #endregion  ColumnSelectorVM Property

        #region ColumnSelectorVisible Property

        /// <summary>
        /// OnSelectColumn changes this flag by negating its current value, so two runs in a row
        /// bring it back to where it started.
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        #endregion  ColumnSelectorVisible Property

        #region ShowBookMarkGroupPopup Property

        /// <summary>
        /// The add-list setter sets this flag, and the remove-list setter reads it. Setting it
        /// directly does not recompute HasOnlyRemoveItems.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        #endregion  ShowBookMarkGroupPopup Property

        #region HasOnlyRemoveItems Property

        /// <summary>
        /// This is derived only in the SuyonggaInfoListToBookmarkRemove setter. It stays false
        /// whenever the remove list is null or empty.
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        #endregion  HasOnlyRemoveItems Property

        #region SuyonggaInfoListToBookmarkAdd Property

        /// <summary>
        /// Assigning this list also decides whether the bookmark group popup is shown: it is shown
        /// for a list with items and hidden for a null or empty one.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // Only a value that SetProperty reports as a change reaches the popup logic.
                // Reassigning an equal value leaves ShowBookMarkGroupPopup as it was.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // IsNullOrEmpty covers both null and zero items. For example, assigning an
                    // empty sequence after a list of three entries hides the popup again.
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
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
        #endregion  SuyonggaInfoListToBookmarkAdd Property

        #region SuyonggaInfoListToBookmarkRemove Property

        /// <summary>
        /// This setter reads ShowBookMarkGroupPopup as it stands at that moment, so it depends on
        /// the add list having already been assigned for the same action.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    // A null or empty remove list always clears HasOnlyRemoveItems, whatever the
                    // popup state is.
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // For example, an empty add list (popup false) together with two entries
                        // to remove gives true, while a non-empty add list (popup true) with the
                        // same two entries gives false.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        #endregion  SuyonggaInfoListToBookmarkRemove Property
        #region IsShowMemoEnabled Property

        /// <summary>
        /// These enable flags, down to IsRemoteUnitInstallCancelRetrieveEnabled, only store and
        /// notify; this file never derives them from other state.
        /// </summary>
        public bool IsShowMemoEnabled
        { get => _isShowMemoEnabled; set => SetProperty(ref _isShowMemoEnabled, value); }
        #endregion IsShowMemoEnabled Property
        #region IsRegisterMemoEnabled Property

        public bool IsRegisterMemoEnabled
        { get => _isRegisterMemoEnabled; set => SetProperty(ref _isRegisterMemoEnabled, value); }
        #endregion IsRegisterMemoEnabled Property
        #region IsRegisterASEnabled Property

        public bool IsRegisterASEnabled
        { get => _isRegisterASEnabled; set => SetProperty(ref _isRegisterASEnabled, value); }
        #endregion IsRegisterASEnabled Property
        #region IsInstallDoneManagementEnabled Property

        public bool IsInstallDoneManagementEnabled
        { get => _isInstallDoneManagementEnabled; set => SetProperty(ref _isInstallDoneManagementEnabled, value); }
        #endregion IsInstallDoneManagementEnabled Property
        #region IsInstallChangeManagementEnabled Property

        public bool IsInstallChangeManagementEnabled
        { get => _isInstallChangeManagementEnabled; set => SetProperty(ref _isInstallChangeManagementEnabled, value); }
        #endregion IsInstallChangeManagementEnabled Property
        #region IsRemoteUnitDumpAsNotAvailableEnabled Property

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        { get => _isRemoteUnitDumpAsNotAvailableEnabled; set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
        #endregion IsRemoteUnitDumpAsNotAvailableEnabled Property
        #region IsRemoteUnitDumpAsLostEnabled Property

        public bool IsRemoteUnitDumpAsLostEnabled
        { get => _isRemoteUnitDumpAsLostEnabled; set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
        #endregion IsRemoteUnitDumpAsLostEnabled Property
        #region IsRemoteUnitInstallCancelRetrieveEnabled Property

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        { get => _isRemoteUnitInstallCancelRetrieveEnabled; set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
        #endregion IsRemoteUnitInstallCancelRetrieveEnabled Property

        #region SuyonggaTotalInfoListVM Property

        /// <summary>
        /// SelectedSuyongga, HasSingleSuyongga and HasNoSuyongga all read this list view model
        /// without a null check, so it must be assigned before the view reads them.
        /// </summary>
        public ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        #endregion  SuyonggaTotalInfoListVM Property

        #region SelectedSuyongga Property
        // _selectedSuyongga: the copy built is in InstallStatusDetailHistoryViewModel.cs
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // When Items holds exactly one entry, every read replaces the stored selection with
            // the first entry of RawItems. It writes the field directly, so the setter's push into
            // SubPanelVM and its change notification do not run for this replacement.
            get
            {
                if (HasSingleSuyongga == true)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;
            }
            set
            {
                // SubPanelVM is updated only when SetProperty reports a change. Selecting the same
                // entry again does not write it a second time.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    SubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }
        #endregion SelectedSuyongga Property

        #region HasSingleSuyongga Property
        // _hasSingleSuyongga: the copy built is in InstallStatusDetailHistoryViewModel.cs
        public bool HasSingleSuyongga
        {
            // The getter recomputes on every read from the current Items count and stores the
            // result in the field, so the returned value always matches the list. There is no
            // setter, so a change in the count raises no notification of its own.
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }
        #endregion HasSingleSuyongga Property
        #region HasNoSuyongga Property

        public bool HasNoSuyongga
        {
            // This is also evaluated on each read and is true only when Items is empty; the <=
            // comparison treats any non-positive count as empty.
            get => SuyonggaTotalInfoListVM.Items.Count <= 0;
        }
        #endregion HasNoSuyongga Property

        #region LastPageQueryParam Property

        public PaginationQueryItemViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        #endregion  LastPageQueryParam Property
        #region DataGridColumnFilterListVM Property

        /// <summary>
        /// This holds the column entries offered for filtering; CheckedDataGridColumnTypeList below
        /// holds the chosen column types as a separate value.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        { get => _dataGridColumnFilterListVM; set => SetProperty(ref _dataGridColumnFilterListVM, value); }
        #endregion DataGridColumnFilterListVM Property

        #region CheckedDataGridColumnTypeList Property

        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        { get => _checkedDataGridColumnTypeList; set => SetProperty(ref _checkedDataGridColumnTypeList, value); }
        #endregion CheckedDataGridColumnTypeList Property

        // _dics: the copy built is in InstallStatusDetailHistoryViewModel.cs (initialized to [])
        public List<Dictionary<string, string>> dics { get => _dics; set => SetProperty(ref _dics, value); }

        #region ShowInstallInfoManagementPopUp Property

        public bool ShowInstallInfoManagementPopUp
        {
            get => _showInstallInfoManagementPopUp;
            set => SetProperty(ref _showInstallInfoManagementPopUp, value);
        }
        #endregion ShowInstallInfoManagementPopUp Property
        #region InstallInfoManagementPopUpStatusAsNew Property

        public bool InstallInfoManagementPopUpStatusAsNew
        {
            get => _installInfoManagementPopUpStatusAsNew;
            set => SetProperty(ref _installInfoManagementPopUpStatusAsNew, value);
        }
        #endregion InstallInfoManagementPopUpStatusAsNew Property

        #region IsProjectProhibitEnabled Property

        public bool IsProjectProhibitEnabled
        {
            get => __isProjectProhibitEnabled;
            set => SetProperty(ref __isProjectProhibitEnabled, value);
        }
        #endregion IsProjectProhibitEnabled Property

        #region ShowPriorityWorkPopUp Property

        public bool ShowPriorityWorkPopUp
        {
            get => _showPriorityWorkPopUp;
            set => SetProperty(ref _showPriorityWorkPopUp, value);
        }
        #endregion ShowPriorityWorkPopUp Property
        #region ShowMemoManagementPopUp Property

        public bool ShowMemoManagementPopUp
        {
            get => _showMemoManagementPopUp;
            set => SetProperty(ref _showMemoManagementPopUp, value);
        }
        #endregion ShowMemoManagementPopUp Property

        #region ShowAsManagementPopUp Property

        public bool ShowAsManagementPopUp
        {
            get => _showAsManagementPopUp;
            set => SetProperty(ref _showAsManagementPopUp, value);
        }
        #endregion ShowAsManagementPopUp Property

        #region DefectExpirationDate Property

        /// <summary>
        /// Setting the date directly does not touch DefectExpirationYear. A later year change
        /// applies its difference to whatever date is stored then.
        /// </summary>
        public DateTime DefectExpirationDate
        {
            get => _defectExpirationDate;
            set => SetProperty(ref _defectExpirationDate, value);
        }
        #endregion DefectExpirationDate Property

        #region DefectExpirationYear Property

        public int DefectExpirationYear
        {
            get => _defectExpirationYear;
            set
            {
                // Each change of the year count moves DefectExpirationDate by the difference from
                // the previous count, so changes do not accumulate. For example, a date of
                // 2020-03-01 set to 2 becomes 2022-03-01; setting 3 afterwards gives 2023-03-01.
                // Setting the same value again does nothing.
                int previousYear = _defectExpirationYear;
                if (SetProperty(ref _defectExpirationYear, value))
                {
                    DefectExpirationDate = DefectExpirationDate.AddYears(_defectExpirationYear - previousYear);
                }
            }
        }
        #endregion DefectExpirationYear Property

        #region SelectColumnCommand Property

        /// <summary>
        /// Every command property below follows one pattern: ??= builds the RelayCommand on first
        /// read and caches it in its field, so bindings always receive the same instance, and its
        /// Can predicate decides whether the command may execute.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        #endregion SelectColumnCommand Property
        #region ApplyInterestSuyonggaCommand Property

        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
        #endregion ApplyInterestSuyonggaCommand Property
        #region MemoManagementCommand Property

        public ICommand MemoManagementCommand => _memoManagementCommand ??= new RelayCommand<object>(OnMemoManagement, CanMemoManagement);
        #endregion MemoManagementCommand Property
        #region ShowMemoCommand Property

        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        #endregion ShowMemoCommand Property
        #region ExcelExportCommand Property

        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        #endregion ExcelExportCommand Property
        #region OverallBySuyonggaWithRemoteUnitCommand Property

        public ICommand OverallBySuyonggaWithRemoteUnitCommand => _overallBySuyonggaWithRemoteUnitCommand ??= new RelayCommand<object>(OnOverallBySuyonggaWithRemoteUnit, CanOverallBySuyonggaWithRemoteUnit);
        #endregion OverallBySuyonggaWithRemoteUnitCommand Property
        #region RegisterMemoCommand Property

        public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
        #endregion RegisterMemoCommand Property
        #region RegisterASManagementCommand Property

        public ICommand RegisterASManagementCommand => _registerASManagementCommand ??= new RelayCommand<object>(OnRegisterASManagement, CanRegisterASManagement);
        #endregion RegisterASManagementCommand Property
        #region RegisterASCommand Property

        public ICommand RegisterASCommand => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
        #endregion RegisterASCommand Property
        #region RegisterASHistoryCommand Property

        public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ??= new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory);
        #endregion RegisterASHistoryCommand Property
        #region InstallInfoManagementViewCommand Property

        public ICommand InstallInfoManagementViewCommand => _installInfoManagementViewCommand ??= new RelayCommand<object>(OnInstallInfoManagementView, CanInstallInfoManagementView);
        #endregion InstallInfoManagementViewCommand Property
        #region InstallInfoManagementByRemoteUnitInstallViewCommand Property

        public ICommand InstallInfoManagementByRemoteUnitInstallViewCommand => _installInfoManagementByRemoteUnitInstallViewCommand ??= new RelayCommand<object>(OnInstallInfoManagementByRemoteUnitInstallView, CanInstallInfoManagementByRemoteUnitInstallView);
        #endregion InstallInfoManagementByRemoteUnitInstallViewCommand Property
        #region InstallInfoManagementByInstallInfoDetailCommand Property

        public ICommand InstallInfoManagementByInstallInfoDetailCommand => _installInfoManagementByInstallInfoDetailCommand ??= new RelayCommand<object>(OnInstallInfoManagementByInstallInfoDetail, CanInstallInfoManagementByInstallInfoDetail);
        #endregion InstallInfoManagementByInstallInfoDetailCommand Property
        #region InstallInfoManagementByASProcessCommand Property

        public ICommand InstallInfoManagementByASProcessCommand => _installInfoManagementByASProcessCommand ??= new RelayCommand<object>(OnInstallInfoManagementByASProcess, CanInstallInfoManagementByASProcess);
        #endregion InstallInfoManagementByASProcessCommand Property
        #region InstallInfoManagementByInstallChangeRequestCommand Property

        public ICommand InstallInfoManagementByInstallChangeRequestCommand => _installInfoManagementByInstallChangeRequestCommand ??= new RelayCommand<object>(OnInstallInfoManagementByInstallChangeRequest, CanInstallInfoManagementByInstallChangeRequest);
        #endregion InstallInfoManagementByInstallChangeRequestCommand Property
        #region InstallInfoManagementByInstallInfoChangeCommand Property

        public ICommand InstallInfoManagementByInstallInfoChangeCommand => _installInfoManagementByInstallInfoChangeCommand ??= new RelayCommand<object>(OnInstallInfoManagementByInstallInfoChange, CanInstallInfoManagementByInstallInfoChange);
        #endregion InstallInfoManagementByInstallInfoChangeCommand Property
        #region RemoteUnitDumpAsNotAvailableCommand Property

        public ICommand RemoteUnitDumpAsNotAvailableCommand => _remoteUnitDumpAsNotAvailableCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);
        #endregion RemoteUnitDumpAsNotAvailableCommand Property
        #region RemoteUnitDumpAsLostCommand Property

        public ICommand RemoteUnitDumpAsLostCommand => _remoteUnitDumpAsLostCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);
        #endregion RemoteUnitDumpAsLostCommand Property

        #region RemoteUnitInstallCancelRetrieveCommand Property

        public ICommand RemoteUnitInstallCancelRetrieveCommand => _remoteUnitInstallCancelRetrieveCommand ??= new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);
        #endregion RemoteUnitInstallCancelRetrieveCommand Property

        #region ProjectProhibitCommand Property

        public ICommand ProjectProhibitCommand => _projectProhibitCommand ??= new RelayCommand<object>(OnProjectProhibit, CanProjectProhibit);
        #endregion ProjectProhibitCommand Property

        #region DefectExpirationDateChangeCommand Property

        public ICommand DefectExpirationDateChangeCommand => _defectExpirationDateChangeCommand ??= new RelayCommand<object>(OnDefectExpirationDateChange, CanDefectExpirationDateChange);
        #endregion DefectExpirationDateChangeCommand Property

        #region PriorityWorkCommand Property

        public ICommand PriorityWorkCommand => _priorityWorkCommand ??= new RelayCommand<object>(OnPriorityWork, CanPriorityWork);
        #endregion PriorityWorkCommand Property
        #region PriorityWorkImposeCommand Property

        public ICommand PriorityWorkImposeCommand => _priorityWorkImposeCommand ??= new RelayCommand<object>(OnPriorityWorkImpose, CanPriorityWorkImpose);
        #endregion PriorityWorkImposeCommand Property
        #region PriorityWorkLiftCommand Property

        public ICommand PriorityWorkLiftCommand => _priorityWorkLiftCommand ??= new RelayCommand<object>(OnPriorityWorkLift, CanPriorityWorkLift);
        #endregion PriorityWorkLiftCommand Property
        #region QueryCommand Property

        /// <summary>
        /// The query and selection-changed commands that follow use the same lazy, cached
        /// construction as the commands above.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        #endregion QueryCommand Property

        #region ProjectSelectionChangedCommand Property

        public ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ??= new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged);
        #endregion ProjectSelectionChangedCommand Property
        #region CompanySelectionChangedCommand Property

        public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ??= new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged);
        #endregion CompanySelectionChangedCommand Property

        #region PhotoExportByPeriodLinkCommand Property

        public ICommand PhotoExportByPeriodLinkCommand => _photoExportByPeriodLinkCommand ??= new RelayCommand<object>(OnPhotoExportByPeriodLink, CanPhotoExportByPeriodLink);
        #endregion PhotoExportByPeriodLinkCommand Property

        #region TestCommand Property

        /// <summary>
        /// This shows a fixed error message (an alert).
        /// </summary>
        public ICommand TestCommand => _testCommand ??= new RelayCommand<object>(obj =>
        {
            // This command is built without a Can predicate, so it can always execute; the alert
            // is raised on this view model's Overlay.
            DialogManager.Alert(Overlay, "테스트");
        });

        #endregion TestCommand Property

        /// <summary>
        /// This only defers to the base decision and adds no condition of its own.
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// The base handling runs first, and only then does the web manual menu open.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // ManualLinkUrl is passed as the load parameter of the MANUAL_WEB menu request on this
            // view model's Overlay.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        #region SelectColumn Method

        /// <summary>
        /// This always returns true, so SelectColumnCommand is never disabled.
        /// </summary>
        bool CanSelectColumn(object obj) => true;

        /// <summary>
        /// 원격검침 유니트 표시 칼럼을 선택한다.
        /// </summary>
        /// <param name="obj"></param>
        void OnSelectColumn(object obj)
        {
            // Any exception thrown while toggling is logged and swallowed, so a failure here never
            // propagates out of the command.
            try
            {
                // This guard applies the same predicate as the bound command, so a direct call to
                // the handler follows the same rule.
                if (CanSelectColumn(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                // This logs the state before the toggle. For example, false logged here means the
                // selector is about to be shown.
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                // Negating the current value lets one command both open and close the column
                // selector.
                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                // The type, message and stack trace are written at ERROR level, and the method
                // then returns normally with the visibility left as it was before the failure.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
        #endregion SelectColumn Method

        #region ApplyInterestSuyongga Method

        /// <summary>
        /// ApplyInterestSuyonggaCommand is enabled only when there are changes to apply.
        /// </summary>
        bool CanApplyInterestSuyongga(object obj)
        {
            // Only a value equal to true enables the command; any other value of IsDirty leads to
            // false.
            if (IsDirty == true
                )
            {
                return true;
            }

            return false;
        }
        #endregion ApplyInterestSuyongga Method
    }
}
