/*
 * Holds the query parameters for the batch-upload history screen and builds its filter panel. The
 * constructor creates a QueryFilterViewModel holding a single
 * QueryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel, makes that item current and sets
 * HasMoreFilters to false. The command setters then forward whatever commands the owner assigns
 * into that panel. TargetFilter and TargetIdList are plain notifying values for callers to read.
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
	public class MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel : ServiceBaseViewModel
	{
		private QueryFilterViewModel _queryFilterVM;

		private ICommand _excelExportCommand;

		private ICommand _queryCommand;

		private TargetFilterType _targetFilter = TargetFilterType.미지정;

		/// <summary>
		/// Starts as an empty sequence rather than null, so callers can enumerate it before
		/// anything is assigned.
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

		public ICommand ExcelExportCommand
		{
			get
			{
				return _excelExportCommand;
			}
			set
			{
				// The command is forwarded only when SetProperty returns true and the panel
				// exists. Assigning the same command again does nothing. A panel swapped in later
				// through QueryFilterVM does not receive the current command until the command
				// itself changes.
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

		public MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
			: base(parentViewModel)
		{
			base.WhoAmI = "계량기 설치변경 요청관리 교체목록 일괄등록 업로드 이력 조회  파라미터 필터  DTO VM";
			MainVM = ViewModelMain.Instance;
			// The panel must exist before any command is assigned, otherwise the command setters
			// have nowhere to forward to.
			QueryFilterVM = new QueryFilterViewModel(this);
			QueryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel queryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel = new QueryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel(this);
			queryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel.QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter;
			QueryFilterVM.QueryFilterItems.Add(queryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel);
			// The filter is both added to the list and made current, so the panel starts on it.
			QueryFilterVM.CurrentQueryFilterItem = queryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel;
			QueryFilterVM.HasMoreFilters = false;
		}

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);
		}
	}
}
