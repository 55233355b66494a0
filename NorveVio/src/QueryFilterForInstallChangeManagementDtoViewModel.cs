/*
 * Declares the base parameter holder for install-change searches, plus a subclass that fills its
 * filter list. The base class creates an empty QueryFilterVM and carries many bindable values:
 * project selection, menu and task types, auto-authorization flags, base and target records,
 * export include flags, and batch-upload file data with its parsed rows. Selecting a project also
 * writes ProjectId. The subclass appends a current date-range filter and three filters from the
 * main view model, and redeclares the command properties and disposal.
 */
using LanvoRix;
using FensaTia.Localization;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace NorveVio
{
    public class InstallChangeManagementByOverallQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public InstallChangeManagementByOverallQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치관리 - 설치변경요청관리 기본 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // Left without items; derived constructors append their own filters after this one
            // returns.
            QueryFilterVM = new(this);
        }

        public ViewModelMain MainVM { get; init; }

        TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }

        /// <summary>
        /// A collection expression gives an empty sequence, so readers can enumerate it without a
        /// null check.
        /// </summary>
        IEnumerable<int> _targetIdList = [];
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }

        QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }


        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value until set.
        /// </summary>
        MenuType _fromMenuType;
        public MenuType FromMenuType
        {
            get => _fromMenuType;
            set => SetProperty(ref _fromMenuType, value);
        }

        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        IEnumerable<ProjectInfoDtoViewModel> _projectList = [];
        public IEnumerable<ProjectInfoDtoViewModel> ProjectList
        {
            get => _projectList;
            set => SetProperty(ref _projectList, value);
        }

        ProjectInfoDtoViewModel _selectedProject;
        public ProjectInfoDtoViewModel SelectedProject
        {
            get => _selectedProject;
            set
            {
                // Runs only on an actual change. For null, ProjectId drops to 0 and the setter
                // returns early. Otherwise ProjectId copies the project's id, so a project with id
                // 42 sets ProjectId to 42. ProjectCompanyMapId is not touched. Setting ProjectId
                // directly does not change SelectedProject, so the two can differ.
                if (SetProperty(ref _selectedProject, value))
                {
                    if (_selectedProject == null)
                    {
                        ProjectId = 0;
                        return;
                    }

                    ProjectId = _selectedProject.ProjectId;
                }
            }
        }

        int _projectId;
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }

        int _projectCompanyMapId;
        public int ProjectCompanyMapId
        {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value);
        }

        /// <summary>
        /// Starts at 설치관리_설치변경요청관리_설치이전 until a caller picks another menu.
        /// </summary>
        MenuType _selectedMenuType = MenuType.설치관리_설치변경요청관리_설치이전;
        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set => SetProperty(ref _selectedMenuType, value);
        }

        /// <summary>
        /// This flag and the four below are independent; none of their setters updates another.
        /// </summary>
        bool _isAutoAuthSelected;
        public bool IsAutoAuthSelected
        {
            get => _isAutoAuthSelected;
            set => SetProperty(ref _isAutoAuthSelected, value);
        }

        bool _isAutoAuthSelectedByTransfer;
        public bool IsAutoAuthSelectedByTransfer
        {
            get => _isAutoAuthSelectedByTransfer;
            set => SetProperty(ref _isAutoAuthSelectedByTransfer, value);
        }

        bool _isAutoAuthSelectedByExchange;
        public bool IsAutoAuthSelectedByExchange
        {
            get => _isAutoAuthSelectedByExchange;
            set => SetProperty(ref _isAutoAuthSelectedByExchange, value);
        }

        bool _isAutoAuthSelectedByCancel;
        public bool IsAutoAuthSelectedByCancel
        {
            get => _isAutoAuthSelectedByCancel;
            set => SetProperty(ref _isAutoAuthSelectedByCancel, value);
        }

        bool _isAutoAuthSelectedByBatchRegister;
        public bool IsAutoAuthSelectedByBatchRegister
        {
            get => _isAutoAuthSelectedByBatchRegister;
            set => SetProperty(ref _isAutoAuthSelectedByBatchRegister, value);
        }

        TaskType _taskType;
        public TaskType TaskType
        {
            get => _taskType;
            set => SetProperty(ref _taskType, value);
        }

        SuyonggaTotalInfoDtoViewModel _selectedBaseSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedBaseSuyongga
        {
            get => _selectedBaseSuyongga;
            set => SetProperty(ref _selectedBaseSuyongga, value);
        }

        SuyonggaTotalInfoDtoViewModel _selectedTargetSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedTargetSuyongga
        {
            get => _selectedTargetSuyongga;
            set => SetProperty(ref _selectedTargetSuyongga, value);
        }

        /// <summary>
        /// This include flag and the two below default to true, so every section is included unless
        /// a caller turns it off.
        /// </summary>
        bool _isIncludeRemoteUnitInfo = true;
        public bool IsIncludeRemoteUnitInfo
        {
            get => _isIncludeRemoteUnitInfo;
            set => SetProperty(ref _isIncludeRemoteUnitInfo, value);
        }

        bool _isIncludeInstallPhotos = true;
        public bool IsIncludeInstallPhotos
        {
            get => _isIncludeInstallPhotos;
            set => SetProperty(ref _isIncludeInstallPhotos, value);
        }

        bool _isIncludeRegulerMeteringValues = true;
        public bool IsIncludeRegulerMeteringValues
        {
            get => _isIncludeRegulerMeteringValues;
            set => SetProperty(ref _isIncludeRegulerMeteringValues, value);
        }

        /// <summary>
        /// The raw bytes of an uploaded file. This class only stores them, alongside the name, type
        /// and parsed rows below.
        /// </summary>
        byte[] _fileDataByBatchUpload;
        public byte[] FileDataByBatchUpload
        {
            get => _fileDataByBatchUpload;
            set => SetProperty(ref _fileDataByBatchUpload, value);
        }

        string _fileNameByBatchUpload;
        public string FileNameByBatchUpload
        {
            get => _fileNameByBatchUpload;
            set => SetProperty(ref _fileNameByBatchUpload, value);
        }

        /// <summary>
        /// Defaults to EXCEL, so a caller that sets only the data and name gets that type.
        /// </summary>
        AttatchedFileType _fileTypeByBatchUpload = AttatchedFileType.EXCEL;
        public AttatchedFileType FileTypeByBatchUpload
        {
            get => _fileTypeByBatchUpload;
            set => SetProperty(ref _fileTypeByBatchUpload, value);
        }

        /// <summary>
        /// Has no initializer, so it is null until the parsed rows are assigned.
        /// </summary>
        IEnumerable<RemoteUnitChangeUploadRowDtoViewModel> _uploadRowListByBatchUpload;
        public IEnumerable<RemoteUnitChangeUploadRowDtoViewModel> UploadRowListByBatchUpload
        {
            get => _uploadRowListByBatchUpload;
            set => SetProperty(ref _uploadRowListByBatchUpload, value);
        }

        System.Windows.Input.ICommand _excelExportCommand;
        public System.Windows.Input.ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarded only on an actual change and while QueryFilterVM is non-null. A
                // container assigned later does not receive an earlier command.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        System.Windows.Input.ICommand _queryCommand;
        public System.Windows.Input.ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passing caller on explicitly keeps the outer caller's name rather than this
            // override's name.
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #region IDisposable Support

        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Nulling the reference lets a subclass's override, which runs first, leave
                    // nothing for this pass to dispose again.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }

            }
            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Fills the filter list that the base leaves empty. Its constructor runs after the base one,
    /// so QueryFilterVM already exists.
    /// </summary>
    public class InstallChangeManagementQueryParameterDtoViewModel : InstallChangeManagementByOverallQueryParameterDtoViewModel
    {
        public InstallChangeManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치관리 - 설치변경요청관리 조회  파라미터 필터  DTO VM";

            var today = DateTime.Now.StartOfDay();

            var queryFilterDtoVM = new QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel(this);
            QueryFilterVM.QueryFilterItems.Add(queryFilterDtoVM);

            // Made current right after being added and before the three other items, so the
            // date-range filter is the one selected.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterDtoVM;

            // These three items come from the main view model instance rather than being created
            // here. The order they are added in sets their order in the list.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByMeterUnitVM);
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterByRemoteUnitVM);
        }

        System.Windows.Input.ICommand _excelExportCommand;
        /// <summary>
        /// Hides the base property of the same name. Setting it through this type fills this
        /// class's field and forwards to QueryFilterVM, while the base field stays as it was.
        /// </summary>
        public System.Windows.Input.ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        System.Windows.Input.ICommand _queryCommand;
        public System.Windows.Input.ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #region IDisposable Support

        public override void Destroyed()
        {
            // Calls Dispose, then the base Destroyed, which calls Dispose again. If that second
            // run reaches the cleanup, it finds QueryFilterVM already null.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Runs this level's cleanup before the base override. The base's own
        /// QueryFilterVM?.Dispose() then sees null and does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }

            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
