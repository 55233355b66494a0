/*
 * Drives a dialog that lists the remote units found for one customer site and lets the user pick
 * one row and confirm it. Each row is a SuyonggaTotalInfoDtoViewModel carrying customer, meter,
 * remote-unit and project parts. The constructor builds a paged list view model whose page query
 * comes from ViewModelMain, attaches weak handlers to its events, and sets column titles and
 * frozen columns per ServerCode. Row selection fills SelectedSuyonggaOnList, and Ok copies it into
 * SelectedSuyongga before closing. Bookmark toggles mark the view model dirty, which gates Ok,
 * Cancel and the apply command; applying removals broadcasts a reload message that this class
 * itself receives. Dispose removes the handlers and tears down the child view models.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    public class RemoteUnitSearchResultViewModel : DialogViewModel
    {

        #region 필드 선언

        /// <summary>
        /// Header texts start from localization resources. The constructor's site switch overwrites
        /// some of them, and the bound properties below expose them to the grid headers and to the
        /// confirmation text built in Ok.
        /// </summary>
        string _title = FensaTia.Localization.Res.common_SuyonggaSearchResult;
        string _projectNameTitle = FensaTia.Localization.Res.common_Project;
        string _companyTitle = FensaTia.Localization.Res.common_CompanyName;
        string _suyonggaNameTitle = FensaTia.Localization.Res.common_SuyonggaName;
        string _customerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
        string _suyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
        string _suyonggaThingNumberTitle = FensaTia.Localization.Res.common_ThingNumber;
        string _siGunGuTitle = FensaTia.Localization.Res.common_SiGunGu;
        string _addressTitle = FensaTia.Localization.Res.common_Address;
        string _manufacturerCompanyTitle = FensaTia.Localization.Res.common_Manufacturer;
        string _meterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;
        string _caliberTypeTitle = FensaTia.Localization.Res.common_Caliber;
        string _meterUnitTypeTitle = FensaTia.Localization.Res.common_MeterUnitType;
        string _meterCategoryTitle = FensaTia.Localization.Res.common_Classification;
        string _meterUnitReplaceDateTitle = FensaTia.Localization.Res.common_MeterUnitReplaceDateTime;
        string _faucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
        string _businessSectorTitle = FensaTia.Localization.Res.common_BusinessSector;
        /// <summary>
        /// This is the only header that is a fixed literal rather than a localized resource, and no
        /// site case changes it.
        /// </summary>
        string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        string _remoteUnitTypeTitle = FensaTia.Localization.Res.common_RemoteUnitType;
        string _remoteUnitInstallDateTitle = FensaTia.Localization.Res.common_RemoteUnitInstallDateTime;
        string _commTypeTitle = FensaTia.Localization.Res.common_CommunicationType;
        string _buildStatusTitle = FensaTia.Localization.Res.common_BuildStatus;
        string _blockTitle = FensaTia.Localization.Res.common_Block;

        #endregion

        #region 생성자, 소멸자

        /// <summary>
        /// The site comes from customerInfo, which must not be null. isPaginationEnabled is handed
        /// on to the list view model. WhoAmI, MainVM and TitleText are assigned before the null
        /// check, so they are set even when the constructor throws ArgumentNullException.
        /// </summary>
        public RemoteUnitSearchResultViewModel(CustomerInfoViewModel customerInfo,
                                            bool isPaginationEnabled = true,
                                            ViewModelBase parent = null) : base(parent)
        {
            this.WhoAmI = "원격단말기 검색 결과 VM";

            // MainVM is read from the singleton before the list view model below binds its page
            // query delegate to one of its methods. Reordering these steps would leave
            // PageQueryDelegate built from a null reference.
            MainVM = ViewModelMain.Instance;
            TitleText = "원격단말기 검색결과";
            if (customerInfo == null)
            {
                throw new ArgumentNullException("customerInfo is NULL");
            }
            // Site code and name are copied once here. The switch at the end of the constructor
            // and the switch in Ok both branch on CustomerSite, so a later change to it alters the
            // confirmation text but not the titles already set.
            this.CustomerSite = customerInfo.CustomerSite;
            this.CustomerSiteName = customerInfo.CustomerSiteName;

            // The list uses ImeiUuid as each item's display name and the RemoteUnitId text as its
            // category. Pages are fetched through MainVM.FundamentalDataQueryRemoteUnitInfoTotal,
            // and the caller's isPaginationEnabled decides whether the list pages at all.
            this.SuyonggaTotalInfoListVM ??= new ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel,
                                                                    SuyonggaTotalInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,

                GetItemDisplayNameDelegate =
                                     (SuyonggaTotalInfoDtoViewModel item) => item.RemoteUnitInfo.ImeiUuid,

                GetItemCategoryDelegate = (SuyonggaTotalInfoDtoViewModel item)
                                     => $"{item.RemoteUnitInfo.RemoteUnitId}",

                IsPaginationEnabled = isPaginationEnabled,
                ShowMessagePopup = false,
                PageQueryDelegate = MainVM.FundamentalDataQueryRemoteUnitInfoTotal
            };

            // This filter runs client-side over loaded rows. A row passes when the search keyword
            // is blank, or when its lowercased ImeiUuid contains the lowercased keyword. For
            // example, the keyword "AB12" keeps a row whose ImeiUuid is "35ab1299". Objects that
            // are not SuyonggaTotalInfoDtoViewModel always pass.
            this.SuyonggaTotalInfoListVM.Filter = obj =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    string filterText = this.SuyonggaTotalInfoListVM.SearchKeyword;

                    if (string.IsNullOrWhiteSpace(filterText))
                        return true;

                    filterText = filterText.ToLower();
                    string address = item.RemoteUnitInfo.ImeiUuid.ToLower();

                    return address.Contains(filterText);
                }

                return true;
            };

            // The list is initialized before loading starts. LoadAsync is not awaited, so the
            // constructor returns while the first load may still be running; its results reach
            // this view model through the RunCompleted and ItemsLoaded handlers registered below.
            // The list view model is also given this view model's memo command.
            this.SuyonggaTotalInfoListVM.InitiaizeVM();
            _ = this.SuyonggaTotalInfoListVM.LoadAsync();
            this.SuyonggaTotalInfoListVM.ShowMemoCommand = this.ShowMemoCommand;

            // Handlers go through WeakEventManager so the list view model's events do not keep
            // this view model alive. Events are named by string, so each name must match an event
            // on the list view model. Dispose removes every handler with the same name and
            // argument type.
            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(
                    this.SuyonggaTotalInfoListVM, "RunCompleted", this.RunCompleted);

            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.EventArgs>.AddHandler(
               this.SuyonggaTotalInfoListVM, "ItemsLoaded", this.ItemsLoaded);

            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(
                this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", this.ItemCollectionChanged);

            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(
                this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", this.ItemSelectionChanged);

            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(
                this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", this.ItemCheckedChanged);

            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(
                this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", this.SelectedCellCollectionChanged);

            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(
                this.SuyonggaTotalInfoListVM, "CellDoubleClick", this.CellDoubleClick);

            WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(
               this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", this.BookMarkStatusChanged);

            // Takes whatever item the list has selected at this point, possibly none. A value
            // different from the current one raises DataItemSelected through the SelectedSuyongga
            // setter.
            this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;

            // The column chooser and this view model share one column filter list, built from the
            // configuration entry for 원격단말기검색결과. Checking a column in either place therefore
            // updates the same list.
            this.DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.원격단말기검색결과);

            ColumnSelectorVM
                = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM };

            // Each site group gets its own filter group, header titles and frozen column count.
            // AMTS shares the LANBEFEN filter group, and ZALVADEX shares the OBDELIN one. A site
            // not listed falls to the default: 6 frozen columns and the customer number title on
            // the management number column.
            switch (CustomerSite)
            {
                // The 인천 cases are the only listed sites that set CustomerNumberTitle, and they
                // keep 6 frozen columns like the default. The value written is the same resource
                // the field starts with. FaucetStatusTitle uses the faucet status text here, where
                // the other listed sites use the control code text.
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    CustomerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type2;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_Classification;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_FaucetStatus;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 6;
                    break;
                // The 부천, 시흥 and 시연 cases set identical values: the suyongga number, meter unit
                // number, Type2, classification and control code texts, with 8 frozen columns.
                // Every case in this switch sets QueryFilterGroup to 원격단말기, so sites differ only
                // in titles and FrozenColumnCount.
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type2;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_Classification;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type2;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_Classification;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                // The 고양, 구리, 충주, 안성, 개발서버 and 포팅서버 cases all use the management number, unique
                // number, Type and MeterUnitType2 texts with 8 frozen columns. For these sites the
                // confirmation in Ok also adds a city line.
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_UniqueNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_MeterUnitType2;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_UniqueNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_MeterUnitType2;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_UniqueNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_MeterUnitType2;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                // 담양 mixes both patterns: it uses the suyongga number and meter unit number texts
                // together with Type and the meter unit category text.
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_MeterUnitCategory;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.안성_외부:
                case ServerCode.안성:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_UniqueNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_MeterUnitType2;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.시연:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type2;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_Classification;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_UniqueNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_MeterUnitType2;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                // Besides the management number title, the default case uses the faucet status
                // text as 인천 does, and the meter unit category text for MeterCategoryTitle as 담양
                // does.
                default:
                    QueryFilterGroup = QueryFilterGroupType.원격단말기;
                    SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
                    MeterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type2;
                    MeterCategoryTitle = FensaTia.Localization.Res.common_MeterUnitCategory;
                    FaucetStatusTitle = FensaTia.Localization.Res.common_FaucetStatus;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 6;
                    break;
            }
        }

        #endregion

        #region 프로퍼티

        /// <summary>
        /// MainVM is set from ViewModelMain.Instance in the constructor and cleared in Dispose. The
        /// page query delegate, the Excel column list, the interest group save and the column
        /// configuration lookups all read it, so they need it to be non-null.
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        public string Title
        {
            get => _title;
            set => this.SetProperty(ref _title, value);
        }

        #region 컬럼선택

        ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => this.SetProperty(ref _columnSelectorVM, value);
        }

        bool _columnSelectorVisible;
        /// <summary>
        /// Only OnSelectColumn writes this flag, and it toggles it.
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => this.SetProperty(ref _columnSelectorVisible, value);
        }

        bool _showBookMarkGroupPopup;
        /// <summary>
        /// Only the SuyonggaInfoListToBookmarkAdd setter writes this flag; it is true while pending
        /// additions exist. OnApplyInterestSuyongga reads it to choose the interest group menu
        /// path.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => this.SetProperty(ref _showBookMarkGroupPopup, value);
        }

        bool _hasOnlyRemoveItems;
        /// <summary>
        /// This is true when removals are pending and no additions are, and OnApplyInterestSuyongga
        /// then deletes directly instead of opening the interest group menu.
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => this.SetProperty(ref _hasOnlyRemoveItems, value);
        }

        IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd = null;
        /// <summary>
        /// BookMarkStatusChanged assigns a deferred LINQ Where over RawItems, so every enumeration
        /// re-reads the live bookmark states. Each assignment is also a new object, so SetProperty
        /// reports a change and the popup flag is recomputed even when the content is the same.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (this.SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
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
        IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove = null;
        /// <summary>
        /// This must be assigned after SuyonggaInfoListToBookmarkAdd, because it reads
        /// ShowBookMarkGroupPopup, which that setter updates. Example: 0 pending additions and 2
        /// pending removals give ShowBookMarkGroupPopup false and HasOnlyRemoveItems true. One
        /// addition and 2 removals give true and false.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                if (this.SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }

        ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        /// <summary>
        /// Built by CreateDataGridColumnFilterListViewModel and also handed to ColumnSelectorVM, so
        /// both work on the same column items.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => this._dataGridColumnFilterListVM;
            set => this.SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        /// <summary>
        /// The column filter list's ItemCheckedChanged handler refreshes this with the types of the
        /// checked columns. OnExcelExport reads MainVM.CheckedDataGridColumnTypeList, not this
        /// property.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => this.SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        #endregion

        #region 메뉴 활성화

        bool _isExcelExportEnabled = false;
        /// <summary>
        /// These menu enable flags start false, and nothing in this class changes them.
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get => this._isExcelExportEnabled;
            set => this.SetProperty(ref _isExcelExportEnabled, value);
        }

        bool _isInterestGroupApplyEnabled = false;
        public bool IsInterestGroupApplyEnabled
        {
            get => this._isInterestGroupApplyEnabled;
            set => this.SetProperty(ref _isInterestGroupApplyEnabled, value);
        }

        bool _isShowMemoEnabled = false;
        public bool IsShowMemoEnabled
        {
            get => this._isShowMemoEnabled;
            set => this.SetProperty(ref _isShowMemoEnabled, value);
        }

        bool _isRegisterMemoEnabled = false;
        public bool IsRegisterMemoEnabled
        {
            get => this._isRegisterMemoEnabled;
            set => this.SetProperty(ref _isRegisterMemoEnabled, value);
        }

        bool _isRegisterASEnabled = false;
        public bool IsRegisterASEnabled
        {
            get => this._isRegisterASEnabled;
            set => this.SetProperty(ref _isRegisterASEnabled, value);
        }

        bool _isInstallDoneManagementEnabled = false;
        public bool IsInstallDoneManagementEnabled
        {
            get => this._isInstallDoneManagementEnabled;
            set => this.SetProperty(ref _isInstallDoneManagementEnabled, value);
        }

        bool _isInstallChangeManagementEnabled = false;
        public bool IsInstallChangeManagementEnabled
        {
            get => this._isInstallChangeManagementEnabled;
            set => this.SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        bool _isRemoteUnitDumpAsNotAvailableEnabled = false;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => this._isRemoteUnitDumpAsNotAvailableEnabled;
            set => this.SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        bool _isRemoteUnitDumpAsLostEnabled = false;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => this._isRemoteUnitDumpAsLostEnabled;
            set => this.SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        bool _isRemoteUnitInstallCancelRetrieveEnabled = false;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => this._isRemoteUnitInstallCancelRetrieveEnabled;
            set => this.SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }

        #endregion

        ServerCode _customerSite;
        /// <summary>
        /// CustomerSite picks the branch in both site switches. It is set once from customerInfo in
        /// the constructor.
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => this.SetProperty(ref _customerSite, value);
        }

        string? _customerSiteName;
        public string? CustomerSiteName
        {
            get => _customerSiteName;
            set => this.SetProperty(ref _customerSiteName, value);
        }

        bool _asCompanyRole = false;
        public bool AsCompanyRole
        {
            get => this._asCompanyRole;
            set => this.SetProperty(ref _asCompanyRole, value);
        }

        QueryFilterGroupType _queryFilterGroup;
        /// <summary>
        /// Every constructor branch sets this to 원격단말기.
        /// </summary>
        public QueryFilterGroupType QueryFilterGroup
        {
            get => this._queryFilterGroup;
            set => this.SetProperty(ref _queryFilterGroup, value);
        }

        ControlLayoutType _layoutType;
        public ControlLayoutType LayoutType
        {
            get => _layoutType;
            set => this.SetProperty(ref _layoutType, value);
        }

        public string ProjectNameTitle
        {
            get => _projectNameTitle;
            set => this.SetProperty(ref _projectNameTitle, value);
        }

        public string CompanyTitle
        {
            get => _companyTitle;
            set => this.SetProperty(ref _companyTitle, value);
        }

        public string SuyonggaNameTitle
        {
            get => _suyonggaNameTitle;
            set => this.SetProperty(ref _suyonggaNameTitle, value);
        }



        /// <summary>
        /// Appears in the Ok confirmation only for the 인천 sites and the default case.
        /// </summary>
        public string CustomerNumberTitle
        {
            get => _customerNumberTitle;
            set => this.SetProperty(ref _customerNumberTitle, value);
        }

        /// <summary>
        /// Every constructor branch sets this title, and it labels the suyongga number line in the
        /// confirmation text of every site.
        /// </summary>
        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => this.SetProperty(ref _suyonggaManagementNumberTitle, value);
        }

        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle;
            set => this.SetProperty(ref _suyonggaThingNumberTitle, value);
        }

        /// <summary>
        /// Labels the city line that several sites add to the confirmation in Ok. The value on that
        /// line is the display name from CityCdInfo.
        /// </summary>
        public string SiGunGuTitle
        {
            get => _siGunGuTitle;
            set => this.SetProperty(ref _siGunGuTitle, value);
        }

        public string AddressTitle
        {
            get => _addressTitle;
            set => this.SetProperty(ref _addressTitle, value);
        }

        public string ManufacturerCompanyTitle
        {
            get => _manufacturerCompanyTitle;
            set => this.SetProperty(ref _manufacturerCompanyTitle, value);
        }

        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => this.SetProperty(ref _meterUnitNumberTitle, value);
        }

        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set => this.SetProperty(ref _caliberTypeTitle, value);
        }

        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => this.SetProperty(ref _meterUnitTypeTitle, value);
        }

        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set => this.SetProperty(ref _meterCategoryTitle, value);
        }

        public string MeterUnitReplaceDateTitle
        {
            get => _meterUnitReplaceDateTitle;
            set => this.SetProperty(ref _meterUnitReplaceDateTitle, value);
        }

        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => this.SetProperty(ref _faucetStatusTitle, value);
        }

        public string BusinessSectorTitle
        {
            get => _businessSectorTitle;
            set => this.SetProperty(ref _businessSectorTitle, value);
        }

        public string RemoteUnitUniqueIdTitle
        {
            get => _remoteUnitUniqueIdTitle;
            set => this.SetProperty(ref _remoteUnitUniqueIdTitle, value);
        }

        public string RemoteUnitTypeTitle
        {
            get => _remoteUnitTypeTitle;
            set => this.SetProperty(ref _remoteUnitTypeTitle, value);
        }

        public string RemoteUnitInstallDateTitle
        {
            get => _remoteUnitInstallDateTitle;
            set => this.SetProperty(ref _remoteUnitInstallDateTitle, value);
        }

        public string CommTypeTitle
        {
            get => _commTypeTitle;
            set => this.SetProperty(ref _commTypeTitle, value);
        }

        public string BuildStatusTitle
        {
            get => _buildStatusTitle;
            set => this.SetProperty(ref _buildStatusTitle, value);
        }

        public string BlockTitle
        {
            get => _blockTitle;
            set => this.SetProperty(ref _blockTitle, value);
        }


        bool _isRunCompleted = false;
        /// <summary>
        /// RunCompleted sets this to true after each finished query, whether it failed or not.
        /// Nothing in this class resets it.
        /// </summary>
        public bool IsRunCompleted
        {
            get => _isRunCompleted;
            set => this.SetProperty(ref _isRunCompleted, value);
        }

        bool _isSearchSuccess = false;
        /// <summary>
        /// Turning this off clears SelectedSuyongga, which raises DataItemSelected with null.
        /// Turning it on leaves the selection alone.
        /// </summary>
        public bool IsSearchSuccess
        {
            get => _isSearchSuccess;
            set
            {
                if (this.SetProperty(ref _isSearchSuccess, value))
                {
                    if (_isSearchSuccess == false)
                    {
                        this.SelectedSuyongga = null;
                    }
                }
            }

        }

        bool _hasSingleSuyongga = false;
        /// <summary>
        /// Recomputed on every read from the current Items count and cached in the field. It sends
        /// no change notification, so a binding sees a new value only when it reads again.
        /// RunCompleted uses it to auto-select a lone result.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = this.SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// Counts Items rather than RawItems. Ok uses it to close at once when nothing was found.
        /// </summary>
        public bool HasNoSuyongga
        {
            get => this.SuyonggaTotalInfoListVM.Items.Count <= 0;
        }


        /// <summary>
        /// 서버에서 받아온 전체 검색 대상 '수용가' 리스트
        /// </summary>
        ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>
            _suyonggaTotalInfoListVM;

        /// <summary>
        /// The constructor creates this once, and Dispose sets it to null. Of the handlers and
        /// commands below, only ItemsLoaded, ReLoadAsync and Dispose check it for null before use.
        /// </summary>
        public ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>
            SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set
            {
                this.SetProperty(ref _suyonggaTotalInfoListVM, value);
            }
        }

        SuyonggaTotalInfoDtoViewModel _selectedSuyongga = null;
        /// <summary>
        /// Holds the dialog's confirmed result. Every change raises DataItemSelected with the new
        /// value, including null. It is set by Ok after confirmation, by RunCompleted for a lone
        /// result or a failure, and by cell selection in Cell unit mode. It is also cleared when
        /// IsSearchSuccess turns false.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set
            {
                if (this.SetProperty(ref _selectedSuyongga, value))
                {
                    OnDataItemSelected(new DataItemSelectedEventArgs(_selectedSuyongga));
                }
            }
        }

        SuyonggaTotalInfoDtoViewModel? _selectedSuyonggaOnList = null;
        /// <summary>
        /// Holds the row currently highlighted in the grid, kept apart from SelectedSuyongga.
        /// ItemSelectionChanged and CellDoubleClick set it, and Ok copies it into SelectedSuyongga
        /// only after the user answers YES.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SelectedSuyonggaOnList
        {
            get => _selectedSuyonggaOnList;
            set => this.SetProperty(ref _selectedSuyonggaOnList, value);
        }

        CommonCodeInfoDtoViewModel? _selectedSiGunGu = null;
        public CommonCodeInfoDtoViewModel? SelectedSiGunGu
        {
            get => _selectedSiGunGu;
            set
            {
                if (this.SetProperty(ref _selectedSiGunGu, value))
                {
                    int? selectedSiGunGuCodeIndex = (int?)_selectedSiGunGu.MstIndex;
                }
            }
        }

        #endregion

        #region 커맨드

        RelayCommand<object> _selectColumnCommand;
        /// <summary>
        /// Each command is created on first read and then reused, so the view and the
        /// NotifyCanExecuteChanged calls act on the same instance. _applyInterestSuyonggaCommand
        /// stays null until its property is read, which is why the refresh calls use the
        /// null-conditional operator.
        /// </summary>
        public ICommand SelectColumnCommand =>
            _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

        RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand =>
            _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

        RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand =>
            _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

        RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand =>
            _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand =>
            _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));


        RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand =>
            _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

        RelayCommand<object> _installDoneManagementCommand;
        public ICommand InstallDoneManagementCommand =>
            _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement));

        RelayCommand<object> _installChangeManagementCommand;
        public ICommand InstallChangeManagementCommand =>
            _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));

        RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        public ICommand RemoteUnitDumpAsNotAvailableCommand =>
            _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));

        RelayCommand<object> _remoteUnitDumpAsLostCommand;
        public ICommand RemoteUnitDumpAsLostCommand =>
            _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));

        RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
        public ICommand RemoteUnitInstallCancelRetrieveCommand =>
            _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));

        static RelayCommand<object> _testCommand;
        public ICommand TestCommand =>
            _testCommand ?? (_testCommand = new RelayCommand<object>((object obj) =>
            {
                
            }));


        /// <summary>
        /// SelectColumnCommand 호출 가능 여부
        /// </summary>
        /// <param name="obj">명령 처리 시 전달될 인자(없으면 NULL)</param>
        /// <returns>true (호출 가능) or false (호출 불가)</returns>
        bool CanSelectColumn(object? obj)
        {
            return true;
        }

        /// <summary>
        /// 컬럼 선택 창 표시 여부 전환
        /// </summary>
        /// <param name="obj">명령 처리 시 전달될 인자(없으면 NULL)</param>
        void OnSelectColumn(object? obj)
        {
            try
            {
                if (CanSelectColumn(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC);

                LanvoRix.LogUtil.AddLog($"ColumnSelectorVisible={this.ColumnSelectorVisible}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC);
                // Each call flips the chooser between shown and hidden, so a second invocation
                // closes it again.
                this.ColumnSelectorVisible = !(this.ColumnSelectorVisible);


                var list = ColumnSelectorVM.DataGridColumnFilterListVM;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }


        /// <summary>
        /// The command is enabled only while bookmark changes are pending. BookMarkStatusChanged
        /// and LoadAsync call NotifyCanExecuteChanged, so the button follows IsDirty.
        /// </summary>
        bool CanApplyInterestSuyongga(object? obj)
        {
            if (this.IsDirty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends pending bookmark changes down one of two paths, chosen by the flags the bookmark
        /// list setters derived. With only removals pending, it deletes them on the server at once.
        /// With any addition pending, it opens the interest group menu with all pending items. As
        /// an async void method, it catches and logs every exception itself.
        /// </summary>
        async void OnApplyInterestSuyongga(object? obj)
        {
            try
            {
                if (CanApplyInterestSuyongga(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);

                string? errorLog = null;

                // This is the removal-only path. Example: 3 rows pending removal and none pending
                // addition give HasOnlyRemoveItems true, so those 3 items are sent with
                // SetType.DELETE.
                if (this.HasOnlyRemoveItems)
                {

                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {this.SuyonggaInfoListToBookmarkRemove.Count()}",
                                LogType.DEBUG, LogSrcType.PC);

                    // The server call runs inside the progress overlay, and alerts raised from
                    // inside it are posted through BeginInvoke. The progress text marks the start
                    // and end of the delete.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                        LogType.DEBUG, LogSrcType.PC);

                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_Begin}");


                        // The result carries an overall query outcome and, on success, per-item
                        // success and fail lists.
                        var interestGroupResult = await MainVM.FundamentalDataSaveInterestGroupItem(this.SuyonggaInfoListToBookmarkRemove,
                                                                           EldaVio.SetType.DELETE);

                        var queryResult = interestGroupResult.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            var successList = interestGroupResult.ResultData.SuccessList;
                            var failList = interestGroupResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO, LogSrcType.PC);
                            // A partial failure still counts as success. The user sees the success
                            // and fail counts, and the reload message below is sent anyway, so the
                            // list is re-queried either way.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            List<LanvoRix.MenuType> targetTypeList = new List<LanvoRix.MenuType>() {
                            LanvoRix.MenuType.원격단말기검색결과,
                        };

                            // The message targets only 원격단말기검색결과. InitMessaging registers this
                            // same view model for that message, so it receives its own broadcast
                            // and calls ReLoadAsync, which re-runs the last page query and clears
                            // IsDirty.
                            var messageWithTarget = new FensaTia.DataReloadRequestMessageWithTarget<LanvoRix.MenuType>(
                                            targetList: targetTypeList.Distinct().ToList<LanvoRix.MenuType>(),
                                            sender: LanvoRix.MenuType.원격단말기검색결과
                                            );

                            MessagingService.SendMessage(messageWithTarget);
                        }
                        else
                        {
                            // On failure, the error text joins the result's ErrorLog, result code,
                            // display error code and reason on separate lines. That text is logged
                            // and shown as an alert, and no reload message is sent.
                            errorLog = $"{interestGroupResult.ErrorLog}\r\n- {queryResult.ResultCode}" +
                                            $"({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                            this.BeginInvoke(() => DialogManager.Alert(this.Overlay, errorLog));
                        }

                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_End}");
                    }, FensaTia.Localization.Res.common_BookmarkSuyongga);// RunActionInProgressAsync end

                    // Returns here so the removal-only path never falls through to the interest
                    // group menu.
                    return;
                }

                // This is the menu path, taken while additions are pending.
                if (ShowBookMarkGroupPopup)
                {
                    //관심그룹항목 체크유무 확인
                    var bookmarkTargetItems = this.SuyonggaInfoListToBookmarkAdd.Union(this.SuyonggaInfoListToBookmarkRemove);
                    // Union merges the two pending lists without duplicates. An empty union throws
                    // TargetParameterCountException, which the catch below only logs.
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}",
                                LogType.DEBUG, LogSrcType.PC);

                    // The request is not awaited. The interest group menu gets the merged pending
                    // items as its load parameter, with this menu named as the origin.
                    _ = this.MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.원격단말기검색결과, loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Enables the command for a non-empty list of rows or a single row. Anything else,
        /// including null, disables it.
        /// </summary>
        bool CanShowMemo(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
                if (items.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            if (obj is SuyonggaTotalInfoDtoViewModel item)
            {

                return true;
            }

            return false;
        }

        async void OnShowMemo(object? obj)
        {
            try
            {

                if (CanShowMemo(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);


                // On the list path, the passed list only gates the call; the row actually shown is
                // the one checked row in the list view model. Example: with two checked rows, the
                // single-item toast appears and nothing opens.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty() == false)
                    {
                        if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                        {
                            this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                            return;
                        }

                        if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                        {
                            this.Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                            return;
                        }

                        SuyonggaTotalInfoDtoViewModel? item1 = this.SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                        // The memo detail menu opens only when the row's memo is valid; otherwise
                        // a toast says no memo is registered. Toasts are not awaited, so the
                        // method returns at once.
                        bool isValid = item1.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo;

                        if (isValid)
                        {
                            await this.Overlay.RequestMenu(targetMenu: MenuType.수용가메모게시판_상세보기,
                                                           loadParam: item1,
                                                           caller: nameof(OnShowMemo));
                        }
                        else
                        {
                            this.Overlay.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                        }

                        return;
                    }
                }

                // The single-row path runs when the command parameter is a row itself. It applies
                // the same memo check without looking at the checked rows.
                if (obj is SuyonggaTotalInfoDtoViewModel item2)
                {
                    bool isValid = item2.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo;

                    if (isValid)
                    {
                        await this.Overlay.RequestMenu(targetMenu: MenuType.수용가메모게시판_상세보기,
                                                           loadParam: item2,
                                                           caller: nameof(OnShowMemo));
                    }
                    else
                    {
                        this.Overlay.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                    }


                    return;
                }

                this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Any non-null argument enables export. OnExcelExport does the type check itself.
        /// </summary>
        bool CanExcelExport(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            return true;
        }

        async void OnExcelExport(object? obj)
        {

            try
            {
                if (CanExcelExport(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);

                // The export runs only when the argument is this screen's result list (the view
                // passes SuyonggaTotalInfoListVM). Any other non-null argument is ignored.
                if (obj is ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel> itemsControlVM)
                {
                    // The work runs inside the progress overlay, and each header step includes a
                    // 300 ms wait before its progress report.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                        LogType.DEBUG, LogSrcType.PC);

                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                        List<string> colHeaders = new List<string>();
                        // Headers are the display names of the column types in
                        // MainVM.CheckedDataGridColumnTypeList, in the order of that list.
                        var checkedTypes = MainVM.CheckedDataGridColumnTypeList;

                        // 진행률보고(시작)
                        double currentProgress = 0;
                        // Progress is reported once per header as a percentage. Example: 4 checked
                        // columns report 25, 50, 75 and 100, each formatted with the pattern "
                        // ##0" and followed by " %". With no checked columns the loop never runs,
                        // so there is no division by zero.
                        double totalProgress = checkedTypes.Count();

                        foreach (DataColumnType colType in checkedTypes)
                        {
                            colHeaders.Add(colType.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                            //forDebuging
                            await Task.Delay(300);

                            // 진행률보고(완료)
                            currentProgress += 1;
                            progress?.Report($"{(currentProgress / totalProgress * 100): ##0} %");
                        }

                        List<string> rowValues = new List<string>();
                        foreach (var item in itemsControlVM.RawItems)
                        {

                            var suyInfo = item.SuyonggaInfo;
                            var meterInfo = item.MeterUnitInfo;
                            var remoteInfo = item.RemoteUnitInfo;
                            var projectInfo = item.ProjectInfo;
                            var projectCompanyInfo = item.ProjectCompanyInfo;
                            var meterManInfo = item.MeterManInfo;
                        }
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");

                    }, FensaTia.Localization.Res.common_Excel);//RunActionInProgressAsync end
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Needs a non-empty list of rows. Unlike CanShowMemo, a single row object does not enable
        /// it.
        /// </summary>
        bool CanRegisterMemo(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
                if (items.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;
        }

        private async void OnRegisterMemo(object? obj)
        {
            try
            {

                if (CanRegisterMemo(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoRegister}: obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);


                // As in OnShowMemo, the row that gets a memo is the one checked row in the list
                // view model. No checked row, or more than one, produces a toast and nothing
                // opens.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty() == false)
                    {
                        if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                        {
                            this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                            return;
                        }

                        if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                        {
                            this.Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                            return;
                        }

                        SuyonggaTotalInfoDtoViewModel? item1 = this.SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                        // Opens the memo registration menu with the checked row as its load
                        // parameter, naming this method as the caller.
                        await this.Overlay.RequestMenu(targetMenu: MenuType.수용가메모게시판_등록,
                                                           loadParam: item1,
                                                           caller: nameof(OnRegisterMemo));

                        return;
                    }

                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Uses the same gate as CanRegisterMemo: a non-empty list of rows.
        /// </summary>
        bool CanRegisterAS(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
                if (items.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;
        }

        private async void OnRegisterAS(object? obj)
        {
            try
            {

                if (CanRegisterAS(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_RegisterASReceipt}: obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);


                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {

                }
                else
                {
                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Always enabled. OnInstallDoneManagement checks the selection itself.
        /// </summary>
        bool CanInstallDoneManagement(object? obj)
        {
            return true;
        }

        private async void OnInstallDoneManagement(object? obj)
        {
            try
            {

                if (CanInstallDoneManagement(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_InstallDoneManagement}: obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);


                // Uses SelectedSuyongga, the confirmed or auto-selected row, not the highlighted
                // SelectedSuyonggaOnList; with nothing selected, a toast is shown. Example: a
                // query that returns exactly one row sets SelectedSuyongga in RunCompleted, so
                // this opens 단말기설치정보 without any click on a row.
                if (SelectedSuyongga == null)
                {
                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }


                await this.Overlay.RequestMenu(targetMenu: MenuType.단말기설치정보,
                                                                loadParam: SelectedSuyongga,
                                                                caller: nameof(OnInstallDoneManagement));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        bool CanInstallChangeManagement(object? obj)
        {
            return true;
        }

        private async void OnInstallChangeManagement(object? obj)
        {
            try
            {

                if (CanInstallChangeManagement(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"{FensaTia.Localization.Res.common_InstallChangeManagement}: obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);

                if (SelectedSuyongga == null)
                {
                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// The two disposal commands and the install cancel command share this gate: a non-empty
        /// list of rows.
        /// </summary>
        bool CanRemoteUnitDumpAsNotAvailable(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
                if (items.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;

        }

        private async void OnRemoteUnitDumpAsNotAvailable(object? obj)
        {
            try
            {

                if (CanRemoteUnitDumpAsNotAvailable(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"폐기처리(불용): obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // The confirm view model is created here and passed as targetViewModel, so its
                    // IsOk, ExportTargetSuyonggaList and SelectedRestult are read from this same
                    // instance after the awaited request returns. OkContents is built from the
                    // cancel-registered text followed by the delete text in parentheses.
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = $"{FensaTia.Localization.Res.common_CancelRegistered}" +
                                     $"({FensaTia.Localization.Res.common_Delete})"
                    };
                    await this.Overlay.RequestMenu(targetMenu: MenuType.폐기처리_불용_대상재확인,
                                                   loadParam: items,
                                                   caller: nameof(OnRemoteUnitDumpAsNotAvailable),
                                                   asDialog: true,
                                                   targetViewModel: vm);

                    if (vm != null)
                    {

                        // Both outcomes only log. The confirmed branch logs how many rows the
                        // dialog kept, and the other logs the dialog's selected result.
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}",
                                                        LogType.INFO, LogSrcType.PC);

                            return;
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}",
                                LogType.INFO, LogSrcType.PC);
                            return;
                        }
                    }
                }
                else
                {
                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        bool CanRemoteUnitDumpAsLost(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
                if (items.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;

        }

        private async void OnRemoteUnitDumpAsLost(object? obj)
        {
            try
            {

                if (CanRemoteUnitDumpAsLost(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"폐기처리(분실): obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // Follows the same flow as OnRemoteUnitDumpAsNotAvailable, using the
                    // lost-disposal confirm view model and the 폐기처리_분실_대상재확인 menu. The passed rows
                    // go to the dialog as its load parameter.
                    RemoteUnitDumpAsLostTargetConfirmViewModel vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = $"{FensaTia.Localization.Res.common_CancelRegistered}" +
                                     $"({FensaTia.Localization.Res.common_Delete})"
                    };
                    await this.Overlay.RequestMenu(targetMenu: MenuType.폐기처리_분실_대상재확인,
                                                   loadParam: items,
                                                   caller: nameof(OnRemoteUnitDumpAsLost),
                                                   asDialog: true,
                                                   targetViewModel: vm);

                    if (vm != null)
                    {

                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}",
                                                        LogType.INFO, LogSrcType.PC);

                            return;
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}",
                                LogType.INFO, LogSrcType.PC);
                            return;
                        }
                    }
                }
                else
                {
                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        bool CanRemoteUnitInstallCancelRetrieve(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
                if (items.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;

        }

        private async void OnRemoteUnitInstallCancelRetrieve(object? obj)
        {
            try
            {

                if (CanRemoteUnitInstallCancelRetrieve(obj) == false)
                {
                    return;
                }

                LanvoRix.LogUtil.AddLog($"설치취소(회수): obj={obj}",
                    LanvoRix.LogType.INFO,
                    LanvoRix.LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // Follows the same confirm-dialog flow for install cancellation. OkContents is
                    // the cancel-install text followed by the retrieve text in parentheses.
                    RemoteUnitInstallCancelTargetConfirmViewModel vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = $"{FensaTia.Localization.Res.common_CancelInstall}" +
                                     "(" + $"{FensaTia.Localization.Res.common_Retrieve})"
                    };
                    await this.Overlay.RequestMenu(targetMenu: MenuType.설치취소_회수_대상재확인,
                                                   loadParam: items,
                                                   caller: nameof(OnRemoteUnitInstallCancelRetrieve),
                                                   asDialog: true,
                                                   targetViewModel: vm);

                    if (vm != null)
                    {

                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}",
                                                        LogType.INFO, LogSrcType.PC);

                            return;
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}",
                                LogType.INFO, LogSrcType.PC);
                            return;
                        }
                    }
                }
                else
                {
                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }


        #endregion

        #region 메서드(오버라이드)

        /// <summary>
        /// Closes the dialog with a chosen row after checks and a confirmation, in a fixed order.
        /// Pending bookmark changes are handled first, and an empty list closes at once. With no
        /// highlighted row, the user is asked whether to close anyway. A highlighted row is
        /// validated, described in a confirmation, and copied into SelectedSuyongga only on YES;
        /// any other answer leaves the dialog open.
        /// </summary>
        public override void Ok(object? obj)
        {
            try
            {
                LanvoRix.LogUtil.AddLog($" {base.OkContents}", LogType.INFO, LogSrcType.PC);
                // CheckIsDirty returns true when the user answers YES to the pending-changes
                // prompt, and Ok then returns with the dialog still open. Any other answer
                // continues toward closing without applying the changes.
                if (CheckIsDirty() == true)
                {
                    return;
                }
                // 조회 결과가 없는 경우
                // 1) 조회가 실패한 경우 : 선택 즉시 창 종료
                // 2) 조회가 성공했지만, 항목이 없는 경우 : 사용자 확인 절차 진행

                if (this.HasNoSuyongga)
                {
                    base.Ok(obj);
                }
                else
                {
                    // With nothing highlighted, the user may still close, and base.Ok then runs
                    // with SelectedSuyongga unchanged.
                    if (this.SelectedSuyonggaOnList == null)
                    {
                        var ret = DialogManager.Confirm(this.Overlay, FensaTia.Localization.Res.common_NoSelectedItems + "\r\n" + FensaTia.Localization.Res.common_ProceedAsk);
                        LanvoRix.LogUtil.AddLog($"확인메시지 결과={ret}", LogType.INFO, LogSrcType.PC);
                        if (ret == DialogReturnType.YES)
                        {
                            base.Ok(obj);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {


                        // A row without a remote unit key blocks closing with an alert. A missing
                        // suyongga key only shows a toast and the flow continues. When
                        // SuyonggaInfo is null, the suyongga section is left out of the
                        // confirmation.
                        if (this.SelectedSuyonggaOnList.RemoteUnitInfo == null || string.IsNullOrWhiteSpace(this.SelectedSuyonggaOnList.RemoteUnitInfo.RemoteUnitKey))
                        {
                            DialogManager.Alert(this.Overlay, $"단말기 정보가 유효하지 않습니다!");
                            return;
                        }
                        if (this.SelectedSuyonggaOnList.SuyonggaInfo == null || string.IsNullOrWhiteSpace(this.SelectedSuyonggaOnList.SuyonggaInfo.SuyPkMain))
                        {
                            this.Overlay.ToastAsync($"수용가 정보가 유효하지 않습니다!", NotiLevel.NORMAL);
                        }

                        var remoteUnitKey = this.SelectedSuyonggaOnList.RemoteUnitInfo?.RemoteUnitKey;
                        var imeiUuid = this.SelectedSuyonggaOnList.RemoteUnitInfo?.ImeiUuid;
                        var serialNumber = this.SelectedSuyonggaOnList.RemoteUnitInfo?.SerialNumber;
                        var displayType = this.SelectedSuyonggaOnList.RemoteUnitInfo?.DisplayType;
                        var assetStatus = this.SelectedSuyonggaOnList.RemoteUnitInfo?.AssetStatus;
                        var ctn = this.SelectedSuyonggaOnList.RemoteUnitInfo?.Ctn;
                        var deviceLoggerKey = this.SelectedSuyonggaOnList.RemoteUnitInfo?.DeviceLoggerKey;

                        // Lists the unit's identifiers one per line. Example for a 인천 site: the
                        // unit lines come first, then a separator and the selected-suyongga
                        // heading. After those come the name, customer number and management
                        // number lines, each labelled with a title set in the constructor, and
                        // then the proceed question.
                        string confirmMsg = $"선택 단말기\r\n" +
                                            $"-ImeiUuid: {imeiUuid}\r\n" +
                                            $"-SerialNumber: {serialNumber}\r\n" +
                                            $"-DisplayType: {displayType}\r\n" +
                                            $"-AssetStatus: {assetStatus}\r\n" +
                                            $"-Ctn: {ctn}\r\n" +
                                            $"-DeviceLoggerKey: {deviceLoggerKey}\r\n";

                        if (this.SelectedSuyonggaOnList.SuyonggaInfo != null)
                        {
                            var customerNumber = this.SelectedSuyonggaOnList.SuyonggaInfo?.CustomerNumber;
                            var suyonggaNumber = this.SelectedSuyonggaOnList.SuyonggaInfo?.SuyonggaNumber;
                            var suyonggaName = this.SelectedSuyonggaOnList.SuyonggaInfo?.SuyName;
                            // CityCdInfo may be null. The city line then prints an empty value,
                            // because a null interpolation hole produces no text.
                            var cityName = this.SelectedSuyonggaOnList.CityCdInfo?.MstDisplayName;

                            confirmMsg += $"-------------------\r\n";
                            confirmMsg += $"{FensaTia.Localization.Res.common_SelectedSuyongga}\r\n" +
                                                $"-{SuyonggaNameTitle}: {suyonggaName}\r\n";

                            // The fields in the confirmation text vary by site and reuse the
                            // site-specific column titles set in the constructor, so the labels
                            // match the grid headers. Only the MELDEBEX group and the default case
                            // show the customer number; several sites add the city name.
                            switch (this.CustomerSite)
                            {
                                case ServerCode.인천:
                                case ServerCode.인천_외부:
                                    {
                                        confirmMsg += $"-{CustomerNumberTitle}: {customerNumber}\r\n" +
                                                      $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                                        break;
                                    }
                                // The 부천, 담양 and 시연 cases show only the management number line.
                                case ServerCode.부천:
                                case ServerCode.부천_외부:
                                case ServerCode.부천_운영:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                                        break;
                                    }
                                // From here on, each case except 담양, 시연 and the default adds a
                                // city line labelled with SiGunGuTitle after the management
                                // number.
                                case ServerCode.시흥:
                                case ServerCode.시흥_외부:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n" +
                                                      $"-{SiGunGuTitle}: {cityName}\r\n";

                                        break;
                                    }
                                case ServerCode.고양:
                                case ServerCode.고양_외부:
                                case ServerCode.고양_DMZ:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n" +
                                                      $"-{SiGunGuTitle}: {cityName}\r\n";

                                        break;
                                    }
                                case ServerCode.구리:
                                case ServerCode.구리_외부:
                                case ServerCode.구리_DMZ:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n" +
                                                      $"-{SiGunGuTitle}: {cityName}\r\n";

                                        break;
                                    }
                                case ServerCode.충주:
                                case ServerCode.충주_외부:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n" +
                                                      $"-{SiGunGuTitle}: {cityName}\r\n";

                                        break;
                                    }
                                case ServerCode.담양:
                                case ServerCode.담양_외부:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                                        break;
                                    }
                                case ServerCode.안성:
                                case ServerCode.안성_외부:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n" +
                                                      $"-{SiGunGuTitle}: {cityName}\r\n";

                                        break;
                                    }
                                case ServerCode.시연:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                                        break;
                                    }
                                case ServerCode.개발서버:
                                case ServerCode.포팅서버:
                                    {
                                        confirmMsg += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n" +
                                                      $"-{SiGunGuTitle}: {cityName}\r\n";

                                        break;
                                    }
                                default:
                                    {
                                        confirmMsg += $"-{CustomerNumberTitle}: {customerNumber}\r\n" +
                                                      $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                                        break;
                                    }
                            }
                        }

                        // The proceed question is appended after a blank line, and only a YES
                        // answer commits the highlighted row.
                        var ret = DialogManager.Confirm(this.Overlay, confirmMsg + $"\r\n{FensaTia.Localization.Res.common_ProceedAsk}");
                        LanvoRix.LogUtil.AddLog($"확인메시지 결과={ret}", LogType.INFO, LogSrcType.PC);
                        if (ret == DialogReturnType.YES)
                        {
                            // The highlighted row becomes the result before base.Ok runs, so
                            // DataItemSelected fires with the chosen row ahead of the close.
                            this.SelectedSuyongga = this.SelectedSuyonggaOnList;
                            base.Ok(obj);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Cancel uses the same pending-changes prompt as Ok: a YES answer keeps the dialog open.
        /// </summary>
        public override void Cancel(object? obj)
        {
            if (CheckIsDirty() == true)
            {
                return;
            }

            base.Cancel(obj);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Dirty state and its messages are then reset, and the apply command re-evaluates so it
        /// shows as disabled.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            this.IsDirtyMessageList = Enumerable.Empty<string>();
            this.IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Re-runs the most recent page query through PageQueryCommand with the saved
        /// PageQueryDelegateParameter, inside the parent's progress overlay. The progress task is
        /// not awaited, so the returned task completes before the query does. If no query has run
        /// yet, the parameter is null, nothing is reloaded, and IsDirty keeps its value.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {

            _ = base.OverlayByParent.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                LogType.DEBUG, LogSrcType.PC);

                if (this.SuyonggaTotalInfoListVM != null)
                {
                    var currentPageIndex = this.SuyonggaTotalInfoListVM.CurrentPageIndex;
                    var totalPagesCount = this.SuyonggaTotalInfoListVM.TotalPagesCount;
                    if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                    {
                        var reloadParam = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        this.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(reloadParam);
                        // Clearing IsDirty here ends the pending state after a reload that does
                        // not go through LoadAsync.
                        this.IsDirty = false;
                    }
                }
            }, FensaTia.Localization.Res.common_OnQuery);
        }

        /// <summary>
        /// Registers for DataReloadRequestMessageWithTarget through the shared MessagingManager.
        /// Dispose unregisters every message of that type for this instance.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {

            base.InitMessaging(caller);
            MessagingService = FensaTia.MessagingManager.Instance;

            MessagingService.RegisterMessage<FensaTia.DataReloadRequestMessageWithTarget<LanvoRix.MenuType>>(
                this, async (recipient, message) =>
                {
                    LanvoRix.LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={base.ClassInstanceID}", LogType.INFO, LogSrcType.PC);
                    //수신된 메시지의 대상 목록에 관심그룹목록 포함 여부 체크
                    if (message != null && message.TargetList.Contains(LanvoRix.MenuType.원격단말기검색결과))
                    {
                        // Any sender whose target list includes 원격단말기검색결과 triggers a reload,
                        // including this view model after a bookmark removal. ReLoadAsync is
                        // called without await.
                        ReLoadAsync();
                    }

                }
            );
        }

        public override void Destroyed()
        {
            base.Destroyed();

        }
        /// <summary>
        /// Teardown order matters. Handlers are removed while SuyonggaTotalInfoListVM is still set,
        /// because RemoveHandler needs the same source object. Next, the list's delegates, filter
        /// and shared command are cleared before it is disposed, and then the child view models,
        /// MainVM and the message registration are released. base.Dispose runs on every call,
        /// outside the disposedValue check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(
                    SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);

                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.EventArgs>.RemoveHandler(
                       SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);

                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);

                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);

                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);

                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                    WeakEventManager<ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(
                           SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // The page query delegate points at a MainVM method, and the filter lambda
                    // captures this view model. Clearing both drops the list's references back
                    // here before the list is disposed.
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        SuyonggaTotalInfoListVM.PageQueryDelegateParameter = null;
                        SuyonggaTotalInfoListVM.PageQueryDelegate = null;
                        SuyonggaTotalInfoListVM.Filter = null;
                        SuyonggaTotalInfoListVM.ShowMemoCommand = null;

                        SuyonggaTotalInfoListVM.Dispose();
                        SuyonggaTotalInfoListVM = null;
                    }

                    ColumnSelectorVM?.Dispose();
                    ColumnSelectorVM = null;

                    DataGridColumnFilterListVM?.Dispose();
                    DataGridColumnFilterListVM = null;

                    MainVM = null;

                    MessagingService.UnregisterAllMessages<FensaTia.DataReloadRequestMessageWithTarget<LanvoRix.MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 메서드(사용자)

        /// <summary>
        /// Asks about pending changes only when IsDirty is set, and returns true only for a YES
        /// answer, which Ok and Cancel treat as "stay open". A non-empty msg replaces
        /// IsDirtyMessageList with a one-item list before the prompt; a null or empty msg keeps the
        /// list that BookMarkStatusChanged built.
        /// </summary>
        bool CheckIsDirty(string? msg = null)
        {
            if (this.IsDirty == false)
            {
                return false;
            }

            List<string> msgList = new();
            if (string.IsNullOrEmpty(msg) == false)
            {
                msgList.Add(msg);
                this.IsDirtyMessageList = msgList;
            }

            // The prompt shows IsDirtyMessageList, whose text summarizes the pending additions and
            // removals.
            var ret = DialogManager.ConfirmSaveIsDirty(this.Overlay, this.IsDirtyMessageList);
            LanvoRix.LogUtil.AddLog($"확인메시지 결과={ret}", LogType.INFO, LogSrcType.PC);
            if (ret == DialogReturnType.YES)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the column chooser list for filterTarget from
        /// MainVM.AppConfig.DataGridColumnFilteListDict, copies each column's selection state onto
        /// the list items, and wires checking a column back into that same configuration entry. Any
        /// exception, including a failed lookup of filterTarget, is logged and yields an empty list
        /// view model with no parent, so the constructor still completes.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {


                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (DataColumnItem item) => item.ColumnName,
                    GetItemCategoryDelegate = (DataColumnItem item)
                                     => item.ColumnGroup,
                };


                // Column search compares the lowercased keyword with the lowercased column name
                // only; the column group does not affect the result.
                listVM.Filter = obj =>
                {
                    if (obj is DataColumnItem item)
                    {
                        string filterText = listVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(filterText))
                            return true;

                        filterText = filterText.ToLower();
                        string colName = item.ColumnName.ToLower();
                        string colGroup = item.ColumnGroup.ToLower();
                        return colName.Contains(filterText);
                    }

                    return true;
                };

                listVM.InitiaizeVM("CreateDataGridColumnFilterListViewModel");

                // On each check change, the checked column types are stored in
                // CheckedDataGridColumnTypeList and written back to the shared configuration list.
                // A column is selected when it is fixed or checked, and unselected otherwise.
                // Example: fixed column A, checked column B and unchecked column C leave A and B
                // selected and C not. PaginationInfo then lists the checked columns' display
                // names.
                listVM.ItemCheckedChanged += (sender, e) =>
                    {
                        var checkedItems = listVM?.CheckedItems.Select(i => i.Payload);
                        var checkedTypeList = checkedItems.Select(i => i.ColumnType).ToList();

                        this.CheckedDataGridColumnTypeList = checkedTypeList;

                        var list = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                        foreach (var item in list)
                        {
                            if (item.IsFixedSelected || checkedTypeList.Contains(item.ColumnType))
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                item.IsSelected = false;
                            }
                        }

                        // These counts feed only the log entry below.
                        int selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                        int notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();

                        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}",
                                    LogType.INFO, LogSrcType.PC);

                        listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                    };

                // For the initial state, each loaded item takes IsSelected from the configuration
                // entry with the same ColumnType, on both the wrapper and its payload. The match
                // is a nested scan, so n columns cost n×n comparisons.
                var originalList = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (originalList.IsNullOrEmpty() == false)
                {
                    listVM.LoadData(originalList);
                    foreach (var item in listVM.Items)
                    {
                        foreach (var oriItem in originalList)
                        {
                            if (oriItem.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = oriItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    // With no configured columns, the returned list stays empty but is still wired
                    // and returned.
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR, LogSrcType.PC);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                   LogType.ERROR, LogSrcType.PC);

                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion

        #region 핸들러

        /// <summary>
        /// Runs after each page query. A failed run clears SelectedSuyongga and logs the first
        /// non-null of ErrorLog and Reason, or an empty string if both are null. A successful run
        /// with exactly one item selects that item automatically. Either way, IsRunCompleted
        /// becomes true and OnRunCompleted receives a new RunResultEventArgs wrapping the same
        /// result.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LanvoRix.LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                      LogType.INFO, LogSrcType.PC);

            var runResult = e.RunResult;
            if (runResult.IsSuccess == false)
            {
                this.SelectedSuyongga = null;
                LanvoRix.LogUtil.AddLog($"{runResult.ErrorLog ?? runResult.Reason ?? ""}",
                     LogType.ERROR, LogSrcType.PC);
            }
            else
            {
                if (HasSingleSuyongga == true)
                {
                    // HasSingleSuyongga counts Items, while the row taken here is the first of
                    // RawItems.
                    this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.RawItems.First();
                }
            }

            this.IsRunCompleted = true;

            OnRunCompleted(new RunResultEventArgs(runResult));
        }

        /// <summary>
        /// Writes a load summary into the list's PaginationInfo. Example: 25 items and no
        /// AttachedData give "신규 데이터 로드: 25항목 / " followed by a space, because the null
        /// interpolation hole prints nothing.
        /// </summary>
        private void ItemsLoaded(object? sender, System.EventArgs e)
        {
            LanvoRix.LogUtil.AddLog($"ItemsLoaded / {this.SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                      LogType.INFO, LogSrcType.PC);

            //ItemCount컨텍스트 정보를 위해...
            if (this.SuyonggaTotalInfoListVM != null)
            {
                var itemCount = this.SuyonggaTotalInfoListVM.Items.Count();
                var pageQueryParameter = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

                bool isEmpty = this.SuyonggaTotalInfoListVM.Items.IsNullOrEmpty();

                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {(this.SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Only logs the collection view's count and the details of each change.
        /// </summary>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var cv = this.SuyonggaTotalInfoListVM.ItemCollectionView;
            if (cv != null)
            {
                LanvoRix.LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                            LogType.INFO, LogSrcType.PC);

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    bool isloaded = this.SuyonggaTotalInfoListVM.IsLoaded;
                }
            }
        }

        /// <summary>
        /// Copies the first selected row into SelectedSuyonggaOnList, which Ok later confirms, and
        /// shows "ImeiUuid/RemoteUnitId" for it in PaginationInfo. An empty selection clears
        /// SelectedSuyonggaOnList, so Ok then asks whether to close with nothing chosen.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LanvoRix.LogUtil.AddLog($"ItemSelectionChanged / {this.SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                       LogType.INFO, LogSrcType.PC);

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.RemoteUnitInfo.ImeiUuid}/{item.Payload.RemoteUnitInfo.RemoteUnitId}";
                bool isCompleted = IsRunCompleted;

                this.SelectedSuyonggaOnList = item.Payload;
            }
            else
            {
                this.SelectedSuyonggaOnList = null;
            }
        }

        /// <summary>
        /// Rebuilds PaginationInfo from the SuyonggaTitle of all checked rows, not only those in
        /// this event. It calls AggregatedPrint with printAll false, a comma separator, one
        /// displayed item and the unit "항목". No selection property changes here.
        /// </summary>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LanvoRix.LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}",
                      LogType.INFO, LogSrcType.PC);

            var item = e.Items.FirstOrDefault();

            SuyonggaTotalInfoListVM.PaginationInfo =
                         SuyonggaTotalInfoListVM.CheckedItems
                        .Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle)
                        .AggregatedPrint(printAll: false,
                                         separator: $",", displayItemCount: 1, unit: "항목");
        }

        /// <summary>
        /// Reads the grid's current cell rather than the cells in the event. Only when the
        /// selection unit is Cell does the current cell's row become SelectedSuyongga, and an
        /// invalid current cell then sets it to null.
        /// </summary>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LanvoRix.LogUtil.AddLog($"SelectedCellCollectionChanged / {this.SuyonggaTotalInfoListVM.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                       LogType.INFO, LogSrcType.PC);

            var displayIndex = -1;
            string? displayName = null;
            var isFrozen = false;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? item = null;
            var currCell = this.SuyonggaTotalInfoListVM.CurrentCell;
            // An invalid current cell leaves item null and the logged values at their defaults.
            if (currCell.IsValid)
            {
                var col = currCell.Column;
                item = currCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                displayName = col.Header?.ToString() ?? "TemplateCol";

                LanvoRix.LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}",
                                        LogType.INFO, LogSrcType.PC);
            }

            if (this.SuyonggaTotalInfoListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                this.SelectedSuyongga = item?.Payload;
            }
        }

        /// <summary>
        /// A double click highlights a row and confirms it in one step. The row goes into
        /// SelectedSuyonggaOnList, and Ok runs with the same checks and confirmation as the Ok
        /// button, so a NO answer leaves the dialog open with the row highlighted.
        /// </summary>
        private void CellDoubleClick(object? sender, ItemsControlViewModel<RemoteUnitSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LanvoRix.LogUtil.AddLog($"CellDoubleClick / {this.SuyonggaTotalInfoListVM.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                      LogType.INFO, LogSrcType.PC);

            var rowItem = e.RowItem;
            var currCell = e.Cells.FirstOrDefault();
            var isValid = currCell.IsValid;
            var col = currCell.Column;
            var item = currCell.Item;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var displayName = col.Header ?? "TemplateCol";

            LanvoRix.LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}",
                                    LogType.INFO, LogSrcType.PC);

            this.SelectedSuyonggaOnList = rowItem;

            this.Ok(null);

            if (rowItem != null)
            {
                LanvoRix.LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.RemoteUnitInfo.ImeiUuid,
                                           LogType.INFO, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Recomputes the pending bookmark state of every loaded row after any toggle. A row counts
        /// as pending when its BookMarkStat equals exactly NO|INTERIM_ADD (a pending addition) or
        /// YES|INTERIM_REMOVE (a pending removal); other flag combinations do not count. IsDirty is
        /// true when any row is pending, and it gates Ok, Cancel and the apply command.
        /// </summary>
        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            // The selected row is used only for the log entry; it may be null when the toggled
            // row was not selected first.
            var item = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            bool assignBookmarkGroup = e.AssignBookmarkGroup;

            LanvoRix.LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                                    LogType.INFO, LogSrcType.PC);

            IsDirty = this.SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) |
                                                                     i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                int dirtyCount = this.SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) |
                                                                                  i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // The addition list is assigned before the removal list, so that
                // HasOnlyRemoveItems reads the updated ShowBookMarkGroupPopup.
                SuyonggaInfoListToBookmarkAdd = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var addItemsCount = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var removedItemsCount = SuyonggaInfoListToBookmarkRemove.Count();

                // Builds one dirty message for the prompt. Example: 3 pending rows, 2 additions
                // and 1 removal give "- {InterestGroup}({All}: 3 / {Add}: 2 / {Delete}: 1)", with
                // resource texts in braces. A zero addition or removal count drops its part.
                List<string> messageList = new();
                string message = $"- {FensaTia.Localization.Res.common_InterestGroup}";

                string all = $"{FensaTia.Localization.Res.common_All}: {dirtyCount}";
                string? add = null;
                if (addItemsCount > 0)
                {
                    add = $" / {FensaTia.Localization.Res.common_Add}: {addItemsCount}";
                }
                string? remove = null;
                if (removedItemsCount > 0)
                {
                    remove = $" / {FensaTia.Localization.Res.common_Delete}: {removedItemsCount}";
                }

                message += $"({all}{add}{remove})";

                messageList.Add(message);

                this.IsDirtyMessageList = messageList;
            }
            else
            {
                // With nothing pending, the message list is emptied but the two pending lists keep
                // their last values. The apply command stays disabled because IsDirty is false.
                this.IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Re-evaluates the apply command's enabled state now that IsDirty may have changed.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        #endregion

    }

}
