/*
 * Backs a search dialog: the user picks a Suyongga search type, a SiGunGu entry and a keyword, and
 * a paged query runs through an owned SuyonggaSearchResultByMeteringSnsNotiViewModel whose outcome
 * is relayed upward. The constructor reads the customer site from CustomerInfoViewModel to choose
 * titles, number formats and which search types are offered, and fills the SiGunGu list from
 * ViewModelMain. Search and search-all each build a SuyonggaSearchRequestConditionDtoViewModel and
 * run the result VM's page query inside a progress overlay. Afterwards they clear the selection or
 * pick the only row, depending on how many rows came back. The result VM's RunCompleted,
 * DataItemSelected and DataItemsChecked events are caught through weak handlers and re-raised from
 * this VM, and IsQueryFinished tracks a query from its start to RunCompleted. Dispose unhooks
 * those handlers and releases the result VM, the lists and the last page query.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
	public class SuyonggaSearchByMeteringSnsNotiViewModel : DialogViewModel
	{
		private SuyonggaSearchTargetActionType _searchTargetActionType;
		private ServerCode _customerSite;
		private string _customerSiteName;
		private bool _asCompanyRole;
		private QueryFilterGroupType _queryFilterGroup;
		/// <summary>
		/// Default management number format; every branch of the constructor's site switch replaces
		/// it, and this VM only holds it for binding.
		/// </summary>
		private string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
		/// <summary>
		/// Only the first site group and the default branch of the constructor reassign this, and
		/// both set the value it already starts with.
		/// </summary>
		private string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";
		private bool _isActive;
		private bool _isResultViewVisible = true;
		private bool _isAllFaucetTargetedVisible;
		private bool _isAllFaucetTargeted;
		/// <summary>
		/// Starts null and is set again, to null, only by the LayoutType setter; other values must
		/// come from outside this VM.
		/// </summary>
		private bool? _hasUpperRoundCorner;
		private bool _isBorderVisible = true;
		private bool _isTitleVisible = true;
		private string _title = Res.common_SuyonggaSearch;
		private ControlLayoutType _layoutType;
		private int _projectId;
		private int _projectCompanyMapId;
		private ObservableCollection<SuyonggaSearchTypeItem> _suyonggaSearchTypeItemList;
		private SuyonggaSearchTypeItem _selectedSuyonggaSearchTypeItem;
		/// <summary>
		/// Starts as an empty collection so the constructor can add the dummy entry and the shared
		/// codes to it; Dispose sets it to null.
		/// </summary>
		private ObservableCollection<CommonCodeInfoDtoViewModel> _siGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
		private CommonCodeInfoDtoViewModel _selectedSiGunGu;
		/// <summary>
		/// Filled either by direct entry or, with SUY_PK_2 selected, by the number setters'
		/// normalized value; choosing the NONE type clears it.
		/// </summary>
		private string _searchKeyword;
		private string _suyonggaManagementNumber;
		/// <summary>
		/// Holds the normalized number, trimmed and with '-' and '_' removed, while the public
		/// SuyonggaManagementNumber keeps the value as entered.
		/// </summary>
		private string _suyonggaManagementNumberInternal;
		private string _customerNumber;
		private string _customerNumberInternal;
		/// <summary>
		/// Replaced on every search and search-all, so it always holds the condition of the latest
		/// query.
		/// </summary>
		private SuyonggaSearchRequestConditionDtoViewModel _searchCondition;
		/// <summary>
		/// Only OnSearchCommand sets this; OnSearchAllCommand builds its own page query and leaves
		/// it untouched. Dispose disposes it.
		/// </summary>
		private PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> _lastPageQueryParam;
		private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
		private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
		private string _siGunGuTitle = Res.common_SiGunGu;
		private string _suyonggaNameTitle = Res.common_SuyonggaName;
		private string _addressTitle = Res.common_Address;
		private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
		/// <summary>
		/// A literal label rather than a Res entry; it becomes the text of the SUY_PK_5 search type
		/// item.
		/// </summary>
		private string _bunGuTitle = "분구";
		/// <summary>
		/// Owned by this VM: created in the constructor and disposed in Dispose.
		/// </summary>
		private SuyonggaSearchResultByMeteringSnsNotiViewModel _suyonggaSearchResultVM;
		/// <summary>
		/// Copied from the result VM in DataItemSelected and cleared when a run fails.
		/// </summary>
		private MeteringSnsNotificationHistoryInfoDtoViewModel _selectedSuyongga;
		/// <summary>
		/// True while no query is pending. A search clears it and only RunCompleted sets it back,
		/// so a query that never raises RunCompleted leaves it false.
		/// </summary>
		private bool _isQueryFinished = true;
		private bool _isFirst = true;
		/// <summary>
		/// Created lazily on the first read of SearchCommand; the same holds for _searchAllCommand.
		/// </summary>
		private RelayCommand<object> _searchCommand;
		private RelayCommand<object> _searchAllCommand;

		/// <summary>
		/// Set to the ViewModelMain singleton in the constructor; its SiGunGu code list fills
		/// SiGunGuList.
		/// </summary>
		public ViewModelMain MainVM { get; init; }

		public SuyonggaSearchTargetActionType SearchTargetActionType
		{
			get
			{
				return this._searchTargetActionType;
			}
			set
			{
				base.SetProperty<SuyonggaSearchTargetActionType>(ref this._searchTargetActionType, value, "SearchTargetActionType");
			}
		}

		public ServerCode CustomerSite
		{
			get
			{
				return this._customerSite;
			}
			set
			{
				base.SetProperty<ServerCode>(ref this._customerSite, value, "CustomerSite");
			}
		}

		public string CustomerSiteName
		{
			get
			{
				return this._customerSiteName;
			}
			set
			{
				base.SetProperty<string>(ref this._customerSiteName, value, "CustomerSiteName");
			}
		}

		public bool AsCompanyRole
		{
			get
			{
				return this._asCompanyRole;
			}
			set
			{
				base.SetProperty<bool>(ref this._asCompanyRole, value, "AsCompanyRole");
			}
		}

		public QueryFilterGroupType QueryFilterGroup
		{
			get
			{
				return this._queryFilterGroup;
			}
			set
			{
				base.SetProperty<QueryFilterGroupType>(ref this._queryFilterGroup, value, "QueryFilterGroup");
			}
		}

		public string SuyonggaManagementNumberFormat
		{
			get
			{
				return this._suyonggaManagementNumberFormat;
			}
			set
			{
				base.SetProperty<string>(ref this._suyonggaManagementNumberFormat, value, "SuyonggaManagementNumberFormat");
			}
		}

		public string SuyonggaCustomerNumberFormat
		{
			get
			{
				return this._suyonggaCustomerNumberFormat;
			}
			set
			{
				base.SetProperty<string>(ref this._suyonggaCustomerNumberFormat, value, "SuyonggaCustomerNumberFormat");
			}
		}

		public bool IsActive
		{
			get
			{
				return this._isActive;
			}
			set
			{
				base.SetProperty<bool>(ref this._isActive, value, "IsActive");
			}
		}

		public bool IsResultViewVisible
		{
			get
			{
				return this._isResultViewVisible;
			}
			set
			{
				base.SetProperty<bool>(ref this._isResultViewVisible, value, "IsResultViewVisible");
			}
		}

		public bool IsAllFaucetTargetedVisible
		{
			get
			{
				return this._isAllFaucetTargetedVisible;
			}
			set
			{
				base.SetProperty<bool>(ref this._isAllFaucetTargetedVisible, value, "IsAllFaucetTargetedVisible");
			}
		}

		public bool IsAllFaucetTargeted
		{
			get
			{
				return this._isAllFaucetTargeted;
			}
			set
			{
				base.SetProperty<bool>(ref this._isAllFaucetTargeted, value, "IsAllFaucetTargeted");
			}
		}

		public bool? HasUpperRoundCorner
		{
			get
			{
				return this._hasUpperRoundCorner;
			}
			set
			{
				base.SetProperty<bool?>(ref this._hasUpperRoundCorner, value, "HasUpperRoundCorner");
			}
		}

		public bool IsBorderVisible
		{
			get
			{
				return this._isBorderVisible;
			}
			set
			{
				base.SetProperty<bool>(ref this._isBorderVisible, value, "IsBorderVisible");
			}
		}

		public bool IsTitleVisible
		{
			get
			{
				return this._isTitleVisible;
			}
			set
			{
				base.SetProperty<bool>(ref this._isTitleVisible, value, "IsTitleVisible");
			}
		}

		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				base.SetProperty<string>(ref this._title, value, "Title");
			}
		}

		public ControlLayoutType LayoutType
		{
			get
			{
				return this._layoutType;
			}
			set
			{
				// SetProperty returns true only on a real change, so assigning the same layout
				// again does nothing, and the layout is not forwarded either.
				if (base.SetProperty<ControlLayoutType>(ref this._layoutType, value, "LayoutType"))
				{
					// HORIZONTALL_NARROW hides the border and the title and clears the
					// rounded-corner flag; switching to another layout later does not restore
					// them.
					if (this._layoutType == ControlLayoutType.HORIZONTALL_NARROW)
					{
						this.HasUpperRoundCorner = null;
						this.IsBorderVisible = false;
						this.IsTitleVisible = false;
					}
					// The result VM is null after Dispose. Until then it always receives the same
					// layout as this VM.
					if (this.SuyonggaSearchResultVM != null)
					{
						this.SuyonggaSearchResultVM.LayoutType = value;
					}
				}
			}
		}

		public int ProjectId
		{
			get
			{
				return this._projectId;
			}
			set
			{
				base.SetProperty<int>(ref this._projectId, value, "ProjectId");
			}
		}

		public int ProjectCompanyMapId
		{
			get
			{
				return this._projectCompanyMapId;
			}
			set
			{
				base.SetProperty<int>(ref this._projectCompanyMapId, value, "ProjectCompanyMapId");
			}
		}

		public ObservableCollection<SuyonggaSearchTypeItem> SuyonggaSearchTypeItemList
		{
			get
			{
				return this._suyonggaSearchTypeItemList;
			}
			set
			{
				base.SetProperty<ObservableCollection<SuyonggaSearchTypeItem>>(ref this._suyonggaSearchTypeItemList, value, "SuyonggaSearchTypeItemList");
			}
		}

		public SuyonggaSearchTypeItem SelectedSuyonggaSearchTypeItem
		{
			get
			{
				return this._selectedSuyonggaSearchTypeItem;
			}
			set
			{
				if (base.SetProperty<SuyonggaSearchTypeItem>(ref this._selectedSuyonggaSearchTypeItem, value, "SelectedSuyonggaSearchTypeItem"))
				{
					// The NONE type clears the keyword; any other type keeps the current keyword.
					if (this._selectedSuyonggaSearchTypeItem.SuyonggaSearchType == SuyonggaSearchType.NONE)
					{
						this.SearchKeyword = "";
					}
					// Every type change resets the SiGunGu choice to the first list entry, which
					// is the "-----" dummy once the constructor has filled the list. During
					// construction the list is still empty, so this yields null.
					this.SelectedSiGunGu = this.SiGunGuList.FirstOrDefault<CommonCodeInfoDtoViewModel>();
				}
			}
		}

		public ObservableCollection<CommonCodeInfoDtoViewModel> SiGunGuList
		{
			get
			{
				return this._siGunGuList;
			}
			set
			{
				base.SetProperty<ObservableCollection<CommonCodeInfoDtoViewModel>>(ref this._siGunGuList, value, "SiGunGuList");
			}
		}

		public CommonCodeInfoDtoViewModel SelectedSiGunGu
		{
			get
			{
				return this._selectedSiGunGu;
			}
			set
			{
				if (base.SetProperty<CommonCodeInfoDtoViewModel>(ref this._selectedSiGunGu, value, "SelectedSiGunGu"))
				{
					_ = this._selectedSiGunGu.MstIndex;
					// Keeps the result VM's SiGunGu in step with this one whenever the choice
					// changes.
					if (this.SuyonggaSearchResultVM != null)
					{
						this.SuyonggaSearchResultVM.SelectedSiGunGu = this._selectedSiGunGu;
					}
				}
			}
		}

		public string SearchKeyword
		{
			get
			{
				return this._searchKeyword;
			}
			set
			{
				base.SetProperty<string>(ref this._searchKeyword, value, "SearchKeyword");
			}
		}

		public string SuyonggaManagementNumber
		{
			get
			{
				return this._suyonggaManagementNumber;
			}
			set
			{
				// Every change to the entered number is pushed through
				// SuyonggaManagementNumberInternal, which normalizes it.
				if (base.SetProperty<string>(ref this._suyonggaManagementNumber, value, "SuyonggaManagementNumber"))
				{
					this.SuyonggaManagementNumberInternal = this._suyonggaManagementNumber;
				}
			}
		}

		public string SuyonggaManagementNumberInternal
		{
			get
			{
				return this._suyonggaManagementNumberInternal;
			}
			set
			{
				// Example: " 12-34_5 " is trimmed to "12-34_5", then '_' and '-' are removed,
				// giving "12345". The field is rewritten after SetProperty has raised its change,
				// so no second notification carries the normalized form.
				if (base.SetProperty<string>(ref this._suyonggaManagementNumberInternal, value, "SuyonggaManagementNumberInternal"))
				{
					if (this._suyonggaManagementNumberInternal != null)
					{
						this._suyonggaManagementNumberInternal = this._suyonggaManagementNumberInternal?.Trim();
					}
					// Null, empty or whitespace-only values skip the replacement; whitespace-only
					// input has already been trimmed to "" at this point.
					if (!string.IsNullOrWhiteSpace(this._suyonggaManagementNumberInternal))
					{
						string pattern = "-";
						string pattern2 = "_";
						this._suyonggaManagementNumberInternal = this._suyonggaManagementNumberInternal.Replace(pattern2, "").Replace(pattern, "");
					}
					// The normalized number becomes the search keyword only while SUY_PK_2 is
					// selected; other types leave SearchKeyword to direct entry.
					if (this.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType == SuyonggaSearchType.SUY_PK_2)
					{
						this.SearchKeyword = this._suyonggaManagementNumberInternal;
					}
				}
			}
		}

		public string CustomerNumber
		{
			get
			{
				return this._customerNumber;
			}
			set
			{
				if (base.SetProperty<string>(ref this._customerNumber, value, "CustomerNumber"))
				{
					// A changed customer number is routed into SuyonggaManagementNumberInternal,
					// so it goes through that normalization and, with SUY_PK_2 selected, through
					// the same copy into SearchKeyword.
					this.SuyonggaManagementNumberInternal = this._customerNumber;
				}
			}
		}

		public string CustomerNumberInternal
		{
			get
			{
				return this._customerNumberInternal;
			}
			set
			{
				// Applies the same trim and '-'/'_' removal as SuyonggaManagementNumberInternal,
				// but to its own field. With SUY_PK_2 selected, the result also replaces
				// SearchKeyword.
				if (base.SetProperty<string>(ref this._customerNumberInternal, value, "CustomerNumberInternal"))
				{
					if (this._customerNumberInternal != null)
					{
						this._customerNumberInternal = this._customerNumberInternal?.Trim();
					}
					if (!string.IsNullOrWhiteSpace(this._customerNumberInternal))
					{
						string pattern = "-";
						string pattern2 = "_";
						this._customerNumberInternal = this._customerNumberInternal.Replace(pattern2, "").Replace(pattern, "");
					}
					if (this.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType == SuyonggaSearchType.SUY_PK_2)
					{
						this.SearchKeyword = this._customerNumberInternal;
					}
				}
			}
		}

		public SuyonggaSearchRequestConditionDtoViewModel SearchCondition
		{
			get
			{
				return this._searchCondition;
			}
			set
			{
				base.SetProperty<SuyonggaSearchRequestConditionDtoViewModel>(ref this._searchCondition, value, "SearchCondition");
			}
		}

		public PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> LastPageQueryParam
		{
			get
			{
				return this._lastPageQueryParam;
			}
			set
			{
				base.SetProperty<PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel>>(ref this._lastPageQueryParam, value, "LastPageQueryParam");
			}
		}

		public string SuyonggaManagementNumberTitle
		{
			get
			{
				return this._suyonggaManagementNumberTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._suyonggaManagementNumberTitle, value, "SuyonggaManagementNumberTitle");
			}
		}

		public string SuyonggaThingNumberTitle
		{
			get
			{
				return this._suyonggaThingNumberTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._suyonggaThingNumberTitle, value, "SuyonggaThingNumberTitle");
			}
		}

		public string SiGunGuTitle
		{
			get
			{
				return this._siGunGuTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._siGunGuTitle, value, "SiGunGuTitle");
			}
		}

		public string SuyonggaNameTitle
		{
			get
			{
				return this._suyonggaNameTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._suyonggaNameTitle, value, "SuyonggaNameTitle");
			}
		}

		public string AddressTitle
		{
			get
			{
				return this._addressTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._addressTitle, value, "AddressTitle");
			}
		}

		public string MeterUnitNumberTitle
		{
			get
			{
				return this._meterUnitNumberTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._meterUnitNumberTitle, value, "MeterUnitNumberTitle");
			}
		}

		public string BunGuTitle
		{
			get
			{
				return this._bunGuTitle;
			}
			set
			{
				base.SetProperty<string>(ref this._bunGuTitle, value, "BunGuTitle");
			}
		}

		public SuyonggaSearchResultByMeteringSnsNotiViewModel SuyonggaSearchResultVM
		{
			get
			{
				return this._suyonggaSearchResultVM;
			}
			set
			{
				base.SetProperty<SuyonggaSearchResultByMeteringSnsNotiViewModel>(ref this._suyonggaSearchResultVM, value, "SuyonggaSearchResultVM");
			}
		}

		public MeteringSnsNotificationHistoryInfoDtoViewModel SelectedSuyongga
		{
			get
			{
				return this._selectedSuyongga;
			}
			set
			{
				base.SetProperty<MeteringSnsNotificationHistoryInfoDtoViewModel>(ref this._selectedSuyongga, value, "SelectedSuyongga");
			}
		}

		public bool IsQueryFinished
		{
			get
			{
				return this._isQueryFinished;
			}
			set
			{
				base.SetProperty<bool>(ref this._isQueryFinished, value, "IsQueryFinished");
			}
		}

		public ICommand SearchCommand
		{
			get
			{
				// Both delegates point at this VM. CanSearchCommand always returns true, so the
				// command never disables itself; SearchAllCommand works the same way.
				return this._searchCommand ?? (this._searchCommand = new RelayCommand<object>(new Action<object>(this.OnSearchCommand), new Predicate<object>(this.CanSearchCommand)));
			}
		}

		public ICommand SearchAllCommand
		{
			get
			{
				return this._searchAllCommand ?? (this._searchAllCommand = new RelayCommand<object>(new Action<object>(this.OnSearchAllCommand), new Predicate<object>(this.CanSearchAllCommand)));
			}
		}

		/// <summary>
		/// customerInfo is required and is also handed to the result VM; parent becomes the parent
		/// of both this VM and the result VM.
		/// </summary>
		public SuyonggaSearchByMeteringSnsNotiViewModel(CustomerInfoViewModel customerInfo, ViewModelBase parent = null)
			: base(parent)
		{
			base.WhoAmI = "수용가 검색 - 검침관리  SNS 알림용 VM";
			this.MainVM = ViewModelMain.Instance;
			// MainVM is already assigned when a null customerInfo throws, but no other state has
			// been touched yet.
			if (customerInfo == null)
			{
				throw new ArgumentNullException("customerInfo is NULL");
			}
			// The site code and name come straight from customerInfo; the site code drives both
			// switches below.
			this.CustomerSite = customerInfo.CustomerSite;
			this.CustomerSiteName = customerInfo.CustomerSiteName;
			// The result VM gets Select/Cancel labels and 140-wide buttons, and every memo, AS,
			// install and remote-unit action is switched off.
			this.SuyonggaSearchResultVM = new SuyonggaSearchResultByMeteringSnsNotiViewModel(customerInfo, parent)
			{
				OkContents = Res.common_Select,
				CancelContents = Res.common_Cancel,
				OkButtonWidth = 140.0,
				CancelButtonWidth = 140.0,
				IsShowMemoEnabled = false,
				IsRegisterMemoEnabled = false,
				IsRegisterASEnabled = false,
				IsInstallDoneManagementEnabled = false,
				IsInstallChangeManagementEnabled = false,
				IsRemoteUnitDumpAsNotAvailableEnabled = false,
				IsRemoteUnitDumpAsLostEnabled = false,
				IsRemoteUnitInstallCancelRetrieveEnabled = false
			};
			// With weak subscriptions the result VM does not keep this VM alive; each event is
			// relayed upward by the matching handler at the end of the class.
			WeakEventManager<SuyonggaSearchResultByMeteringSnsNotiViewModel, RunResultEventArgs>.AddHandler(this.SuyonggaSearchResultVM, "RunCompleted", new EventHandler<RunResultEventArgs>(this.RunCompleted));
			WeakEventManager<SuyonggaSearchResultByMeteringSnsNotiViewModel, DataItemSelectedEventArgs>.AddHandler(this.SuyonggaSearchResultVM, "DataItemSelected", new EventHandler<DataItemSelectedEventArgs>(this.DataItemSelected));
			WeakEventManager<SuyonggaSearchResultByMeteringSnsNotiViewModel, DataItemCheckedEventArgs>.AddHandler(this.SuyonggaSearchResultVM, "DataItemsChecked", new EventHandler<DataItemCheckedEventArgs>(this.DataItemsChecked));
			// These titles are reset to their defaults here, then the site switch overrides some
			// of them.
			this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
			this.SiGunGuTitle = Res.common_SiGunGu;
			this.SuyonggaNameTitle = Res.common_SuyonggaName;
			this.AddressTitle = Res.common_Address;
			this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
			// Every branch sets the same QueryFilterGroup. Per site group, the management number
			// title, the meter unit title and the management number format vary. Example:
			// ServerCode.고양 gets Res.common_ManagementNumber, Res.common_UniqueNumber and
			// "AA-AA-AAA-AAAAAA".
			switch (this.CustomerSite)
			{
			case ServerCode.인천:
			case ServerCode.인천_외부:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_CustomerNumber;
				this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				this.SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
				this.SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
				break;
			case ServerCode.부천:
			case ServerCode.부천_외부:
			case ServerCode.부천_운영:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				this.SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
				break;
			case ServerCode.시흥:
			case ServerCode.시흥_외부:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				this.SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AA";
				break;
			case ServerCode.고양:
			case ServerCode.고양_외부:
			case ServerCode.고양_DMZ:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				this.MeterUnitNumberTitle = Res.common_UniqueNumber;
				this.SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
				break;
			case ServerCode.구리:
			case ServerCode.구리_외부:
			case ServerCode.구리_DMZ:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				this.MeterUnitNumberTitle = Res.common_UniqueNumber;
				this.SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
				break;
			case ServerCode.충주:
			case ServerCode.충주_외부:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				this.MeterUnitNumberTitle = Res.common_UniqueNumber;
				this.SuyonggaManagementNumberFormat = "AA-A-AAAAA-AAAAA";
				break;
			case ServerCode.담양:
			case ServerCode.담양_외부:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				this.MeterUnitNumberTitle = Res.common_UniqueNumber;
				this.SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AAAA-A";
				break;
			case ServerCode.안성:
			case ServerCode.안성_외부:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				this.MeterUnitNumberTitle = Res.common_UniqueNumber;
				this.SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
				break;
			case ServerCode.시연:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
				this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				this.SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
				break;
			case ServerCode.개발서버:
			case ServerCode.포팅서버:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
				this.MeterUnitNumberTitle = Res.common_UniqueNumber;
				this.SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
				break;
			default:
				this.QueryFilterGroup = QueryFilterGroupType.수용가;
				this.SuyonggaManagementNumberTitle = Res.common_CustomerNumber;
				this.MeterUnitNumberTitle = Res.common_MeterUnitNumber;
				this.SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
				this.SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
				break;
			}
			// The BunGu item is created for every site but is only added to the list for the site
			// groups that list it in the next switch. Those are the Quarelix and Valrenor groups
			// and the default branch.
			SuyonggaSearchTypeItem suyonggaSearchTypeItem = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_PK_2, this.SuyonggaManagementNumberTitle);
			SuyonggaSearchTypeItem suyonggaSearchTypeItem2 = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_NM, this.SuyonggaNameTitle);
			SuyonggaSearchTypeItem suyonggaSearchTypeItem3 = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_PK_5, this.BunGuTitle);
			SuyonggaSearchTypeItem suyonggaSearchTypeItem4 = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_ADDR, this.AddressTitle);
			SuyonggaSearchTypeItem suyonggaSearchTypeItem5 = new SuyonggaSearchTypeItem(SuyonggaSearchType.METER_SERIAL_NO, this.MeterUnitNumberTitle);
			// Each item takes its title as it stands after the site switch, so creating the items
			// before that switch would label them with the defaults. The base order is SUY_PK_2,
			// SUY_NM, SUY_ADDR, METER_SERIAL_NO, and the BunGu item, when added, comes last.
			this.SuyonggaSearchTypeItemList = new ObservableCollection<SuyonggaSearchTypeItem> { suyonggaSearchTypeItem, suyonggaSearchTypeItem2, suyonggaSearchTypeItem4, suyonggaSearchTypeItem5 };
			// The BunGu item is appended for the 인천, 부천 and 시연 cases and the default branch; every
			// other listed case keeps the four-item list.
			switch (this.CustomerSite)
			{
			case ServerCode.인천:
			case ServerCode.인천_외부:
				this.SuyonggaSearchTypeItemList.Add(suyonggaSearchTypeItem3);
				break;
			case ServerCode.부천:
			case ServerCode.부천_외부:
			case ServerCode.부천_운영:
				this.SuyonggaSearchTypeItemList.Add(suyonggaSearchTypeItem3);
				break;
			case ServerCode.시연:
				this.SuyonggaSearchTypeItemList.Add(suyonggaSearchTypeItem3);
				break;
			case ServerCode.시흥:
			case ServerCode.시흥_외부:
				break;
			case ServerCode.고양:
			case ServerCode.고양_외부:
			case ServerCode.고양_DMZ:
				break;
			case ServerCode.구리:
			case ServerCode.구리_외부:
			case ServerCode.구리_DMZ:
				break;
			case ServerCode.충주:
			case ServerCode.충주_외부:
				break;
			case ServerCode.담양:
			case ServerCode.담양_외부:
				break;
			case ServerCode.안성:
			case ServerCode.안성_외부:
				break;
			case ServerCode.개발서버:
			case ServerCode.포팅서버:
				break;
			default:
				this.SuyonggaSearchTypeItemList.Add(suyonggaSearchTypeItem3);
				break;
			}
			// SUY_PK_2 is the initial type. SiGunGuList is still empty here, so the setter's
			// SiGunGu reset finds no entry.
			this.SelectedSuyonggaSearchTypeItem = suyonggaSearchTypeItem;
			// When ViewModelMain has no SiGunGu codes, the list stays empty and SelectedSiGunGu
			// stays null, and that null then goes into the search conditions.
			if (!this.MainVM.CommonCodeBySuyonggaSiGunGuCodeList.IsNullOrEmpty<CommonCodeInfoDtoViewModel>())
			{
				// The dummy "-----" entry, with CommonIndex.NONE and IsDummy set, goes first, so
				// index 0 and FirstOrDefault resolve to it. The shared codes follow in their own
				// order.
				CommonCodeInfoDtoViewModel commonCodeInfoDtoViewModel = new CommonCodeInfoDtoViewModel(null)
				{
					MstType = MstType.직접입력,
					MstIndex = CommonIndex.NONE,
					MstName = "-----",
					MstDisplayName = "-----",
					IsDummy = true
				};
				this.SiGunGuList.Add(commonCodeInfoDtoViewModel);
				ICollection<CommonCodeInfoDtoViewModel> siGunGuList = this.SiGunGuList;
				IEnumerable<CommonCodeInfoDtoViewModel> commonCodeBySuyonggaSiGunGuCodeList = this.MainVM.CommonCodeBySuyonggaSiGunGuCodeList;
				siGunGuList.AddRange(commonCodeBySuyonggaSiGunGuCodeList);
				// Selecting the dummy also pushes it to the result VM through the SelectedSiGunGu
				// setter.
				this.SelectedSiGunGu = commonCodeInfoDtoViewModel;
			}
		}

		private bool CanSearchCommand(object obj)
		{
			return true;
		}

		private async void OnSearchCommand(object obj)
		{
			if (this.CanSearchCommand(obj))
			{
				LogUtil.AddLog($"수용가검색 Command: obj={obj}");
				try
				{
					// IsBusy is cleared in finally, so it also resets after an early return for a
					// short keyword and after an exception from the query.
					base.IsBusy = true;
					int minCount = 0;
					bool isKeywordCountLess = false;
					int selKeywordLength = 0;
					// A null or whitespace-only keyword counts as length 0. Any other keyword
					// counts every character, including leading and trailing spaces.
					if (!string.IsNullOrWhiteSpace(this.SearchKeyword))
					{
						selKeywordLength = this.SearchKeyword.Length;
					}
					// Minimum keyword lengths are 2 for SUY_NM and 3 for SUY_PK_2, SUY_PK_5,
					// SUY_ADDR and METER_SERIAL_NO; other types have none. Example: "ab" passes
					// for SUY_NM, but with SUY_ADDR 2 < 3 sets isKeywordCountLess.
					if (this.SelectedSuyonggaSearchTypeItem != null)
					{
						switch (this.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType)
						{
						case SuyonggaSearchType.SUY_PK_2:
							minCount = 3;
							if (selKeywordLength < minCount)
							{
								isKeywordCountLess = true;
							}
							break;
						case SuyonggaSearchType.SUY_PK_5:
							minCount = 3;
							if (selKeywordLength < minCount)
							{
								isKeywordCountLess = true;
							}
							break;
						case SuyonggaSearchType.SUY_NM:
							minCount = 2;
							if (selKeywordLength < minCount)
							{
								isKeywordCountLess = true;
							}
							break;
						case SuyonggaSearchType.SUY_ADDR:
							minCount = 3;
							if (selKeywordLength < minCount)
							{
								isKeywordCountLess = true;
							}
							break;
						case SuyonggaSearchType.METER_SERIAL_NO:
							minCount = 3;
							if (selKeywordLength < minCount)
							{
								isKeywordCountLess = true;
							}
							break;
						default:
							// nothing to do.
							break;
						}
					}
					// A too-short keyword shows an alert naming minCount and returns before
					// IsQueryFinished is cleared, so no query state changes.
					if (isKeywordCountLess)
					{
						string contentMsg = $"입력 키워드 {Res.common_BelowMinLength}! \r\n({Res.common_MinLength}:{minCount})";
						DialogManager.Alert(base.Overlay, contentMsg);
						return;
					}
					// Cleared before the query starts; only RunCompleted sets it true again.
					this.IsQueryFinished = false;
					await Task.Delay(100);
					// The parent's overlay is used when the parent implements IOverlay; otherwise
					// this VM's own overlay is used. The delegate does not use its progress
					// argument.
					await ((base.ParentViewModel as IOverlay) ?? base.Overlay).RunActionInProgressAsync(async delegate (IProgress<string> progress)
					{
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
						// The condition is built from the type, keyword, SiGunGu and project ids
						// as they stand when the overlay action runs.
						this.SearchCondition = new SuyonggaSearchRequestConditionDtoViewModel(null)
						{
							SearchTargetActionType = this.SearchTargetActionType,
							ProjectId = this.ProjectId,
							ProjectCompanyMapId = this.ProjectCompanyMapId,
							SearchType = this.SelectedSuyonggaSearchTypeItem.SuyonggaSearchType,
							SearchKeyword = this.SearchKeyword,
							SiGunGu = this.SelectedSiGunGu
						};
						// Both flags must be true: the checkbox has to be visible and ticked. The
						// project ids are then zeroed on the condition only, and ProjectId and
						// ProjectCompanyMapId on this VM keep their values.
						if (this.IsAllFaucetTargetedVisible && this.IsAllFaucetTargeted)
						{
							this.SearchCondition.ProjectId = 0;
							this.SearchCondition.ProjectCompanyMapId = 0;
						}
						PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> paginationQueryItemViewModel = new PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.SearchCondition)
						{
							AsAsync = false
						};
						// Kept on this VM, so Dispose can dispose it later.
						this.LastPageQueryParam = paginationQueryItemViewModel;
						// The page query command runs on a thread-pool thread, and the overlay's
						// action completes once it returns.
						await Task.Run(delegate
						{
							this.SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(this.LastPageQueryParam);
						});
					}, Res.common_OnQuery);
					// Once the overlay has finished, no rows clears the result VM's selection,
					// exactly one row selects that row, and several rows leave the selection
					// unchanged.
					if (this.SuyonggaSearchResultVM.HasNoSuyongga)
					{
						this.SuyonggaSearchResultVM.SelectedSuyongga = null;
					}
					else if (this.SuyonggaSearchResultVM.HasSingleSuyongga)
					{
						this.SuyonggaSearchResultVM.SelectedSuyongga = this.SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.RawItems.First<MeteringSnsNotificationHistoryInfoDtoViewModel>();
					}
				}
				finally
				{
					base.IsBusy = false;
				}
			}
		}

		private bool CanSearchAllCommand(object obj)
		{
			return true;
		}

		private async void OnSearchAllCommand(object obj)
		{
			if (this.CanSearchAllCommand(obj))
			{
				LogUtil.AddLog($"수용가검색(전체) Command: obj={obj}");
				try
				{
					// Unlike OnSearchCommand, search-all has no keyword length check and runs
					// straight into the query.
					base.IsBusy = true;
					this.IsQueryFinished = false;
					await Task.Delay(100);
					await ((base.ParentViewModel as IOverlay) ?? base.Overlay).RunActionInProgressAsync(async delegate (IProgress<string> progress)
					{
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
						// Search-all ignores the selected type, keyword and SiGunGu. It always
						// queries by SUY_NM with a null keyword and the first SiGunGu entry, which
						// is the "-----" dummy whenever the list was filled.
						this.SearchCondition = new SuyonggaSearchRequestConditionDtoViewModel(null)
						{
							SearchTargetActionType = this.SearchTargetActionType,
							ProjectId = this.ProjectId,
							ProjectCompanyMapId = this.ProjectCompanyMapId,
							SearchType = SuyonggaSearchType.SUY_NM,
							SearchKeyword = null,
							SiGunGu = this.SiGunGuList?.FirstOrDefault()
						};
						// The same all-faucet override as in OnSearchCommand: the project ids are
						// zeroed on this condition only.
						if (this.IsAllFaucetTargetedVisible && this.IsAllFaucetTargeted)
						{
							this.SearchCondition.ProjectId = 0;
							this.SearchCondition.ProjectCompanyMapId = 0;
						}
						PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> paginationQueryItemViewModel = new PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.SearchCondition)
						{
							AsAsync = false
						};
						// The page query is kept in a local rather than in LastPageQueryParam, so
						// a search-all leaves the previous LastPageQueryParam in place.
						PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> pageQueryParam = paginationQueryItemViewModel;
						await Task.Run(delegate
						{
							this.SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(pageQueryParam);
						});
					}, Res.common_OnQuery);
					// The same selection rule as after OnSearchCommand: no rows clears the
					// selection and a single row is picked.
					if (this.SuyonggaSearchResultVM.HasNoSuyongga)
					{
						this.SuyonggaSearchResultVM.SelectedSuyongga = null;
					}
					else if (this.SuyonggaSearchResultVM.HasSingleSuyongga)
					{
						this.SuyonggaSearchResultVM.SelectedSuyongga = this.SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.RawItems.First<MeteringSnsNotificationHistoryInfoDtoViewModel>();
					}
				}
				finally
				{
					base.IsBusy = false;
				}
			}
		}

		public override void Ok(object obj)
		{
			try
			{
				LogUtil.AddLog(" " + base.OkContents);
				// The Confirm result is read and logged, and base.Ok(obj) runs after the dialog.
				// An exception from either is logged with its type, message and stack and is not
				// rethrown.
				DialogReturnType? confirmResult = DialogManager.Confirm(base.Overlay, Res.common_ExitNoSaveAsk2, null, false, false, false, MessageBoxIconType.INFO);
				Console.WriteLine($"확인메시지 결과={confirmResult}");
				if (confirmResult.HasValue)
				{
					confirmResult.GetValueOrDefault();
				}
				base.Ok(obj);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		public override void Cancel(object obj)
		{
			base.Cancel(obj);
		}

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// ReLoad uses the stored LoadParam rather than its own argument.
		/// </summary>
		public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			await base.LoadAsync(loadParam, caller);
		}

		public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			await base.ReLoadAsync(base.LoadParam, caller);
		}

		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			base.InitMessaging(caller);
			// MessagingService is assigned after the base call, so the MessagingManager singleton
			// is what this VM holds when the call returns.
			base.MessagingService = MessagingManager.Instance;
		}

		public override void Destroyed()
		{
			// Dispose runs before the base Destroyed step.
			base.Dispose();
			base.Destroyed();
		}

		protected override void Dispose(bool disposing)
		{
			// disposedValue makes a second Dispose skip this cleanup, but base.Dispose(disposing)
			// runs either way.
			if (!base.disposedValue && disposing)
			{
				// RemoveHandler gets new delegate instances; they match those added in the
				// constructor because delegates compare equal by target and method.
				WeakEventManager<SuyonggaSearchResultByMeteringSnsNotiViewModel, RunResultEventArgs>.RemoveHandler(this.SuyonggaSearchResultVM, "RunCompleted", new EventHandler<RunResultEventArgs>(this.RunCompleted));
				WeakEventManager<SuyonggaSearchResultByMeteringSnsNotiViewModel, DataItemSelectedEventArgs>.RemoveHandler(this.SuyonggaSearchResultVM, "DataItemSelected", new EventHandler<DataItemSelectedEventArgs>(this.DataItemSelected));
				WeakEventManager<SuyonggaSearchResultByMeteringSnsNotiViewModel, DataItemCheckedEventArgs>.RemoveHandler(this.SuyonggaSearchResultVM, "DataItemsChecked", new EventHandler<DataItemCheckedEventArgs>(this.DataItemsChecked));
				SuyonggaSearchResultByMeteringSnsNotiViewModel suyonggaSearchResultByMeteringSnsNotiViewModel = this.SuyonggaSearchResultVM;
				if (suyonggaSearchResultByMeteringSnsNotiViewModel != null)
				{
					suyonggaSearchResultByMeteringSnsNotiViewModel.Dispose();
				}
				// After this, the LayoutType and SelectedSiGunGu setters stop forwarding, through
				// their null checks.
				this.SuyonggaSearchResultVM = null;
				ObservableCollection<SuyonggaSearchTypeItem> suyonggaSearchTypeItemList = this.SuyonggaSearchTypeItemList;
				if (suyonggaSearchTypeItemList != null)
				{
					// Clear raises a collection reset for any listener before the reference is
					// dropped.
					suyonggaSearchTypeItemList.Clear();
				}
				this.SuyonggaSearchTypeItemList = null;
				ObservableCollection<CommonCodeInfoDtoViewModel> siGunGuList = this.SiGunGuList;
				if (siGunGuList != null)
				{
					siGunGuList.Clear();
				}
				this.SiGunGuList = null;
				PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> lastPageQueryParam = this.LastPageQueryParam;
				if (lastPageQueryParam != null)
				{
					lastPageQueryParam.Dispose();
				}
				this.LastPageQueryParam = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Relays the result VM's RunCompleted. On failure it drops the current selection, logs the
		/// reason and queues an alert through BeginInvoke.
		/// </summary>
		private void RunCompleted(object sender, RunResultEventArgs e)
		{
			LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
			RunResult runResult = e.RunResult;
			if (!runResult.IsSuccess)
			{
				this.SelectedSuyongga = null;
				string errLog = runResult.Reason;
				// A null Reason is logged as an empty string; the alert receives errLog unchanged.
				LogUtil.AddLog(errLog ?? "", LogType.ERROR);
				base.BeginInvoke(delegate
				{
					DialogManager.Alert(base.Overlay, errLog);
				});
			}
			// IsQueryFinished is set true on success and failure alike, then the same RunResult is
			// re-raised from this VM in a new args object.
			this.IsQueryFinished = true;
			base.OnRunCompleted(new RunResultEventArgs(runResult));
		}

		private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
		{
			// Takes the selection from the result VM rather than from e, then re-raises it as this
			// VM's DataItemSelected.
			this.SelectedSuyongga = this.SuyonggaSearchResultVM.SelectedSuyongga;
			base.OnDataItemSelected(new DataItemSelectedEventArgs(this.SelectedSuyongga));
		}

		private void DataItemsChecked(object sender, DataItemCheckedEventArgs e)
		{
			// Ignores e and re-raises with the list VM's CheckedRawItems as they are when the
			// event arrives.
			base.OnDataItemsChecked(new DataItemCheckedEventArgs(this.SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.CheckedRawItems));
		}
	}
}
