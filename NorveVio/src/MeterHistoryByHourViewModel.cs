using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.DataSeries;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Web;
using Color = System.Windows.Media.Color;
using KeyColorPair = System.Collections.Generic.KeyValuePair<string, System.Windows.Media.Color>;
using Path = System.IO.Path;
using Point = System.Windows.Point;
using Res = FensaTia.Localization.Res;
using Size = System.Windows.Size;
using TimeSpan = System.TimeSpan;
using System.Diagnostics;
using System.Windows.Interop;

namespace NorveVio
{
    /// <summary>
    /// 시별 이력조회
    /// </summary>
    public class MeterHistoryByHourViewModel : DialogViewModel
    {
        private string _projectNameTitle = Res.common_Project;
        private string _companyTitle = Res.common_CompanyName;
        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        private string _customerNumberTitle = Res.common_CustomerNumber;
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        private string _siGunGuTitle = Res.common_SiGunGu;
        private string _addressTitle = Res.common_Address;
        private string _manufacturerCompanyTitle = Res.common_Manufacturer;
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        private string _caliberTypeTitle = Res.common_Caliber;
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        private string _meterCategoryTitle = Res.common_Classification;
        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        private string _faucetStatusTitle = Res.common_ControlCode;
        private string _businessSectorTitle = Res.common_BusinessSector;
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        private string _commTypeTitle = Res.common_CommunicationType;
        private string _buildStatusTitle = Res.common_BuildStatus;
        private string _blockTitle = Res.common_Block;

        private bool _isExcelExportEnabled = true;
        private string _selectedSuyonggaDisplayName = "";
        private bool _isChartAreaVisible = true;
        private List<Dictionary<string, string>> _dics = new();


        public MeterHistoryByHourViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $"시단위 이력조회 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            QueryParameterVM = new MeterHistoryByDayHourQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };

            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);

            // Defaults on a day D. The allowed window runs from D-31 00:00 to D 00:00, capped at
            // 31 days. The query itself covers D-7 00:00 to the end of D.
            var todayAtMidnight = DateTime.Now.StartOfDay();
            int defalutRangeDays = 31;
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DayRangeMax = defalutRangeDays;
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DateTimeRangeStart = todayAtMidnight.AddDays(-defalutRangeDays);
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DateTimeRangeEnd = todayAtMidnight;

            // 최근 7일 - 금일 (당일시-익일시)
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate = todayAtMidnight.AddDays(-7);
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate = todayAtMidnight.EndOfDay();



            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {

                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,

                    BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList",
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByHour,
                };

                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is not SuyonggaTotalInfoDtoViewModel item)
                    {
                        return true;
                    }

                    // 검색어가 입력되지 않으면 그냥 true 리턴
                    var trimmedText = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(trimmedText))
                    {
                        return true;
                    }
                    // Case-insensitive substring match on the customer title. A blank keyword
                    // matches every row.
                    trimmedText = trimmedText.ToLower();

                    return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(trimmedText);
                };
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
                // Weak event subscriptions, so the list VM's events do not keep this view model
                // alive on their own.
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                // Picks up any row already selected after the initial load.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }


            // 컬럼 표시/숨김 관리 리스트 생성
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.검침관리종합정보_시단위이력조회);

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 500d,
            };

            IsChartAreaVisible = MainVM.AppConfig.IsChartAreaVisible;

            // Makes sure the per-menu settings dictionary exists before anything uses it.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new();
            }
        }



        #region <summary:: 권한설정 >

        public ViewModelMain MainVM { init; get; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }

        #endregion





        #region <summary::검색 및 리스트 >


        MeterHistoryByDayHourQueryParameterDtoViewModel _queryParameterVM;
        public MeterHistoryByDayHourQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }




        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }


        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }





        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }

        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }



        private bool _asCompanyRole;
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }



        private QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }



        public string ProjectNameTitle
        {
            get => _projectNameTitle;
            set => SetProperty(ref _projectNameTitle, value);
        }

        public string CompanyTitle
        {
            get => _companyTitle;
            set => SetProperty(ref _companyTitle, value);
        }

        public string SuyonggaNameTitle
        {
            get => _suyonggaNameTitle;
            set => SetProperty(ref _suyonggaNameTitle, value);
        }

        public string CustomerNumberTitle
        {
            get => _customerNumberTitle;
            set => SetProperty(ref _customerNumberTitle, value);
        }

        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => SetProperty(ref _suyonggaManagementNumberTitle, value);
        }

        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle;
            set => SetProperty(ref _suyonggaThingNumberTitle, value);
        }

        public string SiGunGuTitle
        {
            get => _siGunGuTitle;
            set => SetProperty(ref _siGunGuTitle, value);
        }

        public string AddressTitle
        {
            get => _addressTitle;
            set => SetProperty(ref _addressTitle, value);
        }

        public string ManufacturerCompanyTitle
        {
            get => _manufacturerCompanyTitle;
            set => SetProperty(ref _manufacturerCompanyTitle, value);
        }

        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }

        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set => SetProperty(ref _caliberTypeTitle, value);
        }

        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => SetProperty(ref _meterUnitTypeTitle, value);
        }

        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set => SetProperty(ref _meterCategoryTitle, value);
        }

        public string MeterUnitReplaceDateTitle
        {
            get => _meterUnitReplaceDateTitle;
            set => SetProperty(ref _meterUnitReplaceDateTitle, value);
        }

        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => SetProperty(ref _faucetStatusTitle, value);
        }

        public string BusinessSectorTitle
        {
            get => _businessSectorTitle;
            set => SetProperty(ref _businessSectorTitle, value);
        }

        public string RemoteUnitUniqueIdTitle
        {
            get => _remoteUnitUniqueIdTitle;
            set => SetProperty(ref _remoteUnitUniqueIdTitle, value);
        }

        public string RemoteUnitTypeTitle
        {
            get => _remoteUnitTypeTitle;
            set => SetProperty(ref _remoteUnitTypeTitle, value);
        }

        public string RemoteUnitInstallDateTitle
        {
            get => _remoteUnitInstallDateTitle;
            set => SetProperty(ref _remoteUnitInstallDateTitle, value);
        }

        public string CommTypeTitle
        {
            get => _commTypeTitle;
            set => SetProperty(ref _commTypeTitle, value);
        }

        public string BuildStatusTitle
        {
            get => _buildStatusTitle;
            set => SetProperty(ref _buildStatusTitle, value);
        }

        public string BlockTitle
        {
            get => _blockTitle;
            set => SetProperty(ref _blockTitle, value);
        }




        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }



        private bool _columnSelectorVisible;
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }



        private bool _showBookMarkGroupPopup;
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }


        private bool _hasOnlyRemoveItems;
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }


        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

        /// <summary>
        /// 수용가정보 리스트에서 관심수용가 <추가> 된 항목 리스트
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // The popup follows the Add list: it is shown when at least one row is being added
                // and hidden when there are none.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // 관심그룹 팝업 제어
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


        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        /// <summary>
        ///  수용가정보 리스트에서 <삭제> 대상 항목 리스트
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
                        // 관심수용가 그룹 팝업이 활성상태이면 OnlyRemove 는 제어하지 않는다.
                        HasOnlyRemoveItems = (ShowBookMarkGroupPopup == true) ? false : true;
                    }
                }

            }
        }






        private bool _isShowMemoEnabled;
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }



        private bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        private bool _isMeterHistoryByDayEnabled;
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }


        private bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        private bool _isInstallDoneManagementEnabled;
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }

        private bool _isInstallChangeManagementEnabled;
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        private bool _isRemoteUnitDumpAsLostEnabled;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }



        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }



        private ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        public ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }



        /// <summary>
        /// 선택된 수용가 정보
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // With exactly one row, the getter always returns that row and overwrites the
                // stored field, whatever was set before.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    SelectedSuyonggaDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;
                    int rowIdx = SuyonggaTotalInfoListVM.SelectedItemIndex;
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }




        private bool _hasSingleSuyongga;
        public bool HasSingleSuyongga
        {
            get
            {
                // This counts Items and is recomputed on every read; the cached field is never
                // used on its own.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            get
            {
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }




        private PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }


        public string SelectedSuyonggaDisplayName
        {
            get => _selectedSuyonggaDisplayName;
            set => SetProperty(ref _selectedSuyonggaDisplayName, value);
        }



        private DateTime? _selectedDateColumnDisplayName;
        public DateTime? SelectedDateColumnDisplayName
        {
            get => _selectedDateColumnDisplayName;
            set => SetProperty(ref _selectedDateColumnDisplayName, value);
        }


        int _meteringResultCountByHour;
        public int MeteringResultCountByHour
        {
            get => _meteringResultCountByHour;
            set
            {
                // SetProperty returns true only when the value changes, so DynamicColumnCount is
                // pushed only on an actual change.
                if (SetProperty(ref _meteringResultCountByHour, value))
                {
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        SuyonggaTotalInfoListVM.DynamicColumnCount = _meteringResultCountByHour;
                    }
                }
            }
        }




        private SeriesChartViewModel _usageTrendByHourChartVM;
        public SeriesChartViewModel UsageTrendByHourChartVM
        {
            get => _usageTrendByHourChartVM;
            set => SetProperty(ref _usageTrendByHourChartVM, value);
        }



        public bool IsChartAreaVisible
        {
            get => _isChartAreaVisible;
            set
            {
                if (SetProperty(ref _isChartAreaVisible, value))
                {
                    // Saved to AppConfig, so the chart's visibility carries over to the next time
                    // this screen opens.
                    MainVM.AppConfig.IsChartAreaVisible = _isChartAreaVisible;
                }
            }
        }



        /// <summary>
        /// 검침이력 - 엑셀 출력 자료
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        #endregion





        #region <summary:: 커맨드 실행 >


        private RelayCommand<object> _selectColumnCommand;
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>((obj) => OnSelectColumn(obj), (obj) => CanSelectColumn(obj)));


        private RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>((obj) => OnApplyInterestSuyongga(obj), (obj) => CanApplyInterestSuyongga(obj)));


        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>((obj) => OnShowMemo(obj), (obj) => CanShowMemo(obj)));


        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>((obj) => OnExcelExport(obj), (obj) => CanExcelExport(obj)));


        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>((obj) => OnQuery(obj), (obj) => CanQuery(obj)));

        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>((obj) => OnRegisterMemo(obj), (obj) => CanRegisterMemo(obj)));

        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>((obj) => OnRegisterAS(obj), (obj) => CanRegisterAS(obj)));

        private RelayCommand<object> _registerASHistoryCommand;
        public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>((obj) => OnRegisterASHistory(obj), (obj) => CanRegisterASHistory(obj)));

        private RelayCommand<object> _installDoneManagementCommand;
        public ICommand InstallDoneManagementCommand => _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>((obj) => OnInstallDoneManagement(obj), (obj) => CanInstallDoneManagement(obj)));

        private RelayCommand<object> _installChangeManagementCommand;
        public ICommand InstallChangeManagementCommand => _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>((obj) => OnInstallChangeManagement(obj), (obj) => CanInstallChangeManagement(obj)));

        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        public ICommand RemoteUnitDumpAsNotAvailableCommand => _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>((obj) => OnRemoteUnitDumpAsNotAvailable(obj), (obj) => CanRemoteUnitDumpAsNotAvailable(obj)));

        private RelayCommand<object> _remoteUnitDumpAsLostCommand;
        public ICommand RemoteUnitDumpAsLostCommand => _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>((obj) => OnRemoteUnitDumpAsLost(obj), (obj) => CanRemoteUnitDumpAsLost(obj)));

        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
        public ICommand RemoteUnitInstallCancelRetrieveCommand => _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>((obj) => OnRemoteUnitInstallCancelRetrieve(obj), (obj) => CanRemoteUnitInstallCancelRetrieve(obj)));

        private RelayCommand<object> _meterHistoryByHourPerSuyonggaCommand;
        public ICommand MeterHistoryByHourPerSuyonggaCommand => _meterHistoryByHourPerSuyonggaCommand ?? (_meterHistoryByHourPerSuyonggaCommand = new RelayCommand<object>((obj) => OnMeterHistoryByHourPerSuyongga(obj), (obj) => CanMeterHistoryByHourPerSuyongga(obj)));

        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) { return; }
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;
                var items = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanApplyInterestSuyongga(object obj)
        {
            return (IsDirty == true) ? true : false;
        }

        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) { return; }
                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;

                // There are two paths. Remove-only deletes the bookmarks on the server right away.
                // A mix that includes additions opens the bookmark group screen instead, because a
                // group must be chosen.
                if (HasOnlyRemoveItems == true)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        var dataQueryResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, 
                            SetType.DELETE, 
                            true, 
                            true, 
                            false);

                        var queryResult = dataQueryResult.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            // 정상처리
                            var successList = dataQueryResult.ResultData.SuccessList;
                            var failList = dataQueryResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // The reload message lists the current menu, the last menu, this
                            // screen and the bookmark screen, with duplicates removed. Because
                            // this screen is in the list, its own reload handler in InitMessaging
                            // runs as well.
                            DataReloadRequestMessageWithTarget<MenuType> message = new(
                                new List<MenuType>()
                                {
                                    MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                    MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                    MenuType.검침관리종합정보_시단위이력조회,
                                    MenuType.관심그룹
                                }
                                .Distinct()
                                .ToList(),
                                MenuType.검침관리종합정보_시단위이력조회);
                            MessagingService.SendMessage(message);
                        }
                        else
                        {
                            // 처리결과 실패
                            errorLog = $"{dataQueryResult.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                            // The alert is posted through BeginInvoke from inside the progress
                            // action instead of being shown directly.
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }

                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, Res.common_BookmarkSuyongga);
                }
                else if (ShowBookMarkGroupPopup == true)
                {
                    // Union drops duplicates, so an item that appears in both lists is passed to
                    // the group screen only once.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0) 
                    {
                        // This is caught by the catch below and only logged; the user sees
                        // nothing.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);
                    _ = MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.검침관리종합정보_시단위이력조회, bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanShowMemo(object obj)
        {
            // Accepts either a non-empty list or a single customer item. Anything else, including
            // null, turns the command off.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
            {
                return true;
            }
            return false;
        }

        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) { return; }
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
                {
                    // On the list path the checked rows are used, not the list passed in, and
                    // exactly one must be checked.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var suyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, suyonggaInfo);

                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                        return;
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
                {
                    if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, suyonggaInfo);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                        return;
                    }
                }
                else
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanExcelExport(object obj)
        {
            return true;
        }

        private async void OnExcelExport(object obj) 
        {
            try
            {
                if (!CanExcelExport(obj)) { return; }

                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                // dics is reset on every export, so rows from an earlier export are never carried
                // into the next file.
                dics = new List<Dictionary<string, string>>();

                // Button order maps to results: "현재" gives OK (current page), "전체" gives Apply
                // (every page), and "취소" matches neither branch, so nothing happens.
                var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: new List<string>() { "현재", "전체", "취소" });
                if (result!.Value == DialogReturnType.OK)
                {
                    string? filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_시단위이력조회_현재");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        await Task.Run(() =>
                        {
                            // Only the rows currently loaded in the grid, meaning the current
                            // page, are written.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                if (ColumnSelectorVM != null)
                                {
                                    // Each checked column adds its first key/value pair for this
                                    // row. FixColumnAdd then adds the columns that are always
                                    // exported, whatever the column selection.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                            ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()
                                                ));
                                }
                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_시단위이력조회,dic, row);
                                dics.Add(dic);
                            }
                        });


                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        Dictionary<string, string> summary = new Dictionary<string, string>();
                        // The period is written as start and end dates, for example
                        // "2024-01-01-2024-01-07". Times are dropped, so an end at 23:59 still
                        // shows as that date.
                        summary.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" +
                                              QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_시단위이력조회", summary, dt);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });

                    return;
                }
                else if (result.Value == DialogReturnType.APPLY)
                {
                    string? filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_시단위이력조회_전체");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin}");
                        // Page count for the full export, at 500 rows per page. For example, 1,234
                        // rows gives ceil(2.468) = 3 pages. Zero rows would give an empty range,
                        // but the Items check above already returns before this point.
                        int totalPage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                        // Pages are 1-based here, matching pageIndex: 1 in QueryAsync.
                        foreach (int pageIndex in Enumerable.Range(1, totalPage))
                        {
                            // AsAsync is true here, while QueryAsync uses false. The page is
                            // awaited directly through MainVM instead of going through the list's
                            // PageQueryCommand, so the grid on screen is left unchanged.
                            PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryItem =
                                new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(
                                    PageMoveType.InitPage, 0, pageIndex, 500, QueryParameterVM)
                                {
                                    AsAsync = true,
                                };
                            progress?.Report($"엑셀 출력자료 조회중 {pageIndex}/{totalPage}");

                            var dataQueryResult = await MainVM.DataQueryMeterHistoryByHour(pageQueryItem, false);
                            // A failed page stops the export with an alert, and no file is written.
                            if (dataQueryResult.QueryResult.IsSuccess)
                            {
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> pageItems = dataQueryResult.ResultData.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                                if (!pageItems.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in pageItems)
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                                        ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()
                                                            ));
                                            }
                                            ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_시단위이력조회, dic, row);
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                var errLog = $"{dataQueryResult.ErrorLog}\r\n- {dataQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dataQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {dataQueryResult.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pageIndex}/{totalPage}\r\n{errLog}"));
                                return;
                            }
                            // Waits 100 ms after every page request that succeeded.
                            // For example, a 3-page export spends about 0.3 s in these waits.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);

                        DataTable dt = await UtilExcel.ConvertToDataTableAsync(dics);
                        Dictionary<string, string> summary = new Dictionary<string, string>();
                        summary.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" +
                                              QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        await UtilExcel.AllRowExcelExport(dt, filepath, "검침관리종합정보_시단위이력조회", summary, 10000);
                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }

        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) { return; }

                LogUtil.AddLog($"조회: obj={obj}");
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }


        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) { return; }
                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel?> suyonggaInfoList)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, suyonggaInfoList);

                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterAS(object obj) 
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnRegisterAS(object obj) 
        {
            try
            {
                if (!CanRegisterAS(obj)) { return; }
                LogUtil.AddLog($"AS접수: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel?> suyonggaInfoList)
                {
                    if (suyonggaInfoList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, (suyonggaInfoList, EditModeType.NEW));

                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanRegisterASHistory(object obj)
        {

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj)) { return; }
                LogUtil.AddLog($"AS이력등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel?> suyonggaInfoList)
                {
                    if (suyonggaInfoList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // AS history is registered for one customer at a time.
                    if(suyonggaInfoList.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null, MenuType.NONE, (suyonggaInfoList, EditModeType.NEW));

                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanInstallDoneManagement(object obj)
        {
            return true;
        }
        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (!CanInstallDoneManagement(obj)) { return; }
                LogUtil.AddLog($"설치완료관리: obj={obj}");
                if (SelectedSuyongga == null)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                // The install-info screen takes the customer and the kind of install work.
                var vm = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel
                {
                    SuyonggaTotalInfo = SelectedSuyongga,
                    MngType = MngType.원격단말기_신규설치,
                };
                await Overlay.RequestMenu(MenuType.단말기설치정보, null, true, null, MenuType.검침관리종합정보_시단위이력조회, vm);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanInstallChangeManagement(object obj)
        {
            return true;
        }
        private async void OnInstallChangeManagement(object obj)
        {
            try
            {
                if (!CanInstallChangeManagement(obj)) { return; }
                LogUtil.AddLog($"설치변경관리: obj={obj}");
                if (SelectedSuyongga == null)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
                {
                    ProjectId = SelectedSuyongga.ProjectInfo?.ProjectId ?? 0,
                    ProjectCompanyMapId = SelectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
                    SelectedBaseSuyongga = SelectedSuyongga
                });
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj)) { return; }
                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel?> suyonggaInfoList)
                {
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                    };
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인,
                        vm, true, null, MenuType.NONE, suyonggaInfoList);
                    // RequestMenu is awaited with vm passed in, so IsOk is read after the confirm
                    // screen has closed.
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj)) { return; }
                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel?> suyonggaInfoList)
                {
                    RemoteUnitDumpAsLostTargetConfirmViewModel vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete+")"
                    };
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인,
                        vm, true, null, MenuType.NONE, suyonggaInfoList);
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (!CanRemoteUnitInstallCancelRetrieve(obj)) { return; }
                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel?> suyonggaInfoList)
                {
                    RemoteUnitInstallCancelTargetConfirmViewModel vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelInstall + "("+ Res.common_Retrieve+")"
                    };
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인,
                        vm, true, null, MenuType.NONE, suyonggaInfoList);
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanMeterHistoryByHourPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
            {
                if (!suyonggaInfoList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnMeterHistoryByHourPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByHourPerSuyongga(obj)) { return; }
                LogUtil.AddLog($" 시단위 수용가 검침이력: obj={obj}");

                // Works from the checked rows, not the parameter. Exactly one must be checked.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }
                var selectedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                OverallBySuyonggaQueryParameterDtoViewModel queryParameter = new OverallBySuyonggaQueryParameterDtoViewModel()
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = selectedItem,
                };
                // The daily history screen gets this screen's date range and the full list of raw
                // rows, so it can move between customers.
                var queryFitlerItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                queryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel()
                {
                    StartDate = queryFitlerItem.StartDate,
                    EndDate = queryFitlerItem.EndDate
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보,
                    null, false, null, MenuType.NONE, queryParameter);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion



        #region <summary:: 데이터에 대한 Init -> Load -> ReLoad 및 메시지 핸들러 >

        /// <summary>
        /// 초기화: 커맨드등 초기설정 담당
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 데이터 로딩
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null,
            [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Each load clears the pending bookmark changes. The Apply command is refreshed so its
            // button turns off.
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // A MenuType parameter means the screen was opened from the menu, so the query uses
            // the current parameters. Any other non-null value is passed to QueryAsync as it is.
            if (loadParam is MenuType menuType)
            {
                LogUtil.AddLog($"메뉴 초기 진입");
                await QueryAsync(QueryParameterVM);
            }
            else if (loadParam != null)
            {
                await QueryAsync(loadParam);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// 데이터 (재)로딩
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null,
             [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// 메시지 핸들러 등록 및 초기화 수행
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;


            // ======================================================================
            // 재조회 요청 메시지 수신시 화면 데이터를 다시 로드한다.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this,
                async (recipient, message) =>
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");

                    // Reloads only when this screen's menu is among the message targets.
                    if ((message != null) && (message.TargetList.Contains(MenuType.검침관리종합정보_시단위이력조회)))
                    {
                        await ReLoadAsync();
                    }
                });

            // ======================================================================
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel,MenuType>>(this,
                async (recipient, message) =>
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");

                    if ((message != null) && (message.TargetMenus.Contains(MenuType.검침관리종합정보_시단위이력조회)))
                    {
                        var suyonggaTotalInfoList = message.Items;
                    }
                });
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Removes the weak event handlers added in the constructor and the message registrations
        /// added in InitMessaging.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }



        /// <summary>
        /// PageQueryDelegate > SuyonggaTotalInfoListVM 데이터 조회
        /// </summary>
        /// <param name="loadParam"></param>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only a MeterHistoryByDayHourQueryParameterDtoViewModel starts a query. Any other
                // type is only recorded as a mismatch error.
                if (loadParam is MeterHistoryByDayHourQueryParameterDtoViewModel)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin}");
                        if (SuyonggaTotalInfoListVM != null)
                        {
                            var currPage = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPageCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var prevParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }

                        // New queries always restart at page 1, with the common page size and no
                        // record offset.
                        PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> newPaginationQueryItem =
                            new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(
                                PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                            {
                                AsAsync = false,
                            };


                        LastPageQueryParam = newPaginationQueryItem;

                        // The page command is run on a worker thread, so the progress overlay
                        // stays responsive while rows load.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);
                }
                else
                {
                    string errorLog = $"loadParam type mismatch: {loadParam}";
                    // Errors build up in LogStr, joined with a separator line. They are shown once
                    // below, and the finally block clears them.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? errorLog : LogStr + "\r\n---------------\r\n" + errorLog;
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
                return;
            }
            finally
            {
                // The finally block always clears LogStr and IsBusy, so a failed or mismatched
                // query cannot leave the screen busy or show the same error again.
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion



        /// <summary>
        /// Builds an empty chart with a DateTime category X axis and a numeric Y axis. If setup
        /// throws, it returns whatever was built, possibly null.
        /// </summary>
        public SeriesChartViewModel InitChartVM()
        {
            SeriesChartViewModel? xyChartVM = null;
            try
            {
                xyChartVM = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_HOUR, SeriseChartToolTipType.USAGE_TREND_HOUR)
                {
                    ChartTitle = "",
                };
                xyChartVM.ShowLegend = false;
                xyChartVM.ShowCustomLegend = true;
                xyChartVM.ClearAxesX();
                xyChartVM.ClearAxesY();

                // The X axis is a category axis, so points are evenly spaced by index, not by
                // elapsed time. Hours missing from the data leave no visible gap on the axis.
                xyChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일/HH시", "dd일/HH시");
                xyChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0", "HH시mm분ss초");

                return xyChartVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return xyChartVM;
            }

        }

        public SeriesChartViewModel SeriesHourChartInit(IEnumerable<MeteringResultItemDtoViewModel> rowItem)
        {
            SeriesChartViewModel? xyChartVM = null;

            try
            {
                xyChartVM = InitChartVM();

                // 기본정보불러오기
                IEnumerable<DateTime?> xData
                = rowItem.Select(c => c.MeteringDateTime);
                IEnumerable<double?> data1
                    = rowItem.Select(c => c.MeteringUsage.HasValue ? c.MeteringUsage : double.NaN);
                IEnumerable<double?> data2
                    = rowItem.Select(c => c.MeteringPattern.HasValue ? c.MeteringPattern : double.NaN);
                // Each point gets an empty tooltip metadata object, so the tooltip list stays the
                // same length as xData.
                IEnumerable<ToolTipMetadata> toolTipDatas
                    = rowItem.Select(c => new ToolTipMetadata());

                // FindResource throws if the key is missing. The catch below then returns the
                // chart as built so far.
                SolidColorBrush defaultbrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                SolidColorBrush patternbrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

                xyChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "시단위 사용량", defaultbrush));
                xyChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "시단위 사용량(01~05시)", (SolidColorBrush)App.Current.FindResource("MidnightNormalBackgroundBrush")));
                xyChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "사용량패턴", patternbrush));


                // Both series share xData, so usage and pattern points line up on the same hourly
                // category slots.
                xyChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble,
                    xData, data1, toolTipDatas,
                    ChartGraphType.Bar, defaultbrush, defaultbrush.Color, "사용량");

                xyChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble,
                    xData, data2, toolTipDatas,
                    ChartGraphType.Line, patternbrush, patternbrush.Color, "사용량 패턴");

                return xyChartVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return xyChartVM;
            }

        }

        /// <summary>
        /// 컬럼 표시/숨김 관리 리스트 생성.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = null;
                listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                // 컬럼 표시/숨김 관리 리스트 생성
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                };
                listVM.Filter = (obj) =>
                {
                    if (obj is not DataColumnItem item)
                    {
                        return true;
                    }

                    // 검색어가 입력되지 않으면 그냥 true 리턴
                    var trimmedText = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(trimmedText))
                    {
                        return true;
                    }
                    trimmedText = trimmedText.ToLower();

                    // Only the column name is matched against the keyword.
                    string title = item.ColumnName.ToLower();
                    string group = item.ColumnGroup.ToLower();
                    return title.Contains(trimmedText);
                };

                listVM.InitiaizeVM();

                listVM.ItemCheckedChanged += (sender, e) =>
                {

                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    if (MainVM.AppConfig.DataGridColumnFilteListDict != null)
                    {

                        // 리스트에서 체크된 컬럼은 모두 DataGrid에 표현되도록 처리
                        foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                        {
                            // Fixed columns stay selected even when unchecked in the list.
                            if (item.IsFixedSelected == true || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                item.IsSelected = false;
                            }
                        }
                    }

                    int selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    int notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",");
                };

                // The dictionary indexer throws if filterTarget has no entry. The catch then
                // returns an empty list VM.
                var columnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!columnFilterList.IsNullOrEmpty())
                {
                    listVM.LoadData(columnFilterList);
                    foreach (var item in listVM.Items)
                    {
                        // 설정된 값을 기준으로 체크를 한다.
                        foreach (var loadItem in columnFilterList)
                        {
                            if (loadItem.ColumnType == item.Payload.ColumnType)
                            {
                                // The saved selection is copied to both the payload and the list
                                // item, so the grid and the selector agree on first display.
                                item.Payload.IsSelected = item.IsSelected = loadItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }






        #region :: 이벤트 수신부 



        private void RunCompleted(object sender, RunResultEventArgs e)
        {

            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;
            if (!result.IsSuccess)
            {
                string? errLog = default;
                // 수행 실패이유
                errLog = result.Reason;
                // The alert is queued through BeginInvoke instead of being shown inline from this
                // handler.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });

                SelectedDateColumnDisplayName = null;
            }

        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var rowCount = SuyonggaTotalInfoListVM.Items.Count();
                // The page parameter is remembered after every load, including page moves made
                // from the grid, so LastPageQueryParam always matches the rows on screen.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null &&
                        SuyonggaTotalInfoListVM.PageQueryDelegateParameter is PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> paginationParam)
                {
                    LastPageQueryParam = paginationParam;
                }
                if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    IEnumerable<object> dynamicColumnHeaderSequence = Enumerable.Empty<object>();
                    bool Lock = false;

                    // Reset to 0 first, then raised to the largest per-row item count. For rows
                    // with 24, 48 and 36 hourly items it ends at 48. The headers come from the
                    // 48-item row, so every row fits the dynamic columns.
                    MeteringResultCountByHour = 0;
                    int currentCount = SuyonggaTotalInfoListVM.Items.Count;
                    foreach (var suyongga in SuyonggaTotalInfoListVM.Items)
                    {
                        SuyonggaInfoDtoViewModel suyonggaInfoItem = suyongga.Payload.SuyonggaInfo;
                        MeterUnitInfoDtoViewModel meterUnitInfoItem = suyongga.Payload.MeterUnitInfo;

                        MeteringResultDtoViewModel meteringResultInfoItem = suyongga.Payload.MeteringResultInfo;
                        if (meteringResultInfoItem != null)
                        {
                            List<MeteringResultItemDtoViewModel> meteringResultItemList = meteringResultInfoItem.MeteringResultItemList;

                            //조회된 수용가 검침건이 없음
                            if (meteringResultInfoItem.MeteringResultItemListCount <= 0)
                            {
                                // A row with no readings clears the selected date unless it is
                                // already locked. A later row that does have data can set it again,
                                // as long as Lock is still false.
                                if (!Lock)
                                {
                                    SelectedDateColumnDisplayName = null;
                                }
                                continue;
                            }
                            MeteringResultItemDtoViewModel meteringResultItem = meteringResultItemList.First();
                            if (meteringResultItem.DataType == MeteringResultDataType.HOUR)
                            {
                                // Lock makes the selected date come from the first row that has
                                // hourly data. Later rows do not overwrite it.
                                if (!Lock)
                                {
                                    if (meteringResultItem.MeteringResultCountByHour > 0)
                                    {
                                        SelectedDateColumnDisplayName = meteringResultItem.MeteringDateTime;
                                        Lock = true;
                                    }
                                }
                            }
                            else
                            {
                                // Any row whose first item is not hourly ends this handler with an
                                // exception. Rows after it are not processed, and the dynamic
                                // column setup below is skipped.
                                throw new ArgumentException("DataType is Not HOUR");
                            }
                            if (MeteringResultCountByHour < meteringResultInfoItem.MeteringResultItemListCount)
                            {
                                MeteringResultCountByHour = meteringResultInfoItem.MeteringResultItemListCount;
                                dynamicColumnHeaderSequence = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(meteringResultItemList);
                            }
                        }
                    }

                    // DataGrid DynamicColumn Setup
                    SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = dynamicColumnHeaderSequence;
                    // Flipping the flag raises a change notification even when the header sequence
                    // is equal to the previous one, so the grid rebuilds its dynamic columns on
                    // every load.
                    SuyonggaTotalInfoListVM.DynamicColumnNoti = !SuyonggaTotalInfoListVM.DynamicColumnNoti;

                }
                else
                {
                    // An empty result resets the chart to empty axes and clears the selected
                    // customer, so data from the previous query is not left on screen.
                    UsageTrendByHourChartVM = InitChartVM();
                    SelectedSuyongga = null;
                }
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {rowCount}항목 / {((SuyonggaTotalInfoListVM.AttachedData != null) ? $"AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                // Shows the selected customer's title and meter reader ID in the pagination text.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";

                SelectedSuyongga = item.Payload;
                if (item != null)
                {
                    // The chart is rebuilt for each newly selected row, then the Y range is reset
                    // to fit that row's data.
                    UsageTrendByHourChartVM = SeriesHourChartInit(item.Payload.MeteringResultInfo.MeteringResultItemList);
                    UsageTrendByHourChartVM.YaxisVisibleRangeInitialize();
                }
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            // Shows the titles of all checked rows, separated by commas.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// DataGrid 더블 클릭 시 일단위 검침이력 화면 오픈
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();
            DataGridColumn col = cell.Column;

            var rowItemObject = cell.Item;

            // Double-clicking a template column does nothing. Only other columns open the daily
            // history screen.
            if (col is DataGridBindingTemplateColumn) { }
            else
            {
                if (rowItem != null)
                {
                    var viewModel = new OverallBySuyonggaQueryParameterDtoViewModel
                    {
                        SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                        SelectedSuyonggaInfo = rowItem,
                    };
                    var queryFitlerItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    viewModel.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel
                    {
                        StartDate = queryFitlerItem.StartDate,
                        EndDate = queryFitlerItem.EndDate
                    };
                    await Overlay.RequestMenu(MenuType.수용가별종합정보,
                         null, false, null, MenuType.NONE, viewModel);
                }
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            var target = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

            var assign = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:" +
                $"  IsBookmarked={target?.SuyonggaInfo.IsBookmarked}" +
                $" / BookMarkStat={target?.SuyonggaInfo.BookMarkStat}" +
                $" / e.BookMarkStat={e.BookMarkStat}" +
                $" / e.AssignBookmarkGroup={assign}" +
                $" / ThreadId={Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={Thread.CurrentThread.IsBackground}");

            // BookMarkStat => Add / Remove 가 하나라도 존재하면 IsDirty = true
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty == true)
            {
                // 표시메세지 업데이트
                if (true)
                {
                    int itemsCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                    // The Add list must be assigned before the Remove list; see the rule in the
                    // SuyonggaInfoListToBookmarkRemove setter.
                    SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                    int adds = SuyonggaInfoListToBookmarkAdd.Count();
                    SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                    int removes = SuyonggaInfoListToBookmarkRemove.Count();

                    List<string> isDirtyMessageList = new();

                    // "- 관심그룹(모두_변경_항목수/추가_항목수/삭제_항목수)" 문자열 생성
                    string interestGroupMsg = "- " + Res.common_InterestGroup;
                    {
                        string allItemsCountStr;
                        string? addItemsCountStr = null;
                        string? removeItemsCountStr = null;
                        allItemsCountStr = Res.common_All + $": {itemsCount}";
                        if (adds > 0)
                        {
                            addItemsCountStr = " / " + Res.common_Add + $": {adds}";
                        }
                        if (removes > 0)
                        {
                            removeItemsCountStr = " / " + Res.common_Delete + $": {removes}";
                        }
                        // Builds a message such as "- group(All: 3 / Add: 2 / Delete: 1)". A part
                        // whose count is zero is left out.
                        interestGroupMsg += $"({allItemsCountStr}{addItemsCountStr}{removeItemsCountStr})";
                        isDirtyMessageList.Add(interestGroupMsg);
                    }
                    IsDirtyMessageList = isDirtyMessageList;
                }
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }
            // Makes the Apply button check CanApplyInterestSuyongga again against the new IsDirty.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        #endregion
    }
}
