/*
 * Backs a dialog that queries entries over a period and saves their photos. The constructor builds
 * a query parameter VM that shares this VM's query and export commands, a paged list of
 * SuyonggaTotalInfoDtoViewModel rows filled through MainVM.DataQueryCompletionPhotoOutputByPeriod,
 * a column filter and selector, and a photo viewer that can only download. Project and company
 * selection cascade: picking a project fills CompanyList and picks its first company, and both
 * setters write ids into QueryParameterVM, using 0 for placeholder or missing choices. Both
 * setters dereference QueryParameterVM, so it must exist before either selection changes. The
 * list's events are attached through WeakEventManager, and the bookmark add and remove lists drive
 * the popup flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Web.WebView2.Core;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodViewModel : DialogViewModel
	{
        /// <summary>
        /// Construction order matters: QueryParameterVM is built before the list and filters, and
        /// the list's events are hooked before the initial selection is read from it.
        /// </summary>
        public PhotoOutputByPeriodViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "기간별 사진 저장 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "기간별 사진 저장";
            Init();
            // Reading QueryCommand and ExcelExportCommand here creates the cached RelayCommands,
            // so the parameter VM and this VM hold the same instances and share their CanExecute
            // state.
            QueryParameterVM = new PhotoOutputByPeriodQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            // Sets the height of the extra filter area in the query filter to 150.
            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 150d;

            // Drops dummy and select-all placeholder nodes. Where is deferred, so the filter runs
            // again on each enumeration and follows later changes to the source list.
            TargetProjectList = QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);

            // Overrides the field's default of true, so export starts disabled until something
            // enables it.
            IsExcelExportEnabled = false;
            // The list is built only if nothing earlier in construction has assigned it.
            if (SuyonggaTotalInfoListVM == null)
            {
                // A row shows its SuyonggaTitle as its name and is grouped by SuyonggaNumber, with
                // a null number mapped to an empty category so all such rows share one group.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                    GetItemCategoryDelegate = (item) => item.SuyonggaInfo.SuyonggaNumber ?? "",
                    PageQueryDelegate = MainVM.DataQueryCompletionPhotoOutputByPeriod

                };
                // Null rows and a blank or whitespace keyword let every row through. Otherwise the
                // match is a case-insensitive substring test done by lowering both sides; for
                // example, keyword "AB" matches the title "xabc" but not "xa-b".
                SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>(obj =>
                {
                    if (obj is not null)
                    {
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                            return true;
                        return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword.ToLower());
                    }
                    else
                        return true;
                });
                // The list is initialized before loading starts.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                // The call is not awaited, so the constructor carries on without waiting for the
                // load to finish.
                SuyonggaTotalInfoListVM.LoadAsync();

                // Gives the list this VM's memo command, so rows can invoke it.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // WeakEventManager holds these handlers weakly, so the list's events do not keep
                // this VM alive. Each event is named by a string that has to match the list's
                // event name exactly.
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Takes the list's current selection as the starting entry, or null when nothing
                // is selected.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }
            // Builds the column filter list for this screen's own DataGridColumnFilterTarget.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.준공사진저장_기간별);
            // The selector receives the same filter list instance, so column choices made in the
            // selector show up in DataGridColumnFilterListVM.
            ColumnSelectorVM = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM };

            // The photo viewer here is download-only. Deletion and editing are off, while checking
            // files and downloading them are on.
            AttatchedFilesVM = new FileItemsViewModel(
                isFileSizeShrinkDisabled: MainVM?.IsFileSizeShrinkDisabled ?? false,
                parent: this)
            {
                TitleText = "이미지보기",
                Title = "",
                MainItemTitle = "사진설명",
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,
                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                OkContents = FensaTia.Localization.Res.common_Download,
                CancelContents = FensaTia.Localization.Res.common_Exit,
            };
            // Starts the viewer with no raw file data.
            AttatchedFilesVM.FileRawDataList.Clear();      
            // A blank save path is left unchanged. Otherwise the suffix "_단말기" is appended, so for
            // example "C:\Photos" becomes "C:\Photos_단말기" and downloads go to that separate
            // folder.
            if (string.IsNullOrWhiteSpace(AttatchedFilesVM.FileSaveFolderPath) == false)
            {
                AttatchedFilesVM.FileSaveFolderPath = AttatchedFilesVM.FileSaveFolderPath + "_단말기"; ;
            }

            // Makes sure the per-menu settings dictionary on the shared main VM exists before
            // anything reads or writes it.
            if (MainVM.SettingByMenuDict == null)
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
        }
        /// <summary>
        /// Set once during construction to the application-wide ViewModelMain instance.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }
        /// <summary>
        /// Backing field for IsExcelExportEnabled. The constructor sets it to false through the
        /// property.
        /// </summary>
        private bool _isExcelExportEnabled = true;

        #region Filter
        /// <summary>
        /// Holds the selectable projects with the placeholder nodes already removed in the
        /// constructor.
        /// </summary>
        public IEnumerable<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get => _targetProjectList;
            set => SetProperty(ref _targetProjectList, value);
        }

        /// <summary>
        /// The cascade runs only when SetProperty reports a real change, so assigning the same
        /// project again does not refresh CompanyList or the ids.
        /// </summary>
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    if (_selectedTargetProject is not null)
                    {
                        // For a placeholder project the project id becomes 0, but its children
                        // still supply the company list.
                        if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                        {
                            QueryParameterVM.SelectedProjectId = 0;
                            // Cast requires every child node to be a
                            // TreeViewItemByProjectCompanyInfoViewModel; any other node type makes
                            // ToList throw InvalidCastException.
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            if (CompanyList.IsNullOrEmpty() == false)
                            {
                                var selected = CompanyList.First();
                                // The map id is written before SelectedCompany changes because
                                // that setter does nothing if the first company is already
                                // selected. When the company does change, its setter overwrites
                                // this value, for example with 0 for a placeholder company.
                                QueryParameterVM.SelectedProjectCompanyMapId = selected?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = selected;
                            }
                            else
                            {
                                QueryParameterVM.SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }

                            // A company-role user does not keep a project id of 0 under a
                            // placeholder; the id is replaced with that of the first real project
                            // in TargetProjectList. If no real project exists, the id stays 0.
                            if (UserInfo.AsCompanyRole)
                            {
                                var selectedProject = TargetProjectList.Where(i => i.Payload is not null && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                                if (selectedProject != null)
                                {
                                    QueryParameterVM.SelectedProjectId = selectedProject.Payload.ProjectId;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // For a non-placeholder node the code expects Payload to be non-null.
                            QueryParameterVM.SelectedProjectId = _selectedTargetProject.Payload.ProjectId;
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            if (CompanyList.IsNullOrEmpty() == false)
                            {
                                var selected = CompanyList.First();
                                QueryParameterVM.SelectedProjectCompanyMapId = selected?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = selected;
                            }
                            else
                            {
                                QueryParameterVM.SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }
                        }
                    }
                    else
                    {
                        // Clearing the project also clears the company list and the company, which
                        // in turn resets the map id to 0 through the SelectedCompany setter.
                        QueryParameterVM.SelectedProjectId = 0;
                        CompanyList = null;
                        SelectedCompany = null;
                    }
                }
            }
        }
        private IEnumerable<TreeViewItemByProjectInfoViewModel> _targetProjectList;
        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

        public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }

        /// <summary>
        /// Turns the chosen company into QueryParameterVM.SelectedProjectCompanyMapId. None or a
        /// placeholder gives 0, except that a company-role user gets the first real company's id. A
        /// real company gives its own ProjectCompanyMapId; for example, a company whose map id is
        /// 42 sets 42.
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                if (SetProperty(ref _selectedCompany, value))
                {
                    if (_selectedCompany is null)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = 0;
                    }
                    else if (_selectedCompany.IsDummy || _selectedCompany.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = 0;
                        if (UserInfo.AsCompanyRole)
                        {
                            // Looks for a real company with a payload. If none exists the id stays
                            // 0, and the early return skips the assignment.
                            var selected = CompanyList.Where(i => i.Payload is not null && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                            if (selected == null) return;
                            QueryParameterVM.SelectedProjectCompanyMapId = selected.Payload.ProjectCompanyMapId;
                        }
                    }
                    else
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = _selectedCompany.Payload.ProjectCompanyMapId;
                    }
                }
            }
        }
        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> _companyList;
        private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;


        public QueryFilterByRemoteUnitDtoViewModel QueryFilterByRemoteUnitVM
        {
            get => _queryFilterByRemoteUnitVM;
            set => SetProperty(ref _queryFilterByRemoteUnitVM, value);
        }
        private QueryFilterByRemoteUnitDtoViewModel _queryFilterByRemoteUnitVM;

        public PhotoOutputByPeriodQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private PhotoOutputByPeriodQueryParameterDtoViewModel _queryParameterVM;
        #endregion

        #region ColumnSelector
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        private ColumnSelectorViewModel _columnSelectorVM;

        
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        private bool _columnSelectorVisible;
        #endregion

        #region BookMark
        /// <summary>
        /// Set true by SuyonggaInfoListToBookmarkAdd whenever that list is non-empty.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        private bool _showBookMarkGroupPopup;

        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        private bool _hasOnlyRemoveItems;

        /// <summary>
        /// The popup shows exactly when there are rows to add, and it is hidden again when the list
        /// becomes null or empty.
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
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

        /// <summary>
        /// HasOnlyRemoveItems reads ShowBookMarkGroupPopup at the moment of assignment, so the add
        /// list must be assigned first. For example, with an empty add list and 2 rows to remove it
        /// is true; with 1 row to add and 2 to remove it is false.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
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
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        #endregion

        /// <summary>
        /// Bound to the export control. The constructor sets it to false.
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        /// <summary>
        /// Each of these enable flags raises change notification only when its value actually
        /// changes.
        /// </summary>
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }
        bool _isShowMemoEnabled;

        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }
        bool _isRegisterMemoEnabled;

        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }
        bool _isRegisterASEnabled;

        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
        bool _isInstallDoneManagementEnabled;

        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
        bool _isInstallChangeManagementEnabled;

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
        bool _isRemoteUnitDumpAsNotAvailableEnabled;

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
        bool _isRemoteUnitDumpAsLostEnabled;

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }
        bool _isRemoteUnitInstallCancelRetrieveEnabled;
        /// <summary>
        /// Paged list of result rows. It is created and wired in the constructor, and the filter,
        /// selection and event handlers depend on it.
        /// </summary>
        public ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        private ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        /// <summary>
        /// Whenever the list's Items holds exactly one row, the getter overwrites the stored
        /// selection with the first entry of RawItems and returns that entry, regardless of what
        /// was last set. Because the overwrite raises no change notification, bindings refresh only
        /// when something else notifies.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga 
        {
            get 
            {
                if (HasSingleSuyongga == true)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                
                return _selectedSuyongga;
            }
            set => SetProperty(ref _selectedSuyongga, value);
        }

        SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// Recomputed from Items.Count on every read. The cached field is only written here and
        /// raises no notification, so the view does not learn on its own when the count changes.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        bool _hasSingleSuyongga;
        /// <summary>
        /// Holds the most recent paged query parameters.
        /// </summary>
        public PaginationQueryItemViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        private PaginationQueryItemViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel> _lastPageQueryParam;

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

        /// <summary>
        /// The column types currently checked in the column filter.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        /// <summary>
        /// The download-only photo viewer that the constructor configures.
        /// </summary>
        public FileItemsViewModel AttatchedFilesVM
        {
            get => _attatchedFilesVM;
            set => SetProperty(ref _attatchedFilesVM, value);
        }
        private FileItemsViewModel _attatchedFilesVM;

        public List<FileInfoViewModel> AttatchedFileList
        {
            get => _attatchedFileList;
            set => SetProperty(ref _attatchedFileList, value);
        }
        private List<FileInfoViewModel> _attatchedFileList = new List<FileInfoViewModel>();

        /// <summary>
        /// Groups files by the (MeterAddr, Dgt) pair. Tuple keys compare by value, so two entries
        /// with equal strings share one list.
        /// </summary>
        public Dictionary<(string MeterAddr, string Dgt), List<FileInfoViewModel>> AttatchedFileByPhotoListDict
        {
            get => _attatchedFileByPhotoListDict;
            set => SetProperty(ref _attatchedFileByPhotoListDict, value);
        }
        private Dictionary<(string MeterAddr, string Dgt), List<FileInfoViewModel>> _attatchedFileByPhotoListDict = new Dictionary<(string MeterAddr, string Dgt), List<FileInfoViewModel>>();

        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        #region Commands
        /// <summary>
        /// Each command is created on first read and cached in its field, so every later read
        /// returns the same instance, with CanExecute supplied by the paired Can method.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        private RelayCommand<object> _selectColumnCommand;

        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
        private RelayCommand<object> _applyInterestSuyonggaCommand;

        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        private RelayCommand<object> _showMemoCommand;

        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private RelayCommand<object> _excelExportCommand;

        /// <summary>
        /// QueryParameterVM receives this same instance in the constructor, so both raise the same
        /// CanQuery checks.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        private RelayCommand<object> _queryCommand;

        /// <summary>
        /// Together with CompanySelectionChangedCommand, this is the hook through which the view
        /// reports project and company choices.
        /// </summary>
        public ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ?? (_projectSelectionChangedCommand = new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged));
        private RelayCommand<object> _projectSelectionChangedCommand;
       
        public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ?? (_companySelectionChangedCommand = new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged));
        private RelayCommand<object> _companySelectionChangedCommand;

        public ICommand PhotoViewCommand => _photoViewCommand ?? (_photoViewCommand = new RelayCommand<object>(OnPhotoView, CanPhotoView));
        private RelayCommand<object> _photoViewCommand;

        /// <summary>
        /// PhotoSaveCommand and PhotoSaveAllCommand are separate instances, each with its own
        /// CanExecute method.
        /// </summary>
        public ICommand PhotoSaveCommand => _photoSaveCommand ?? (_photoSaveCommand = new RelayCommand<object>(OnPhotoSave, CanPhotoSave));
        private RelayCommand<object> _photoSaveCommand;

        public ICommand PhotoSaveAllCommand => _photoSaveAllCommand ?? (_photoSaveAllCommand = new RelayCommand<object>(OnPhotoSaveAll, CanPhotoSaveAll));
        private RelayCommand<object> _photoSaveAllCommand;

        public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ?? (_overallBySuyonggaCommand = new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga));
        private RelayCommand<object> _overallBySuyonggaCommand;

        public ICommand MaintenanceManagementDetailViewCommand => _maintenanceManagementDetailViewCommand ?? (_maintenanceManagementDetailViewCommand = new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView));
        private RelayCommand<object> _maintenanceManagementDetailViewCommand;
		#endregion

	}
}
