/*
 * Holds the inputs for changing a meter work result: an edit mode, the item being edited, base and
 * target suyongga records, work-order flags, a memo and a work date, plus the filter panel and its
 * commands. Assigning BaseSuyonggaInfo or TargetSuyonggaInfo derives three key strings from that
 * record, so the keys follow the record. The constructor creates the panel, an edit item and a
 * target record, while the base record starts null. Destroyed disposes the panel before the base
 * teardown.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
	public class MeterUnitWorkResultModifyQueryParameterDtoViewModel : ServiceBaseViewModel
	{
		private QueryFilterViewModel _queryFilterVM;

		private EditModeType _editMode;

		private MeterUnitWorkResultModifyItemDtoViewModel _meterUnitWorkResultModifyItem;

		private bool _isWorkTypeTransfer;

		private SuyonggaTotalInfoDtoViewModel _baseSuyonggaInfo;

		private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;

		private string _baseMaintenanceKey;

		private string _baseSuyPkMain;

		private string _baseMeterSuyonggaMapKey;

		private string _targetMaintenanceKey;

		private string _targetSuyPkMain;

		private string _targetMeterSuyonggaMapKey;

		private bool _isWorkOrderExists;

		private bool _isWorkOrderExistsByOtherCompany;

		private string _meterUnitJobHistoryMemo;

		/// <summary>
		/// Starts at DateTime's default value until a caller assigns a work date.
		/// </summary>
		private DateTime _meterWorkDate;

		private ICommand _excelExportCommand;

		private ICommand _queryCommand;

		private TargetFilterType _targetFilter = TargetFilterType.미지정;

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

		public EditModeType EditMode
		{
			get
			{
				return _editMode;
			}
			set
			{
				SetProperty(ref _editMode, value, "EditMode");
			}
		}

		public MeterUnitWorkResultModifyItemDtoViewModel MeterUnitWorkResultModifyItem
		{
			get
			{
				return _meterUnitWorkResultModifyItem;
			}
			set
			{
				SetProperty(ref _meterUnitWorkResultModifyItem, value, "MeterUnitWorkResultModifyItem");
			}
		}

		public bool IsWorkTypeTransfer
		{
			get
			{
				return _isWorkTypeTransfer;
			}
			set
			{
				SetProperty(ref _isWorkTypeTransfer, value, "IsWorkTypeTransfer");
			}
		}

		public SuyonggaTotalInfoDtoViewModel BaseSuyonggaInfo
		{
			get
			{
				return _baseSuyonggaInfo;
			}
			set
			{
				// The keys are rederived only when the record actually changes. Each key is read
				// through a null-conditional, so a missing sub-object nulls only that key. For
				// example, a record whose SuyonggaInfo has SuyPkMain "A" but whose
				// HistoryByMeterUnitMaintenance is null gives BaseSuyPkMain "A" and
				// BaseMeterSuyonggaMapKey null.
				if (SetProperty(ref _baseSuyonggaInfo, value, "BaseSuyonggaInfo"))
				{
					if (_baseSuyonggaInfo != null)
					{
						BaseSuyPkMain = _baseSuyonggaInfo.SuyonggaInfo?.SuyPkMain;
						BaseMeterSuyonggaMapKey = _baseSuyonggaInfo.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
						BaseMaintenanceKey = _baseSuyonggaInfo.HistoryBySuyonggaMaintenance?.MaintenanceKey;
					}
					else
					{
						// Clearing the record clears all three keys, so keys from the previous
						// record do not linger.
						BaseSuyPkMain = null;
						BaseMeterSuyonggaMapKey = null;
						BaseMaintenanceKey = null;
					}
				}
			}
		}

		public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
		{
			get
			{
				return _targetSuyonggaInfo;
			}
			set
			{
				// Mirrors the base setter for the target side: the same three keys, the same null
				// handling.
				if (SetProperty(ref _targetSuyonggaInfo, value, "TargetSuyonggaInfo"))
				{
					if (_targetSuyonggaInfo != null)
					{
						TargetSuyPkMain = _targetSuyonggaInfo.SuyonggaInfo?.SuyPkMain;
						TargetMeterSuyonggaMapKey = _targetSuyonggaInfo.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
						TargetMaintenanceKey = _targetSuyonggaInfo.HistoryBySuyonggaMaintenance?.MaintenanceKey;
					}
					else
					{
						TargetSuyPkMain = null;
						TargetMeterSuyonggaMapKey = null;
						TargetMaintenanceKey = null;
					}
				}
			}
		}

		/// <summary>
		/// Writing a key directly does not update BaseSuyonggaInfo, and the next change of the
		/// record overwrites the value.
		/// </summary>
		public string BaseMaintenanceKey
		{
			get
			{
				return _baseMaintenanceKey;
			}
			set
			{
				SetProperty(ref _baseMaintenanceKey, value, "BaseMaintenanceKey");
			}
		}

		public string BaseSuyPkMain
		{
			get
			{
				return _baseSuyPkMain;
			}
			set
			{
				SetProperty(ref _baseSuyPkMain, value, "BaseSuyPkMain");
			}
		}

		public string BaseMeterSuyonggaMapKey
		{
			get
			{
				return _baseMeterSuyonggaMapKey;
			}
			set
			{
				SetProperty(ref _baseMeterSuyonggaMapKey, value, "BaseMeterSuyonggaMapKey");
			}
		}

		public string TargetMaintenanceKey
		{
			get
			{
				return _targetMaintenanceKey;
			}
			set
			{
				SetProperty(ref _targetMaintenanceKey, value, "TargetMaintenanceKey");
			}
		}

		public string TargetSuyPkMain
		{
			get
			{
				return _targetSuyPkMain;
			}
			set
			{
				SetProperty(ref _targetSuyPkMain, value, "TargetSuyPkMain");
			}
		}

		public string TargetMeterSuyonggaMapKey
		{
			get
			{
				return _targetMeterSuyonggaMapKey;
			}
			set
			{
				SetProperty(ref _targetMeterSuyonggaMapKey, value, "TargetMeterSuyonggaMapKey");
			}
		}

		public bool IsWorkOrderExists
		{
			get
			{
				return _isWorkOrderExists;
			}
			set
			{
				SetProperty(ref _isWorkOrderExists, value, "IsWorkOrderExists");
			}
		}

		public bool IsWorkOrderExistsByOtherCompany
		{
			get
			{
				return _isWorkOrderExistsByOtherCompany;
			}
			set
			{
				SetProperty(ref _isWorkOrderExistsByOtherCompany, value, "IsWorkOrderExistsByOtherCompany");
			}
		}

		public string MeterUnitJobHistoryMemo
		{
			get
			{
				return _meterUnitJobHistoryMemo;
			}
			set
			{
				SetProperty(ref _meterUnitJobHistoryMemo, value, "MeterUnitJobHistoryMemo");
			}
		}

		public DateTime MeterWorkDate
		{
			get
			{
				return _meterWorkDate;
			}
			set
			{
				SetProperty(ref _meterWorkDate, value, "MeterWorkDate");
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
				// Forwarded only when SetProperty returns true and the panel exists. After Dispose
				// clears the panel, assignments are stored but reach no panel.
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

		public MeterUnitWorkResultModifyQueryParameterDtoViewModel(ViewModelBase parentViewModel = null)
			: base(parentViewModel)
		{
			base.WhoAmI = "계량기작업결과변경 VM 기본 조회 파라미터 필터  DTO VM";
			MainVM = ViewModelMain.Instance;
			QueryFilterVM = new QueryFilterViewModel(this);
			// Created up front, so MeterUnitWorkResultModifyItem is non-null after construction.
			MeterUnitWorkResultModifyItem = new MeterUnitWorkResultModifyItemDtoViewModel();
			// The target record is given parentViewModel, not this instance. Because it is
			// assigned through the property, the setter runs and derives the target keys from the
			// new record during construction. BaseSuyonggaInfo stays null, so the base keys start
			// null.
			TargetSuyonggaInfo = new SuyonggaTotalInfoDtoViewModel(parentViewModel);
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
					// Clearing through the property raises a change notification. base.Dispose
					// then runs on every path.
					QueryFilterVM = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
