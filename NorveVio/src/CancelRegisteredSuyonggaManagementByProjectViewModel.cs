/*
 * Backs a dialog that lists cancelled suyongga registrations for one project, narrowed to one
 * company within it. The constructor builds query parameters flagged for cancelled registrations
 * and resets their four filter groups. It fills the project dropdown from the remote-unit filter's
 * project list and builds a paged list whose page query goes to the main view model; the list's
 * events reach this class through weak handlers. Picking a project fills the company list and
 * selects the first company, and each id change is copied into the query parameters and clears the
 * pending target selection. The selected company's progress status sets a completion flag that
 * makes the save and unregister commands re-check whether they can run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;


namespace NorveVio
{
    public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        #region fields
        /// <summary>
        /// Holds 0 when no real project is chosen: the null branch and the dummy-node branch of
        /// SelectedTargetProject both set it to 0. Every change is copied into
        /// QueryParameterVM.SelectedProjectId.
        /// </summary>
        private int _selectedProjectId;
        /// <summary>
        /// Holds the ProjectCompanyMapId of the selected company, or 0 when the company list is
        /// empty or the first company has no payload. It is copied into QueryParameterVM on each
        /// change.
        /// </summary>
        private int _selectedProjectCompanyMapId;
        private IEnumerable<TreeViewItemByProjectInfoViewModel> _targetProjectList;
        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;
        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> _companyList;
        private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;
        private int _selectedTabIndex;
        private SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel _queryParameterVM;
        private int _selectedSuyonggaCountByList;
        private bool _isSelectedCompanyCompleted;
        private InstallStatusSummaryByProjectDtoViewModel _installStatusByProject;
        private InstallStatusSummaryByProjectCompanyDtoViewModel _installStatusByProjectCompany;
        private ServerCode _customerSite;
        private string _customerSiteName;
        private bool _asCompanyRole;
        private QueryFilterGroupType _queryFilterGroup;
        /// <summary>
        /// Column header captions, mostly taken from the localized resources when the object is
        /// created. The IMEI/UUID caption is the only literal one.
        /// </summary>
        private string _projectNameTitle = Res.common_Project;
        private string _companyTitle = Res.common_CompanyName;
        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        private string _customerNumberTitle = Res.common_CustomerNumber;
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        private string _siGunGuTitle = Res.common_SiGunGu;
        private string _addressTitle = Res.common_Address;
        private string _manufacturerCompanyTitle = Res.common_Manufacturer;
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        private string _caliberTypeTitle = Res.common_Caliber;
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        private string _meterCategoryTitle = Res.common_Classification;
        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        private string _faucetStatusTitle = Res.common_ControlCode;
        private string _businessSectorTitle = Res.common_BusinessSector;
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        private string _commTypeTitle = Res.common_CommunicationType;
        private string _buildStatusTitle = Res.common_BuildStatus;
        private string _blockTitle = Res.common_Block;
        private bool _isExcelExportEnabled = true;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;
        /// <summary>
        /// Rows waiting to be added to a bookmark group. Assigning a non-empty sequence through the
        /// property opens the bookmark popup.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isRegisterASEnabled;
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;

        /// <summary>
        /// Row payload selected in the list; the constructor sets it from the list's SelectedItem,
        /// or null when nothing is selected.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private bool _hasSingleSuyongga;
        private PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Paged list of result rows. Its pages come from
        /// MainVM.DataQuerySuyonggaRegisterManagementAsCancel, and its events are handled by this
        /// class.
        /// </summary>
        private ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        /// <summary>
        /// Pending selection and target data for an action. Both are set to null whenever the
        /// project id or the company map id really changes, so a stale selection never carries over
        /// to another project or company.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedTargetSuyonggaList;
        private RegisterUnregisterTargetDtoViewModel _targetDataVM;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaList;
        private bool _isTargetSuyonggaListValid;

        /// <summary>
        /// Command backing fields. IsSelectedCompanyCompleted calls _saveCommand and
        /// _unRegisterCommand through ?., so those two can still be null when the flag changes.
        /// </summary>
        private RelayCommand<object> _selectColumnCommand;
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        private RelayCommand<object> _showMemoCommand;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _registerMemoCommand;
        private RelayCommand<object> _registerASCommand;
        private RelayCommand<object> _installDoneManagementCommand;
        private RelayCommand<object> _installChangeManagementCommand;
        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        private RelayCommand<object> _remoteUnitDumpAsLostCommand;
        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;

        private RelayCommand<object> _projectSelectionChangedCommand;
        private RelayCommand<object> _companySelectionChangedCommand;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _unRegisterCommand;
        private RelayCommand<object> _saveCommand;
        private RelayCommand<object> _targetClearCommand;
        private RelayCommand<object> _overallBySuyonggaCommand;
        #endregion

        #region Ctors
        /// <summary>
        /// The optional parent is passed both to the base dialog and to the list view model built
        /// below.
        /// </summary>
        public CancelRegisteredSuyonggaManagementByProjectViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업별수용가등록관리-등록취소관리  VM";
            // MainVM must be assigned first, because UserInfo, CustomerSite and CustomerSiteName
            // are all read from it.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            // The parameters receive this view model as their parent, and AsCancelRegistered marks
            // them as the cancel-registered variant before any filter is reset.
            QueryParameterVM = new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(this);
            QueryParameterVM.AsCancelRegistered = true;
            // 내필터, 사업, 원격계량기, 미설치 여부 초기값 False 표시
            QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter(QueryFilterGroupType.NONE, false);
            QueryParameterVM.QueryFilterByProjectVM.ResetFilter(QueryFilterGroupType.NONE, false);
            QueryParameterVM.QueryFilterByRemoteUnitVM.ResetFilter(QueryFilterGroupType.NONE, false);
            QueryParameterVM.QueryFilterByCancelVM.ResetFilter(QueryFilterGroupType.NONE, false);

            // 사업 목록 표시
            TargetProjectList = QueryParameterVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            // Overrides the field's default of true, so Excel export starts out disabled.
            IsExcelExportEnabled = false;
            // The list is built only when none has been assigned yet. The event subscriptions
            // below are therefore made once for that instance.
            if (SuyonggaTotalInfoListVM == null)
            {
                // Each row's display name is its SuyonggaTitle. Its category is SuyonggaNumber,
                // with null turned into an empty string.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (SuyonggaTotalInfoDtoViewModel item) => { return item.SuyonggaInfo.SuyonggaTitle; },
                    GetItemCategoryDelegate = (SuyonggaTotalInfoDtoViewModel item) => { return item.SuyonggaInfo.SuyonggaNumber ?? ""; },
                    PageQueryDelegate = MainVM.DataQuerySuyonggaRegisterManagementAsCancel
                };

                // Row filter: a null, empty or whitespace keyword lets every row through, and an
                // object that is not a SuyonggaTotalInfoDtoViewModel also passes. Otherwise both
                // the keyword and SuyonggaTitle are lowercased before a substring test. For
                // example, the keyword "Apt" matches the title "Green APT 3", because both become
                // lowercase.
                SuyonggaTotalInfoListVM.Filter = (SuyonggaTotalInfoDtoViewModel obj) =>
                 {
                     if (obj is SuyonggaTotalInfoDtoViewModel vm)
                     {
                         var keyword = SuyonggaTotalInfoListVM.SearchKeyword;

                         if (string.IsNullOrWhiteSpace(keyword))
                         {
                             return true;
                         }

                         keyword = keyword.ToLower();

                         return vm.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                     }

                     return true;
                 };

                // The list is initialised before loading starts, and the load is started with a
                // null argument.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync(null);


                // The list reuses this view model's memo command, so showing a memo from a row
                // runs the same command as the dialog does.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // WeakEventManager looks up each event by its name string at runtime, so every
                // name here must match an event on the list type exactly. Weak handlers also mean
                // the list's events do not keep this view model alive.
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Takes the payload of the list's current selection, or null when nothing is
                // selected yet.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The same column filter list instance is given to ColumnSelectorVM below, so choices
            // made in the selector act on this dialog's grid columns.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.사업별수용가등록관리_등록취소);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 500
            };
        }
        #endregion

        #region Properties
        /// <summary>
        /// Init-only: it is set once in the constructor and read from there on.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// The side effects run only when the value really changes. For example, moving from
        /// project 3 to 7 sets QueryParameterVM.SelectedProjectId to 7 and clears the target list
        /// and the target data. Assigning 7 again does nothing.
        /// </summary>
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set
            {
                if (SetProperty(ref _selectedProjectId, value))
                {
                    QueryParameterVM.SelectedProjectId = _selectedProjectId;
                    SelectedTargetSuyonggaList = null;
                    TargetDataVM = null;
                }
            }
        }
        /// <summary>
        /// Same pattern as SelectedProjectId: a real change is copied into QueryParameterVM and
        /// clears the pending target selection and data.
        /// </summary>
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set
            {
                if (SetProperty(ref _selectedProjectCompanyMapId, value))
                {
                    QueryParameterVM.SelectedProjectCompanyMapId = _selectedProjectCompanyMapId;
                    SelectedTargetSuyonggaList = null;
                    TargetDataVM = null;
                }
            }
        }
        public IEnumerable<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get => _targetProjectList;
            set => SetProperty(ref _targetProjectList, value);
        }
        /// <summary>
        /// Choosing a project cascades. A dummy node resets the project id to 0, a real node uses
        /// its payload's ProjectId, and null clears the id, the company list and the company. In
        /// every case the row checks are then cleared.
        /// </summary>
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    if (_selectedTargetProject != null)
                    {
                        if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                        {
                            SelectedProjectId = 0;
                            // Cast throws if a child node is not a company item, and ToList takes
                            // a snapshot so later reads do not enumerate the children again.
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
                            if (CompanyList.IsNullOrEmpty())
                            {
                                SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }
                            else
                            {
                                var firstCompany = CompanyList.FirstOrDefault();
                                // Falls back to 0 when the first company or its payload is null.
                                SelectedProjectCompanyMapId = firstCompany?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = firstCompany;
                            }

                            // 외부 업체 사용자 로그인이면 드랍다운에 첫번째 사업을 초기값으로 설정
                            if (UserInfo.AsCompanyRole)
                            {
                                // Only when UserInfo.AsCompanyRole is set: the project id from the
                                // dummy branch is replaced by the id of the first real project
                                // that has a payload. The company list set above stays the dummy
                                // node's children.
                                TreeViewItemByProjectInfoViewModel targetProject = TargetProjectList.Where(i => i.Payload != null && i.IsDummy == false && i.IsSelectAllDummy == false).FirstOrDefault();
                                if (targetProject != null)
                                {
                                    // Setting the id here goes through the SelectedProjectId
                                    // setter again. That copies the new id into the query
                                    // parameters and clears the targets a second time.
                                    SelectedProjectId = targetProject.Payload.ProjectId;
                                }
                            }

                        }
                        else
                        {
                            SelectedProjectId = _selectedTargetProject.Payload.ProjectId;
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            if (CompanyList.IsNullOrEmpty())
                            {
                                SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }
                            else
                            {
                                var firstCompany = CompanyList.FirstOrDefault();
                                SelectedProjectCompanyMapId = firstCompany?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = firstCompany;
                            }
                        }
                    }
                    else
                    {
                        SelectedProjectId = 0;
                        CompanyList = null;
                        SelectedCompany = null;
                    }

                    // Passing false to the toggle clears all row checks, so checks made under the
                    // previous project do not carry over.
                    SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);
                }
            }
        }
        public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }
        /// <summary>
        /// Only a real change recomputes IsSelectedCompanyCompleted. That in turn prompts the save
        /// and unregister commands to re-check whether they can run.
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                if (SetProperty(ref _selectedCompany, value))
                {
                    if (_selectedCompany != null && _selectedCompany.Payload != null)
                    {
                        // Only a 완료 status sets the flag to true; any other status, or a null
                        // company or payload, clears it.
                        if (_selectedCompany.Payload.ProgressStatus is ProgressStatus.완료)
                        {
                            IsSelectedCompanyCompleted = true;
                        }
                        else
                        {
                            IsSelectedCompanyCompleted = false;
                        }
                    }
                    else
                    {
                        IsSelectedCompanyCompleted = false;
                    }
                }
            }
        }
        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set => SetProperty(ref _selectedTabIndex, value);
        }
        public SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        public int SelectedSuyonggaCountByList
        {
            get => _selectedSuyonggaCountByList;
            set => SetProperty(ref _selectedSuyonggaCountByList, value);
        }
        /// <summary>
        /// When the flag changes, NotifyCanExecuteChanged tells controls bound to save and
        /// unregister to query CanExecute again. Without it they would keep their old enabled state
        /// after the company changes.
        /// </summary>
        public bool IsSelectedCompanyCompleted
        {
            get => _isSelectedCompanyCompleted;
            set
            {
                if (SetProperty(ref _isSelectedCompanyCompleted, value))
                {
                    _saveCommand?.NotifyCanExecuteChanged();
                    _unRegisterCommand?.NotifyCanExecuteChanged();
                }
            }
        }
        public InstallStatusSummaryByProjectDtoViewModel InstallStatusByProject
        {
            get => _installStatusByProject;
            set => SetProperty(ref _installStatusByProject, value);
        }
        public InstallStatusSummaryByProjectCompanyDtoViewModel InstallStatusByProjectCompany
        {
            get => _installStatusByProjectCompany;
            set => SetProperty(ref _installStatusByProjectCompany, value);
        }
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }
        /// <summary>
        /// The title properties are bindable and settable, so a header caption can be replaced
        /// after construction and the view is notified.
        /// </summary>
        public string ProjectNameTitle
        {
            get => _projectNameTitle; set => SetProperty(ref _projectNameTitle, value);
        }
        public string CompanyTitle
        {
            get => _companyTitle; set => SetProperty(ref _companyTitle, value);
        }
        public string SuyonggaNameTitle
        {
            get => _suyonggaNameTitle; set => SetProperty(ref _suyonggaNameTitle, value);
        }
        public string CustomerNumberTitle
        {
            get => _customerNumberTitle; set => SetProperty(ref _customerNumberTitle, value);
        }
        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value);
        }
        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle; set => SetProperty(ref _suyonggaThingNumberTitle, value);
        }
        public string SiGunGuTitle
        {
            get => _siGunGuTitle; set => SetProperty(ref _siGunGuTitle, value);
        }
        public string AddressTitle
        {
            get => _addressTitle; set => SetProperty(ref _addressTitle, value);
        }
        public string ManufacturerCompanyTitle
        {
            get => _manufacturerCompanyTitle; set => SetProperty(ref _manufacturerCompanyTitle, value);
        }
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value);
        }
        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value);
        }
        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value);
        }
        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value);
        }
        public string MeterUnitReplaceDateTitle
        {
            get => _meterUnitReplaceDateTitle; set => SetProperty(ref _meterUnitReplaceDateTitle, value);
        }
        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value);
        }
        public string BusinessSectorTitle
        {
            get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value);
        }
        public string RemoteUnitUniqueIdTitle
        {
            get => _remoteUnitUniqueIdTitle; set => SetProperty(ref _remoteUnitUniqueIdTitle, value);
        }
        public string RemoteUnitTypeTitle
        {
            get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value);
        }
        public string RemoteUnitInstallDateTitle
        {
            get => _remoteUnitInstallDateTitle; set => SetProperty(ref _remoteUnitInstallDateTitle, value);
        }
        public string CommTypeTitle
        {
            get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value);
        }
        public string BuildStatusTitle
        {
            get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value);
        }
        public string BlockTitle
        {
            get => _blockTitle; set => SetProperty(ref _blockTitle, value);
        }
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        /// <summary>
        /// Bound to the bookmark group popup; it is driven from SuyonggaInfoListToBookmarkAdd.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        /// <summary>
        /// The popup follows the list: a null or empty sequence hides it and any other sequence
        /// shows it. Because the setter acts only on a change, assigning the same reference again
        /// after the popup was closed does not reopen it.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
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
        #endregion
    }
}
