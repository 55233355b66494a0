using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using EldaVio;
using ObvoTo;
using JalbeNex;
using FenteTro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace NorveVio
{
    public class SuyonggaLinkHistoryViewModel : DialogViewModel
    {
        public SuyonggaLinkHistoryViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "계량기수용가연결관리 - 수용가연결이력 VM";
            MainVM = ViewModelMain.Instance;
            TitleText = "연결 이력";
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            // The query panel shares this VM's Query and Excel commands, so its buttons run the
            // same handlers as this screen.
            QueryParameterVM = new SuyonggaLinkHistoryQueryParameterDtoViewModel(CustomerSite, this);
            QueryParameterVM.QueryCommand = this.QueryCommand;
            QueryParameterVM.ExcelExportCommand = this.ExcelExportCommand;
            // notify: false resets the filter without raising change notifications during
            // construction.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE);

            // The property is always null at this point in the constructor, so this block always
            // runs.
            if (SuyonggaTotalInfoListVM is null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle;
                    },
                    ShowMessagePopup = true,
                    PageQueryDelegate = MainVM.DataQueryMeterAssetManagementGetSuyonggaLinkHistoryList,
                };
                // The grid filter matches the search text as a case-insensitive substring of the
                // real suyongga title. Blank text shows every row, and items of other types always
                // pass.
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is SuyonggaLinkDtoViewModel item)
                    {
                        var filterText = SuyonggaTotalInfoListVM.SearchKeyword;
                        bool result = true;
                        if (!string.IsNullOrWhiteSpace(filterText))
                        {
                            filterText = filterText.ToLower();
                            result = item.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(filterText);
                        }
                        return result;
                    }
                    return true;
                };

                SuyonggaTotalInfoListVM.InitiaizeVM();

                // Runs without awaiting, so construction does not wait for the list to load.
                _ = SuyonggaTotalInfoListVM.LoadAsync();

                // Weak handlers let the list VM hold no strong reference to this screen. Dispose
                // removes the same six handlers.
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                // Usually null here because nothing is loaded yet. It is set again from the
                // selection events.
                SelectedSuyonggaLink = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The indexer throws KeyNotFoundException if the config has no entry for this menu.
            // The constructor has no try block.
            List<DataColumnItem> CheckedColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.계량기수용가연결관리];
            // If the configured list is null or empty, CheckedDataGridColumnTypeList stays null.
            // The switch below then skips prepending key columns, and exports include only the
            // fixed columns.
            if (!CheckedColumnFilterList.IsNullOrEmpty())
            {
                this.CheckedDataGridColumnTypeList = CheckedColumnFilterList.Select(i => i.ColumnType);
            }
            else
            {
                LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR, LogSrcType.PC);
            }


            // Each site group puts its own key column(s) in front of the user's chosen columns and
            // sets the column headings for that site. The default case matches the VENUS layout:
            // customer number first, then suyongga number.
            switch (_customerSite)
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        // The order here sets the column order in exported files. The key columns
                        // always come before the configured ones.
                        List<DataColumnType> newColumnType = [DataColumnType.고객번호, DataColumnType.수용가번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }
                    // Only some branches set SuyonggaCustomerNumberTitle and MeterCategoryTitle.
                    // The other branches keep the field initializer values.
                    SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.수용가번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.수용가번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.관리번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.관리번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.충주:
                case ServerCode.충주_외부:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.관리번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.수용가번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.안성:
                case ServerCode.안성_외부:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.관리번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.시연:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.수용가번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.관리번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;
                    break;
                default:
                    if (CheckedDataGridColumnTypeList is not null)
                    {
                        List<DataColumnType> newColumnType = [DataColumnType.고객번호, DataColumnType.수용가번호];
                        newColumnType.AddRange(CheckedDataGridColumnTypeList);
                        CheckedDataGridColumnTypeList = new List<DataColumnType>(newColumnType);
                    }

                    SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;
                    break;
            }

        }
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SuyonggaLinkHistoryQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private SuyonggaLinkHistoryQueryParameterDtoViewModel _queryParameterVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }
        private ServerCode _customerSite;
        private string _customerSiteName;
        private bool _asCompanyRole;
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
        public string SuyonggaCustomerNumberTitle
        {
            get => _suyonggaCustomerNumberTitle;
            set => SetProperty(ref _suyonggaCustomerNumberTitle, value);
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
        private string _projectNameTitle = Res.common_Project;
        private string _companyTitle = Res.common_CompanyName;
        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        private string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;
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

        public ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        public SuyonggaLinkDtoViewModel SelectedSuyonggaLink
        {
            get => _selectedSuyonggaLink;
            set
            {
                // Re-checks the unlink command's CanExecute only when the selection actually
                // changes. The lazy field may still be null if the command has not been read yet.
                if (SetProperty(ref _selectedSuyonggaLink, value))
                {
                    _suyonggaUnLinkCommand?.NotifyCanExecuteChanged();
                }
            }
        }
        public PaginationQueryItemViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        public IEnumerable<SuyonggaLinkDtoViewModel> SelectedTargetSuyonggaList
        {
            get => _selectedTargetSuyonggaList;
            set
            {
                // The setter only stores a null or empty value. Non-empty lists passed from
                // ItemCheckedChanged are ignored.
                if (value.IsNullOrEmpty())
                {
                    SetProperty(ref _selectedTargetSuyonggaList, value);
                }

            }
        }
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        private ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaLinkDtoViewModel _selectedSuyonggaLink;
        private PaginationQueryItemViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel> _lastPageQueryParam;
        private IEnumerable<SuyonggaLinkDtoViewModel> _selectedTargetSuyonggaList;
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        private RelayCommand<object> _queryCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private RelayCommand<object> _excelExportCommand;
        public ICommand SuyonggaUnLinkCommand => _suyonggaUnLinkCommand ?? (_suyonggaUnLinkCommand = new RelayCommand<object>(OnSuyonggaUnLink, CanSuyonggaUnLink));
        private RelayCommand<object> _suyonggaUnLinkCommand;
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, LogSrcType.PC);
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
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
                if (!CanExcelExport(obj)) return;
                // An empty grid stops both export kinds, even though the "all" kind would query
                // the server.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC);
                // dics is replaced on each export, so rows from an earlier export never carry
                // over. Both branches write into this same list.
                dics = new List<Dictionary<string, string>>();
                IsBusy = true;

                // The three buttons map in order to OK ("current page"), APPLY ("all pages") and
                // cancel. Any other answer exports nothing.
                var ans = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

                if (ans.Value == DialogReturnType.OK)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("계량기수용가연결관리_수용가연결이력_현재");
                    // If the save dialog is cancelled (empty path), the method returns before any
                    // export work starts.
                    if (string.IsNullOrEmpty(filepath)) return;
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(

                    async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        await Task.Run(() =>
                        {

                            // This reads the rows currently loaded in the grid, which is only the
                            // current page, from a pool thread.
                            foreach (var suyonggaLinkDto in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var tempDict = new Dictionary<string, string>();

                                if (!CheckedDataGridColumnTypeList.IsNullOrEmpty())
                                {
                                    foreach (var cdgc in CheckedDataGridColumnTypeList)
                                    {
                                        var newCol = ExcelConvertManager.CheckColumnByDic(cdgc, suyonggaLinkDto).FirstOrDefault();
                                        // Columns whose value is the "-----" marker are left out
                                        // of this row's dictionary. Rows can therefore have
                                        // different key sets, and ConvertToDataTable has to merge
                                        // them.
                                        if (newCol.Value == "-----") continue;
                                        // Dictionary.Add throws on a duplicate key. If two checked
                                        // column types map to the same header, the export stops
                                        // and the exception reaches the outer catch.
                                        tempDict.Add(newCol.Key, newCol.Value);
                                    }
                                }
                                // The fixed columns for this menu are added after the user-chosen
                                // columns, so they follow them in each row.
                                ExcelConvertManager.FixColumnAdd(MenuType.계량기수용가연결관리_수용가연결이력, tempDict, suyonggaLinkDto);
                                dics.Add(tempDict);
                            }

                        });
                        var dataTable = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "계량기수용가연결관리", null, dataTable, true);
                        progress?.Report(Res.common_Excel + ": " + Res.common_End);

                    },
                    $"");

                }
                else if (ans.Value == DialogReturnType.APPLY)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("계량기수용가연결관리_수용가연결이력_전체");
                    if (string.IsNullOrEmpty(filepath)) return;

                    await Overlay.RunActionInProgressAsync(

                        async (IProgress<string> progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                            progress?.Report(Res.common_Begin ?? "");

                            // Page count for the "all" export at 500 rows per page: 1,234 total
                            // items gives Ceiling(1234 / 500.0) = 3 pages. If the total is 0,
                            // Range(1, 0) is empty and no page is queried.
                            int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                            foreach (int i in Enumerable.Range(1, totalpage))
                            {
                                // Page size 500 must match the divisor on the line above,
                                // otherwise rows are skipped or fetched twice. AsAsync is true
                                // here, while the on-screen query uses false.
                                var pageQueryParam = new PaginationQueryItemViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, i, 500, QueryParameterVM) { AsAsync = true, };
                                progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");

                                // Each page is fetched separately from the server and is not read
                                // from the loaded grid, so the "all" export follows the current
                                // QueryParameterVM, not the rows shown on screen.
                                var result = await MainVM.DataQueryMeterAssetManagementGetSuyonggaLinkHistoryList(pageQueryParam, false);


                                // A page that fails stops the export with an alert, and no file is
                                // written.
                                if (result.QueryResult.IsSuccess)
                                {
                                    var readRawList = result.ResultData.Items;
                                    LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR, LogSrcType.PC);
                                    if (!readRawList.IsNullOrEmpty())
                                    {
                                        await Task.Run(() =>
                                        {
                                            foreach (var suyonggaLinkDto in readRawList)
                                            {
                                                var tempDict = new Dictionary<string, string>();

                                                if (!CheckedDataGridColumnTypeList.IsNullOrEmpty())
                                                {
                                                    foreach (var cdgc in CheckedDataGridColumnTypeList)
                                                    {
                                                        var newCol = ExcelConvertManager.CheckColumnByDic(cdgc, suyonggaLinkDto).FirstOrDefault();
                                                        if (newCol.Value == "-----") continue;
                                                        tempDict.Add(newCol.Key, newCol.Value);
                                                    }
                                                }
                                                ExcelConvertManager.FixColumnAdd(MenuType.계량기수용가연결관리_수용가연결이력, tempDict, suyonggaLinkDto);
                                                dics.Add(tempDict);
                                            }

                                        });
                                    }
                                }
                                else
                                {
                                    string errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                    LogUtil.AddLog(errLog, LogType.ERROR);
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errLog}"));
                                    return;
                                }


                                // This short pause between page requests also lets the progress
                                // text update before the next request.
                                await Task.Delay(100);
                            }
                            progress?.Report("엑셀파일로 저장중...");
                            await Task.Delay(10);
                            // The rows from every page build up in the shared dics list and are
                            // written once, after the last page. The 10000 is passed to
                            // AllRowExcelExport unchanged.
                            await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "계량기수용가연결관리", null, 10000);

                        },
                        $"");
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Unlinking needs a SuyonggaLinkDtoViewModel parameter with a non-blank LinkKey. Any other
        /// parameter turns the command off.
        /// </summary>
        private bool CanSuyonggaUnLink(object obj)
        {
            if (obj is SuyonggaLinkDtoViewModel linkItem)
            {
                if (string.IsNullOrWhiteSpace(linkItem.LinkKey)) return false;
                return true;
            }
            else
            {
                return false;
            }
        }
        private async void OnSuyonggaUnLink(object obj)
        {
            try
            {
                if (!CanSuyonggaUnLink(obj)) return;
                LogUtil.AddLog($"수용가 연결 해제: obj={obj}", LogType.INFO, LogSrcType.PC);

                if (obj is SuyonggaLinkDtoViewModel suyonggaLink)
                {
                    // This repeats the CanExecute check with a message, for calls that go past
                    // CanExecute.
                    if (string.IsNullOrWhiteSpace(suyonggaLink.LinkKey))
                    {
                        DialogManager.Alert(Overlay, "해제할 수용가 연결 정보가 없습니다(LinkKey 없음)");
                        return;
                    }

                    string errorLog = null;
                    if (DialogManager.Confirm(Overlay, "수용가 연결을 해제 하시겠습니까?") == DialogReturnType.YES)
                    {
                        await RunActionInProgressAsync(async (IProgress<string> progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                            progress?.Report(Res.common_Query + ": " + Res.common_Begin);

                            // The service takes a sequence, so the single chosen link is wrapped
                            // in a one-item collection.
                            IEnumerable<SuyonggaLinkDtoViewModel> unlinkTargetList = [suyonggaLink];
                            var unlinkResult = await MainVM.DataQueryMeterAssetManagementSetSuyonggaUnLink(unlinkTargetList, SetType.UPDATE);
                            if (unlinkResult.QueryResult.IsSuccess == true)
                            {
                                if (unlinkResult.ResultData?.IsSuccess != true)
                                    DialogManager.Alert(Overlay, string.IsNullOrWhiteSpace(unlinkResult.ErrorLog) ? "연결 해제에 실패했습니다." : unlinkResult.ErrorLog);
                                else
                                    DialogManager.DisplayMessage(Overlay, $"해제가 완료 되었습니다");

                                // Distinct keeps each menu from reloading twice when the current,
                                // last-accessed and history menus are the same. This screen's
                                // InitMessaging handler reloads when SuyonggaLinkHistory is in the
                                // target list.
                                var reloadTargetMenuIds = new List<MenuType>() { MainVM.CurrentTotalMenuItem.MenuID, MainVM.LastAccessMenuItem.MenuID, MenuType.계량기수용가연결관리_수용가연결이력 }.Distinct().ToList();
                                var msgArg = new DataReloadRequestMessageWithTarget<MenuType>(reloadTargetMenuIds, MenuType.계량기수용가연결관리_수용가연결이력);
                                MessagingService.SendMessage(msgArg);
                            }
                            else
                            {
                                var runResult = unlinkResult.QueryResult;
                                errorLog = $"{unlinkResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                                // The error dialog is posted back through BeginInvoke because this
                                // callback may run away from the UI thread.
                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });
                            }
                            progress?.Report(Res.common_Query + ": " + Res.common_End);
                        }, "연결해제");
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }
        public async override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            // readData is not used. The query always uses QueryParameterVM.
            var readData = loadParam as SuyonggaLinkHistoryQueryParameterDtoViewModel;
            // QueryAsync clears LogStr in its finally block, so the check below only sees messages
            // added after the query.
            await QueryAsync(QueryParameterVM);

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        public async override Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO, LogSrcType.PC);
                // Reloads only when the message's targets include this menu, which is the case for
                // the message sent after an unlink.
                if (message is not null && message.TargetList.Contains(MenuType.계량기수용가연결관리_수용가연결이력))
                {
                    await ReLoadAsync();
                }
            });
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        public override void Destroyed()
        {
            // Dispose comes before the base Destroyed so handlers and messaging are released
            // first.
            base.Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                    // The list VM is disposed and cleared after its weak handlers are removed,
                    // because RemoveHandler needs the same source instance.
                    SuyonggaTotalInfoListVM?.Dispose();
                    SuyonggaTotalInfoListVM = null;
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is SuyonggaLinkHistoryQueryParameterDtoViewModel readParamVM)
                {
                    // Uses the parent's overlay for the progress UI when there is one, otherwise
                    // this VM's own overlay.
                    await ((ParentViewModel as IOverlay) ?? Overlay).RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                        progress?.Report(Res.common_Begin ?? "");
                        if (SuyonggaTotalInfoListVM is not null)
                        {
                            var currPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPagesCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var currPageParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }
                        // The on-screen query always restarts at page 1 with 100 rows per page,
                        // unlike the 500-row pages of the full export.
                        LastPageQueryParam = new PaginationQueryItemViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) { AsAsync = false, };
                        await Task.Run(() =>
                        {
                            // The page query runs on a pool thread, so the UI stays responsive
                            // while the progress overlay is shown.
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        progress?.Report(Res.common_End ?? "");
                    },
                    $"{Res.common_OnQuery}");
                }
                else
                {
                    var log = $"loadParam type mismatch: {loadParam}";
                    // Messages build up in LogStr, separated by a line, until the finally block
                    // clears it.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = log ?? "";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n" + log;
                    }
                }
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
                IsBusy = false;
            }
            finally { LogStr = ""; IsBusy = false; }
        }
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            if (SuyonggaTotalInfoListVM is not null)
            {
                var totalItems = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                {
                    // Keeps the parameter of the page just loaded, so LastPageQueryParam tracks
                    // the page the user last moved to.
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {totalItems}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var itemsCollectionview = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (itemsCollectionview is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemsCollectionview.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);
                if (e.Action == NotifyCollectionChangedAction.Remove && SuyonggaTotalInfoListVM.IsLoaded)
                {

                }
            }
        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var generalObj = e.Items.FirstOrDefault();

            if (generalObj != null)
            {

                // Shows the temp and real titles as "temp/real". It throws if either info chain is
                // null.
                SuyonggaTotalInfoListVM.PaginationInfo = generalObj.Payload.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle + "/" + generalObj.Payload.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle;
                SelectedSuyonggaLink = generalObj.Payload;

            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var generalObj = e.Items.FirstOrDefault();
            if (generalObj != null)
            {
                // A non-empty list here is dropped by the SelectedTargetSuyonggaList setter. Only
                // the empty case below is stored.
                SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
            else
            {
                SelectedTargetSuyonggaList = Enumerable.Empty<SuyonggaLinkDtoViewModel>();
            }
            // The status line joins the checked items' titles with "," and the "항목" suffix.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");

        }
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);


            int displayIndex = -1;
            bool isFrozen = false;

            string displayName = null;
            SelectableItemViewModel<SuyonggaLinkDtoViewModel> item = null;
            var selectedCellInfo = SuyonggaTotalInfoListVM.CurrentCell;
            // A cell selection that is not valid leaves item null. In cell selection mode this
            // clears SelectedSuyonggaLink.
            if (selectedCellInfo.IsValid)
            {
                var column = selectedCellInfo.Column;
                item = selectedCellInfo.Item as SelectableItemViewModel<SuyonggaLinkDtoViewModel>;
                isFrozen = column.IsFrozen;

                displayIndex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO, LogSrcType.PC);

            }
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyonggaLink = item?.Payload;
            }
        }
        private void CellDoubleClick(object sender, ItemsControlViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var rowItem = e.RowItem;
            // FirstOrDefault on an empty collection gives a default cell, and Column may then be
            // null when read below.
            var selectedCellInfo = e.Cells.FirstOrDefault();
            var isValid = selectedCellInfo.IsValid;
            var generalObj = selectedCellInfo.Column;
            var patternObj = selectedCellInfo.Item;
            var isFrozen = generalObj.IsFrozen;

            var displayIndex = generalObj.DisplayIndex;
            var displayName = generalObj.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO, LogSrcType.PC);

            if (rowItem != null)
            {
                LogUtil.AddLog("Selected RowItem By DoubleClick:  " + rowItem?.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle + "/" + rowItem?.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle, LogType.INFO, LogSrcType.PC);
            }
        }
    }
}
