using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using ObvoTo;
using System.Windows.Controls;
using Action = System.Action;

namespace NorveVio
{
    /// <summary>
    /// Dialog view model that owns the query parameters, the three grids, the current temp and real
    /// selections and the mismatch flags derived from comparing them. All grid events come back
    /// into its selection properties, and the link and unlink commands read those properties rather
    /// than the grids themselves.
    /// </summary>
    public class SuyonggaLinkViewModel : DialogViewModel
    {
        #region Constructor, Destructor -------------------------------------------------------------------

        /// <summary>
        /// parentViewModel goes both to the base dialog and to each grid view model. Site, site
        /// name and user come from the ViewModelMain singleton, so MainVM.AppConfig and
        /// MainVM.CustomerSite must be set before this runs. CustomerSite is assigned before the
        /// switch at the end, because that switch reads its backing field _customerSite.
        /// </summary>
        public SuyonggaLinkViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기수용가연결관리 - 수용가연결 VM";

            //=============
            MainVM = ViewModelMain.Instance;
            TitleText = "수용가 연결";

            // UserInfo supplies the user id and user sequence id that OnSuyonggaLink stamps onto
            // each link request, together with the full user object.
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;
            // Created empty here because the IsVerifyMismatch getter calls Clear and Add on this
            // list without any null check, and the view can read that getter as soon as a flag
            // changes.
            VerifyMismatchItemList = new();

            //=============
            QueryParameterVM = new SuyonggaLinkQueryParameterDtoViewModel(CustomerSite, this);
            // The query panel gets this view model's own commands, so its search and export
            // buttons run OnQuery and OnExcelExport. The panel object also holds the QueryTypeBy
            // value that OnQuery overwrites before each query.
            QueryParameterVM.QueryCommand = QueryCommand;
            QueryParameterVM.ExcelExportCommand = ExcelExportCommand;
            // Both the temp and the real filter groups on the parameter view model are reset
            // before the first query that LoadAsync issues with this same parameter object.
            QueryParameterVM.QueryFilterByTempVM.ResetFilter();
            QueryParameterVM.QueryFilterByRealVM.ResetFilter();

            //=============
            if (SuyonggaTotalInfoListVM == null)
            {
                // Grid of completed links. Its display name and keyword filter read the real side,
                // RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle. Paging is off, so QueryAsync
                // hands it a whole list at once through LoadData.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle,
                    IsPaginationEnabled = false,
                    ShowMessagePopup = true,
                };
                // The filter runs for each row of the grid's view and reads the grid's current
                // SearchKeyword each time, so a new keyword takes effect on the next refresh of
                // the view without rebuilding the delegate.
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj is SuyonggaLinkDtoViewModel item)
                    {
                        string keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        // A null, empty or whitespace-only keyword shows every row.
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        // Both sides are lowered before comparing, which makes the match ignore
                        // case. Example: keyword "Park" becomes "park" and keeps a row titled
                        // "Central Park 3", which lowers to "central park 3"; the match is a plain
                        // substring test, not a whole-word one.
                        keyword = keyword.ToLower();

                        return (item.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle.ToLower()).Contains(keyword);
                    }

                    // Rows that are not SuyonggaLinkDtoViewModel are never hidden by this filter.
                    return true;
                };

                // InitiaizeVM runs before LoadAsync, and the task returned by LoadAsync is not
                // awaited, so the constructor goes on while the grid runs its own load.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // Handlers are attached through WeakEventManager, so the grid holds only weak
                // references to this view model. The event is found by its string name, which must
                // match the grid's event exactly, and Dispose removes the same six handlers with
                // the same names and delegates.
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                // Seeds the selection from whatever the grid has selected at construction. With no
                // selected item this stays null.
                SelectedSuyonggaLink = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            //=============
            if (SuyonggaTotalInfoByTempListVM == null)
            {
                // Grid of temporary consumers. Unlike the combined grid, its display name and
                // filter read TempSuyonggaTotalInfo, and its first seven columns are frozen while
                // the rest scroll.
                SuyonggaTotalInfoByTempListVM = new ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle,
                    IsPaginationEnabled = false,
                    ShowMessagePopup = true,
                    FrozenColumnCount = 7,
                };
                // Same lowered-substring filter as the combined grid, applied to the temp consumer
                // title and to this grid's own SearchKeyword.
                SuyonggaTotalInfoByTempListVM.Filter = obj =>
                {
                    if (obj is SuyonggaLinkDtoViewModel item)
                    {
                        string keyword = SuyonggaTotalInfoByTempListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();

                        return (item.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle.ToLower()).Contains(keyword);
                    }

                    return true;
                };

                SuyonggaTotalInfoByTempListVM.InitiaizeVM();
                SuyonggaTotalInfoByTempListVM.LoadAsync();

                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoByTempListVM, "ItemsLoaded", ItemsLoadedByTemp);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByTempListVM, "ItemCollectionChanged", ItemCollectionChangedByTemp);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByTempListVM, "ItemSelectionChanged", ItemSelectionChangedByTemp);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByTempListVM, "ItemCheckedChanged", ItemCheckedChangedByTemp);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByTempListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByTemp);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoByTempListVM, "CellDoubleClick", CellDoubleClickByTemp);
                // Assigned through the property setter, not the field. A non-null initial
                // selection therefore already runs CheckDiffTempAndReal against the still-null
                // real selection, which sets every mismatch flag to true until a real row is
                // selected. A null here changes nothing, because SetProperty sees no change.
                SelectedSuyonggaLinkByTemp = SuyonggaTotalInfoByTempListVM.SelectedItem?.Payload;
            }


            //=============
            if (SuyonggaTotalInfoByRealListVM == null)
            {
                // Grid of real consumers, set up like the temp grid with seven frozen columns, but
                // keyed on RealSuyonggaTotalInfo for its display name and its filter.
                SuyonggaTotalInfoByRealListVM = new ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle,
                    IsPaginationEnabled = false,
                    ShowMessagePopup = true,
                    FrozenColumnCount = 7,
                };
                SuyonggaTotalInfoByRealListVM.Filter = obj =>
                {
                    if (obj is SuyonggaLinkDtoViewModel item)
                    {
                        string keyword = SuyonggaTotalInfoByRealListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();

                        return (item.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle.ToLower()).Contains(keyword);
                    }

                    return true;
                };

                SuyonggaTotalInfoByRealListVM.InitiaizeVM();
                SuyonggaTotalInfoByRealListVM.LoadAsync();

                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoByRealListVM, "ItemsLoaded", ItemsLoadedByReal);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByRealListVM, "ItemCollectionChanged", ItemCollectionChangedByReal);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByRealListVM, "ItemSelectionChanged", ItemSelectionChangedByReal);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByRealListVM, "ItemCheckedChanged", ItemCheckedChangedByReal);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoByRealListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByReal);
                WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoByRealListVM, "CellDoubleClick", CellDoubleClickByReal);
                // Runs after the temp grid is set up, so a non-null real selection here is
                // compared through the setter with whatever temp selection was seeded above.
                SelectedSuyonggaLinkByReal = SuyonggaTotalInfoByRealListVM.SelectedItem?.Payload;
            }


            //==============================
            var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.계량기수용가연결관리];
            // The column filter list for this screen comes from the app config dictionary. The
            // site switch below extends CheckedDataGridColumnTypeList only when this list was
            // non-empty, because otherwise the property stays null.
            if (dataGridColumnFilterList.IsNullOrEmpty() == false)
            {
                // Select is deferred, so CheckedDataGridColumnTypeList stays a lazy projection of
                // the config list until a site branch below copies it into a List.
                CheckedDataGridColumnTypeList = dataGridColumnFilterList.Select(i => i.ColumnType);
            }
            else
            {
                // With no column filter the checked list stays null. The site switch then skips
                // its column additions but still sets the field titles.
                LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
            }

            // Site groups differ in which temp key columns are added to the checked column list
            // and in which resource strings head the search fields. Titles a branch does not set
            // keep their field initializers; for example, MeterCategoryTitle stays
            // Res.common_Classification and SuyonggaCustomerNumberTitle stays
            // Res.common_CustomerNumber for ServerCode.고양.
            switch (_customerSite)
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    // Each branch rebuilds rather than appends: it copies the current checked
                    // types into a new List, adds the site's temp columns, and replaces the
                    // property, so SetProperty sees a new reference and raises a change.
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_수용가번호);
                        newCheckedList.Add(DataColumnType.임시_고객번호);
                        newCheckedList.Add(DataColumnType.임시_물건번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    // ServerCode.인천 and the default branch are the only groups that add the
                    // customer-number and thing-number temp columns and that use
                    // Res.common_FaucetStatus for the faucet title. Every other group uses
                    // Res.common_ControlCode for that title.
                    SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus; ;

                    break;

                // ServerCode.부천 variants add only the temp consumer number column.
                // SuyonggaCustomerNumberTitle is not touched and keeps its initializer value.
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_수용가번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    // The faucet title switches to the control-code resource for this group,
                    // unlike the ServerCode.인천 branch.
                    FaucetStatusTitle = Res.common_ControlCode; ;

                    break;

                // ServerCode.시흥 uses the same settings as the ServerCode.부천 group.
                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_수용가번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;

                    break;


                // ServerCode.고양 variants key on management number: they add 임시_관리번호 and relabel
                // the number, meter number and type fields with Res.common_ManagementNumber,
                // Res.common_UniqueNumber and Res.common_Type. The same settings repeat for
                // ServerCode.구리, ServerCode.충주, ServerCode.안성, ServerCode.개발서버 and
                // ServerCode.포팅서버.
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_관리번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    // No MeterCategoryTitle is set in the management-number groups, so that
                    // heading keeps Res.common_Classification.
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode; ;

                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_관리번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode; ;

                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_관리번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode; ;

                    break;


                // ServerCode.담양 mixes the two patterns: the consumer-number temp column and title,
                // but Res.common_Type for the meter type title and no MeterCategoryTitle override.
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_수용가번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;

                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_관리번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;

                    break;

                // ServerCode.시연 matches the ServerCode.부천 settings: temp consumer number column,
                // Type2 and meter-unit category titles, and the control-code faucet title.
                case ServerCode.시연:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_수용가번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode; ;

                    break;

                // ServerCode.개발서버 and ServerCode.포팅서버 take the management-number settings, the
                // same as ServerCode.고양.
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_관리번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    FaucetStatusTitle = Res.common_ControlCode;

                    break;


                //local
                case ServerCode.로컬:
                // ServerCode.로컬 and any code not listed fall into this branch, which repeats the
                // ServerCode.인천 settings column for column and title for title.
                default:
                    if (CheckedDataGridColumnTypeList != null)
                    {
                        List<DataColumnType> newCheckedList = new List<DataColumnType>();
                        newCheckedList.AddRange(CheckedDataGridColumnTypeList);
                        newCheckedList.Add(DataColumnType.임시_수용가번호);
                        newCheckedList.Add(DataColumnType.임시_고객번호);
                        newCheckedList.Add(DataColumnType.임시_물건번호);

                        CheckedDataGridColumnTypeList = newCheckedList;
                    }

                    SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus; ;

                    break;
            }
        }

        #endregion

        #region ViewModel Properties -------------------------------------------------------------------

        /// <summary>
        /// Set once from ViewModelMain.Instance in the constructor. Every server call, the user
        /// info, the site, and the menu ids used in reload broadcasts come from it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }


        SuyonggaLinkQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Shared query parameters. OnQuery and LoadAsync write QueryTypeBy on this instance, and
        /// QueryAsync reads that value back as the search mode.
        /// </summary>
        public SuyonggaLinkQueryParameterDtoViewModel QueryParameterVM { get => _queryParameterVM; set => SetProperty(ref _queryParameterVM, value); }


        ServerCode _customerSite;
        /// <summary>
        /// Read by the constructor's switch through _customerSite to choose the site-specific
        /// columns and titles; setting it later does not rerun that switch.
        /// </summary>
        public ServerCode CustomerSite { get => _customerSite; set => SetProperty(ref _customerSite, value); }


        string _customerSiteName;
        /// <summary>
        /// Copied from MainVM in the constructor.
        /// </summary>
        public string CustomerSiteName { get => _customerSiteName; set => SetProperty(ref _customerSiteName, value); }


        bool _asCompanyRole = false;
        public bool AsCompanyRole { get => _asCompanyRole; set => SetProperty(ref _asCompanyRole, value); }


        QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup { get => _queryFilterGroup; set => SetProperty(ref _queryFilterGroup, value); }

        #region 조회 필드 "타이틀" 프로퍼티 -------------------------------------------------------------------

        /// <summary>
        /// Field headings bound by the view. Each starts from a Res resource, and some are replaced
        /// per site at the end of the constructor.
        /// </summary>
        string _projectNameTitle = Res.common_Project;
        public string ProjectNameTitle { get => _projectNameTitle; set => SetProperty(ref _projectNameTitle, value); }


        string _companyTitle = Res.common_CompanyName;
        public string CompanyTitle { get => _companyTitle; set => SetProperty(ref _companyTitle, value); }

        string _suyonggaNameTitle = Res.common_SuyonggaName;
        public string SuyonggaNameTitle { get => _suyonggaNameTitle; set => SetProperty(ref _suyonggaNameTitle, value); }


        string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;
        /// <summary>
        /// Default heading; the ServerCode.인천 and default branches set the same resource again, and
        /// no branch changes it to anything else.
        /// </summary>
        public string SuyonggaCustomerNumberTitle { get => _suyonggaCustomerNumberTitle; set => SetProperty(ref _suyonggaCustomerNumberTitle, value); }


        string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        /// <summary>
        /// Replaced by Res.common_ManagementNumber in the management-number site groups.
        /// </summary>
        public string SuyonggaManagementNumberTitle { get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value); }

        string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        public string SuyonggaThingNumberTitle { get => _suyonggaThingNumberTitle; set => SetProperty(ref _suyonggaThingNumberTitle, value); }


        string _siGunGuTitle = Res.common_SiGunGu;
        public string SiGunGuTitle { get => _siGunGuTitle; set => SetProperty(ref _siGunGuTitle, value); }

        string _addressTitle = Res.common_Address;
        public string AddressTitle { get => _addressTitle; set => SetProperty(ref _addressTitle, value); }


        string _manufacturerCompanyTitle = Res.common_Manufacturer;
        public string ManufacturerCompanyTitle { get => _manufacturerCompanyTitle; set => SetProperty(ref _manufacturerCompanyTitle, value); }


        string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        /// <summary>
        /// Replaced by Res.common_UniqueNumber in the management-number site groups.
        /// </summary>
        public string MeterUnitNumberTitle { get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value); }

        string _caliberTypeTitle = Res.common_Caliber;
        public string CaliberTypeTitle { get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value); }

        string _meterUnitTypeTitle = Res.common_MeterUnitType;
        public string MeterUnitTypeTitle { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }

        string _meterCategoryTitle = Res.common_Classification;
        public string MeterCategoryTitle { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }

        string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        public string MeterUnitReplaceDateTitle { get => _meterUnitReplaceDateTitle; set => SetProperty(ref _meterUnitReplaceDateTitle, value); }


        string _faucetStatusTitle = Res.common_ControlCode;
        /// <summary>
        /// Starts as the control-code heading; only the ServerCode.인천 and default branches switch
        /// it to the faucet status resource.
        /// </summary>
        public string FaucetStatusTitle { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }


        string _businessSectorTitle = Res.common_BusinessSector;
        public string BusinessSectorTitle { get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value); }

        /// <summary>
        /// The remote unit id heading is a fixed literal rather than a Res resource, so it does not
        /// follow the resource culture.
        /// </summary>
        string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        public string RemoteUnitUniqueIdTitle { get => _remoteUnitUniqueIdTitle; set => SetProperty(ref _remoteUnitUniqueIdTitle, value); }

        string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        public string RemoteUnitTypeTitle { get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value); }

        string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        public string RemoteUnitInstallDateTitle { get => _remoteUnitInstallDateTitle; set => SetProperty(ref _remoteUnitInstallDateTitle, value); }

        string _commTypeTitle = Res.common_CommunicationType;
        public string CommTypeTitle { get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value); }


        string _buildStatusTitle = Res.common_BuildStatus;
        public string BuildStatusTitle { get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value); }


        string _blockTitle = Res.common_Block;
        public string BlockTitle { get => _blockTitle; set => SetProperty(ref _blockTitle, value); }


        #endregion 조회 필드 "타이틀" 프로퍼티 -------------------------------------------------------------------

        #region 수용가 연결 -------------------------------------------------------------------

        ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> _suyonggaTotalInfoListVM;
        /// <summary>
        /// Combined grid, filled by QueryAsync from TodaySuyonggaLinkList when the mode carries
        /// 연결완료목록. OnExcelExport exports its Items.
        /// </summary>
        public ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> SuyonggaTotalInfoListVM { get => _suyonggaTotalInfoListVM; set => SetProperty(ref _suyonggaTotalInfoListVM, value); }


        SuyonggaLinkDtoViewModel _selectedSuyonggaLink;
        /// <summary>
        /// Row last selected in the combined grid, set by ItemSelectionChanged and, in cell
        /// selection mode, by SelectedCellCollectionChanged. Unlike the temp and real selections,
        /// setting it runs no comparison.
        /// </summary>
        public SuyonggaLinkDtoViewModel SelectedSuyonggaLink { get => _selectedSuyonggaLink; set => SetProperty(ref _selectedSuyonggaLink, value); }

        ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> _suyonggaTotalInfoByTempListVM;
        public ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> SuyonggaTotalInfoByTempListVM { get => _suyonggaTotalInfoByTempListVM; set => SetProperty(ref _suyonggaTotalInfoByTempListVM, value); }

        SuyonggaLinkDtoViewModel _selectedSuyonggaLinkByTemp;
        /// <summary>
        /// Temp side of the pending link. OnSuyonggaLink reads TempSuyonggaTotalInfo from it, and
        /// each change reruns the comparison against the current real selection.
        /// </summary>
        public SuyonggaLinkDtoViewModel SelectedSuyonggaLinkByTemp
        {
            get => _selectedSuyonggaLinkByTemp;
            set
            {
                // SetProperty returns false when the same reference is assigned again, so
                // reselecting the same row does not recompute the mismatch flags.
                if (SetProperty(ref _selectedSuyonggaLinkByTemp, value))
                {
                    // Arguments always go temp first, then real, from both selection setters.
                    CheckDiffTempAndReal(_selectedSuyonggaLinkByTemp, _selectedSuyonggaLinkByReal);
                    // CheckDiffTempAndReal already raises IsVerifyMismatch for each flag that
                    // changes. This extra notification makes the view read it again even when no
                    // flag changed, which also rebuilds VerifyMismatchDesc for the new pair.
                    OnPropertyChanged(nameof(IsVerifyMismatch));
                }
            }
        }

        IEnumerable<SuyonggaLinkDtoViewModel> _selectedSuyonggaLinkByTempList;
        /// <summary>
        /// Checked temp rows, replaced by ItemCheckedChangedByTemp with either a ToList copy or an
        /// empty sequence, never a live view of the grid.
        /// </summary>
        public IEnumerable<SuyonggaLinkDtoViewModel> SelectedSuyonggaLinkByTempList { get => _selectedSuyonggaLinkByTempList; set => SetProperty(ref _selectedSuyonggaLinkByTempList, value); }


        ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> _suyonggaTotalInfoByRealListVM;
        public ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel> SuyonggaTotalInfoByRealListVM { get => _suyonggaTotalInfoByRealListVM; set => SetProperty(ref _suyonggaTotalInfoByRealListVM, value); }

        SuyonggaLinkDtoViewModel _selectedSuyonggaLinkByReal;
        /// <summary>
        /// Real side of the pending link, the mirror of SelectedSuyonggaLinkByTemp. OnSuyonggaLink
        /// reads RealSuyonggaTotalInfo from it.
        /// </summary>
        public SuyonggaLinkDtoViewModel SelectedSuyonggaLinkByReal
        {
            get => _selectedSuyonggaLinkByReal;
            set
            {
                if (SetProperty(ref _selectedSuyonggaLinkByReal, value))
                {
                    CheckDiffTempAndReal(_selectedSuyonggaLinkByTemp, _selectedSuyonggaLinkByReal);
                    OnPropertyChanged(nameof(IsVerifyMismatch));
                }
            }
        }

        IEnumerable<SuyonggaLinkDtoViewModel> _selectedSuyonggaLinkByRealList;
        /// <summary>
        /// Checked real rows, written by ItemCheckedChangedByReal as a ToList copy or an empty
        /// sequence.
        /// </summary>
        public IEnumerable<SuyonggaLinkDtoViewModel> SelectedSuyonggaLinkByRealList { get => _selectedSuyonggaLinkByRealList; set => SetProperty(ref _selectedSuyonggaLinkByRealList, value); }




        #endregion 수용가 연결 -------------------------------------------------------------------


        #region 데이터 그리드 보이기 설정 -------------------------------------------------------------------

        PaginationQueryItemViewModel<SuyonggaLinkQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Shared by all three grids: each ItemsLoaded handler overwrites it when its grid has a
        /// page query parameter, so it holds the one from whichever grid loaded last.
        /// </summary>
        public PaginationQueryItemViewModel<SuyonggaLinkQueryParameterDtoViewModel> LastPageQueryParam { get => _lastPageQueryParam; set => SetProperty(ref _lastPageQueryParam, value); }


        ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM { get => _dataGridColumnFilterListVM; set => SetProperty(ref _dataGridColumnFilterListVM, value); }


        IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        /// <summary>
        /// Column types checked for this screen, extended per site in the constructor.
        /// IsVerifyMismatch searches it to choose between two column types that name the same
        /// field, so the order of its entries decides which one is reported.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList { get => _checkedDataGridColumnTypeList; set => SetProperty(ref _checkedDataGridColumnTypeList, value); }

        IEnumerable<SuyonggaLinkDtoViewModel> _selectedLinkedSuyonggaList;
        /// <summary>
        /// Checked rows of the combined grid, as a ToList copy or an empty sequence set by
        /// ItemCheckedChanged.
        /// </summary>
        public IEnumerable<SuyonggaLinkDtoViewModel> SelectedLinkedSuyonggaList { get => _selectedLinkedSuyonggaList; set => SetProperty(ref _selectedLinkedSuyonggaList, value); }


        #endregion 데이터 그리드 보이기 설정 -------------------------------------------------------------------


        #region 일치 여부 -------------------------------------------------------------------

        bool _isVerifyMismatch = false;
        /// <summary>
        /// Computed on every read: the getter ORs the sixteen IsMismatchBy flags, then rebuilds
        /// VerifyMismatchItemList and VerifyMismatchDesc as side effects. Code that needs the
        /// description, such as OnSuyonggaLink, must read this property first, and the backing
        /// field is only a cache of the last result.
        /// </summary>
        public bool IsVerifyMismatch
        {
            get
            {
                _isVerifyMismatch = IsMismatchByCustomerNumber
                    || IsMismatchBySuyonggaNumber
                    || IsMismatchBySuyonggaName
                    || IsMismatchBySiGunGu
                    || IsMismatchBySuyAddr2
                    || IsMismatchBySuyAddr1
                    || IsMismatchByInstallWorker
                    || IsMismatchByMeterUnitNumber
                    || IsMismatchByFaucetNumber
                    || IsMismatchByMeterUnitType
                    || IsMismatchByFaucetStatus
                    || IsMismatchByMeterCategory
                    || IsMismatchByCaliber
                    || IsMismatchByBusinessSector
                    || IsMismatchByManufacturer
                    || IsMismatchByInstallDate;

                // Clearing the list and nulling the text first means a read that finds no mismatch
                // leaves both empty, so text from an earlier pair never survives into a new
                // prompt.
                VerifyMismatchItemList.Clear();
                VerifyMismatchDesc = null;
                if (_isVerifyMismatch)
                {
                    if (IsMismatchByCustomerNumber)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.고객번호);
                    }
                    if (IsMismatchBySuyonggaNumber)
                    {
                        // Where a field can appear under two column types, the first one present
                        // in CheckedDataGridColumnTypeList is used. Example: with a checked list
                        // of [관리번호, 고객번호] the entry is 관리번호; if neither 수용가번호 nor 관리번호 is checked,
                        // DefaultIfEmpty supplies 수용가번호. The ?. makes the result nullable, and
                        // GetValueOrDefault unwraps it.
                        var item = CheckedDataGridColumnTypeList.Where(i => { return i == DataColumnType.수용가번호 || i == DataColumnType.관리번호; })?.DefaultIfEmpty(DataColumnType.수용가번호).First();
                        VerifyMismatchItemList.Add(item.GetValueOrDefault());
                    }
                    if (IsMismatchBySuyonggaName)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.수용가명);
                    }
                    if (IsMismatchBySiGunGu)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.시군구);
                    }
                    if (IsMismatchBySuyAddr2)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.주소_지번);
                    }
                    if (IsMismatchBySuyAddr1)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.주소_도로명);
                    }
                    if (IsMismatchByInstallWorker)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.단말기작업자);
                    }
                    if (IsMismatchByMeterUnitNumber)
                    {
                        // Same first-match rule between 계량기번호 and 고유번호, falling back to 계량기번호 when
                        // neither is checked.
                        var item = CheckedDataGridColumnTypeList.Where(i => { return i == DataColumnType.계량기번호 || i == DataColumnType.고유번호; })?.DefaultIfEmpty(DataColumnType.계량기번호).First();
                        VerifyMismatchItemList.Add(item.GetValueOrDefault());
                    }
                    if (IsMismatchByFaucetNumber)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.수전번호);
                    }
                    if (IsMismatchByMeterUnitType)
                    {
                        // 형식 or 종류, whichever comes first in the checked list, falling back to 형식.
                        var item = CheckedDataGridColumnTypeList.Where(i => { return i == DataColumnType.형식 || i == DataColumnType.종류; })?.DefaultIfEmpty(DataColumnType.형식).First();
                        VerifyMismatchItemList.Add(item.GetValueOrDefault());
                    }
                    if (IsMismatchByFaucetStatus)
                    {
                        // 급수전상태 or 조정코드 by the same rule, falling back to 급수전상태; this matches how
                        // the sites pick the faucet title in the constructor.
                        var item = CheckedDataGridColumnTypeList.Where(i => { return i == DataColumnType.급수전상태 || i == DataColumnType.조정코드; })?.DefaultIfEmpty(DataColumnType.급수전상태).First();
                        VerifyMismatchItemList.Add(item.GetValueOrDefault());
                    }
                    if (IsMismatchByMeterCategory)
                    {
                        // 계량기구분 or 계량기타입, falling back to 계량기구분.
                        var item = CheckedDataGridColumnTypeList.Where(i => { return i == DataColumnType.계량기구분 || i == DataColumnType.계량기타입; })?.DefaultIfEmpty(DataColumnType.계량기구분).First();
                        VerifyMismatchItemList.Add(item.GetValueOrDefault());
                    }
                    if (IsMismatchByCaliber)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.구경);
                    }
                    if (IsMismatchByBusinessSector)
                    {
                        VerifyMismatchItemList.Add(DataColumnType.업종);
                    }
                    if (IsMismatchByManufacturer)
                    {
                        // 제조사 or 제작회사, falling back to 제조사.
                        var item = CheckedDataGridColumnTypeList.Where(i => { return i == DataColumnType.제조사 || i == DataColumnType.제작회사; })?.DefaultIfEmpty(DataColumnType.제조사).First();
                        VerifyMismatchItemList.Add(item.GetValueOrDefault());
                    }
                    if (IsMismatchByInstallDate)
                    {
                        // Install-date mismatches always map to the single column type
                        // 계량기교체일_죄종_최초, whatever columns are checked.
                        VerifyMismatchItemList.Add(DataColumnType.계량기교체일_죄종_최초);
                    }

                    if (VerifyMismatchItemList.IsNullOrEmpty() == false)
                    {
                        // Each column type becomes its DESCRIPTION display attribute, and the list
                        // is joined by AggregatedPrint with the unit word 항목. OnSuyonggaLink puts
                        // the resulting text into its confirmation prompt.
                        VerifyMismatchDesc = VerifyMismatchItemList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)).AggregatedPrint(true, unit: "항목");
                    }
                }

                return _isVerifyMismatch;
            }
        }


        string _verifyMismatchDesc;
        /// <summary>
        /// Written only by the IsVerifyMismatch getter; null when the last read found no mismatch.
        /// </summary>
        public string VerifyMismatchDesc { get => _verifyMismatchDesc; set => SetProperty(ref _verifyMismatchDesc, value); }

        List<DataColumnType> _verifyMismatchItemList;
        /// <summary>
        /// Rebuilt in place by the IsVerifyMismatch getter, so it reflects the flags as of the last
        /// read of that property, not necessarily the current flags.
        /// </summary>
        public List<DataColumnType> VerifyMismatchItemList { get => _verifyMismatchItemList; set => SetProperty(ref _verifyMismatchItemList, value); }


        #endregion 일치 여부 -------------------------------------------------------------------



        #region 필드별 일치 여부 -------------------------------------------------------------------

        bool _isMismatchBySuyonggaNumber;
        /// <summary>
        /// Every per-field flag follows this pattern: SetProperty stores the value and, only when
        /// it actually changes, raises IsVerifyMismatch so bound views run its getter again. One
        /// ResetMismatchField call can therefore raise up to sixteen such notifications.
        /// </summary>
        public bool IsMismatchBySuyonggaNumber { get => _isMismatchBySuyonggaNumber; set { if (SetProperty(ref _isMismatchBySuyonggaNumber, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByCustomerNumber;
        public bool IsMismatchByCustomerNumber { get => _isMismatchByCustomerNumber; set { if (SetProperty(ref _isMismatchByCustomerNumber, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }


        bool _isMismatchBySuyonggaName;
        public bool IsMismatchBySuyonggaName { get => _isMismatchBySuyonggaName; set { if (SetProperty(ref _isMismatchBySuyonggaName, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }


        bool _isMismatchBySiGunGu;
        public bool IsMismatchBySiGunGu { get => _isMismatchBySiGunGu; set { if (SetProperty(ref _isMismatchBySiGunGu, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchBySuyAddr2;
        public bool IsMismatchBySuyAddr2 { get => _isMismatchBySuyAddr2; set { if (SetProperty(ref _isMismatchBySuyAddr2, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }


        bool _isMismatchBySuyAddr1;
        public bool IsMismatchBySuyAddr1 { get => _isMismatchBySuyAddr1; set { if (SetProperty(ref _isMismatchBySuyAddr1, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }


        bool _isMismatchByInstallWorker;
        public bool IsMismatchByInstallWorker { get => _isMismatchByInstallWorker; set { if (SetProperty(ref _isMismatchByInstallWorker, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }


        bool _isMismatchByMeterUnitNumber;
        public bool IsMismatchByMeterUnitNumber { get => _isMismatchByMeterUnitNumber; set { if (SetProperty(ref _isMismatchByMeterUnitNumber, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByFaucetNumber;
        public bool IsMismatchByFaucetNumber { get => _isMismatchByFaucetNumber; set { if (SetProperty(ref _isMismatchByFaucetNumber, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByMeterUnitType;
        public bool IsMismatchByMeterUnitType { get => _isMismatchByMeterUnitType; set { if (SetProperty(ref _isMismatchByMeterUnitType, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByFaucetStatus;
        public bool IsMismatchByFaucetStatus { get => _isMismatchByFaucetStatus; set { if (SetProperty(ref _isMismatchByFaucetStatus, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByMeterCategory;
        public bool IsMismatchByMeterCategory { get => _isMismatchByMeterCategory; set { if (SetProperty(ref _isMismatchByMeterCategory, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByCaliber;
        public bool IsMismatchByCaliber { get => _isMismatchByCaliber; set { if (SetProperty(ref _isMismatchByCaliber, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByBusinessSector;
        public bool IsMismatchByBusinessSector { get => _isMismatchByBusinessSector; set { if (SetProperty(ref _isMismatchByBusinessSector, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByManufacturer;
        public bool IsMismatchByManufacturer { get => _isMismatchByManufacturer; set { if (SetProperty(ref _isMismatchByManufacturer, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        bool _isMismatchByInstallDate;
        public bool IsMismatchByInstallDate { get => _isMismatchByInstallDate; set { if (SetProperty(ref _isMismatchByInstallDate, value)) { OnPropertyChanged(nameof(IsVerifyMismatch)); } } }

        #endregion 필드별 일치 여부 -------------------------------------------------------------------

        #endregion ViewModel Properties -------------------------------------------------------------------

        #region Command Properties -------------------------------------------------------------------

        RelayCommand<object> _suyonggaLinkCommand;
        /// <summary>
        /// Commands are created lazily on first access with ??= and then reused, so each command
        /// keeps the execute and can-execute delegates it was built with for the life of the view
        /// model.
        /// </summary>
        public ICommand SuyonggaLinkCommand => _suyonggaLinkCommand ??= new RelayCommand<object>(OnSuyonggaLink, CanSuyonggaLink);

        RelayCommand<object> _suyonggaUnLinkCommand;
        public ICommand SuyonggaUnLinkCommand => _suyonggaUnLinkCommand ??= new RelayCommand<object>(OnSuyonggaUnLink, CanSuyonggaUnLink);

        RelayCommand<object> _queryCommand;
        /// <summary>
        /// QueryCommand expects a SuyonggaLinkSearchMode as its parameter; OnQuery casts the
        /// parameter to that type.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

        RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

        #endregion Command Properties -------------------------------------------------------------------

        #region Button command Functions 

        public override bool CanManualView(object obj) => base.CanManualView(obj);

        /// <summary>
        /// Runs the base handling first, then asks the overlay to open the manual as a web menu,
        /// passing ManualLinkUrl as the load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // 웹 페이지 OPEN
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        #endregion Button command Functions


        #region === 수용가연결관리 Commands ===

        /// <summary>
        /// Always enabled, so a missing or invalid pair is reported by the alerts in OnSuyonggaLink
        /// rather than by a disabled button.
        /// </summary>
        private bool CanSuyonggaLink(object obj) => true;

        // 수용가연결관리 - 실행명령 Action ---------------------------------------------------------------
        private async void OnSuyonggaLink(object obj)
        {
            // async void command handler: the whole body sits in try/catch because an exception
            // leaving an async void method cannot be observed by the command caller and would be
            // raised on the synchronization context instead.
            try
            {
                if (!CanSuyonggaLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수용가 연결: obj={obj}");
                              
                string msg = null;

                // The link pairs the temp record from the temp grid with the real record from the
                // real grid; the combined grid's selection plays no part here.
                var tempSuyItem = SelectedSuyonggaLinkByTemp?.TempSuyonggaTotalInfo;
                var realSuyItem = SelectedSuyonggaLinkByReal?.RealSuyonggaTotalInfo;

                // Three checks run in order: both selections present, temp SuyPkMain not blank,
                // real SuyPkMain not blank. Each failure shows an alert and returns before any
                // prompt is shown or any request is built.
                if (tempSuyItem is null || realSuyItem is null)
                {
                    DialogManager.Alert(Overlay, "임시/실 수용가 선택항목이 없습니다!");
                    return;
                }
                if (tempSuyItem.SuyonggaInfo is null || string.IsNullOrWhiteSpace(tempSuyItem.SuyonggaInfo.SuyPkMain))
                {
                    DialogManager.Alert(Overlay, "유효하지 않은 임시 수용가입니다!");
                    return;
                }
                if (realSuyItem.SuyonggaInfo is null || string.IsNullOrWhiteSpace(realSuyItem.SuyonggaInfo.SuyPkMain))
                {
                    DialogManager.Alert(Overlay, "유효하지 않은 실 수용가입니다!");
                    return;
                }


                // IsVerifyMismatch is evaluated first in this condition, and its getter rebuilds
                // VerifyMismatchDesc, so the description read next belongs to the current pair.
                if (IsVerifyMismatch && !string.IsNullOrWhiteSpace(VerifyMismatchDesc))
                {
                    msg = $"{VerifyMismatchDesc} 내용이 다릅니다.";
                }
                // A non-blank MeterUnitKey on the real record means meter data already exists
                // there. The warning says it will be overwritten and goes on its own line after
                // any mismatch text.
                if (realSuyItem.MeterUnitInfo != null && !string.IsNullOrWhiteSpace(realSuyItem.MeterUnitInfo.MeterUnitKey))
                {
                    if (string.IsNullOrWhiteSpace(msg))
                    {
                        msg = "실 수용가정보에 계량기 정보가 등록되어있습니다.신규로 내용을 덮어씁니다.";
                    }
                    else
                    {
                        msg += "\r\n" + "실 수용가정보에 계량기 정보가 등록되어있습니다.신규로 내용을 덮어씁니다.";
                    }
                }

                // The confirmation question always comes last. Example: with a mismatch and a real
                // meter key the prompt has three lines, mismatch text, overwrite warning,
                // question; with neither, the prompt is the question alone.
                if (string.IsNullOrWhiteSpace(msg))
                {
                    msg = "수용가 연결을 진행 하시겠습니까?";
                }
                else
                {
                    msg += "\r\n" + "수용가 연결을 진행 하시겠습니까?";
                }

                // Nothing is sent unless the user answers YES; any other answer ends the handler
                // without a message.
                if (DialogManager.Confirm(Overlay, msg) == DialogReturnType.YES)
                {
                    string logErrorStr = null;
                    // The server call runs inside the base progress wrapper with the message 연결.
                    // The handler awaits it, so failures that come out through the returned task
                    // reach the catch below.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Query + ": " + Res.common_Begin);

                        var now = DateTime.Now;
                        // Only the two SuyPkMain keys and BaseDt are filled on a new DTO. The same
                        // now value is used for BaseDt and for the audit stamp below, so both
                        // record one instant.
                        SuyonggaLinkDtoViewModel suyonggaLink = new SuyonggaLinkDtoViewModel();
                        suyonggaLink.TempSuyPkMain = tempSuyItem.SuyonggaInfo.SuyPkMain;
                        suyonggaLink.RealSuyPkMain = realSuyItem.SuyonggaInfo.SuyPkMain;
                        suyonggaLink.BaseDt = now;

                        // Stamps the user id, user sequence id, time and user object onto the
                        // request before it is sent with SetType.UPDATE.
                        suyonggaLink.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo, true);

                        //Server에 질의하여 Query 결과를 가져온다.
                        var r_dqrT = await MainVM.DataQueryMeterAssetManagementSetSuyonggaLink(suyonggaLink, SetType.UPDATE);

                        RunResult runResult = r_dqrT.QueryResult;
                        // Two levels of success: runResult reports whether the query itself ran,
                        // and ResultData.IsSuccess whether the link was made. A null ResultData
                        // counts as failure because null != true, and the alert then shows
                        // ErrorLog or a fixed fallback text.
                        if (runResult.IsSuccess)
                        {
                            // 성공 메시지 표시
                            if (r_dqrT.ResultData?.IsSuccess != true)
                                DialogManager.Alert(Overlay, string.IsNullOrWhiteSpace(r_dqrT.ErrorLog) ? "연결에 실패했습니다." : r_dqrT.ErrorLog);
                            else
                                DialogManager.DisplayMessage(Overlay, "연결 완료 되었습니다");

                            // 데이터 리로드 메시지 전송: (Target에 명시된 화면들은 지정한 MainMenu를 클릭한 화면과 동일하게 리로드 수행)
                            var rlMsg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MainVM.CurrentTotalMenuItem.MenuID, MainVM.LastAccessMenuItem.MenuID, MenuType.계량기수용가연결관리_수용가연결 }.Distinct().ToList(), MenuType.계량기수용가연결관리_수용가연결);
                            // Sent whenever the query ran, even when ResultData reports failure.
                            // The target list holds the current menu, the last accessed menu and
                            // this screen, with duplicates removed by Distinct. InitMessaging
                            // registers this view model for the same message type, so it reloads
                            // itself too.
                            MessagingService.SendMessage(rlMsg);
                        }
                        else
                        {
                            // The error text puts the server's ErrorLog, the result code with its
                            // display form, and the reason each on its own line.
                            logErrorStr = $"{r_dqrT.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(logErrorStr, LogType.ERROR);

                            var act = new Action(() => DialogManager.Alert(Overlay, logErrorStr));
                            // The failure alert is queued with BeginInvoke instead of being shown
                            // directly inside the progress action.
                            BeginInvoke(act);
                        }

                        progress?.Report(Res.common_Query + ": " + Res.common_End);
                    }
                    , message: "연결"
                    );
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation, the prompt or the awaited action is logged only;
                // this catch shows the user nothing.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// Enabled only for a non-empty IEnumerable&lt;SuyonggaLinkDtoViewModel&gt; parameter;
        /// null, any other parameter type, or an empty sequence disables the command.
        /// </summary>
        private bool CanSuyonggaUnLink(object obj)
        {
            IEnumerable<SuyonggaLinkDtoViewModel> items = obj as IEnumerable<SuyonggaLinkDtoViewModel>;
            if (items != null && items.IsNullOrEmpty() == false)
            {
                return true;
            }

            return false;
        }

        // 수용가연결관리 - 실행명령 Action ---------------------------------------------------------------
        private async void OnSuyonggaUnLink(object obj)
        {
            // Same async void pattern as OnSuyonggaLink, but the target is one row of an
            // already-made link chosen by its LinkKey rather than a temp and real pair.
            try
            {
                if (!CanSuyonggaUnLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수용가 연결 해제: obj={obj}");

                // The pattern match repeats the type test of CanSuyonggaUnLink; toasts and the
                // confirm dialog go to the parent overlay when the parent implements IOverlay,
                // otherwise to this dialog's own overlay.
                if (obj is IEnumerable<SuyonggaLinkDtoViewModel> items)
                {
                    // 공통된 단일 다이얼로그 
                    var owner = (ParentViewModel as IOverlay) ?? Overlay;

                    if (items.IsNullOrEmpty())
                    {
                        owner.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // 2. 다중 선택 검사
                    if (items.Count() > 1)
                    {
                        owner.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // Only one row may be unlinked per call: a selection of several rows is
                    // rejected with a toast just above, so FirstOrDefault returns that single row.
                    SuyonggaLinkDtoViewModel suyonggaLink = items.FirstOrDefault();

                    // LinkKey identifies the existing link; a row without it is treated as not
                    // linked, and nothing is sent.
                    if (string.IsNullOrWhiteSpace(suyonggaLink.LinkKey))
                    {
                        DialogManager.Alert(owner, "해제할 수용가 연결 정보가 없습니다(LinkKey 없음)");
                        return;
                    }

                    string logErrorStr = null;

                    // The result dialogs inside the progress action use Overlay, not the owner
                    // chosen above.
                    if (DialogManager.Confirm(owner, "수용가 연결을 해제 하시겠습니까?") == DialogReturnType.YES)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Query + ": " + Res.common_Begin);

                            // The unlink API takes a sequence, so the single row is wrapped in a
                            // one-element collection expression and sent with SetType.DELETE.
                            IEnumerable<SuyonggaLinkDtoViewModel> suyonggaLinkList = [suyonggaLink];

                            //Server에 질의하여 Query 결과를 가져온다.
                            var r_dqrT = await MainVM.DataQueryMeterAssetManagementSetSuyonggaUnLink(suyonggaLinkList, SetType.DELETE);

                            // Result handling mirrors OnSuyonggaLink: a failed query goes to the
                            // log and a queued alert, and a query that ran sends the same reload
                            // broadcast whatever ResultData says.
                            RunResult runResult = r_dqrT.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                // 성공 메시지 표시
                                if (r_dqrT.ResultData?.IsSuccess != true)
                                    DialogManager.Alert(Overlay, string.IsNullOrWhiteSpace(r_dqrT.ErrorLog) ? "연결 해제에 실패했습니다." : r_dqrT.ErrorLog);
                                else
                                    DialogManager.DisplayMessage(Overlay, "해제가 완료 되었습니다");

                                // 데이터 리로드 메시지 전송: (Target에 명시된 화면들은 지정한 MainMenu를 클릭한 화면과 동일하게 리로드 수행)
                                var rlMsg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MainVM.CurrentTotalMenuItem.MenuID, MainVM.LastAccessMenuItem.MenuID, MenuType.계량기수용가연결관리_수용가연결 }.Distinct().ToList(), MenuType.계량기수용가연결관리_수용가연결);
                                MessagingService.SendMessage(rlMsg);
                            }
                            else
                            {
                                logErrorStr = $"{r_dqrT.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                LogUtil.AddLog(logErrorStr, LogType.ERROR);
                                var act = new Action(() => DialogManager.Alert(Overlay, logErrorStr));
                                BeginInvoke(act);
                            }

                            progress?.Report(Res.common_Query + ": " + Res.common_End);
                        }
                        , message: "연결해제"
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion === 수용가연결관리 Commands ===


        #region === 공통 Commands ===

        // 공통관리 - 조회조건 - 조회명령 Action --------------------------------------------------------------- 
        private bool CanQuery(object obj) => true;
        /// <summary>
        /// Search button handler: the command parameter chooses which lists to query, and it is
        /// stored on QueryParameterVM before QueryAsync reads it back from there.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}");
                // This is an unboxing cast: a null parameter or one of another type throws here,
                // the catch only logs it, and no query runs.
                var qtby = (SuyonggaLinkSearchMode)obj; ;//구분 (임시 / 실 /전체)
                QueryParameterVM.QueryTypeBy = qtby;
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 공통관리 - 조회조건 - 액셀 엑스포트 명령 Action --------------------------------------------------------------- 
        private bool CanExcelExport(object obj) => true;
        /// <summary>
        /// Exports the combined grid only; the temp and real grids are not included.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                // An empty path means the save dialog was cancelled, and nothing is written.
                string filepath = UtilExcel.OpenExcelSaveDialog("계량기수용가연결관리_수용가연결");
                if (string.IsNullOrEmpty(filepath)) return;

                // Each row's Payload becomes one string dictionary whose columns are fixed by
                // ExcelConvertManager for this screen's menu type. The list of dictionaries is
                // turned into a DataTable for the export, so rows follow the order of Items.
                var dics = SuyonggaTotalInfoListVM.Items.Select(c =>
                {
                    var dic = new Dictionary<string, string>();
                    ExcelConvertManager.FixColumnAdd(MenuType.계량기수용가연결관리_수용가연결, dic, c.Payload);
                    return dic;
                }).ToList();
                UtilExcel.PagingExcelExport(filepath, "계량기수용가연결관리", null, UtilExcel.ConvertToDataTable(dics), true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion === 공통 Commands ===


        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Entry point when the dialog is shown: the base load runs first, then exactly one query
        /// with this view model's own parameter object.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);


            // The mode is reset to ALL on every load, so a mode left over from an earlier OnQuery
            // is not reused.
            QueryParameterVM.QueryTypeBy = SuyonggaLinkSearchMode.ALL;

            // Only QueryTypeBy is taken from the caller's parameter; the query always uses
            // QueryParameterVM, so other fields on loadParam are ignored.
            var param = loadParam as SuyonggaLinkQueryParameterDtoViewModel;
            if (param is not null)
            {
                QueryParameterVM.QueryTypeBy = param?.QueryTypeBy ?? SuyonggaLinkSearchMode.ALL;
            }

            // QueryAsync catches its own exceptions and clears LogStr in its finally block before
            // it returns here.
            await QueryAsync(QueryParameterVM);


            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
            }
        }

        /// <summary>
        /// Reload requests from the messaging handler end here and leave all the work to the base
        /// class.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);

        }

        /// <summary>
        /// Registers for reload broadcasts. MessagingService is assigned here, and the unregister
        /// call in Dispose uses it, so InitMessaging has to run before Dispose.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
                // Only messages whose TargetList contains this screen's menu type trigger a
                // reload. The link and unlink handlers send that same type, so the dialog
                // refreshes after its own changes.
                if (message != null && message.TargetList.Contains(MenuType.계량기수용가연결관리_수용가연결))
                {
                    await ReLoadAsync();
                }
            });
        }


        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        #region === Dispose, Destory ------------------------------------

        /// <summary>
        /// Disposes this view model before the base teardown, so handlers, grids and the message
        /// registration are released first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// disposedValue stops the managed cleanup from running twice; base.Dispose is still called
        /// every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Handlers are removed with the same delegates and event names used in the
                    // constructor, before the grids are disposed and nulled below, because removal
                    // needs the grid instances as event sources.
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoByTempListVM, "ItemsLoaded", ItemsLoadedByTemp);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByTempListVM, "ItemCollectionChanged", ItemCollectionChangedByTemp);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByTempListVM, "ItemSelectionChanged", ItemSelectionChangedByTemp);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByTempListVM, "ItemCheckedChanged", ItemCheckedChangedByTemp);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByTempListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByTemp);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoByTempListVM, "CellDoubleClick", CellDoubleClickByTemp);

                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoByRealListVM, "ItemsLoaded", ItemsLoadedByReal);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByRealListVM, "ItemCollectionChanged", ItemCollectionChangedByReal);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByRealListVM, "ItemSelectionChanged", ItemSelectionChangedByReal);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByRealListVM, "ItemCheckedChanged", ItemCheckedChangedByReal);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoByRealListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByReal);
                    WeakEventManager<ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoByRealListVM, "CellDoubleClick", CellDoubleClickByReal);


                    // Each grid is disposed and its property set to null; the null-conditional
                    // calls let this run even if a grid was never created.
                    SuyonggaTotalInfoListVM?.Dispose();
                    SuyonggaTotalInfoListVM = null;
                    SuyonggaTotalInfoByTempListVM?.Dispose();
                    SuyonggaTotalInfoByTempListVM = null;
                    SuyonggaTotalInfoByRealListVM?.Dispose();
                    SuyonggaTotalInfoByRealListVM = null;

                    // Drops this view model's registration for reload messages, so later
                    // broadcasts no longer reach ReLoadAsync on a disposed instance.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }

        #endregion === Dispose, Destory ------------------------------------



        #region === 기타 함수 ---------------------------------------------------------------------------

        /// <summary>
        /// 수용가 연결 정보를 조회하여 출력함
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // run by method : <ViewModelClass>Async()
                // 주의!!! async void OOO()는 사용 불가

                var queryParam = loadParam as SuyonggaLinkQueryParameterDtoViewModel;
                // Anything other than a SuyonggaLinkQueryParameterDtoViewModel skips the server
                // call and is reported through LogStr in the else branch.
                if (queryParam != null)
                {
                    string logErrorStr = null;
                    string queryActionName = "계량기 수용가 연결 정보 조회";
                    // The same mode value both labels the progress message and decides below which
                    // grids are filled.
                    var searchMode = queryParam.QueryTypeBy;

                    // Flags are tested in the order ALL, real, temp, and the label comes from the
                    // first match. Example: a mode with only 임시수용가목록 set gives 임시 수용가 정보 조회; a
                    // mode matching none falls back to the general label.
                    if (searchMode.HasFlag(SuyonggaLinkSearchMode.ALL))
                    {
                        queryActionName = "계량기 수용가 연결 정보 조회";
                    }
                    else if (searchMode.HasFlag(SuyonggaLinkSearchMode.실수용가목록))
                    {
                        queryActionName = "실 수용가 정보 조회";
                    }
                    else if (searchMode.HasFlag(SuyonggaLinkSearchMode.임시수용가목록))
                    {
                        queryActionName = "임시 수용가 정보 조회";
                    }
                    else
                    {
                        queryActionName = "계량기 수용가 연결 정보 조회";
                    }

                    // The progress action runs on the parent overlay when the parent implements
                    // IOverlay, otherwise on this dialog's own overlay.
                    var owner = (ParentViewModel as IOverlay) ?? Overlay;

                    await owner.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Query + ": " + Res.common_Begin);

                        //Server에 질의하여 Query 결과를 가져온다.
                        var r_dqrT = await MainVM.DataQueryMeterAssetManagementGetSuyonggaLinkList(queryParam, searchMode);

                        // One server response carries all three lists; the mode flags choose which
                        // grids are refreshed from it.
                        RunResult runResult = r_dqrT.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            // A successful query with null ResultData leaves all three grids as
                            // they were.
                            var itemList = r_dqrT.ResultData;
                            if (itemList is not null)
                            {
                                // These are separate ifs, not else-ifs, so a mode with several
                                // flags refreshes several grids from the same response; a grid
                                // whose flag is missing keeps its old rows.
                                if (searchMode.HasFlag(SuyonggaLinkSearchMode.임시수용가목록))
                                {
                                    SuyonggaTotalInfoByTempListVM.LoadData(itemList.TempSuyonggaLinkList);
                                }
                                if (searchMode.HasFlag(SuyonggaLinkSearchMode.실수용가목록))
                                {
                                    SuyonggaTotalInfoByRealListVM.LoadData(itemList.RealSuyonggaLinkList);
                                }
                                // The linked (연결완료) flag drives the combined grid,
                                // SuyonggaTotalInfoListVM, with today's links.
                                if (searchMode.HasFlag(SuyonggaLinkSearchMode.연결완료목록))
                                {
                                    SuyonggaTotalInfoListVM.LoadData(itemList.TodaySuyonggaLinkList);
                                }
                            }
                        }
                        else
                        {
                            // Failure text is built the same way as in the link handlers and shown
                            // through a queued alert; the grids keep their previous data.
                            logErrorStr = $"{r_dqrT.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(logErrorStr, LogType.ERROR);

                            var act = new Action(() => DialogManager.Alert(Overlay, logErrorStr));
                            BeginInvoke(act);
                        }

                        progress?.Report(Res.common_Query + ": " + Res.common_End);
                    }
                    , message: queryActionName
                    );
                }
                else
                {
                    // Builds the type-mismatch note. LogStr collects such notes, separated by a
                    // dashed line when it already holds text.
                    string errorStr = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = errorStr ?? "";
                    }
                    else
                    {
                        LogStr = LogStr + "\r\n---------------\r\n" + errorStr;
                    }
                }
                
                // Runs after either branch: any collected LogStr turns IsBusy off, goes to the log
                // and is shown in an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // 종료시 IsBusy false로 해서 로딩바 표시 수동 off
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // The finally block always clears LogStr and IsBusy, so the next call starts with
                // no carried-over error text and the busy flag off, even after a caught exception.
                LogStr = "";
                IsBusy = false;
            }
        }

        #region === 수용가 연결 프로그램  대상 관련 ---------------------

        /// <summary>
        /// Sets the IsMismatchBy flags from a comparison of the real record against the temp
        /// record. Missing data counts as a mismatch: if either selection is null, or the whole
        /// total info is reported changed, every flag becomes true; otherwise all flags are cleared
        /// and only fields whose change flags are set turn true.
        /// </summary>
        private void CheckDiffTempAndReal(SuyonggaLinkDtoViewModel tempItem, SuyonggaLinkDtoViewModel realItem)
        {
            if (tempItem == null && realItem == null)
            {
                ResetMismatchField(true);
                return;
            }

            // vm is the real side and oldVM the temp side; the comparison is always made on the
            // real record with the temp record as its reference.
            var vm = realItem?.RealSuyonggaTotalInfo;
            var oldVM = tempItem?.TempSuyonggaTotalInfo;

            if (tempItem != null && realItem != null)
            {
                // A real row without RealSuyonggaTotalInfo leaves every flag at its previous
                // value, since no branch below runs.
                if (vm != null)
                {
                    // Runs before any IsChangedBy value is read; the values read below come from
                    // vm after this comparison with the temp record.
                    vm.IsDataChangedFrom(oldVM);

                    // A change at the total-info level marks every field as mismatched and returns
                    // here without looking at single fields.
                    if (vm.IsChangedBySuyonggaTotalInfo)
                    {
                        ResetMismatchField(true);
                        return;
                    }

                    // Clearing to false first means any field not assigned below reads as
                    // matching.
                    ResetMismatchField(false);

                    // The district flag comes straight from the city-code change on vm, whatever
                    // the consumer info says.
                    IsMismatchBySiGunGu = vm.IsChangedByCityCdInfo; //시군구주소

                    // An installer mismatch needs a project-level change; inside that, a missing
                    // ProjectSuyonggaInfo counts as changed through ?? true. Example:
                    // IsChangedByProjectSuyonggaInfo true with ProjectSuyonggaInfo null gives
                    // true, and IsChangedByProjectSuyonggaInfo false gives false whatever the user
                    // info says.
                    IsMismatchByInstallWorker = vm.IsChangedByProjectSuyonggaInfo && (vm.ProjectSuyonggaInfo?.IsChangedByRmUnitUserInfo ?? true); //설치업체

                    // The flags in this block are assigned only when the consumer info changed.
                    // Otherwise they stay cleared by the reset above. A null
                    // SuyonggaInfo on the real side flags all five consumer fields.
                    if (vm.IsChangedBySuyonggaInfo == true)
                    {
                        if (vm.SuyonggaInfo == null)
                        {
                            IsMismatchByCustomerNumber = true;  //고객번호
                            IsMismatchBySuyonggaNumber = true;  //수용가번호
                            IsMismatchBySuyonggaName = true;    //수용가명
                            IsMismatchBySuyAddr2 = true;        //수용가주소2
                            IsMismatchBySuyAddr1 = true;        //수용가주소1
                        }
                        else
                        {
                            // With consumer info present, each flag copies the matching
                            // IsChangedBy value of SuyonggaInfo.
                            IsMismatchByCustomerNumber = vm.SuyonggaInfo.IsChangedByCustomerNumber;
                            IsMismatchBySuyonggaNumber = vm.SuyonggaInfo.IsChangedBySuyonggaNumber; //관리번호
                            IsMismatchBySuyonggaName = vm.SuyonggaInfo.IsChangedBySuyName;          // 수용가명
                            IsMismatchBySuyAddr2 = vm.SuyonggaInfo.IsChangedBySuyAddr2;             // 주소2
                        }
                    }

                    // Meter fields are compared only when the meter info as a whole changed;
                    // otherwise they stay false from the reset. A null MeterUnitInfo on the real
                    // side marks every meter field as mismatched.
                    if (vm.IsChangedByMeterUnitInfo == true)
                    {
                        if (vm.MeterUnitInfo == null)
                        {
                            IsMismatchByMeterUnitNumber = true; //계량기번호
                            IsMismatchByFaucetNumber = true; // 조전기번호
                            IsMismatchByMeterUnitType = true;   //계량기형식
                            IsMismatchByFaucetStatus = true;    //개폐기상태
                            IsMismatchByMeterCategory = true;   //계량기종류
                            IsMismatchByCaliber = true;         //구경
                            IsMismatchByBusinessSector = true;  //업종
                            IsMismatchByInstallDate = true;     //설치일자
                            IsMismatchByManufacturer = true;    //제조사(원격)
                        }
                        else
                        {
                            // Each meter flag copies the matching IsChangedBy value of
                            // MeterUnitInfo; the faucet status flag follows the calibration code
                            // change.
                            IsMismatchByMeterUnitNumber = vm.MeterUnitInfo.IsChangedByMeterSerialNumber; //계량기번호
                            IsMismatchByFaucetNumber = vm.MeterUnitInfo.IsChangedByFaucetNumber;         // 조전기번호
                            IsMismatchByMeterUnitType = vm.MeterUnitInfo.IsChangedByMeterType;           //계량기형식
                            IsMismatchByFaucetStatus = vm.MeterUnitInfo.IsChangedByCalibrationCode;      //개폐기상태
                            IsMismatchByMeterCategory = vm.MeterUnitInfo.IsChangedByMeterKind;           //계량기종류
                            IsMismatchByCaliber = vm.MeterUnitInfo.IsChangedByCaliber;                   //구경
                            IsMismatchByBusinessSector = vm.MeterUnitInfo.IsChangedByBusinessSectorCode; //업종                            
                            IsMismatchByManufacturer = true;                                           //제조사(원격)
                            // Install date mismatches when either the transfer date or the install
                            // date changed. Example: the same install date with a different
                            // transfer date gives true.
                            IsMismatchByInstallDate = vm.MeterUnitInfo.IsChangedByMeterTransferDate || vm.MeterUnitInfo.IsChangedByMeterInstallDate;            //설치일자
                        }

                        // Assigned after both branches, so the manufacturer flag ends up taken
                        // from IsChangedByMeterModelInfo whether or not MeterUnitInfo is null.
                        IsMismatchByManufacturer = vm.IsChangedByMeterModelInfo;                  //제조사
                    }
                }
            }
            else
            {
                // Exactly one side is missing here; either way every flag is set to true, so the
                // dialog reports a full mismatch until both rows are chosen.
                if (tempItem == null)
                {
                    ResetMismatchField(true);
                    return;
                }
                else if (realItem == null)
                {
                    ResetMismatchField(true);
                }
            }
        }

        #endregion === 수용가 연결 프로그램  대상 관련 ---------------------


        #region === 수용가연결관리 - 이벤트 ------------------------


        // 수용가 연결현황 > 수용가 연결현황 ----------------------------------------

        /// <summary>
        /// 수용가 연결 - 전체 수용가 데이터 로드
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The count is taken from the grid's Items after the load event, and the same info
            // text pattern is used by the temp and real handlers.
            if (this.SuyonggaTotalInfoListVM != null)
            {
                var loadedCount = SuyonggaTotalInfoListVM.Items.Count();

                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    var q3Param = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                    // Overwrites the shared LastPageQueryParam; the temp and real handlers write
                    // the same property.
                    LastPageQueryParam = q3Param;
                }

                // The info text shows the loaded row count and the word AttachedData when the grid
                // carries attached data, and nothing after the slash otherwise.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {loadedCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// 수용가 연결 - 전체 수용가 데이터 변동사항
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only logs the change with its counts and thread; no view model state is updated for
            // any action.
            var collView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    if (SuyonggaTotalInfoListVM.IsLoaded)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// 수용가 연결 - 전체 수용가 데이터 선택
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first item of the event is used; an event with no items leaves
            // SelectedSuyonggaLink and the info text unchanged.
            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                // Shows the temp and real titles of the link as one string joined by a slash, for
                // example A/B.
                SuyonggaTotalInfoListVM.PaginationInfo = item.Payload.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle + "/" + item.Payload.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle;
                SelectedSuyonggaLink = item.Payload;
            }
        }

        /// <summary>
        /// 수용가 연결 - 전체 수용가 데이터 체크
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // Whether the event's first item is non-null decides between taking the grid's checked
            // rows and an empty sequence; the checked set itself comes from CheckedRawItems, not
            // from the event.
            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                SelectedLinkedSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
            else
            {
                SelectedLinkedSuyonggaList = Enumerable.Empty<SuyonggaLinkDtoViewModel>();
            }


            // The info text lists the real titles of all checked rows and is recomputed after
            // every check change.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }

        /// <summary>
        /// 수용가 연결 - 수용가 데이터 셀 선택
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int cellDispIndex = -1;
            bool isFrozenColumn = false;
            string cellDisplayName = null;
            SelectableItemViewModel<SuyonggaLinkDtoViewModel> rowItem = null;

            // Uses the grid's CurrentCell rather than the cells carried by the event; an invalid
            // current cell leaves rowItem null.
            var cellInfo = SuyonggaTotalInfoListVM.CurrentCell;
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                rowItem = cellInfo.Item as SelectableItemViewModel<SuyonggaLinkDtoViewModel>;
                isFrozenColumn = column.IsFrozen;
                cellDispIndex = column.DisplayIndex;
                cellDisplayName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={cellDispIndex} / displanName={cellDisplayName} / isFrozen={isFrozenColumn}");
            }

            // Only in cell selection mode does a cell change set the selection; there, an invalid
            // current cell makes SelectedSuyonggaLink null.
            if (SuyonggaTotalInfoListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedSuyonggaLink = rowItem?.Payload;
            }
        }

        /// <summary>
        /// 수용가 연결 - 수용가 데이터 셀 더블클릭
        /// </summary>
        private void CellDoubleClick(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A double click is only logged: the row and the first cell's column data go to the
            // log, and no state changes.
            var item = e.RowItem;


            var cellInfo = e.Cells.FirstOrDefault();
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                var rowItem = cellInfo.Item;
                var isFrozenColumn = column.IsFrozen;
                var cellDispIndex = column.DisplayIndex;
                var cellDisplayName = column.Header ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={cellDispIndex} / displanName={cellDisplayName} / isFrozen={isFrozenColumn}");
            }

            if (item != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  " + item?.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle + "/" + item?.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle);
            }
        }



        private void ItemsLoadedByTemp(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoadedByTemp / {SuyonggaTotalInfoByTempListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.SuyonggaTotalInfoByTempListVM != null)
            {
                var loadedCount = SuyonggaTotalInfoByTempListVM.Items.Count();

                if (SuyonggaTotalInfoByTempListVM.PageQueryDelegateParameter != null)
                {
                    var q3Param = SuyonggaTotalInfoByTempListVM.PageQueryDelegateParameter;
                    // Shared LastPageQueryParam, also written by the combined and real grid
                    // handlers.
                    LastPageQueryParam = q3Param;
                }

                SuyonggaTotalInfoByTempListVM.PaginationInfo = $"신규 데이터 로드: {loadedCount}항목 / {(SuyonggaTotalInfoByTempListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChangedByTemp(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collView = SuyonggaTotalInfoByTempListVM.ItemCollectionView;
            if (collView != null)
            {
                LogUtil.AddLog($"ItemCollectionChangedByTemp / Total Count: {collView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    if (SuyonggaTotalInfoByTempListVM.IsLoaded)
                    {

                    }
                }
            }
        }

        private void ItemSelectionChangedByTemp(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChangedByTemp / {SuyonggaTotalInfoByTempListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                SuyonggaTotalInfoByTempListVM.PaginationInfo = item.Payload.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle ?? "";
                // Going through the property setter reruns CheckDiffTempAndReal against the
                // current real selection.
                SelectedSuyonggaLinkByTemp = item.Payload;
            }
        }

        private void ItemCheckedChangedByTemp(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChangedByTemp / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                // Checked temp rows are copied with ToList, so later check changes in the grid
                // leave this list alone until the next event.
                SelectedSuyonggaLinkByTempList = SuyonggaTotalInfoByTempListVM.CheckedRawItems.ToList();
            }
            else
            {
                SelectedSuyonggaLinkByTempList = Enumerable.Empty<SuyonggaLinkDtoViewModel>();
            }
            SuyonggaTotalInfoByTempListVM.PaginationInfo = SuyonggaTotalInfoByTempListVM.CheckedItems.Select(i => i.Payload.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }

        private void SelectedCellCollectionChangedByTemp(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChangedByTemp / {SuyonggaTotalInfoByTempListVM.SelectionMode} / {SuyonggaTotalInfoByTempListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int cellDispIndex = -1;
            bool isFrozenColumn = false;
            string cellDisplayName = null;
            SelectableItemViewModel<SuyonggaLinkDtoViewModel> rowItem = null;

            var cellInfo = SuyonggaTotalInfoByTempListVM.CurrentCell;
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                rowItem = cellInfo.Item as SelectableItemViewModel<SuyonggaLinkDtoViewModel>;
                isFrozenColumn = column.IsFrozen;
                cellDispIndex = column.DisplayIndex;
                cellDisplayName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={cellDispIndex} / displanName={cellDisplayName} / isFrozen={isFrozenColumn}");
            }

            if (SuyonggaTotalInfoByTempListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                // In cell selection mode an invalid current cell sets the temp selection to null,
                // which through the setter marks every mismatch flag true.
                SelectedSuyonggaLinkByTemp = rowItem?.Payload;
            }
        }

        private void CellDoubleClickByTemp(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClickByTemp / {SuyonggaTotalInfoByTempListVM.SelectionMode} / {SuyonggaTotalInfoByTempListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.RowItem;


            var cellInfo = e.Cells.FirstOrDefault();
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                var rowItem = cellInfo.Item;
                var isFrozenColumn = column.IsFrozen;
                var cellDispIndex = column.DisplayIndex;
                var cellDisplayName = column.Header ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={cellDispIndex} / displanName={cellDisplayName} / isFrozen={isFrozenColumn}");
            }

            if (item != null)
            {
                // Logs the temp title of the double-clicked row; no selection or other state
                // changes.
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  " + item?.TempSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle);
            }
        }

        private void ItemsLoadedByReal(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoadedByReal / {SuyonggaTotalInfoByRealListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.SuyonggaTotalInfoByRealListVM != null)
            {
                var loadedCount = SuyonggaTotalInfoByRealListVM.Items.Count();

                if (SuyonggaTotalInfoByRealListVM.PageQueryDelegateParameter != null)
                {
                    var q3Param = SuyonggaTotalInfoByRealListVM.PageQueryDelegateParameter;
                    // Same shared LastPageQueryParam as the other two load handlers.
                    LastPageQueryParam = q3Param;
                }

                SuyonggaTotalInfoByRealListVM.PaginationInfo = $"신규 데이터 로드: {loadedCount}항목 / {(SuyonggaTotalInfoByRealListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChangedByReal(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collView = SuyonggaTotalInfoByRealListVM.ItemCollectionView;
            if (collView != null)
            {
                LogUtil.AddLog($"ItemCollectionChangedByReal / Total Count: {collView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    if (SuyonggaTotalInfoByRealListVM.IsLoaded)
                    {

                    }
                }
            }
        }

        private void ItemSelectionChangedByReal(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChangedByReal / {SuyonggaTotalInfoByRealListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                SuyonggaTotalInfoByRealListVM.PaginationInfo = item.Payload.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle ?? "";
                // Setting the real selection through its property reruns the comparison against
                // the current temp selection.
                SelectedSuyonggaLinkByReal = item.Payload;
            }
        }

        private void ItemCheckedChangedByReal(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChangedByReal / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                // ToList copy of the checked real rows, taken when the event's first item is
                // non-null.
                SelectedSuyonggaLinkByRealList = SuyonggaTotalInfoByRealListVM.CheckedRawItems.ToList();
            }
            else
            {
                SelectedSuyonggaLinkByRealList = Enumerable.Empty<SuyonggaLinkDtoViewModel>();
            }
            SuyonggaTotalInfoByRealListVM.PaginationInfo = SuyonggaTotalInfoByRealListVM.CheckedItems.Select(i => i.Payload.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }

        private void SelectedCellCollectionChangedByReal(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChangedByReal / {SuyonggaTotalInfoByRealListVM.SelectionMode} / {SuyonggaTotalInfoByRealListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int cellDispIndex = -1;
            bool isFrozenColumn = false;
            string cellDisplayName = null;
            SelectableItemViewModel<SuyonggaLinkDtoViewModel> rowItem = null;

            var cellInfo = SuyonggaTotalInfoByRealListVM.CurrentCell;
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                rowItem = cellInfo.Item as SelectableItemViewModel<SuyonggaLinkDtoViewModel>;
                isFrozenColumn = column.IsFrozen;
                cellDispIndex = column.DisplayIndex;
                cellDisplayName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={cellDispIndex} / displanName={cellDisplayName} / isFrozen={isFrozenColumn}");
            }

            if (SuyonggaTotalInfoByRealListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                // Mirror of the temp cell handler: an invalid current cell in cell mode clears the
                // real selection and, through the setter, sets every mismatch flag to true.
                SelectedSuyonggaLinkByReal = rowItem?.Payload;
            }
        }

        private void CellDoubleClickByReal(object sender, ItemsControlViewModel<SuyonggaLinkQueryParameterDtoViewModel, SuyonggaLinkDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClickByReal / {SuyonggaTotalInfoByRealListVM.SelectionMode} / {SuyonggaTotalInfoByRealListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.RowItem;


            var cellInfo = e.Cells.FirstOrDefault();
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                var rowItem = cellInfo.Item;
                var isFrozenColumn = column.IsFrozen;
                var cellDispIndex = column.DisplayIndex;
                var cellDisplayName = column.Header ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={cellDispIndex} / displanName={cellDisplayName} / isFrozen={isFrozenColumn}");
            }

            if (item != null)
            {
                // Logs only the real title of the double-clicked row.
                LogUtil.AddLog($"Selected RowItem By DoubleClick: " + item?.RealSuyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle);
            }
        }


        #endregion 계량기수용가연결관리 - 그리드 이벤트 ------------------------






        #region == 불일치정보 == 


        //불일치 리셋
        private void ResetMismatchField(bool isReset = false)
        {
            // Writes one value into all sixteen flags: true when a side is missing or the whole
            // record differs, false before single fields are compared. Each flag that changes
            // raises IsVerifyMismatch through its setter.
            IsMismatchByCustomerNumber = isReset;
            IsMismatchBySuyonggaNumber = isReset;
            IsMismatchBySuyonggaName = isReset;
            IsMismatchBySiGunGu = isReset;
            IsMismatchBySuyAddr2 = isReset;
            IsMismatchBySuyAddr1 = isReset;
            IsMismatchByInstallWorker = isReset;
            IsMismatchByMeterUnitNumber = isReset;
            IsMismatchByFaucetNumber = isReset;
            IsMismatchByMeterUnitType = isReset;
            IsMismatchByFaucetStatus = isReset;
            IsMismatchByMeterCategory = isReset;
            IsMismatchByCaliber = isReset;
            IsMismatchByBusinessSector = isReset;
            IsMismatchByManufacturer = isReset;
            IsMismatchByInstallDate = isReset;
        }
        #endregion == 불일치정보 == 


        #endregion === 기타 함수 ---------------------------------------------------------------------------
    }
}
