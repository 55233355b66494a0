/*
 * Carries the query and action parameters for the install-change request screens and owns the
 * QueryFilterViewModel that their filter panel binds to. Most members are notifying properties
 * with no logic. SelectedProject is the exception: it keeps ProjectId in step with the chosen
 * project. The constructor creates an empty filter panel and leaves subclasses to add filter
 * items, and the command setters forward assigned commands into that panel. Destroyed runs Dispose
 * before the base teardown, and the disposing path releases the panel and clears the reference.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
	public class MeterUnitInstallChangeManagementByOverallQueryParameterDtoViewModel : ServiceBaseViewModel
	{
		private QueryFilterViewModel _queryFilterVM;

		private MenuType _fromMenuType;

		private ProjectInfoDtoViewModel _selectedProject;

		private int _projectId;

		private int _projectCompanyMapId;

		private bool _isAutoAuthSelected;

		private bool _isAutoAuthSelectedByTransfer;

		private bool _isAutoAuthSelectedByCancel;

		private bool _isAutoAuthSelectedByBatchRegister;

		private MeterTaskType _taskType;

		private SuyonggaTotalInfoDtoViewModel _selectedBaseSuyongga;

		private SuyonggaTotalInfoDtoViewModel _selectedTargetSuyongga;

		private byte[] _fileDataByBatchUpload;

		private string _fileNameByBatchUpload;

		private IEnumerable<MeterUnitChangeUploadRowDtoViewModel> _uploadRowListByBatchUpload;

		private ICommand _excelExportCommand;

		private ICommand _queryCommand;

		private TargetFilterType _targetFilter = TargetFilterType.미지정;

		/// <summary>
		/// Empty rather than null, so callers can enumerate it before anything is assigned;
		/// ProjectList below follows the same rule.
		/// </summary>
		private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();

		private IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();

		/// <summary>
		/// Starts as MenuType.계량기_설치변경요청관리_설치이전 until a caller picks another value.
		/// </summary>
		private MenuType _selectedMenuType = MenuType.계량기_설치변경요청관리_설치이전;

		/// <summary>
		/// The three include flags start true, so each inclusion is switched on until a caller
		/// turns it off.
		/// </summary>
		private bool _isIncludeRemoteUnitInfo = true;

		private bool _isIncludeInstallPhotos = true;

		private bool _isIncludeRegulerMeteringValues = true;

		/// <summary>
		/// The batch-upload file type starts as EXCEL, while the upload's bytes, name and row list
		/// start null until they are assigned.
		/// </summary>
		private AttatchedFileType _fileTypeByBatchUpload = AttatchedFileType.EXCEL;

		public ViewModelMain MainVM { get; init; }

		public TargetFilterType TargetFilter
		{
			get
			{
				return _targetFilter;
			}
			set
			{
				SetProperty(ref _targetFilter, value, "TargetFilter");
			}
		}

		public IEnumerable<int> TargetIdList
		{
			get
			{
				return _targetIdList;
			}
			set
			{
				SetProperty(ref _targetIdList, value, "TargetIdList");
			}
		}

		public QueryFilterViewModel QueryFilterVM
		{
			get
			{
				return _queryFilterVM;
			}
			set
			{
				SetProperty(ref _queryFilterVM, value, "QueryFilterVM");
			}
		}

		public MenuType FromMenuType
		{
			get
			{
				return _fromMenuType;
			}
			set
			{
				SetProperty(ref _fromMenuType, value, "FromMenuType");
			}
		}

		public IEnumerable<ProjectInfoDtoViewModel> ProjectList
		{
			get
			{
				return _projectList;
			}
			set
			{
				SetProperty(ref _projectList, value, "ProjectList");
			}
		}

		public ProjectInfoDtoViewModel SelectedProject
		{
			get
			{
				return _selectedProject;
			}
			set
			{
				// ProjectId is rewritten only when the selection actually changes. Selecting a
				// project whose ProjectId is 12 sets ProjectId to 12, and clearing the selection
				// sets it to 0. Writing ProjectId directly does not touch SelectedProject, and
				// ProjectCompanyMapId is never derived here.
				if (SetProperty(ref _selectedProject, value, "SelectedProject"))
				{
					if (_selectedProject == null)
					{
						ProjectId = 0;
					}
					else
					{
						ProjectId = _selectedProject.ProjectId;
					}
				}
			}
		}

		public int ProjectId
		{
			get
			{
				return _projectId;
			}
			set
			{
				SetProperty(ref _projectId, value, "ProjectId");
			}
		}

		public int ProjectCompanyMapId
		{
			get
			{
				return _projectCompanyMapId;
			}
			set
			{
				SetProperty(ref _projectCompanyMapId, value, "ProjectCompanyMapId");
			}
		}

		public MenuType SelectedMenuType
		{
			get
			{
				return _selectedMenuType;
			}
			set
			{
				SetProperty(ref _selectedMenuType, value, "SelectedMenuType");
			}
		}

		public bool IsAutoAuthSelected
		{
			get
			{
				return _isAutoAuthSelected;
			}
			set
			{
				SetProperty(ref _isAutoAuthSelected, value, "IsAutoAuthSelected");
			}
		}

		public bool IsAutoAuthSelectedByTransfer
		{
			get
			{
				return _isAutoAuthSelectedByTransfer;
			}
			set
			{
				SetProperty(ref _isAutoAuthSelectedByTransfer, value, "IsAutoAuthSelectedByTransfer");
			}
		}

		public bool IsAutoAuthSelectedByCancel
		{
			get
			{
				return _isAutoAuthSelectedByCancel;
			}
			set
			{
				SetProperty(ref _isAutoAuthSelectedByCancel, value, "IsAutoAuthSelectedByCancel");
			}
		}

		public bool IsAutoAuthSelectedByBatchRegister
		{
			get
			{
				return _isAutoAuthSelectedByBatchRegister;
			}
			set
			{
				SetProperty(ref _isAutoAuthSelectedByBatchRegister, value, "IsAutoAuthSelectedByBatchRegister");
			}
		}

		public MeterTaskType TaskType
		{
			get
			{
				return _taskType;
			}
			set
			{
				SetProperty(ref _taskType, value, "TaskType");
			}
		}

		public SuyonggaTotalInfoDtoViewModel SelectedBaseSuyongga
		{
			get
			{
				return _selectedBaseSuyongga;
			}
			set
			{
				SetProperty(ref _selectedBaseSuyongga, value, "SelectedBaseSuyongga");
			}
		}

		public SuyonggaTotalInfoDtoViewModel SelectedTargetSuyongga
		{
			get
			{
				return _selectedTargetSuyongga;
			}
			set
			{
				SetProperty(ref _selectedTargetSuyongga, value, "SelectedTargetSuyongga");
			}
		}

		public bool IsIncludeRemoteUnitInfo
		{
			get
			{
				return _isIncludeRemoteUnitInfo;
			}
			set
			{
				SetProperty(ref _isIncludeRemoteUnitInfo, value, "IsIncludeRemoteUnitInfo");
			}
		}

		public bool IsIncludeInstallPhotos
		{
			get
			{
				return _isIncludeInstallPhotos;
			}
			set
			{
				SetProperty(ref _isIncludeInstallPhotos, value, "IsIncludeInstallPhotos");
			}
		}

		public bool IsIncludeRegulerMeteringValues
		{
			get
			{
				return _isIncludeRegulerMeteringValues;
			}
			set
			{
				SetProperty(ref _isIncludeRegulerMeteringValues, value, "IsIncludeRegulerMeteringValues");
			}
		}

		public byte[] FileDataByBatchUpload
		{
			get
			{
				return _fileDataByBatchUpload;
			}
			set
			{
				SetProperty(ref _fileDataByBatchUpload, value, "FileDataByBatchUpload");
			}
		}

		public string FileNameByBatchUpload
		{
			get
			{
				return _fileNameByBatchUpload;
			}
			set
			{
				SetProperty(ref _fileNameByBatchUpload, value, "FileNameByBatchUpload");
			}
		}

		public AttatchedFileType FileTypeByBatchUpload
		{
			get
			{
				return _fileTypeByBatchUpload;
			}
			set
			{
				SetProperty(ref _fileTypeByBatchUpload, value, "FileTypeByBatchUpload");
			}
		}

		public IEnumerable<MeterUnitChangeUploadRowDtoViewModel> UploadRowListByBatchUpload
		{
			get
			{
				return _uploadRowListByBatchUpload;
			}
			set
			{
				SetProperty(ref _uploadRowListByBatchUpload, value, "UploadRowListByBatchUpload");
			}
		}

		public ICommand ExcelExportCommand
		{
			get
			{
				return _excelExportCommand;
			}
			set
			{
				// Forwarded only when SetProperty returns true and the panel exists. Once Dispose
				// has cleared QueryFilterVM, later assignments are stored here but reach no panel.
				if (SetProperty(ref _excelExportCommand, value, "ExcelExportCommand") && QueryFilterVM != null)
				{
					QueryFilterVM.ExcelExportCommand = _excelExportCommand;
				}
			}
		}

		public ICommand QueryCommand
		{
			get
			{
				return _queryCommand;
			}
			set
			{
				if (SetProperty(ref _queryCommand, value, "QueryCommand") && QueryFilterVM != null)
				{
					QueryFilterVM.QueryCommand = _queryCommand;
				}
			}
		}

		public MeterUnitInstallChangeManagementByOverallQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
			: base(parentViewModel)
		{
			base.WhoAmI = "계량기자산관리 - 계량기 설치변경요청관리 기본 조회 파라미터 필터  DTO VM";
			MainVM = ViewModelMain.Instance;
			// Creates the panel with no filter items. Subclass constructors, such as
			// MeterUnitInstallChangeManagementQueryParameterDtoViewModel's, rely on this instance
			// already existing when they add their items.
			QueryFilterVM = new QueryFilterViewModel(this);
		}

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);
		}

		public override void Destroyed()
		{
			// Dispose runs first, so the panel is released before the base class tears down.
			Dispose();
			base.Destroyed();
		}

		protected override void Dispose(bool disposing)
		{
			// The disposedValue guard keeps a repeat call from disposing the panel again. The
			// panel is released only when disposing is true.
			if (!disposedValue)
			{
				if (disposing)
				{
					QueryFilterViewModel? queryFilterVM = QueryFilterVM;
					if (queryFilterVM != null)
					{
						queryFilterVM.Dispose();
					}
					// Clearing through the property raises a change notification, so bindings let
					// go of the released panel.
					QueryFilterVM = null;
				}
			}
			// The base Dispose is called on every path, whether or not this class did any work.
			base.Dispose(disposing);
		}
	}
}
