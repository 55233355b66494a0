/*
 * Dialog view model for saving photos over a period, per meter unit: the user picks a project and
 * a company, and those choices are written as ids into QueryParameterVM, which the query and
 * Excel-export commands use. The constructor builds a paged list of SuyonggaTotalInfoDtoViewModel
 * records that pulls its pages through a MainVM delegate and filters them by keyword. It also
 * builds a column filter list that it shares with a column selector, and a file viewer set up to
 * download photos. Order matters in the constructor: UserInfo and Init() come before
 * QueryParameterVM is created, and QueryFilterByMeterUnitVM must already be set when its
 * TargetProjectList is read.
 */
using CommunityToolkit.Mvvm.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using DorleZo;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

using static DorleZo.ItemsControlViewModel<NorveVio.PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, NorveVio.SuyonggaTotalInfoDtoViewModel>;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodByMeterUnitViewModel
        : DialogViewModel
    {
        /// <summary>
        /// Backing field for TargetProjectList; the constructor fills it with a lazy LINQ query,
        /// not a copied list.
        /// </summary>
        private IEnumerable<TreeViewItemByProjectInfoViewModel> _targetProjectList;

        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

        /// <summary>
        /// Backing field for CompanyList; the SelectedTargetProject setter replaces it with a list
        /// built from the chosen project's child nodes.
        /// </summary>
        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> _companyList;

        private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;

        private QueryFilterByMeterUnitDtoViewModel _queryFilterByMeterUnitVM;

        private PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel _queryParameterVM;

        private ColumnSelectorViewModel _columnSelectorVM;

        private bool _columnSelectorVisible;

        /// <summary>
        /// BookMark 그룹 선택 프롭업 출력여부
        /// </summary>
        private bool _showBookMarkGroupPopup;

        /// <summary>
        /// 일련번호 그룹에 추가대상 리스트
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

        /// <summary>
        /// 일련번호 그룹에 삭제대상 리스트
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        /// <summary>
        /// 일련번호 그룹에 삭제대상만 존재하는지 여부
        /// </summary>
        private bool _hasOnlyRemoveItems;

        /// <summary>
        /// Starts as true, but the constructor sets IsExcelExportEnabled to false, so the dialog
        /// opens with export disabled.
        /// </summary>
        private bool _isExcelExportEnabled = true;

        private bool _isShowMemoEnabled;

        private bool _isRegisterMemoEnabled;

        private bool _isRegisterASEnabled;

        private bool _isInstallDoneManagementEnabled;

        private bool _isInstallChangeManagementEnabled;

        private bool _isRemoteUnitDumpAsNotAvailableEnabled;

        private bool _isRemoteUnitDumpAsLostEnabled;

        private bool _isRemoteUnitInstallCancelRetrieveEnabled;

        private ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// Holds only the last value computed by HasSingleSuyongga; the getter recomputes it on
        /// every read.
        /// </summary>
        private bool _hasSingleSuyongga;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoAllList;

        /// <summary>
        /// Backing field for LastPageQueryParam; it is only stored and exposed through the
        /// property.
        /// </summary>
        private PaginationQueryItemViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel> _lastPageQueryParam;

        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        private FileItemsViewModel _attatchedFilesVM;

        private ServerCode _customerSite;

        private string _customerSiteName;

        private RelayCommand<object> _selectColumnCommand;

        private RelayCommand<object> _applyInterestSuyonggaCommand;

        private RelayCommand<object> _showMemoCommand;

        private RelayCommand<object> _excelExportCommand;

        private RelayCommand<object> _queryCommand;

        private RelayCommand<object> _projectSelectionChangedCommand;

        private RelayCommand<object> _companySelectionChangedCommand;

        /// <summary>
        /// 사진 보기
        /// </summary>
        private RelayCommand<object> _photoViewCommand;

        //사진 수기 저장     
        private RelayCommand<object> _photo2SaveCommand;

        private RelayCommand<object> _photoSaveCommand;

        private RelayCommand<object> _photoSaveAllCommand;

        private RelayCommand<object> _overallBySuyonggaCommand;

        private RelayCommand<object> _maintenanceManagementDetailViewCommand;

        private List<FileInfoViewModel> _attatchedFileList = new List<FileInfoViewModel>();

        private List<FileInfoViewModel> _attatchedFileByPhotoList = new List<FileInfoViewModel>();

        /// <summary>
        /// Keys are value tuples, so a lookup matches only when both SuyonggaNumber and PhotoDesc
        /// are equal using the default string comparison, which is case-sensitive.
        /// </summary>
        private Dictionary<(string SuyonggaNumber, string PhotoDesc), List<FileInfoViewModel>> _attatchedFileByPhotoListDict = new Dictionary<(string SuyonggaNumber, string PhotoDesc), List<FileInfoViewModel>>();

        private string _imgOutErrLog;

        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        /// <summary>
        /// Column header texts start from localized resource strings.
        /// </summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

        private string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;


        /// <summary>
        /// 생성자
        /// </summary>
        public PhotoOutputByPeriodByMeterUnitViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "기간별 사진 저장(계량기) VM";

            // MainVM is the shared singleton, and UserInfo comes from its AppConfig; both must be
            // set before any project or company selection, because those setters read
            // UserInfo.AsCompanyRole.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "기간별 사진 저장";

            CustomerSite = MainVM.CustomerSite;

            // QueryParameterVM is still null at this point, and the project and company setters
            // write into it, so a changed selection must not reach those setters until the next
            // statement has run.
            Init();

            // Hands this view model's own command objects to the parameter view model, so the
            // query and export buttons in the filter area run the commands defined here.
            QueryParameterVM = new PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 150;

            // Dummy and select-all nodes are left out. Where is deferred, so every enumeration
            // reads QueryFilterByMeterUnitVM.TargetProjectList again; later changes to that source
            // show up here.
            TargetProjectList = QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);

            IsExcelExportEnabled = false;

            // The list view model is created only when none exists yet, so the paging delegate,
            // the filter and the event subscriptions below are set up once.
            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,

                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.SuyonggaInfo.SuyonggaTitle;
                    },

                    GetItemCategoryDelegate = (item) =>
                    {
                        // A null SuyonggaNumber becomes an empty category, so grouping never gets
                        // a null key.
                        return item.SuyonggaInfo.SuyonggaNumber ?? "";
                    },

                    PageQueryDelegate = MainVM.DataQueryCompletionPhotoOutputByPeriodByMeterUnit,
                };

                // Objects of any other type always pass. A blank or whitespace keyword shows
                // everything. Otherwise both the title and the keyword are lower-cased and matched
                // as a substring, so the keyword "AB" matches the title "xAbc".
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword) == true)
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();

                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }

                    return true;
                };

                // InitiaizeVM runs before LoadAsync. The load is not awaited, so the constructor
                // goes on while loading may still be running.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // WeakEventManager holds the handlers weakly, so the list does not keep this view
                // model alive. The events are found by name at run time, so renaming an event
                // breaks this only at run time, not at compile time.
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Starts from the list's current selection, or null if there is none. The
                // SelectedSuyongga getter still returns the first raw item whenever the list has
                // exactly one item.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.준공사진저장_기간별);

            // The selector gets the same DataGridColumnFilterListVM instance, so visibility
            // changes made in the selector act directly on the grid's column list.
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                //컬럼목록 가시성 제어용
                DataGridColumnFilterListVM = DataGridColumnFilterListVM
            };


            // Falls back to false when MainVM is null and is passed on as the file viewer's
            // shrink-disabled setting.
            bool flag = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // Sets up the image viewer for download only: files can be checked one by one or all
            // at once and downloaded, while delete and constraint guides are off.
            AttatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, flag, this)
            {
                TitleText = "이미지보기",
                Title = "",
                MainItemTitle = "사진설명",

                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,

                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                OkContents = Res.common_Download,
                CancelContents = Res.common_Exit
            };

            // Clears any raw file data so the viewer starts empty before photos are loaded.
            AttatchedFilesVM.FileRawDataList.Clear();

            // Adds the suffix only when a save folder is set, so "D:\Out" becomes "D:\Out_계량기",
            // while a blank path stays blank instead of turning into the bare suffix.
            if(string.IsNullOrWhiteSpace(AttatchedFilesVM.FileSaveFolderPath) == false)
            {
                AttatchedFilesVM.FileSaveFolderPath = AttatchedFilesVM.FileSaveFolderPath + "_계량기";
            }

            // Creates the per-menu settings dictionary on the shared MainVM if it is missing, so
            // later lookups by MenuType do not hit a null dictionary.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }

        /// <summary>
        /// 메인뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        public SettingByMenu MenuSetting { get; set; }

        #region Binding Propeties

        /// <summary>
        /// 대상프로젝트(관)목록
        /// </summary>
        public IEnumerable<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get { return _targetProjectList; }
            set { SetProperty(ref _targetProjectList, value); }
        }

        /// <summary>
        /// 선택한 대상프로젝트(관)
        /// </summary>
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get { return _selectedTargetProject; }
            set
            {
                // Nothing below runs unless the value actually changed; choosing the same project
                // again keeps the current company and ids.
                if (SetProperty(ref _selectedTargetProject, value) == true)
                {
                    if (_selectedTargetProject != null)
                    {
                        // For the dummy or select-all node, the project id is reset to 0 and the
                        // company list comes from that node's children.
                        if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                        {
                            QueryParameterVM.SelectedProjectId = 0;

                            // Cast throws if any child node is not a
                            // TreeViewItemByProjectCompanyInfoViewModel. ToList stores a snapshot,
                            // so later changes to the children do not show in CompanyList.
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            if (CompanyList.IsNullOrEmpty())
                            {
                                QueryParameterVM.SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }
                            else
                            {
                                var dummy = CompanyList.FirstOrDefault();

                                // The map id is set here first, but the SelectedCompany assignment
                                // on the next line can overwrite it through that setter. Example:
                                // if the first company is a dummy, the setter resets the id to 0,
                                // or, for a company-role user, sets it to the first real company's
                                // id. If the same company was already selected, the setter does
                                // nothing and this value stays.
                                QueryParameterVM.SelectedProjectCompanyMapId = dummy?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = dummy;

                            }

                            // Company-role users never keep project id 0: it is replaced by the
                            // first real project in TargetProjectList, when one exists.
                            if (UserInfo.AsCompanyRole)
                            {
                                var selectableProject = TargetProjectList.Where(i => i.Payload != null && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                                if (selectableProject != null)
                                {
                                    QueryParameterVM.SelectedProjectId = selectableProject.Payload.ProjectId;
                                }
                            }
                        }
                        else
                        {
                            // A non-dummy node is expected to have a Payload; the project id is
                            // read from it without a null check.
                            QueryParameterVM.SelectedProjectId = _selectedTargetProject.Payload.ProjectId;

                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            if (CompanyList.IsNullOrEmpty())
                            {
                                QueryParameterVM.SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }
                            else
                            {
                                var dummy = CompanyList.FirstOrDefault();

                                QueryParameterVM.SelectedProjectCompanyMapId = dummy?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = dummy;

                            }
                        }
                    }
                    else
                    {
                        // Clearing the project also clears the company list and selection, and the
                        // SelectedCompany setter then resets the map id to 0.
                        QueryParameterVM.SelectedProjectId = 0;

                        CompanyList = null;
                        SelectedCompany = null;
                    }
                }
            }
        }

        /// <summary>
        /// 대상거래처(설비업체)목록
        /// </summary>
        public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
        {
            get { return _companyList; }
            set { SetProperty(ref _companyList, value); }
        }

        /// <summary>
        /// 선택한 대상거래처(설비업체)
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
        {
            get { return _selectedCompany; }
            set
            {
                // Runs only on an actual change. Null resets the map id to 0 and stops.
                if (SetProperty(ref _selectedCompany, value) == true)
                {
                    if (_selectedCompany == null)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = 0;

                        return;
                    }

                    // For dummy or select-all, the map id is 0 unless the user has a company role.
                    // In that case the first real company is used: for [dummy, A(map 7), B(map 9)]
                    // the id becomes 7. With no real company the id stays 0.
                    if (_selectedCompany.IsDummy || _selectedCompany.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = 0;

                        if (UserInfo.AsCompanyRole)
                        {
                            var foundCompany = CompanyList.Where(i => i.Payload != null && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();

                            if (foundCompany == null)
                            {//대상설비업체가 없으므로 여기서 끝
                                return;
                            }

                            QueryParameterVM.SelectedProjectCompanyMapId = foundCompany.Payload.ProjectCompanyMapId;
                        }
                    }
                    else
                    {
                        // A real company writes its own ProjectCompanyMapId; its Payload is
                        // expected to be non-null.
                        QueryParameterVM.SelectedProjectCompanyMapId = _selectedCompany.Payload.ProjectCompanyMapId;
                    }
                }
            }
        }

        /// <summary>
        /// 쿼리필터(검색필터)관련 뷰모델
        ///  - 쿼리파라미터(대상수용가일련번호, 대상수용가명)
        /// </summary>
        public QueryFilterByMeterUnitDtoViewModel QueryFilterByMeterUnitVM
        {
            get { return _queryFilterByMeterUnitVM; }
            set { SetProperty(ref _queryFilterByMeterUnitVM, value); }
        }

        /// <summary>
        /// 쿼리파라미터(검색기준값) 뷰모델
        ///  - 대상프로젝트(관)아이디/대상거래처(설비업체)맵아이디/대상수용가일련번호/대상수용가명/대상수용가RTU아이디/대상수용가IVR아이디/대상수용가EndDevice아이디
        /// </summary>
        public PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }

        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }

        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }

        /// <summary>
        /// BookMark 그룹 선택 프롭업 출력여부
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value); }
        }

        /// <summary>
        /// 일련번호 그룹에 삭제대상만 존재하는지 여부
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value); }
        }

        /// <summary>
        /// 일련번호 그룹에 추가대상 리스트
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                // The group popup is shown only when the add list is non-empty; it is re-evaluated
                // only when a different list reference is assigned.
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

        /// <summary>
        /// 일련번호 그룹에 삭제대상 리스트
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
            set
            {
                // HasOnlyRemoveItems is true only when there are items to remove and the popup is
                // hidden, so this depends on SuyonggaInfoListToBookmarkAdd being assigned first.
                // Example: add list empty and two items to remove gives popup false, so this is
                // true. Assigning the add list afterwards does not recompute it.
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }

        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set { SetProperty(ref _isExcelExportEnabled, value); }
        }

        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set { SetProperty(ref _isShowMemoEnabled, value); }
        }

        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set { SetProperty(ref _isRegisterMemoEnabled, value); }
        }

        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set { SetProperty(ref _isRegisterASEnabled, value); }
        }

        public bool IsInstallDoneManagementEnabled
        {
            get { return _isInstallDoneManagementEnabled; }
            set { SetProperty(ref _isInstallDoneManagementEnabled, value); }
        }

        public bool IsInstallChangeManagementEnabled
        {
            get { return _isInstallChangeManagementEnabled; }
            set { SetProperty(ref _isInstallChangeManagementEnabled, value); }
        }

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
        }

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get { return _isRemoteUnitDumpAsLostEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
        }

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
            set { SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
        }

        public ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get { return _suyonggaTotalInfoListVM; }
            set
            {
                SetProperty(ref _suyonggaTotalInfoListVM, value);
            }
        }

        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // With exactly one item, the field is overwritten with the first raw item on every
                // read, and no change notification is raised. The count is taken from Items while
                // the returned record comes from RawItems.
                if (HasSingleSuyongga == true)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                SetProperty(ref _selectedSuyongga, value);
            }
        }

        /// <summary>
        /// 수용가 데이터가 1건만 있는지 여부
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                // Recomputed from the current Items count on each read; this property never raises
                // a change notification, so bindings see a new value only when something else
                // makes them read again.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// 수용가일련번호 전체목록(관심수용가의 존재유무 체크용)
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoAllList
        {
            get { return _suyonggaInfoAllList; }
            set { SetProperty(ref _suyonggaInfoAllList, value); }
        }

        public PaginationQueryItemViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        /// <summary>
        /// DataGrid컬럼정보 출력여부 선택 뷰모델
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }

        /// <summary>
        /// 현재 체크된 데이터그리드 데이터윈도우타입(출력)목록
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }

        public FileItemsViewModel AttatchedFilesVM
        {
            get { return _attatchedFilesVM; }
            set { SetProperty(ref _attatchedFilesVM, value); }
        }

        /// <summary>
        /// SetProperty notifies only when a different list reference is assigned; adding to or
        /// removing from the list in place raises no notification.
        /// </summary>
        public List<FileInfoViewModel> AttatchedFileList
        {
            get { return _attatchedFileList; }
            set { SetProperty(ref _attatchedFileList, value); }
        }

        public List<FileInfoViewModel> AttatchedFileByPhotoList
        {
            get { return _attatchedFileByPhotoList; }
            set { SetProperty(ref _attatchedFileByPhotoList, value); }
        }

        /// <summary>
        /// Replacing the whole dictionary raises a notification, but adding or changing entries in
        /// place does not.
        /// </summary>
        public Dictionary<(string SuyonggaNumber, string PhotoDesc), List<FileInfoViewModel>> AttatchedFileByPhotoListDict
        {
            get { return _attatchedFileByPhotoListDict; }
            set { SetProperty(ref _attatchedFileByPhotoListDict, value); }
        }

        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }

        #endregion
    }
}
