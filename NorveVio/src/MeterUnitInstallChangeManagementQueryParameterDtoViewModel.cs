/*
 * Extends the overall install-change parameters with a populated filter panel. A date-range
 * install-change filter becomes the current item, followed by the suyongga-info and meter-unit
 * filters taken from ViewModelMain. The class declares its own command properties and backing
 * fields, which forward assigned commands into the inherited panel, and it repeats the parent's
 * panel disposal.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
	public class MeterUnitInstallChangeManagementQueryParameterDtoViewModel : MeterUnitInstallChangeManagementByOverallQueryParameterDtoViewModel
	{
		/// <summary>
		/// These fields are separate from the parent's, so a command assigned through this type's
		/// properties is not seen through the parent's ExcelExportCommand and QueryCommand.
		/// </summary>
		private ICommand _excelExportCommand;

		private ICommand _queryCommand;

		public ICommand ExcelExportCommand
		{
			get
			{
				return _excelExportCommand;
			}
			set
			{
				if (SetProperty(ref _excelExportCommand, value, "ExcelExportCommand") && base.QueryFilterVM != null)
				{
					base.QueryFilterVM.ExcelExportCommand = _excelExportCommand;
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
				if (SetProperty(ref _queryCommand, value, "QueryCommand") && base.QueryFilterVM != null)
				{
					base.QueryFilterVM.QueryCommand = _queryCommand;
				}
			}
		}

		public MeterUnitInstallChangeManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
			: base(parentViewModel)
		{
			base.WhoAmI = "계량기자산관리 - 계량기 설치변경요청관리 조회  파라미터 필터  DTO VM";
			// The base constructor has already created QueryFilterVM, so it can be filled here.
			QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel queryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel = new QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel(this);
			base.QueryFilterVM.QueryFilterItems.Add(queryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel);
			base.QueryFilterVM.CurrentQueryFilterItem = queryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel;
			// These two items are the instances held by ViewModelMain.Instance, so the same filter
			// objects appear in any other panel that adds them.
			base.QueryFilterVM.QueryFilterItems.Add(base.MainVM.QueryFilterBySuyonggaInfoVM);
			base.QueryFilterVM.QueryFilterItems.Add(base.MainVM.QueryFilterByMeterUnitVM);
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
			if (!disposedValue)
			{
				if (disposing)
				{
					QueryFilterViewModel? queryFilterVM = QueryFilterVM;
					if (queryFilterVM != null)
					{
						queryFilterVM.Dispose();
					}
					// With QueryFilterVM cleared, the parent's Dispose override, reached through
					// base.Dispose, finds nothing to dispose and skips its own call.
					QueryFilterVM = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
