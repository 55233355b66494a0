#nullable disable
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#nullable enable
using Action = System.Action;
namespace NorveVio;

public class MeterUnitInstallChangeReqestManagementByInstallTransferViewModel : DialogViewModel
{
  #nullable disable
  private LanvoRix.ServerCode _customerSite;
  private string _customerSiteName;
  private ProjectInfoDtoViewModel _selectedProject;
  private SuyonggaSearchViewModel _baseSuyonggaSearchVM;
  private SuyonggaSearchViewModel _targetSuyonggaSearchVM;
  private bool _isBaseTargetSuyonggaEqual;
  private bool _isBaseSuyonggaValidByBuildStatus;
  private bool? _isBaseSuyonggaInstalled;
  private bool? _isTargetSuyonggaInstalled;
  private string _baseTargetSuyonggaInvalidMessage;
  private bool _isRequestEnable;
  private bool _isAutoAuthSelected;
  private HistoryByMeterUnitInstallMaintenanceDtoViewModel _requestMeterUnitMaintenance;
  private MeterUnitInstallChangeManagementQueryParameterDtoViewModel _queryParameterVM;
  private ColumnSelectorViewModel _columnSelectorVM;
  private bool _columnSelectorVisible;
  private bool _showBookMarkGroupPopup;
  private bool _hasOnlyRemoveItems;
  private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkAdd;
  private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkRemove;
  private bool _isShowMemoEnabled;
  private bool _isRegisterMemoEnabled;
  private bool _isMeterHistoryByDayEnabled;
  private bool _isRegisterASEnabled;
  private ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel> _installChangeRequestListVM;
  private HistoryByMeterUnitInstallMaintenanceDtoViewModel _selectedInstallChangeRequest;
  private PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel> _lastPageQueryParam;
  private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
  private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
  private bool _isUseApproveAndReject;
  private RelayCommand<object> _selectColumnCommand;
  private RelayCommand<object> _showMemoCommand;
  private RelayCommand<object> _excelExportCommand;
  private RelayCommand<object> _queryCommand;
  private RelayCommand<object> _registerMemoCommand;
  private RelayCommand<object> _requestCommand;
  private RelayCommand<object> _approveCommand;
  private RelayCommand<object> _rejectCommand;
  private IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();
  private bool _isBaseSuyonggaValidByCaliCodeAndMeterType = true;
  private bool _isTargetSuyonggaValidByBuildStatus = true;
  private bool _isTargetSuyonggaValidByCaliCodeAndMeterType = true;
  private bool _isIncludeMeterUnitInfo = true;
  private bool _isIncludeInstallPhotos = true;
  private bool _isRequestAreaVisible = true;
  private bool _isExcelExportEnabled = true;
  private System.Collections.Generic.List<Dictionary<string, string>> _dics = new System.Collections.Generic.List<Dictionary<string, string>>();

  public 
  #nullable disable
  ViewModelMain MainVM { get; init; }

  public UserItemInfo UserInfo { get; set; }

  public LanvoRix.ServerCode CustomerSite
  {
    get => this._customerSite;
    set => this.SetProperty<LanvoRix.ServerCode>(ref this._customerSite, value, nameof (CustomerSite));
  }

  public string CustomerSiteName
  {
    get => this._customerSiteName;
    set => this.SetProperty<string>(ref this._customerSiteName, value, nameof (CustomerSiteName));
  }

  public IEnumerable<ProjectInfoDtoViewModel> ProjectList
  {
    get => this._projectList;
    set => this.SetProperty<IEnumerable<ProjectInfoDtoViewModel>>(ref this._projectList, value, nameof (ProjectList));
  }

  public ProjectInfoDtoViewModel SelectedProject
  {
    get => this._selectedProject;
    set
    {
      if (!this.SetProperty<ProjectInfoDtoViewModel>(ref this._selectedProject, value, nameof (SelectedProject)))
        return;
      // A cleared project sets the query filter to ProjectId 0.
      if (this._selectedProject == null)
        this.QueryParameterVM.ProjectId = 0;
      else
        this.QueryParameterVM.ProjectId = this._selectedProject.ProjectId;
    }
  }

  public SuyonggaSearchViewModel BaseSuyonggaSearchVM
  {
    get => this._baseSuyonggaSearchVM;
    set => this.SetProperty<SuyonggaSearchViewModel>(ref this._baseSuyonggaSearchVM, value, nameof (BaseSuyonggaSearchVM));
  }

  public SuyonggaSearchViewModel TargetSuyonggaSearchVM
  {
    get => this._targetSuyonggaSearchVM;
    set => this.SetProperty<SuyonggaSearchViewModel>(ref this._targetSuyonggaSearchVM, value, nameof (TargetSuyonggaSearchVM));
  }

  public bool IsBaseTargetSuyonggaEqual
  {
    get => this._isBaseTargetSuyonggaEqual;
    set
    {
      if (!this.SetProperty<bool>(ref this._isBaseTargetSuyonggaEqual, value, nameof (IsBaseTargetSuyonggaEqual)))
        return;
      this.OnPropertyChanged("IsRequestEnable");
    }
  }

  public bool IsBaseSuyonggaValidByBuildStatus
  {
    get => this._isBaseSuyonggaValidByBuildStatus;
    set
    {
      if (!this.SetProperty<bool>(ref this._isBaseSuyonggaValidByBuildStatus, value, nameof (IsBaseSuyonggaValidByBuildStatus)))
        return;
      this.OnPropertyChanged("IsRequestEnable");
    }
  }

  public bool? IsBaseSuyonggaInstalled
  {
    get => this._isBaseSuyonggaInstalled;
    set
    {
      if (!this.SetProperty<bool?>(ref this._isBaseSuyonggaInstalled, value, nameof (IsBaseSuyonggaInstalled)))
        return;
      this.OnPropertyChanged("IsRequestEnable");
    }
  }

  public bool IsBaseSuyonggaValidByCaliCodeAndMeterType
  {
    get => this._isBaseSuyonggaValidByCaliCodeAndMeterType;
    set
    {
      if (!this.SetProperty<bool>(ref this._isBaseSuyonggaValidByCaliCodeAndMeterType, value, nameof (IsBaseSuyonggaValidByCaliCodeAndMeterType)))
        return;
      this.OnPropertyChanged("IsRequestEnable");
    }
  }

  public bool IsTargetSuyonggaValidByBuildStatus
  {
    get => this._isTargetSuyonggaValidByBuildStatus;
    set
    {
      if (!this.SetProperty<bool>(ref this._isTargetSuyonggaValidByBuildStatus, value, nameof (IsTargetSuyonggaValidByBuildStatus)))
        return;
      this.OnPropertyChanged("IsRequestEnable");
    }
  }

  public bool? IsTargetSuyonggaInstalled
  {
    get => this._isTargetSuyonggaInstalled;
    set
    {
      if (!this.SetProperty<bool?>(ref this._isTargetSuyonggaInstalled, value, nameof (IsTargetSuyonggaInstalled)))
        return;
      this.OnPropertyChanged("IsRequestEnable");
    }
  }

  public bool IsTargetSuyonggaValidByCaliCodeAndMeterType
  {
    get => this._isTargetSuyonggaValidByCaliCodeAndMeterType;
    set
    {
      if (!this.SetProperty<bool>(ref this._isTargetSuyonggaValidByCaliCodeAndMeterType, value, nameof (IsTargetSuyonggaValidByCaliCodeAndMeterType)))
        return;
      this.OnPropertyChanged("IsRequestEnable");
    }
  }

  public string BaseTargetSuyonggaInvalidMessage
  {
    get => this._baseTargetSuyonggaInvalidMessage;
    set => this.SetProperty<string>(ref this._baseTargetSuyonggaInvalidMessage, value, nameof (BaseTargetSuyonggaInvalidMessage));
  }

  public bool IsRequestEnable
  {
    get
    {
      // The button state is recomputed on every read. The setters above only raise change
      // notifications for it. The gate requires all of these: the base meter status passed the
      // build-status check, the target passed the calibration-code check, and the target is known
      // to be installed (null counts as not installed). Base and target must also be different
      // customers. IsBaseSuyonggaValidByCaliCodeAndMeterType, IsTargetSuyonggaValidByBuildStatus
      // and IsBaseSuyonggaInstalled notify but do not take part in this result.
      this._isRequestEnable = true;
      if (!this.IsBaseSuyonggaValidByBuildStatus)
        this._isRequestEnable = false;
      else if (!this.IsTargetSuyonggaValidByCaliCodeAndMeterType)
        this._isRequestEnable = false;
      else if (!this.IsTargetSuyonggaInstalled.GetValueOrDefault())
        this._isRequestEnable = false;
      else if (this.IsBaseTargetSuyonggaEqual)
        this._isRequestEnable = false;
      return this._isRequestEnable;
    }
  }

  public bool IsAutoAuthSelected
  {
    get => this._isAutoAuthSelected;
    set => this.SetProperty<bool>(ref this._isAutoAuthSelected, value, nameof (IsAutoAuthSelected));
  }

  public bool IsIncludeMeterUnitInfo
  {
    get => this._isIncludeMeterUnitInfo;
    set => this.SetProperty<bool>(ref this._isIncludeMeterUnitInfo, value, nameof (IsIncludeMeterUnitInfo));
  }

  public bool IsIncludeInstallPhotos
  {
    get => this._isIncludeInstallPhotos;
    set => this.SetProperty<bool>(ref this._isIncludeInstallPhotos, value, nameof (IsIncludeInstallPhotos));
  }

  public bool IsRequestAreaVisible
  {
    get => this._isRequestAreaVisible;
    set => this.SetProperty<bool>(ref this._isRequestAreaVisible, value, nameof (IsRequestAreaVisible));
  }

  public HistoryByMeterUnitInstallMaintenanceDtoViewModel RequestMeterUnitMaintenance
  {
    get => this._requestMeterUnitMaintenance;
    set => this.SetProperty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>(ref this._requestMeterUnitMaintenance, value, nameof (RequestMeterUnitMaintenance));
  }

  public 
  #nullable enable
  MeterUnitInstallChangeManagementQueryParameterDtoViewModel? QueryParameterVM
  {
    get => this._queryParameterVM;
    set => this.SetProperty<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>(ref this._queryParameterVM, value, nameof (QueryParameterVM));
  }

  public 
  #nullable disable
  ColumnSelectorViewModel ColumnSelectorVM
  {
    get => this._columnSelectorVM;
    set => this.SetProperty<ColumnSelectorViewModel>(ref this._columnSelectorVM, value, nameof (ColumnSelectorVM));
  }

  public bool ColumnSelectorVisible
  {
    get => this._columnSelectorVisible;
    set => this.SetProperty<bool>(ref this._columnSelectorVisible, value, nameof (ColumnSelectorVisible));
  }

  public bool ShowBookMarkGroupPopup
  {
    get => this._showBookMarkGroupPopup;
    set => this.SetProperty<bool>(ref this._showBookMarkGroupPopup, value, nameof (ShowBookMarkGroupPopup));
  }

  public bool HasOnlyRemoveItems
  {
    get => this._hasOnlyRemoveItems;
    set => this.SetProperty<bool>(ref this._hasOnlyRemoveItems, value, nameof (HasOnlyRemoveItems));
  }

  public 
  #nullable enable
  IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? SuyonggaInfoListToBookmarkAdd
  {
    get => this._suyonggaInfoListToBookmarkAdd;
    set
    {
      if (!this.SetProperty<IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>>(ref this._suyonggaInfoListToBookmarkAdd, value, nameof (SuyonggaInfoListToBookmarkAdd)))
        return;
      // The add popup opens exactly when there is at least one item to add.
      if (UtilExtensions.IsNullOrEmpty<HistoryByRmUnitMaintenanceDtoViewModel>(this._suyonggaInfoListToBookmarkAdd))
        this.ShowBookMarkGroupPopup = false;
      else
        this.ShowBookMarkGroupPopup = true;
    }
  }

  public 
  #nullable disable
  IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? SuyonggaInfoListToBookmarkRemove
  {
    get => this._suyonggaInfoListToBookmarkRemove;
    set
    {
      if (!this.SetProperty<IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>>(ref this._suyonggaInfoListToBookmarkRemove, value, nameof (SuyonggaInfoListToBookmarkRemove)))
        return;
      // The remove-only flag is true only when there are items to remove and no add popup is
      // showing. It therefore depends on SuyonggaInfoListToBookmarkAdd being set first.
      if (UtilExtensions.IsNullOrEmpty<HistoryByRmUnitMaintenanceDtoViewModel>(this._suyonggaInfoListToBookmarkRemove))
        this.HasOnlyRemoveItems = false;
      else
        this.HasOnlyRemoveItems = !this.ShowBookMarkGroupPopup;
    }
  }

  public bool IsExcelExportEnabled
  {
    get => this._isExcelExportEnabled;
    set => this.SetProperty<bool>(ref this._isExcelExportEnabled, value, nameof (IsExcelExportEnabled));
  }

  public bool IsShowMemoEnabled
  {
    get => this._isShowMemoEnabled;
    set => this.SetProperty<bool>(ref this._isShowMemoEnabled, value, nameof (IsShowMemoEnabled));
  }

  public bool IsRegisterMemoEnabled
  {
    get => this._isRegisterMemoEnabled;
    set => this.SetProperty<bool>(ref this._isRegisterMemoEnabled, value, nameof (IsRegisterMemoEnabled));
  }

  public bool IsMeterHistoryByDayEnabled
  {
    get => this._isMeterHistoryByDayEnabled;
    set => this.SetProperty<bool>(ref this._isMeterHistoryByDayEnabled, value, nameof (IsMeterHistoryByDayEnabled));
  }

  public bool IsRegisterASEnabled
  {
    get => this._isRegisterASEnabled;
    set => this.SetProperty<bool>(ref this._isRegisterASEnabled, value, nameof (IsRegisterASEnabled));
  }

  public ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel> InstallChangeRequestListVM
  {
    get => this._installChangeRequestListVM;
    set => this.SetProperty<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>>(ref this._installChangeRequestListVM, value, nameof (InstallChangeRequestListVM));
  }

  public HistoryByMeterUnitInstallMaintenanceDtoViewModel SelectedInstallChangeRequest
  {
    get => this._selectedInstallChangeRequest;
    set => this.SetProperty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>(ref this._selectedInstallChangeRequest, value, nameof (SelectedInstallChangeRequest));
  }

  public 
  #nullable enable
  PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>? LastPageQueryParam
  {
    get => this._lastPageQueryParam;
    set => this.SetProperty<PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>>(ref this._lastPageQueryParam, value, nameof (LastPageQueryParam));
  }

  public 
  #nullable disable
  ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
  {
    get => this._dataGridColumnFilterListVM;
    set => this.SetProperty<ItemsControlViewModel<object, DataColumnItem>>(ref this._dataGridColumnFilterListVM, value, nameof (DataGridColumnFilterListVM));
  }

  public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
  {
    get => this._checkedDataGridColumnTypeList;
    set => this.SetProperty<IEnumerable<DataColumnType>>(ref this._checkedDataGridColumnTypeList, value, nameof (CheckedDataGridColumnTypeList));
  }

  public bool IsUseApproveAndReject
  {
    get => this._isUseApproveAndReject;
    set => this.SetProperty<bool>(ref this._isUseApproveAndReject, value, nameof (IsUseApproveAndReject));
  }

  public System.Collections.Generic.List<Dictionary<string, string>> dics
  {
    get => this._dics;
    set => this.SetProperty<System.Collections.Generic.List<Dictionary<string, string>>>(ref this._dics, value, nameof (dics));
  }

  public ICommand SelectColumnCommand
  {
    get
    {
      return this._selectColumnCommand ?? (this._selectColumnCommand = new RelayCommand<object>(new Action<object>(this.OnSelectColumn), new Predicate<object>(this.CanSelectColumn)));
    }
  }

  public ICommand ShowMemoCommand
  {
    get
    {
      return this._showMemoCommand ?? (this._showMemoCommand = new RelayCommand<object>(new Action<object>(this.OnShowMemo), new Predicate<object>(this.CanShowMemo)));
    }
  }

  public ICommand ExcelExportCommand
  {
    get
    {
      return this._excelExportCommand ?? (this._excelExportCommand = new RelayCommand<object>(new Action<object>(this.OnExcelExport), new Predicate<object>(this.CanExcelExport)));
    }
  }

  public ICommand QueryCommand
  {
    get
    {
      return this._queryCommand ?? (this._queryCommand = new RelayCommand<object>(new Action<object>(this.OnQuery), new Predicate<object>(this.CanQuery)));
    }
  }

  public ICommand RegisterMemoCommand
  {
    get
    {
      return this._registerMemoCommand ?? (this._registerMemoCommand = new RelayCommand<object>(new Action<object>(this.OnRegisterMemo), new Predicate<object>(this.CanRegisterMemo)));
    }
  }

  public ICommand RequestCommand
  {
    get
    {
      return this._requestCommand ?? (this._requestCommand = new RelayCommand<object>(new Action<object>(this.OnRequest), new Predicate<object>(this.CanRequest)));
    }
  }

  public ICommand ApproveCommand
  {
    get
    {
      return this._approveCommand ?? (this._approveCommand = new RelayCommand<object>(new Action<object>(this.OnApprove), new Predicate<object>(this.CanApprove)));
    }
  }

  public ICommand RejectCommand
  {
    get
    {
      return this._rejectCommand ?? (this._rejectCommand = new RelayCommand<object>(new Action<object>(this.OnReject), new Predicate<object>(this.CanReject)));
    }
  }

  public MeterUnitInstallChangeReqestManagementByInstallTransferViewModel(ViewModelBase parentViewModel = null)
  : base(parentViewModel)
  {
    this.WhoAmI = "계량기 설치변경요청관리 - 설치이전 VM";
    this.MainVM = ViewModelMain.Instance;
    this.UserInfo = this.MainVM.AppConfig.UserInfo;
    this.CustomerSite = this.MainVM.CustomerSite;
    this.CustomerSiteName = this.MainVM.CustomerSiteName;
    this.QueryParameterVM = new MeterUnitInstallChangeManagementQueryParameterDtoViewModel(this)
    {
      QueryCommand = this.QueryCommand,
      ExcelExportCommand = this.ExcelExportCommand
    };
    this.RequestMeterUnitMaintenance = new HistoryByMeterUnitInstallMaintenanceDtoViewModel(this)
    {
      TaskType = MeterTaskType.작업이전,
      TaskStatus = ReqTaskStatus.요청,
      ReqUserSeqId = this.UserInfo.UserSeqId,
      ReqUserInfo = this.UserInfo
    };
    this.BaseSuyonggaSearchVM = new SuyonggaSearchViewModel(this.MainVM.CustomerInfoVM, this, false)
    {
      AsCompanyRole = this.MainVM.AppConfig.UserInfo.AsCompanyRole,
      HasUpperRoundCorner = new bool?(true),
      LayoutType = ControlLayoutType.VERTICAL,
      Title = "기준\r\n수용가",
      IsBorderVisible = true,
      IsResultViewVisible = true,
      SuyonggaSearchResultViewType = SuyonggaSearchResultViewType.METER_UNIT_PROJECT
    };
    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(this.BaseSuyonggaSearchVM, "DataItemSelected", new EventHandler<DataItemSelectedEventArgs>(this.DataItemSelected));
    this.TargetSuyonggaSearchVM = new SuyonggaSearchViewModel(this.MainVM.CustomerInfoVM, this, false)
    {
      AsCompanyRole = this.MainVM.AppConfig.UserInfo.AsCompanyRole,
      HasUpperRoundCorner = new bool?(false),
      LayoutType = ControlLayoutType.VERTICAL,
      Title = "대상\r\n수용가",
      IsBorderVisible = true,
      IsResultViewVisible = true,
      IsActive = true,
      IsAllFaucetTargetedVisible = true,
      SuyonggaSearchResultViewType = SuyonggaSearchResultViewType.METER_UNIT_PROJECT
    };
    // AS-company users never see the all-faucet option on the target search.
    if (this.UserInfo.AsCompanyRole)
      this.TargetSuyonggaSearchVM.IsAllFaucetTargetedVisible = false;
    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(this.TargetSuyonggaSearchVM, "DataItemSelected", new EventHandler<DataItemSelectedEventArgs>(this.DataItemSelectedByTargetSuyonggaSearch));
    this.IsMeterHistoryByDayEnabled = true;
    this.IsRegisterMemoEnabled = true;
    this.IsShowMemoEnabled = true;
    this.IsRegisterASEnabled = true;
    this.IsExcelExportEnabled = false;
    if (this.InstallChangeRequestListVM == null)
    {
      this.InstallChangeRequestListVM = new ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>(this.ParentViewModel)
      {
        IsTitleVisible = false,
        GetItemDisplayNameDelegate = item => item.MeterMaintenanceKey,
        PageQueryDelegate = new Func<PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>, bool, System.Threading.Tasks.Task<DataQueryResult<PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>>>(this.MainVM.DataQueryMeterUnitInstallChangeByRequestManagementList)
      };
      this.InstallChangeRequestListVM.Filter = model =>
      {
        if (model == null)
          return true;
        string lower = this.InstallChangeRequestListVM.SearchKeyword;
        if (string.IsNullOrWhiteSpace(lower))
          return true;
        lower = lower.ToLower();
        // Filtering is a case-insensitive substring match on the request key. A blank keyword or
        // null item passes.
        return model.MeterMaintenanceKey.ToLower().Contains(lower);
      };
      // The list is initialized and loading is started without awaiting, from the constructor.
      // Event handlers are attached afterwards, so events raised synchronously by the load could
      // be missed.
      this.InstallChangeRequestListVM.InitiaizeVM(".ctor");
      this.InstallChangeRequestListVM.LoadAsync(null, ".ctor");
      this.InstallChangeRequestListVM.ShowMemoCommand = this.ShowMemoCommand;
      WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, RunResultEventArgs>.AddHandler(this.InstallChangeRequestListVM, "RunCompleted", new EventHandler<RunResultEventArgs>(this.RunCompleted));
      WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, EventArgs>.AddHandler(this.InstallChangeRequestListVM, "ItemsLoaded", new EventHandler<EventArgs>(this.ItemsLoaded));
      WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.InstallChangeRequestListVM, "ItemCollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(this.ItemCollectionChanged));
      WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.InstallChangeRequestListVM, "ItemSelectionChanged", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemSelectionChanged));
      WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.InstallChangeRequestListVM, "ItemCheckedChanged", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemCheckedChanged));
      WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.InstallChangeRequestListVM, "SelectedCellCollectionChanged", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>(this.SelectedCellCollectionChanged));
      WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.InstallChangeRequestListVM, "CellDoubleClick", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>(this.CellDoubleClick));
      this.SelectedInstallChangeRequest = this.InstallChangeRequestListVM.SelectedItem?.Payload;
    }
    // The column list is built from shared AppConfig data for this screen's filter target. On
    // failure an empty list model is returned.
    this.DataGridColumnFilterListVM = this.CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기_설치변경요청관리_설치이전);
    this.ColumnSelectorVM = new ColumnSelectorViewModel(this)
    {
      DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
      ColumnSelectorHeight = 380.0
    };
  }

  public override bool CanManualView(object obj) => base.CanManualView(obj);

  public override void OnManualView(object obj)
  {
    base.OnManualView(obj);
    _ = this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default(MenuType), this.ManualLinkUrl);
  }

  private bool CanSelectColumn(object obj) => true;

  private void OnSelectColumn(object obj)
  {
    try
    {
      if (!this.CanSelectColumn(obj))
        return;
      LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}", LogType.INFO);
      LogUtil.AddLog($"ColumnSelectorVisible={this.ColumnSelectorVisible}", LogType.INFO);
      this.ColumnSelectorVisible = !this.ColumnSelectorVisible;
      _ = this.ColumnSelectorVM.DataGridColumnFilterListVM;
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  private bool CanShowMemo(object obj)
  {
    if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> source && !source.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>() || obj is HistoryByMeterUnitInstallMaintenanceDtoViewModel)
      return true;
    return false;
  }

  private async void OnShowMemo(object obj)
  {
    try
    {
      if (!this.CanShowMemo(obj))
        return;
      LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}", LogType.INFO);
      if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> maintList && !maintList.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
      {
        if (this.InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
        {
          this.MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
          return;
        }
        if (this.InstallChangeRequestListVM.CheckedRawItems.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>() > 1)
        {
          this.MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
          return;
        }
        HistoryByMeterUnitInstallMaintenanceDtoViewModel maintItem = this.InstallChangeRequestListVM.CheckedRawItems.FirstOrDefault<HistoryByMeterUnitInstallMaintenanceDtoViewModel>();
      }
      else if (!(obj is HistoryByMeterUnitInstallMaintenanceDtoViewModel))
      {
        this.MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
      }
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  private bool CanExcelExport(object obj) => true;

  private async void OnExcelExport(object obj)
  {
    try
    {
      if (!this.CanExcelExport(obj))
        return;
      if (this.InstallChangeRequestListVM.Items.Count == 0)
      {
        (this.ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.IMPORTANT);
      }
      else
      {
        LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}", LogType.INFO);
        // dics is replaced at the start of each export. Both export branches append to it from a
        // background task, so a second export started during the first would swap the list
        // mid-run.
        this.dics = new System.Collections.Generic.List<Dictionary<string, string>>();
        DialogReturnType? exportType = DorleZo.DialogManager.ConfirmAlt(this.Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>()
        {
          "현재",
          "전체",
          "취소"
        }, null, MessageBoxIconType.INFO);
        // The three dialog buttons map by position: "현재" returns OK (grid rows only), "전체"
        // returns Apply (all pages from the server), and "취소" falls through with no action.
        if (exportType == DialogReturnType.OK)
        {
          string filepath = UtilExcel.OpenExcelSaveDialog("계량기_설치변경요청관리_설치이전_현재", false);
          if (string.IsNullOrEmpty(filepath))
            return;
          await this.RunActionInProgressAsync(async progress =>
          {
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
            progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");
            await Task.Run(() =>
            {
              // Only the rows currently loaded in the grid are exported, meaning the current page
              // after filtering by the client-side search keyword is not applied here.
              foreach (HistoryByMeterUnitInstallMaintenanceDtoViewModel row in this.InstallChangeRequestListVM.Items.Select<SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>, HistoryByMeterUnitInstallMaintenanceDtoViewModel>(c => c.Payload))
              {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_설치이전, dic, row);
                if (this.ColumnSelectorVM != null)
                {
                  // For each checked column there are two passes. The first takes the first
                  // key/value pair that CheckColumnByHistoryDic produces, the second takes the
                  // last pair. When a column yields a single pair, both passes add the same key.
                  dic.AddRange<KeyValuePair<string, string>>(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select<SelectableItemViewModel<DataColumnItem>, KeyValuePair<string, string>>(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row, new MenuType?()).FirstOrDefault<KeyValuePair<string, string>>()));
                  dic.AddRange<KeyValuePair<string, string>>(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select<SelectableItemViewModel<DataColumnItem>, KeyValuePair<string, string>>(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row, new MenuType?()).LastOrDefault<KeyValuePair<string, string>>()));
                }
                this.dics.Add(dic);
              }
            });
            System.Data.DataTable dataTable = UtilExcel.ConvertToDataTable(this.dics);
            UtilExcel.PagingExcelExport(filepath, "계량기_설치변경요청관리_설치이전", null, dataTable, true, false, false, "");
            progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
          });
        }
        else if (exportType == DialogReturnType.APPLY)
        {
          string filepath = UtilExcel.OpenExcelSaveDialog("계량기_설치변경요청관리_설치이전_전체", false);
          if (string.IsNullOrEmpty(filepath))
            return;
          await this.RunActionInProgressAsync(async progress =>
          {
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
            progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
            // This is the page count for the full export at 500 rows per page, e.g. 1,234 total
            // items gives ceil(2.468) = 3 pages. With zero items, Range(1, 0) is empty and an
            // empty table is written.
            int totalpage = (int) Math.Ceiling(InstallChangeRequestListVM.TotalItemsCount / 500.0);
            IEnumerable<int> PageList = Enumerable.Range(1, totalpage);
            foreach (int p in PageList)
            {
              // Each page is queried with the current query parameters, not the ones last used for
              // the grid, so filters edited since the last query affect the export.
              PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel> param = new PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, p, 500, this.QueryParameterVM)
              {
                AsAsync = true
              };
              progress?.Report($"엑셀 출력자료 조회중 {p}/{totalpage}");
              DataQueryResult<PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>> pageResult = await this.MainVM.DataQueryMeterUnitInstallChangeByRequestManagementList(param, false);
              // A page that fails stops the export with an alert, and no file is written.
              if (!pageResult.QueryResult.IsSuccess)
              {
                string errLog = $"{pageResult.ErrorLog}\r\n- {pageResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {pageResult.QueryResult.ResultErrorCodeDisplay})\r\n- {pageResult.QueryResult.Reason}";
                LogUtil.AddLog(errLog, LogType.ERROR);
                this.BeginInvoke(() => DorleZo.DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {p}/{totalpage}\r\n{errLog}"));
                return;
              }
              if (pageResult.QueryResult.IsSuccess)
              {
                IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> items = pageResult.ResultData.Items;
                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                if (!items.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
                {
                  await Task.Run(() =>
                  {
                    foreach (HistoryByMeterUnitInstallMaintenanceDtoViewModel row in items)
                    {
                      Dictionary<string, string> dic = new Dictionary<string, string>();
                      ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_설치이전, dic, row);
                      if (this.ColumnSelectorVM != null)
                      {
                        dic.AddRange<KeyValuePair<string, string>>(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select<SelectableItemViewModel<DataColumnItem>, KeyValuePair<string, string>>(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row, new MenuType?()).FirstOrDefault<KeyValuePair<string, string>>()));
                        dic.AddRange<KeyValuePair<string, string>>(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select<SelectableItemViewModel<DataColumnItem>, KeyValuePair<string, string>>(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row, new MenuType?()).LastOrDefault<KeyValuePair<string, string>>()));
                      }
                      this.dics.Add(dic);
                    }
                  });
                }
              }
              // This adds a short pause between page requests, so the progress text updates and
              // calls are spaced out.
              await Task.Delay(100);
            }
            progress?.Report("엑셀파일로 저장중...");
            await Task.Delay(10);
            await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(this.dics), filepath, "계량기_설치변경요청관리_설치이전", null, 10000);
          });
        }
      }
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  private bool CanQuery(object obj) => true;

  private async void OnQuery(object obj)
  {
    try
    {
      if (!this.CanQuery(obj))
        return;
      LogUtil.AddLog($"조회: obj={obj}", LogType.INFO);
      await this.QueryAsync(this.QueryParameterVM);
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  private bool CanRegisterMemo(object obj)
  {
    if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> source && !source.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
      return true;
    return false;
  }

  private async void OnRegisterMemo(object obj)
  {
    try
    {
      if (!this.CanRegisterMemo(obj))
        return;
      LogUtil.AddLog($"메모등록: obj={obj}", LogType.INFO);
      if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> maintList)
        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, default(MenuType), maintList.Select(i => i.OriginalSuyonggaTotalInfo).ToList());
      else
        (this.ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  private bool CanRequest(object obj) => true;

  private async void OnRequest(object obj)
  {
    try
    {
      if (!this.CanRequest(obj))
        return;
      LogUtil.AddLog($"신청: obj={obj}", LogType.INFO);
      SuyonggaTotalInfoDtoViewModel baseSuyongga = this.QueryParameterVM.SelectedBaseSuyongga;
      SuyonggaTotalInfoDtoViewModel targetSuyongga = this.QueryParameterVM.SelectedTargetSuyongga;
      if (baseSuyongga != null && targetSuyongga != null)
      {
        // At least one of meter data and photos must be chosen. The check runs before the confirm
        // dialog.
        if (!this.IsIncludeMeterUnitInfo && !this.IsIncludeInstallPhotos)
        {
          (this.ParentViewModel as IOverlay)?.ToastAsync("계량기정보, 설치사진 중 최소 1 항목은 선택해야합니다", NotiLevel.IMPORTANT);
          return;
        }
        // The confirmation text is assembled from the chosen options. For example, auto-approve
        // plus both items gives "-자동승인-계량기 정보,설치 사진 이전". With only photos it gives "-설치 사진 이전",
        // and with only meter info it leaves a trailing comma: "-계량기 정보, 이전".
        string autoAuth = this.IsAutoAuthSelected ? "자동승인" : null;
        string meterInfo = this.IsIncludeMeterUnitInfo ? "계량기 정보" : null;
        string installPhotos = this.IsIncludeInstallPhotos ? "설치 사진" : null;
        string transferItems = null;
        if (!string.IsNullOrWhiteSpace(meterInfo))
          transferItems = meterInfo + ",";
        if (!string.IsNullOrWhiteSpace(installPhotos))
          transferItems += installPhotos;
        if (!string.IsNullOrWhiteSpace(transferItems))
          transferItems += " 이전";
        string confirmDetail = null;
        if (!string.IsNullOrWhiteSpace(autoAuth))
          confirmDetail = "-" + autoAuth;
        if (!string.IsNullOrWhiteSpace(transferItems))
          confirmDetail = confirmDetail + "-" + transferItems;
        DialogReturnType? confirmResult = DorleZo.DialogManager.Confirm(this.Overlay, "신청하시겠습니까?\r\n" + confirmDetail, null, false, false, false, MessageBoxIconType.INFO);
        // Either confirm-type return value counts as consent. Any other value, including a closed
        // dialog, returns without sending.
        if (confirmResult.GetValueOrDefault() == DialogReturnType.OK || confirmResult.GetValueOrDefault() == DialogReturnType.YES)
        {
          await this.RunActionInProgressAsync(async progress =>
          {
            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
            progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
            string errLog = null;
            DateTime requestDatTime = DateTime.Now;
            // All three keys are regenerated on every submit, so values set earlier by the
            // selection handlers are overwritten. Resubmitting the same pair produces a new
            // request rather than a duplicate key.
            this.RequestMeterUnitMaintenance.MeterMaintenanceKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
            this.RequestMeterUnitMaintenance.OriMaintenanceKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
            this.RequestMeterUnitMaintenance.TgtMaintenanceKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
            // Map keys are re-read from the current selections at submit time. A missing
            // maintenance record sends null.
            this.RequestMeterUnitMaintenance.OriMeterMapKey = this.QueryParameterVM?.SelectedBaseSuyongga?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
            this.RequestMeterUnitMaintenance.TgtMeterMapKey = this.QueryParameterVM?.SelectedTargetSuyongga?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
            // Type, status and requester are reset because RequestMeterUnitMaintenance is reused
            // across submits and may have been modified by the previous result.
            this.RequestMeterUnitMaintenance.TaskType = MeterTaskType.작업이전;
            this.RequestMeterUnitMaintenance.TaskStatus = ReqTaskStatus.요청;
            this.RequestMeterUnitMaintenance.ReqUserSeqId = this.UserInfo.UserSeqId;
            this.RequestMeterUnitMaintenance.ReqUserInfo = this.UserInfo;
            this.RequestMeterUnitMaintenance.ReqDate = requestDatTime;
            this.RequestMeterUnitMaintenance.IsTransImg = this.IsIncludeInstallPhotos;
            this.RequestMeterUnitMaintenance.IsTransMeter = this.IsIncludeMeterUnitInfo;
            this.RequestMeterUnitMaintenance.UpdateBaseDmlData(this.UserInfo.UserID, this.UserInfo.UserSeqId, requestDatTime, this.UserInfo, true);
            List<HistoryByMeterUnitInstallMaintenanceDtoViewModel> maintList = new List<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()
            {
              this.RequestMeterUnitMaintenance
            };
            // The list always holds a single request. The auto-approve flag is passed separately
            // to the server call.
            DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>> result = await this.MainVM.DataQueryMeterUnitInstallChangeByRequest(maintList, this.IsAutoAuthSelected);
            RunResult runResult = result.QueryResult;
            if (runResult.IsSuccess)
            {
              IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> successList = result.ResultData.SuccessList;
              IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> failList = result.ResultData.FailList;
              LogUtil.AddLog($"successList={successList.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()} / failList={failList.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()}", LogType.INFO);
              if (this.IsAutoAuthSelected)
              {
                // After an auto-approved request, the filter is switched to the 승인 result so the
                // reloaded list shows the new item. First() throws if the list has no 승인 entry,
                // and that exception is caught by the outer handler.
                QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel installTransfer = this.QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem as QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel;
                if (installTransfer != null && !installTransfer.RequestResultList.IsNullOrEmpty<SelectableItemViewModel<ReqTaskStatus>>())
                  installTransfer.SelectedRequestResult = installTransfer.RequestResultList.Where<SelectableItemViewModel<ReqTaskStatus>>(i => i.Payload == ReqTaskStatus.승인).First<SelectableItemViewModel<ReqTaskStatus>>();
              }
              this.Invoke(() => { if (failList.Any()) DorleZo.DialogManager.Alert(this.Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"); else DorleZo.DialogManager.DisplayMessage(this.Overlay, "작업 성공!", null, false, false); });
              // Reload is broadcast through the messenger. This screen's own handler in
              // InitMessaging reacts to MN000234 and reloads itself.
              this.MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>()
              {
                MenuType.계량기_설치변경요청관리_설치이전
              }.Distinct<MenuType>().ToList<MenuType>(), MenuType.계량기_설치변경요청관리_설치이전));
            }
            else
            {
              errLog = $"{result.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
              LogUtil.AddLog(errLog, LogType.ERROR);
              this.BeginInvoke(() => DorleZo.DialogManager.Alert(this.Overlay, errLog));
            }
            progress?.Report(FensaTia.Localization.Res.common_End ?? "");
          }, "신청");
          return;
        }
      }
      else
      {
        (this.ParentViewModel as IOverlay)?.ToastAsync("기준/대상 수용가를 지정하세요", NotiLevel.IMPORTANT);
      }
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  private bool CanApprove(object obj)
  {
    if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> source && !source.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
      return true;
    return false;
  }

  private async void OnApprove(object obj)
  {
    try
    {
      if (!this.CanApprove(obj))
        return;
      LogUtil.AddLog($"승인: obj={obj}", LogType.INFO);
      if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> installChangeRequestList)
      {
        // The command parameter is what gets sent to the server, but the empty/count check uses
        // the grid's checked items. The two may differ if the view passes another list.
        if (this.InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
        {
          this.MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
        }
        else
        {
          int count = this.InstallChangeRequestListVM.CheckedRawItems.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>();
          string str = $"선택 요청: {count}건";
          DialogReturnType? confirmResult = DorleZo.DialogManager.Confirm(this.Overlay, "승인하시겠습니까?\r\n" + str, null, false, false, false, MessageBoxIconType.INFO);
          if (confirmResult.GetValueOrDefault() == DialogReturnType.OK || confirmResult.GetValueOrDefault() == DialogReturnType.YES)
          {
            await this.RunActionInProgressAsync(async progress =>
            {
              LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
              progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
              string errLog = null;
              // Approval applies to every item in the passed list in one call. Per-item outcomes
              // come back as success and fail lists, which are logged; failures are alerted.
              DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>> result = await this.MainVM.DataQueryyMeterUnitInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.승인);
              RunResult runResult = result.QueryResult;
              if (runResult.IsSuccess)
              {
                IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> successList = result.ResultData.SuccessList;
                IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> failList = result.ResultData.FailList;
                LogUtil.AddLog($"successList={successList.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()} / failList={failList.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()}", LogType.INFO);
                if (failList.Any())
                {
                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                }
                this.MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>()
                {
                  MenuType.계량기_설치변경요청관리_설치이전
                }.Distinct<MenuType>().ToList<MenuType>(), MenuType.계량기_설치변경요청관리_설치이전));
              }
              else
              {
                errLog = $"{result.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                LogUtil.AddLog(errLog, LogType.ERROR);
                this.BeginInvoke(() => DorleZo.DialogManager.Alert(this.Overlay, errLog));
              }
              progress?.Report(FensaTia.Localization.Res.common_End ?? "");
            }, "승인");
            return;
          }
        }
      }
      else
      {
        (this.ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
      }
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  private bool CanReject(object obj)
  {
    if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> source && !source.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
      return true;
    return false;
  }

  private async void OnReject(object obj)
  {
    try
    {
      if (!this.CanReject(obj))
        return;
      LogUtil.AddLog($"거절: obj={obj}", LogType.INFO);
      if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> installChangeRequestList)
      {
        if (this.InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty<HistoryByMeterUnitInstallMaintenanceDtoViewModel>())
        {
          this.MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
        }
        else
        {
          int count = this.InstallChangeRequestListVM.CheckedRawItems.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>();
          string selectedInfo = $"선택 요청: {count}건";
          DialogReturnType? confirmResult = DorleZo.DialogManager.Confirm(this.Overlay, "거절하시겠습니까?\r\n" + selectedInfo, null, false, false, false, MessageBoxIconType.INFO);
          if (confirmResult.GetValueOrDefault() == DialogReturnType.OK || confirmResult.GetValueOrDefault() == DialogReturnType.YES)
          {
            RegisterRejectReasonViewModel vm = new RegisterRejectReasonViewModel(this);
            vm.OkContents = FensaTia.Localization.Res.common_Save ?? "";
            // The reason dialog is shown as modal (true) and awaited. Only an OK result proceeds,
            // and the view model is disposed on both paths.
            await this.Overlay.RequestMenu(MenuType.계량기_설치변경요청관리_거절사유등록, vm, true);
            if (vm != null)
            {
              if (vm.IsOk)
              {
                string reason = vm.Contents;
                LogUtil.AddLog("거절사유=" + reason, LogType.INFO);
                await this.RunActionInProgressAsync(async progress =>
                {
                  LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                  progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
                  string errLog = null;
                  // Rejection is sent with status 거절신청 together with the typed reason, which may
                  // be empty.
                  DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>> result = await this.MainVM.DataQueryyMeterUnitInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.거절, reason);
                  RunResult runResult = result.QueryResult;
                  if (runResult.IsSuccess)
                  {
                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> successList = result.ResultData.SuccessList;
                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> failList = result.ResultData.FailList;
                    LogUtil.AddLog($"successList={successList.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()} / failList={failList.Count<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()}", LogType.INFO);
                    if (failList.Any())
                    {
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                    }
                    this.MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>()
                    {
                      MenuType.계량기_설치변경요청관리_설치이전
                    }.Distinct<MenuType>().ToList<MenuType>(), MenuType.계량기_설치변경요청관리_설치이전));
                  }
                  else
                  {
                    errLog = $"{result.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errLog, LogType.ERROR);
                    this.BeginInvoke(() => DorleZo.DialogManager.Alert(this.Overlay, errLog));
                  }
                  progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                }, "승인");
              }
              else
                LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
              vm.Dispose();
            }
          }
        }
      }
      else
      {
        (this.ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
      }
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
    }
  }

  public override void InitiaizeVM([CallerMemberName] string caller = "")
  {
    base.InitiaizeVM(caller);
  }

  public override async System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
  {
    await base.LoadAsync(loadParam, caller);
    
    #nullable enable
    // A typed parameter marks the first entry from the menu. It copies project, task type and
    // auto-approve flags, and preselects the base customer. Any other value just re-queries with
    // the current parameters.
    if (!(loadParam is MeterUnitInstallChangeManagementQueryParameterDtoViewModel param))
    {
      await this.QueryAsync(this.QueryParameterVM);
    }
    else
    {
      LogUtil.AddLog("메뉴 초기 진입", LogType.INFO);
      this.QueryParameterVM.ProjectList = param.ProjectList;
      this.ProjectList = param.ProjectList;
      this.QueryParameterVM.SelectedProject = param.SelectedProject;
      this.SelectedProject = param.SelectedProject;
      this.QueryParameterVM.TaskType = param.TaskType;
      this.QueryParameterVM.ProjectId = param.ProjectId;
      // The search panels are opened with project 0 rather than the selected project.
      this.BaseSuyonggaSearchVM.ProjectId = 0;
      this.TargetSuyonggaSearchVM.ProjectId = 0;
      if (param.SelectedBaseSuyongga != null)
      {
        this.BaseSuyonggaSearchVM.SelectedSuyongga = param.SelectedBaseSuyongga;
        this.BaseSuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = param.SelectedBaseSuyongga;
        this.QueryParameterVM.SelectedBaseSuyongga = this.BaseSuyonggaSearchVM.SelectedSuyongga;
        if (this.BaseSuyonggaSearchVM.SelectedSuyongga != null)
        {
          // The base key is regenerated whenever a base is chosen. OnRequest regenerates it again
          // at submit.
          this.RequestMeterUnitMaintenance.OriSuyPkMain = this.QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
          this.RequestMeterUnitMaintenance.OriMaintenanceKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
        }
        if (this.QueryParameterVM.SelectedBaseSuyongga != null)
        {
          // For a preselected base, installed is set to true before the status check, mirroring
          // DataItemSelected.
          this.IsBaseSuyonggaInstalled = new bool?(true);
          MeterStatus? meterStatus = this.QueryParameterVM.SelectedBaseSuyongga.HistoryByMeterUnitMaintenance?.MeterStatus;
          if (meterStatus.HasValue && meterStatus.GetValueOrDefault() == MeterStatus.완료)
            this.IsBaseSuyonggaValidByBuildStatus = true;
          else
            this.IsBaseSuyonggaValidByBuildStatus = false;
        }
        else
          this.IsBaseSuyonggaValidByBuildStatus = false;
      }
      this.QueryParameterVM.IsAutoAuthSelectedByTransfer = param.IsAutoAuthSelectedByTransfer;
      this.QueryParameterVM.IsAutoAuthSelectedByCancel = param.IsAutoAuthSelectedByCancel;
      this.QueryParameterVM.IsAutoAuthSelectedByBatchRegister = param.IsAutoAuthSelectedByBatchRegister;
      await this.QueryAsync(this.QueryParameterVM);
    }
    if (!string.IsNullOrWhiteSpace(this.LogStr))
    {
      LogUtil.AddLog(this.LogStr, LogType.ERROR);
      DorleZo.DialogManager.Alert(this.Overlay, this.LogStr);
    }
  }

  public override async System.Threading.Tasks.Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
  {
    // This always reloads with the stored LoadParam, ignoring the argument.
    await base.ReLoadAsync(this.LoadParam, caller);
  }

  public override void InitMessaging([CallerMemberName] string caller = "")
  {
    base.InitMessaging(caller);
    this.MessagingService = MessagingManager.Instance;
    this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
    {
      LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}", LogType.INFO);
      // Reload only for messages targeting MN000234, which is the same menu this screen broadcasts
      // after request, approve and reject.
      if (message != null && message.TargetList.Contains<MenuType>(MenuType.계량기_설치변경요청관리_설치이전))
      {
        await this.ReLoadAsync(null);
      }
    });
  }

  protected override void OnCloseRequested()
  {
    base.OnCloseRequested();
  }

  public override void Destroyed()
  {
    this.Dispose();
    base.Destroyed();
  }

  protected override void Dispose(bool disposing)
  {
    if (!this.disposedValue)
    {
      if (disposing)
      {
        // Handlers are removed with new delegates over the same methods. WeakEventManager matches
        // them by target and method, so they still unsubscribe. This must run before the child
        // view models are set to null below.
        WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(this.BaseSuyonggaSearchVM, "DataItemSelected", new EventHandler<DataItemSelectedEventArgs>(this.DataItemSelected));
        WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(this.TargetSuyonggaSearchVM, "DataItemSelected", new EventHandler<DataItemSelectedEventArgs>(this.DataItemSelectedByTargetSuyonggaSearch));
        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.InstallChangeRequestListVM, "RunCompleted", new EventHandler<RunResultEventArgs>(this.RunCompleted));
        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, EventArgs>.RemoveHandler(this.InstallChangeRequestListVM, "ItemsLoaded", new EventHandler<EventArgs>(this.ItemsLoaded));
        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.InstallChangeRequestListVM, "ItemCollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(this.ItemCollectionChanged));
        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.InstallChangeRequestListVM, "ItemSelectionChanged", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemSelectionChanged));
        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.InstallChangeRequestListVM, "ItemCheckedChanged", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemCheckedChanged));
        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.InstallChangeRequestListVM, "SelectedCellCollectionChanged", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>(this.SelectedCellCollectionChanged));
        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.InstallChangeRequestListVM, "CellDoubleClick", new EventHandler<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>(this.CellDoubleClick));
        this.BaseSuyonggaSearchVM?.Dispose();
        this.BaseSuyonggaSearchVM = null;
        this.TargetSuyonggaSearchVM?.Dispose();
        this.TargetSuyonggaSearchVM = null;
        this.ProjectList = null;
        this.SelectedProject = null;
        this.RequestMeterUnitMaintenance?.Dispose();
        this.RequestMeterUnitMaintenance = null;
        this.ColumnSelectorVM = null;
        this.InstallChangeRequestListVM = null;
        this.SelectedInstallChangeRequest?.Dispose();
        this.SelectedInstallChangeRequest = null;
        this.LastPageQueryParam = null;
        if (this.QueryParameterVM != null)
          this.QueryParameterVM = null;
        // The messenger registration is removed last, after the view models are cleared, so a
        // reload message arriving during teardown finds null state.
        this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
      }
    }
    base.Dispose(disposing);
  }

  public async System.Threading.Tasks.Task QueryAsync(object? loadParam)
  {
    try
    {
      if (loadParam is MeterUnitInstallChangeManagementQueryParameterDtoViewModel queryParam)
        await this.RunActionInProgressAsync(async progress =>
        {
          LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
          progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
          if (this.InstallChangeRequestListVM != null)
          {
            QueryFilterBaseDtoViewModel currentQueryFilterItem = queryParam.QueryFilterVM.CurrentQueryFilterItem;
            if (currentQueryFilterItem != null)
            {
              // Approve and reject are offered only while the filter shows requests in the 신청
              // state. SelectedRequestResult is assumed non-null whenever a filter item exists.
              if (currentQueryFilterItem.SelectedRequestResult.Payload == ReqTaskStatus.요청)
                this.IsUseApproveAndReject = true;
              else
                this.IsUseApproveAndReject = false;
            }
          }
          // An interactive query always starts at page 1 with 100 rows per page. The export
          // instead pages at 500.
          PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel> paginationQueryItemViewModel = new PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, this.QueryParameterVM)
          {
            AsAsync = false
          };
          this.LastPageQueryParam = paginationQueryItemViewModel;
          await Task.Run(() =>
          {
            // The page command runs from a thread-pool task, so handlers raised by the list view
            // model (RunCompleted, ItemsLoaded) may arrive off the UI thread. That is why dialogs
            // go through BeginInvoke.
            this.InstallChangeRequestListVM.PageQueryCommand.Execute(this.LastPageQueryParam);
          });
          progress?.Report(FensaTia.Localization.Res.common_End ?? "");
        }, FensaTia.Localization.Res.common_OnQuery);
      else
      {
        // A parameter of the wrong type is not thrown. The message accumulates in LogStr,
        // separated by a dashed line, is shown once below, and is then cleared in finally.
        string reason = $"loadParam type mismatch: {loadParam}";
        if (string.IsNullOrWhiteSpace(this.LogStr))
          this.LogStr = reason ?? "";
        else
          this.LogStr = this.LogStr + "\r\n---------------\r\n" + reason;
      }
      if (!string.IsNullOrWhiteSpace(this.LogStr))
      {
        this.IsBusy = false;
        LogUtil.AddLog(this.LogStr, LogType.ERROR);
        DorleZo.DialogManager.Alert(this.Overlay, this.LogStr);
      }
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      this.IsBusy = false;
    }
    finally
    {
      // LogStr is cleared and the busy flag released on every path, so the next query starts clean
      // even after an exception.
      this.LogStr = "";
      this.IsBusy = false;
    }
  }

  public ItemsControlViewModel<object, DataColumnItem>? CreateDataGridColumnFilterListViewModel(
    DataGridColumnFilterTarget filterTarget)
  {
    try
    {
      ItemsControlViewModel<object, DataColumnItem> listVm = new ItemsControlViewModel<object, DataColumnItem>(null);
      listVm = new ItemsControlViewModel<object, DataColumnItem>(this)
      {
        GetItemDisplayNameDelegate = item => item.ColumnName,
        GetItemCategoryDelegate = item => item.ColumnGroup
      };
      listVm.Filter = dataColumnItem =>
      {
        if (dataColumnItem == null)
          return true;
        string lower = listVm.SearchKeyword;
        if (string.IsNullOrWhiteSpace(lower))
          return true;
        lower = lower.ToLower();
        string columnName = dataColumnItem.ColumnName.ToLower();
        string columnGroup = dataColumnItem.ColumnGroup.ToLower();
        // Search matches the column name only. The lowercased group is computed but not used.
        return columnName.Contains(lower);
      };
      listVm.InitiaizeVM("CreateDataGridColumnFilterListViewModel");
      listVm.ItemCheckedChanged += (sender, e) =>
      {
        this.CheckedDataGridColumnTypeList = listVm.CheckedItems.Select<SelectableItemViewModel<DataColumnItem>, DataColumnItem>(i => i.Payload).Select<DataColumnItem, DataColumnType>(i => i.ColumnType).ToList<DataColumnType>();
        // The shared column configuration in AppConfig is updated in place. Fixed columns always
        // stay selected, so the choice carries over to other screens using the same filter target.
        foreach (DataColumnItem columnItem in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
        {
          if (columnItem.IsFixedSelected || this.CheckedDataGridColumnTypeList.Contains<DataColumnType>(columnItem.ColumnType))
            columnItem.IsSelected = true;
          else
            columnItem.IsSelected = false;
        }
        int selItemsCount = listVm.Items.Where<SelectableItemViewModel<DataColumnItem>>(i => i.IsSelected).Count<SelectableItemViewModel<DataColumnItem>>();
        int notSelItemsCount = listVm.Items.Where<SelectableItemViewModel<DataColumnItem>>(i => !i.IsSelected).Count<SelectableItemViewModel<DataColumnItem>>();
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count<SelectableItemViewModel<DataColumnItem>>()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}", LogType.DEBUG);
        listVm.PaginationInfo = listVm.CheckedItems.Select<SelectableItemViewModel<DataColumnItem>, string>(i => i.DisplayName).AggregatedPrint<string>(false, ",", 1, "항목");
      };
      List<DataColumnItem> columnFilterList = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
      if (!columnFilterList.IsNullOrEmpty<DataColumnItem>())
      {
        listVm.LoadData(columnFilterList, false, true, false, null, null);
        foreach (SelectableItemViewModel<DataColumnItem> viewModel in listVm.Items)
        {
          foreach (DataColumnItem columnItem in columnFilterList)
          {
            // This restores the saved check state into the freshly loaded list by matching column
            // type. Item and payload are set together.
            if (columnItem.ColumnType == viewModel.Payload.ColumnType)
              viewModel.Payload.IsSelected = viewModel.IsSelected = columnItem.IsSelected;
          }
        }
      }
      else
        LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
      return listVm;
    }
    catch (Exception ex)
    {
      LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      return new ItemsControlViewModel<object, DataColumnItem>(null);
    }
  }

  private void DataItemSelected(object? sender, DataItemSelectedEventArgs e)
  {
    if (this.QueryParameterVM == null)
      return;
    this.QueryParameterVM.SelectedBaseSuyongga = this.BaseSuyonggaSearchVM.SelectedSuyongga;
    if (this.BaseSuyonggaSearchVM.SelectedSuyongga != null)
    {
      // This dereferences SuyonggaInfo without a null check. The selection is expected to carry
      // customer info whenever it is non-null.
      this.RequestMeterUnitMaintenance.OriSuyPkMain = this.QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
      this.RequestMeterUnitMaintenance.OriMaintenanceKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
      this.RequestMeterUnitMaintenance.OriMeterMapKey = this.QueryParameterVM.SelectedBaseSuyongga?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
    }
    if (this.QueryParameterVM.SelectedBaseSuyongga != null)
    {
      this.IsBaseSuyonggaInstalled = new bool?(true);
      MeterStatus? meterStatus = this.QueryParameterVM.SelectedBaseSuyongga.HistoryByMeterUnitMaintenance?.MeterStatus;
      // A base customer is valid only when its latest meter status is exactly 계량기_동파_해제_미설치. A
      // missing maintenance record or status makes it invalid.
      if (meterStatus.HasValue && meterStatus.GetValueOrDefault() == MeterStatus.완료)
        this.IsBaseSuyonggaValidByBuildStatus = true;
      else
        this.IsBaseSuyonggaValidByBuildStatus = false;
      string suyPkMain = this.QueryParameterVM.SelectedBaseSuyongga?.SuyonggaInfo?.SuyPkMain;
      string targetSuyPkMain = this.QueryParameterVM.SelectedTargetSuyongga?.SuyonggaInfo?.SuyPkMain;
      // Two blank keys count as "not equal", so an empty pair never blocks the request on equality
      // alone. Otherwise this is an exact, case-sensitive string comparison: one blank key against
      // a filled key is unequal.
      if (string.IsNullOrWhiteSpace(suyPkMain) && string.IsNullOrWhiteSpace(targetSuyPkMain))
        this.IsBaseTargetSuyonggaEqual = false;
      else if (suyPkMain == targetSuyPkMain)
        this.IsBaseTargetSuyonggaEqual = true;
      else
        this.IsBaseTargetSuyonggaEqual = false;
    }
    else
    {
      // With no base selected, installed becomes null and the build-status check fails. This alone
      // closes IsRequestEnable.
      this.IsBaseSuyonggaValidByBuildStatus = false;
      this.IsBaseSuyonggaInstalled = new bool?();
    }
  }

  private void DataItemSelectedByTargetSuyonggaSearch(object? sender, DataItemSelectedEventArgs e)
  {
    if (this.QueryParameterVM == null)
      return;
    this.QueryParameterVM.SelectedTargetSuyongga = this.TargetSuyonggaSearchVM.SelectedSuyongga;
    if (this.TargetSuyonggaSearchVM.SelectedSuyongga != null)
    {
      // The target customer must have SuyonggaInfo here. It is dereferenced without a null check.
      this.RequestMeterUnitMaintenance.TgtSuyPkMain = this.QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.SuyPkMain;
      this.RequestMeterUnitMaintenance.TgtMaintenanceKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
      SuyonggaTotalInfoDtoViewModel selectedTargetSuyongga = this.QueryParameterVM.SelectedTargetSuyongga;
      string str;
      if (selectedTargetSuyongga == null)
      {
        str = null;
      }
      else
      {
        HistoryByMeterUnitMaintenanceDtoViewModel usageMaintenance = selectedTargetSuyongga.HistoryByMeterUnitMaintenance;
        str = usageMaintenance != null ? usageMaintenance.MeterSuyonggaMapKey : null;
      }
      this.RequestMeterUnitMaintenance.TgtMeterMapKey = str;
    }
    if (this.QueryParameterVM.SelectedTargetSuyongga != null)
    {
      this.IsTargetSuyonggaInstalled = new bool?(true);
      MeterStatus? meterStatus = this.QueryParameterVM.SelectedTargetSuyongga.HistoryByMeterUnitMaintenance?.MeterStatus;
      bool suyonggaByFaucetClosure = this.QueryParameterVM.SelectedTargetSuyongga.IsCalibrationCodeByFaucetClosure;
      bool typeByAmr = this.QueryParameterVM.SelectedTargetSuyongga.IsMeterTypeByAMR;
      // Only the faucet-closure calibration code disables the target. The AMR meter type is read
      // but does not affect validity.
      if (suyonggaByFaucetClosure)
        this.IsTargetSuyonggaValidByCaliCodeAndMeterType = false;
      else
        this.IsTargetSuyonggaValidByCaliCodeAndMeterType = true;
      string suyPkMain = this.QueryParameterVM.SelectedBaseSuyongga?.SuyonggaInfo?.SuyPkMain;
      string targetSuyPkMain = this.QueryParameterVM.SelectedTargetSuyongga?.SuyonggaInfo?.SuyPkMain;
      // This is the same equality rule as the base handler. Both handlers recompute it because
      // either side can change last, and the flag must reflect the latest pair.
      if (string.IsNullOrWhiteSpace(suyPkMain) && string.IsNullOrWhiteSpace(targetSuyPkMain))
        this.IsBaseTargetSuyonggaEqual = false;
      else if (suyPkMain == targetSuyPkMain)
        this.IsBaseTargetSuyonggaEqual = true;
      else
        this.IsBaseTargetSuyonggaEqual = false;
    }
    else
    {
      // Clearing the target selection resets installed to null, and IsRequestEnable treats null as
      // false, so the request gate closes.
      this.IsTargetSuyonggaValidByCaliCodeAndMeterType = false;
      this.IsTargetSuyonggaInstalled = new bool?();
    }
  }

  private void RunCompleted(object? sender, RunResultEventArgs e)
  {
    LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
    LanvoRix.RunResult runResult = e.RunResult;
    if (runResult.IsSuccess)
      return;
    string errLog = null;
    errLog = runResult.Reason;
    // Failures from the list query are shown on the UI thread. Successful runs stay silent.
    this.BeginInvoke(() => DorleZo.DialogManager.Alert(this.Overlay, errLog));
  }

  private void ItemsLoaded(object sender, EventArgs e)
  {
    LogUtil.AddLog($"ItemsLoaded / {this.InstallChangeRequestListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
    // The log line above already reads InstallChangeRequestListVM, so this null check comes after
    // its first use.
    if (this.InstallChangeRequestListVM == null)
      return;
    int count = this.InstallChangeRequestListVM.Items.Count<SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>();
    if (this.InstallChangeRequestListVM.PageQueryDelegateParameter != null)
    {
      this.LastPageQueryParam = this.InstallChangeRequestListVM.PageQueryDelegateParameter;
    }
    this.InstallChangeRequestListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(this.InstallChangeRequestListVM.AttachedData != null ? "AttachedData" : null)} ";
  }

  private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
  {
    System.Windows.Data.ListCollectionView itemCollectionView = this.InstallChangeRequestListVM.ItemCollectionView;
    if (itemCollectionView == null)
      return;
    LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
  }

  private void ItemSelectionChanged(
    object? sender,
    ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
  {
    LogUtil.AddLog($"ItemSelectionChanged / {this.InstallChangeRequestListVM.SelectionMode} / {e.Items.Count<SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
    SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel> itemViewModel = e.Items.FirstOrDefault<SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>();
    if (itemViewModel == null)
      return;
    this.InstallChangeRequestListVM.PaginationInfo = $"{itemViewModel.Payload.MeterMaintenanceKey}/{itemViewModel.Payload.TaskType}";
    this.SelectedInstallChangeRequest = itemViewModel.Payload;
  }

  private void ItemCheckedChanged(
    object? sender,
    ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
  {
    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count<SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
    this.InstallChangeRequestListVM.PaginationInfo = this.InstallChangeRequestListVM.CheckedItems.Select<SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>, MeterTaskType>(i => i.Payload.TaskType).AggregatedPrint<MeterTaskType>(false, ",", 1, "항목");
  }

  private void SelectedCellCollectionChanged(
    object? sender,
    ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
  {
    LogUtil.AddLog($"SelectedCellCollectionChanged / {this.InstallChangeRequestListVM.SelectionMode} / {this.InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count<DataGridCellInfo>()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
    int displyIndex = -1;
    bool isFrozen = false;
    string? displayName = null;
    SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel> itemViewModel = null;
    DataGridCellInfo selectedCell = this.InstallChangeRequestListVM.CurrentCell;
    if (selectedCell.IsValid)
    {
      DataGridColumn column = selectedCell.Column;
      itemViewModel = selectedCell.Item as SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
      isFrozen = column.IsFrozen;
      displyIndex = column.DisplayIndex;
      displayName = column.Header?.ToString() ?? "TemplateCol";
      LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displyIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO);
    }
    // The grid selection follows the current cell only in cell selection mode. In row mode,
    // ItemSelectionChanged sets it instead.
    if (this.InstallChangeRequestListVM.SelectionUnit != DataGridSelectionUnit.Cell)
      return;
    this.SelectedInstallChangeRequest = itemViewModel?.Payload;
  }

  private async void CellDoubleClick(
    object? sender,
    ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
  {
    LogUtil.AddLog($"CellDoubleClick / {this.InstallChangeRequestListVM.SelectionMode} / {this.InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count<DataGridCellInfo>()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
    HistoryByMeterUnitInstallMaintenanceDtoViewModel rowItem = e.RowItem;
    // For a double-click with no cells, FirstOrDefault gives a default DataGridCellInfo, which is
    // invalid and so skips the column logging.
    DataGridCellInfo cell = e.Cells.FirstOrDefault<DataGridCellInfo>();
    if (cell.IsValid)
    {
      DataGridColumn column = cell.Column;
      bool isFrozen = column.IsFrozen;
      int displayIndex = column.DisplayIndex;
      object headerName = column.Header ?? "TemplateCol";
      LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={headerName} / isFrozen={isFrozen}", LogType.INFO);
      if (column is DataGridBindingTemplateColumn templateColumn && AttachedProperties.GetIsDynamicallyGenerated(templateColumn))
        LogUtil.AddLog($"동적생성컬럼: {headerName}", LogType.INFO);
    }
    if (rowItem != null)
      LogUtil.AddLog("Selected RowItem By DoubleClick:  MeterMaintenanceKey=" + rowItem?.MeterMaintenanceKey, LogType.INFO);
  }

  private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
  {
  }
}
