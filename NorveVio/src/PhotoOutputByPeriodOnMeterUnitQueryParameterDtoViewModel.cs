/*
 * Holds the query parameters for period-based photo output on meter units and builds its filter
 * panel. The constructor prepares a
 * QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel whose work-reason
 * list starts with a dummy placeholder, followed by ViewModelMain's work-reason codes. It makes
 * that filter current and then appends the shared suyongga-info filter. The command setters
 * forward assigned commands into the panel, and Destroyed disposes the panel before the base
 * teardown.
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
	public class PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel : ServiceBaseViewModel
	{
		private QueryFilterViewModel _queryFilterVM;

		private int _selectedProjectId;

		private int _selectedProjectCompanyMapId;

		private bool _isAllSearch;

		private ICommand _excelExportCommand;

		private ICommand _queryCommand;

		private TargetFilterType _targetFilter = TargetFilterType.미지정;

		/// <summary>
		/// Empty rather than null, so callers can enumerate it before anything is assigned.
		/// </summary>
		private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();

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

		public int SelectedProjectId
		{
			get
			{
				return _selectedProjectId;
			}
			set
			{
				SetProperty(ref _selectedProjectId, value, "SelectedProjectId");
			}
		}

		public int SelectedProjectCompanyMapId
		{
			get
			{
				return _selectedProjectCompanyMapId;
			}
			set
			{
				SetProperty(ref _selectedProjectCompanyMapId, value, "SelectedProjectCompanyMapId");
			}
		}

		public bool IsAllSearch
		{
			get
			{
				return _isAllSearch;
			}
			set
			{
				SetProperty(ref _isAllSearch, value, "IsAllSearch");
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
				// Forwarded only when SetProperty returns true and the panel exists. A panel
				// replaced later does not receive the current command.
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

		public PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
			: base(parentViewModel)
		{
			base.WhoAmI = "기간별사진출력 조회  파라미터 필터  DTO VM (계량기자산관리)";
			MainVM = ViewModelMain.Instance;
			QueryFilterVM = new QueryFilterViewModel(this);
			QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel = new QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel(this);
			// The placeholder is flagged IsDummy and shown as "-----", marking an entry that is
			// not a real code ahead of the real ones.
			CommonCodeInfoDtoViewModel item = new CommonCodeInfoDtoViewModel
			{
				MstType = MstType.직접입력,
				MstIndex = CommonIndex.MeterReplaceReason,
				MstName = "-----",
				MstDisplayName = "-----",
				IsDummy = true
			};
			// Clearing first removes anything the filter's own constructor put in the list, so the
			// placeholder is the first entry.
			queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel.WorkReasonByMeterUnitList.Clear();
			queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel.WorkReasonByMeterUnitList.Add(item);
			// The shared codes are appended only when that list has entries. With three codes, the
			// list ends with four items and the placeholder first.
			if (!MainVM.CommonCodeByWorkReasonList.IsNullOrEmpty())
			{
				queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel.WorkReasonByMeterUnitList.AddRange(MainVM.CommonCodeByWorkReasonList);
			}
			// The placeholder was just placed first, so this selects the placeholder and not a
			// real code.
			queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel.SelectedWorkReasonByMeterUnit = queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel.WorkReasonByMeterUnitList.FirstOrDefault();
			QueryFilterVM.QueryFilterItems.Add(queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel);
			QueryFilterVM.CurrentQueryFilterItem = queryFilterByDateTimeBeginEndWithPhotoOutputByPeriodOnMeterUnitDtoViewModel;
			// Added after the current item; this is the same ViewModelMain instance that other
			// panels, such as the install-change query panel, also add.
			QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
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
					// Clearing through the property raises a change notification. The base Dispose
					// then runs on every path.
					QueryFilterVM = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
