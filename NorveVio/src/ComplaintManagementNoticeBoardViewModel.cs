/*
 * Runs the complaint-management board screen, a dialog view model that pages
 * SuyonggaTotalInfoDtoViewModel rows from MainVM into SuyonggaTotalInfoListVM and acts on the rows
 * a user checks. The constructor hands the query panel this class's query and export commands,
 * builds the list with a keyword filter and weak event subscriptions, and builds the column-filter
 * list from the app config. LoadAsync, the reload message handler and QueryCommand all reach
 * QueryAsync, which starts a first-page query. List events then update SelectedSuyongga, the
 * status text and the bookmark staging lists that gate ApplyInterestSuyonggaCommand. Most other
 * commands open another menu through Overlay.RequestMenu with the single checked row.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Grpc.Core;
using Microsoft.Web.WebView2.Wpf;
using SciChart.Charting.Model;
using SciChart.Charting.Visuals.Axes;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Numerics;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Authentication.ExtendedProtection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Automation.Text;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Linq;
using WF = System.Windows.Forms;
using static LanvoRix.UtilExtensions;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// 유지관리 - 민원관리게시판
    /// </summary>
    public class ComplaintManagementNoticeBoardViewModel : DialogViewModel
    {
        /// <summary>
        /// The parent defaults to null and goes straight to DialogViewModel. The steps below depend
        /// on their order: MainVM must be set before UserInfo and the list are built, and the list
        /// must exist before SelectedSuyongga is assigned, because the setter writes through
        /// MainVM.
        /// </summary>
        public ComplaintManagementNoticeBoardViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "유지관리 종합정보 민원관리 게시판 VM";

            // MainVM is the process-wide ViewModelMain.Instance. The list's page query, the shared
            // sub panel, the app config and the reload targets are all reached through it, so
            // every later step relies on this assignment.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = MainVM.AppConfig.UserInfo;

            // Reading QueryCommand and ExcelExportCommand here creates their RelayCommands through
            // the lazy properties further down. The panel then holds the same instances this class
            // uses, so running them from the panel calls OnQuery and OnExcelExport here.
            this.QueryParameterVM = new NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel(this)
            {
                //-- VM 프로퍼티에서 호출되는 Action or Command 제공
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            this.QueryParameterVM.QueryFilterVM.MoreFilterHeight = 515; //-- 상세조회옵션
            this.QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE);

            // Only these three action flags are turned on. The install, dump and cancel-retrieve
            // flags keep their default false.
            this.IsRegisterMemoEnabled = true;
            this.IsShowMemoEnabled = true;
            this.IsRegisterASEnabled = true;

            // CanExcelExport does not read this flag. Only what is bound to IsExcelExportEnabled
            // changes; the command itself still accepts any argument.
            this.IsExcelExportEnabled = false; //-- 화면대로 출력되지 않는 관계로 비활성화 처리


            // The null check means the list, its filter and its event subscriptions are built only
            // when no list exists yet. The same handlers are removed again in Dispose(bool).
            if (SuyonggaTotalInfoListVM == null)
            {
                // MainVM is the list's parent. PageQueryDelegate points at MainVM's board query,
                // and QueryAsync drives it through PageQueryCommand with a
                // PaginationQueryItemViewModel.
                this.SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,

                    GetItemDisplayNameDelegate = (item) =>
                    {
                        // Rows are shown by SuyonggaTitle, which is also the only text the keyword
                        // filter below matches against.
                        return item.SuyonggaInfo.SuyonggaTitle;
                    },
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementNoticeBoardByComplaintManagement,
                };
                // The filter keeps a row when the keyword is blank, or when the lower-cased title
                // contains the lower-cased keyword. For example, keyword "Ab" keeps a row titled
                // "xabz" and drops one titled "xyz". Objects of any other type always pass. Every
                // row must carry a SuyonggaInfo with a non-null title, because ToLower is called
                // on it.
                this.SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        // The keyword is read on every call rather than captured, so a new
                        // SearchKeyword takes effect the next time the list's view re-applies the
                        // filter.
                        string searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                        {
                            return true;
                        }

                        searchKeyword = searchKeyword.ToLower();

                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                    }
                    else
                    {
                        return true;
                    }
                };
                // InitiaizeVM runs before LoadAsync, as the base lifecycle expects. LoadAsync is
                // started without await because a constructor cannot await, so the rest of the
                // constructor continues while it runs.
                this.SuyonggaTotalInfoListVM.InitiaizeVM();
                this.SuyonggaTotalInfoListVM.LoadAsync();

                // The list gets the same ShowMemoCommand instance, so row-level buttons reach
                // OnShowMemo. CanShowMemo accepts either one row or a non-empty sequence of rows.
                SuyonggaTotalInfoListVM.ShowMemoCommand = this.ShowMemoCommand;

                // WeakEventManager keeps the list from holding a strong reference to this view
                // model. The event names are passed as strings and must match the list's event
                // names exactly, because WeakEventManager throws ArgumentException when it cannot
                // find a named event.
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                // ItemSelectionChanged and ItemCheckedChanged share the same event-args type but
                // go to separate handlers.
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Right after creation there is usually no selected item, so this assigns null.
                // SetProperty then reports no change, and nothing is pushed to the shared sub
                // panel.
                this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }


            //-- DataGrid Column Filter ViewModel 생성            
            this.DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.유지관리종합정보_민원관리게시판);

            //-- Column 선택 VM
            this.ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = this.DataGridColumnFilterListVM
            };


            //-- 화면별 설정값 컨테이터
            if (MainVM.SettingByMenuDict == null)
            {
                // Only makes sure MainVM's per-menu settings dictionary exists for any screen that
                // reads it. This class keeps its own MenuSetting instead, created in LoadAsync.
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }

        #region 기본 프로퍼티 및 Init
        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 메뉴 설정
        /// </summary>
        public SettingByMenu MenuSetting { get; set; }

        /// <summary>
        /// 설명문
        /// </summary>
        string _description = "유지관리 종합정보 - 민원관리 게시판 화면 설명문";
        public string Description
        {
            get => this._description;
            set => SetProperty(ref this._description, value);
        }

        /// <summary>
        /// 민원관리게시판 조회조건 원격지 기본정보 
        /// </summary>
        NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel _queryParameterVM;
        public NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => this._queryParameterVM;
            set => SetProperty(ref this._queryParameterVM, value);
        }


        /// <summary>
        /// 숨김/표시할 DataGrid Column Type 선택 뷰모델
        /// </summary>
        ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => this._columnSelectorVM;
            set => SetProperty(ref this._columnSelectorVM, value);
        }

        /// <summary>
        /// Toggled by OnSelectColumn, so each run of SelectColumnCommand flips the column-selector
        /// panel between shown and hidden.
        /// </summary>
        bool _columnSelectorVisible = default;
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }

        /// <summary>
        /// Set only by the SuyonggaInfoListToBookmarkAdd setter. OnApplyInterestSuyongga reads it
        /// to decide whether to open the interest-group menu.
        /// </summary>
        bool _showBookMarkGroupPopup = default;
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        /// <summary>
        /// True when there are pending bookmark removals and no pending additions. In that case
        /// OnApplyInterestSuyongga deletes directly instead of opening the group menu.
        /// </summary>
        bool _hasOnlyRemoveItems = default;
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd = default;
        /// <summary>
        /// BookMarkStatusChanged assigns a fresh deferred Where query on every call. SetProperty
        /// compares by reference, so the setter logic runs each time. The query re-reads RawItems
        /// whenever it is enumerated, so its contents follow the rows' current BookMarkStat.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // A null or empty add list hides the popup. Any pending addition shows it, and
                    // this in turn decides the value the remove setter computes next.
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

        IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove = default;
        /// <summary>
        /// The setter reads ShowBookMarkGroupPopup, so the add list must be assigned before the
        /// remove list. BookMarkStatusChanged keeps that order.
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
                        // Worked cases: 0 adds and 2 removes gives popup false, so
                        // HasOnlyRemoveItems is true. 1 add and 2 removes gives popup true, so
                        // HasOnlyRemoveItems is false and the removals go to the group menu
                        // together with the additions.
                        HasOnlyRemoveItems = !(ShowBookMarkGroupPopup);
                    }
                }
            }
        }


        /// <summary>
        /// 엑셀 추출 활성화 여부
        /// </summary>
        bool _isExcelExportEnabled = true;
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        bool _isShowMemoEnabled = default;
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        bool _isRegisterMemoEnabled = default;
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        bool _isRegisterASEnabled = default;
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        bool _isInstallDoneManagementEnabled = default;
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }

        bool _isInstallChangeManagementEnabled = default;
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        bool _isRemoteUnitDumpAsNotAvailableEnabled = default;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        bool _isRemoteUnitDumpAsLostEnabled = default;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        bool _isRemoteUnitInstallCancelRetrieveEnabled = default;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }
        #endregion



        #region 검색 수용가 리스트
        /// <summary>
        /// 검색된 수용가 리스트 
        /// </summary>
        ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM = default;
        public ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => this._suyonggaTotalInfoListVM;
            set => SetProperty(ref this._suyonggaTotalInfoListVM, value);
        }


        #region 검색된 수용가 리스트에서 선택된 수용가
        /// <summary>
        /// A cache that is overwritten each time HasSingleSuyongga is read. Nothing else reads it.
        /// </summary>
        bool _hasSingleSuyongga = default;

        /// <summary>
        /// 검색된 수용가 리스트에서 선택된 수용가
        /// (단일 수용가에 대해서 조회했을 경우 자동 선택됨)
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyongga = default;
        /// <summary>
        /// The getter can replace the backing field without going through SetProperty. Reading it
        /// therefore raises no change notification and does not update MainWindowSubPanelVM.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                if (HasSingleSuyongga)
                {
                    // Safe only because HasSingleSuyongga guarantees one item in the list.
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                // Only a real change reaches the shared MainWindowSubPanelVM.SuyonggaTotalInfo, so
                // the main window's side panel shows this screen's current row. That includes
                // clearing it to null.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }


        /// <summary>
        /// 수용가 리스트에 단 1건만 출력되는 경우... 
        /// </summary>
        public bool HasSingleSuyongga
        {
            // Evaluated on every read, so it follows the latest query result without any
            // notification. For example, 1 loaded row gives true and 0 or 2 rows give false.
            get
            {
                // Items is the unfiltered list (the keyword filter applies only to its view), so
                // this counts the rows the query returned.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }
        

        /// <summary>
        /// 수용가 리스트에 출력되는 결과가 없는 경우
        /// </summary>
        public bool HasNoSuyongga
        {
            // True when the query returned no rows; the keyword filter does not change Items.
            get => SuyonggaTotalInfoListVM.Items.Count <= 0;
        }
        #endregion
        #endregion


        #region 마지막 페이징 쿼리
        PaginationQueryItemViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel> _lastPageQueryParam = default;
        /// <summary>
        /// Reset to a first-page request in QueryAsync. ItemsLoaded then replaces it with the
        /// list's PageQueryDelegateParameter, so it reflects the page most recently fetched.
        /// </summary>
        public PaginationQueryItemViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => this._lastPageQueryParam;
            set => SetProperty(ref this._lastPageQueryParam, value);
        }
        #endregion



        #region DataGridColumn 선택 관련 프로퍼티
        /// <summary>
        /// DataGrid Column 선택 뷰모델
        /// </summary>
        ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM = default;
        /// <summary>
        /// Built once in the constructor by CreateDataGridColumnFilterListViewModel and shared with
        /// ColumnSelectorVM. OnExcelExport reads its checked items to choose the exported columns.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => this._dataGridColumnFilterListVM;
            set => SetProperty(ref this._dataGridColumnFilterListVM, value);
        }


        /// <summary>
        /// DataGrid Column 선택 뷰모델 체크된 항목
        /// </summary>
        IEnumerable<DataColumnType> _checkedDataGridColumnTypeList = default;
        /// <summary>
        /// Recomputed as a materialized list each time a column check changes. It decides which
        /// configured columns are marked selected.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => this._checkedDataGridColumnTypeList;
            set => SetProperty(ref this._checkedDataGridColumnTypeList, value);
        }
        #endregion



        #region Commands
        RelayCommand<object> _selectColumnCommand = default;
        /// <summary>
        /// Each command is created on the first read of its property and reused after that. The Can
        /// method passed in is what RelayCommand reports as CanExecute. Every On method also checks
        /// it again, so running a command directly still respects the same rule.
        /// </summary>
        public ICommand SelectColumnCommand => this._selectColumnCommand ?? (this._selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));


        RelayCommand<object> _applyInterestSuyonggaCommand = default;
        /// <summary>
        /// RelayCommand does not re-query CanExecute by itself. LoadAsync and BookMarkStatusChanged
        /// call NotifyCanExecuteChanged on this field after changing IsDirty.
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand => this._applyInterestSuyonggaCommand ?? (this._applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

        RelayCommand<object> _showMemoCommand = default;
        public ICommand ShowMemoCommand => this._showMemoCommand ?? (this._showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

        RelayCommand<object> _excelExportCommand = default;
        public ICommand ExcelExportCommand => this._excelExportCommand ?? (this._excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        RelayCommand<object> _queryCommand = default;
        public ICommand QueryCommand => this._queryCommand ?? (this._queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        RelayCommand<object> _registerMemoCommand = default;
        public ICommand RegisterMemoCommand => this._registerMemoCommand ?? (this._registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));

        RelayCommand<object> _registerASCommand = default;
        public ICommand RegisterASCommand => this._registerASCommand ?? (this._registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

        RelayCommand<object> _maintenanceHistoryBySuyonggaCommand = default;
        public ICommand MaintenanceHistoryBySuyonggaCommand => this._maintenanceHistoryBySuyonggaCommand ?? (this._maintenanceHistoryBySuyonggaCommand = new RelayCommand<object>(OnMaintenanceHistoryBySuyongga, CanMaintenanceHistoryBySuyongga));

        RelayCommand<object> _civilComplaintProcessDetailViewCommand = default;
        public ICommand CivilComplaintProcessDetailViewCommand => this._civilComplaintProcessDetailViewCommand ?? (this._civilComplaintProcessDetailViewCommand = new RelayCommand<object>(OnCivilComplaintProcessDetailView, CanCivilComplaintProcessDetailView));

        RelayCommand<object> _civilComplaintProcessCommand = default;
        public ICommand CivilComplaintProcessCommand => this._civilComplaintProcessCommand ?? (this._civilComplaintProcessCommand = new RelayCommand<object>(OnCivilComplaintProcess, CanCivilComplaintProcess));

        RelayCommand<object> _civilComplaintRemoveCommand = default;
        public ICommand CivilComplaintRemoveCommand => this._civilComplaintRemoveCommand ?? (this._civilComplaintRemoveCommand = new RelayCommand<object>(OnCivilComplaintRemove, CanCivilComplaintRemove));



        bool CanSelectColumn(object obj)
        {
            return true;
        }
        /// <summary>
        /// Like the other handlers here, any exception is caught and logged rather than rethrown.
        /// Most of these are async void, where an escaping exception would be raised on the
        /// synchronization context.
        /// </summary>
        void OnSelectColumn(object obj)
        {
            try
            {
                if (this.CanSelectColumn(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                // The value is logged before the flip, so the log shows the state that was toggled
                // away from.
                ColumnSelectorVisible = !(ColumnSelectorVisible);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }




        //-- 관심 수용가 실행 저장 가능여부 
        bool CanApplyInterestSuyongga(object obj)
        {
            //-- 변경된 관심수용가 정보가 있는 경우만 
            if (IsDirty)
            {
                // IsDirty is set by BookMarkStatusChanged when at least one row has a pending add
                // or remove, and cleared by LoadAsync.
                return true;
            }

            return false;
        }
        /// <summary>
        /// 관심 수용가 실행 저장 
        /// : 관심그룹 팝업 호출 (관심수용가 생성/수정 액션 선택)
        /// : 관심수용가 부착을 제거(N/A)
        /// </summary>
        /// <param name="obj"></param>
        async void OnApplyInterestSuyongga(object obj)
        {
            // Chooses one of two paths from the flags set by BookMarkStatusChanged. If only
            // removals are pending, they are deleted here. If any addition is pending, both lists
            // go to the interest-group menu. If neither flag is set, nothing happens.
            try
            {
                // The same guard as CanExecute, so invoking the command while nothing is pending
                // is a no-op.
                if (this.CanApplyInterestSuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");


                #region 일괄 제거
                // This path ends with the return below, so the group-menu path is never also
                // taken.
                if (HasOnlyRemoveItems)
                {
                    string errorLog = null;

                    // Count() enumerates the deferred removal query, so it reflects the rows'
                    // BookMarkStat at this moment.
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.INFO);
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // The removal list is enumerated again inside this call, with
                        // SetType.DELETE. The result wraps both the query outcome and the per-item
                        // success and failure lists.
                        DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> responseBase = await MainVM.FundamentalDataSaveInterestGroupItem(
                                bookmarkItemList: SuyonggaInfoListToBookmarkRemove,
                                setType: SetType.DELETE);
                        
                        var queryResult = responseBase.QueryResult; //-- 실제 실행한 DB쿼리 결과

                        // IsSuccess covers the request as a whole. Individual rows can still fail,
                        // which shows up only in FailList.
                        if (queryResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = responseBase.ResultData.SuccessList;
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = responseBase.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure raises an alert with both counts but still falls
                            // through to the reload request, so the rows that did succeed are
                            // re-read.
                            if (failList.Any())
                            {
                                // The alert is posted through BeginInvoke instead of being shown
                                // inline from inside the progress action.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }


                            //-- 관심수용가 조회및 갱신 요청                        
                            DataReloadRequestMessageWithTarget<MenuType> reloadRequestMessageWithTarget = new DataReloadRequestMessageWithTarget<MenuType>(
                                targetList: new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                //-- 필요시 추가 대상 등록
                                MenuType.유지관리종합정보_민원관리게시판,
                                MenuType.MAIN
                                }.Distinct().ToList(), //-- 멤버 중복 제거            
                                sender: MenuType.유지관리종합정보_민원관리게시판);
                            // The targets are the current menu, the last accessed menu, this board
                            // and MAIN. Distinct collapses repeats, for example when the current
                            // menu is this board. Because this board is always listed, the handler
                            // registered in InitMessaging reloads this view model too.
                            MessagingService.SendMessage(reloadRequestMessageWithTarget);
                        }
                        else
                        {
                            // Builds the message from the wrapper's ErrorLog and the query
                            // result's code, display error code and reason, separated by CRLF
                            // lines. It is logged and alerted, and no reload is sent.
                            errorLog = $"{responseBase.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";

                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            this.BeginInvoke(() =>
                            {
                                DialogManager.Alert(this.Overlay, errorLog, null, false, false);
                            });
                        }
                        // Reached on both the success and the failure branch, so the progress
                        // display always gets its end report.
                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }
                    , Res.common_BookmarkSuyongga,
                    /*progressBarIsIndeterProperty:*/ true,
                    /*fixshowSplashOverlay:*/ false,
                    /*delay:*/ false,
                    /*closefaster:*/ true);

                    return;
                }
                #endregion
                

                #region 일괄 추가/제거
                if (ShowBookMarkGroupPopup)
                {
                    // Union removes duplicates, so a row present in both lists is passed once. For
                    // example, 2 additions and 1 removal give 3 items as the group menu's
                    // loadParam.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if(bookmarkTargetItems.Count() <= 0)
                    {
                        // An empty target set throws. The outer catch only logs it, so the user
                        // sees no message.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO);
                    // The request task is discarded, so this handler returns without waiting for
                    // the group menu to load.
                    _ = MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.유지관리종합정보_민원관리게시판, loadParam: bookmarkTargetItems);
                    
                    return;
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }




        /// <summary>
        /// Accepts a non-empty sequence of rows, or a single row from a row button. Any other
        /// argument, including null, disables the command.
        /// </summary>
        bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                return true;
            }

            return false;
        }
        async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");


                // For the sequence form, the argument only passes the gate. The row actually used
                // comes from CheckedRawItems, which must hold exactly one row. For example, 3
                // checked rows gives the single-item-only toast.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    }
                    else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                    }
                    else
                    {
                        SuyonggaTotalInfoDtoViewModel item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                        // The memo detail menu opens only when the row's memo reports
                        // IsValidSuyonggaMemo. The row itself is its loadParam. Otherwise a toast
                        // says no memo is registered.
                        if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                        {
                            await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, item);
                        }
                        else
                        {
                            MainVM.ToastAsync("등록된 메모가 없습니다!", NotiLevel.URGENT);
                        }
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    // The single-row form skips the checked-row count and uses the row it was
                    // given.
                    if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, item);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!", NotiLevel.URGENT);
                    }
                }
                else
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }



        bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// Exports only when at least one row is loaded. Cancelling the save dialog gives an empty
        /// path and ends the export silently.
        /// </summary>
        async void OnExcelExport(object obj)
        {
            try
            {
                if (this.CanExcelExport(obj) == false)
                {
                    return;
                }

                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    this.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.URGENT);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("유지관리종합정보_민원관리게시판", false);
                if (filepath.IsNullOrEmpty())
                    return;

                // This runs under MainVM's progress action rather than this dialog's own
                // RunActionInProgressAsync.
                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                    // The rows loaded on screen: the checked columns, then the board's fixed columns.
                    var dics = new List<Dictionary<string, string>>();
                    // Rows are turned into dictionaries on a worker thread. Each row gets one
                    // entry per checked column, taken as the first pair from CheckColumnByDic, and
                    // then the board's fixed columns from FixColumnAdd.
                    await Task.Run(() =>
                    {
                        foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            // When ColumnSelectorVM is null, only the fixed columns are written.
                            if (ColumnSelectorVM != null)
                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                            ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_민원관리게시판, dic, row);
                            dics.Add(dic);
                        }
                    });

                    var addInfos = new Dictionary<string, string>();
                    // The header line is the current filter's start and end dates, each formatted
                    // yyyy-MM-dd and joined by a hyphen.
                    addInfos.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                    // The dictionaries become a DataTable whose columns come from their keys, and
                    // the workbook is written to the chosen path under the board's sheet title.
                    await ObvoTo.UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_민원관리게시판", addInfos, ObvoTo.UtilExcel.ConvertToDataTable(dics), true);
                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }



        bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// The argument is only logged. The query always uses this view model's QueryParameterVM.
        /// </summary>
        async void OnQuery(object obj)
        {
            try
            {
                if (this.CanQuery(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}");

                await this.QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 민원관리게시판 - 메모등록
        /// </summary>
        /// <param name="obj"></param>
        bool CanRegisterMemo(object obj)
        {
            // Every board action shares this test: a non-null, non-empty sequence of rows. Null, a
            // single row or an empty list disables the command.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Apart from the guard and the log entry, the only branch is a toast for a non-sequence
        /// argument, which the guard has already excluded. A non-empty sequence produces just the
        /// log entry.
        /// </summary>
        async void OnRegisterMemo(object obj)
        {
            try
            {
                if (this.CanRegisterMemo(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"메모등록: obj={obj}");
                if (obj is not IEnumerable<SuyonggaTotalInfoDtoViewModel>)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 민원관리게시판 - AS접수등록
        /// </summary>
        /// <param name="obj"></param>
        bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Unlike the history and complaint actions, this one uses the rows passed in rather than
        /// CheckedRawItems, and it allows several. They go to the AS request menu as the tuple
        /// (items, EditModeType.NEW).
        /// </summary>
        async void OnRegisterAS(object obj)
        {
            try
            {
                if (this.CanRegisterAS(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"AS접수등록: obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // Cannot be true once CanRegisterAS has passed, but an empty sequence would
                    // end here with a toast.
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                        return;
                    }

                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, (items, EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        bool CanMaintenanceHistoryBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The argument only passes the gate. The target row is the one entry of CheckedRawItems.
        /// Zero or several checked rows end with a toast and open nothing.
        /// </summary>
        async void OnMaintenanceHistoryBySuyongga(object obj)
        {
            try
            {
                if (CanMaintenanceHistoryBySuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"수용가별 유지관리이력: obj={obj}");


                //-- 수용가를 선택해 상세조회를 요청한 경우
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                }
                else
                {
                    SuyonggaTotalInfoDtoViewModel selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The row is wrapped in a fresh query-parameter view model with a null parent,
                    // which becomes the history menu's loadParam.
                    MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel meterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(null)
                    {
                        SelectedSuyongga = selectedSuyongga
                    };

                    await Overlay.RequestMenu(MenuType.수용가별유지관리이력, null, false, null, MenuType.NONE, meterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        bool CanCivilComplaintProcessDetailView(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Follows the same single-checked-row pattern as the history command, but opens the
        /// complaint detail menu with the same kind of wrapper.
        /// </summary>
        async void OnCivilComplaintProcessDetailView(object obj)
        {
            try
            {
                if (CanCivilComplaintProcessDetailView(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"민원관리게시판 상세보기: obj={obj}");


                //-- 수용가를 선택해 상세조회를 요청한 경우
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                }
                else
                {
                    SuyonggaTotalInfoDtoViewModel selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel meterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(null)
                    {
                        SelectedSuyongga = selectedSuyongga
                    };

                    await Overlay.RequestMenu(MenuType.민원관리게시판_상세보기, null, false, null, MenuType.NONE, meterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        bool CanCivilComplaintProcess(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Again the single-checked-row pattern, this time opening the complaint processing menu.
        /// </summary>
        async void OnCivilComplaintProcess(object obj)
        {
            try
            {
                if (CanCivilComplaintProcess(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"민원처리: obj={obj}");


                //-- 수용가를 선택해 상세조회를 요청한 경우
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.URGENT);
                }
                else
                {
                    SuyonggaTotalInfoDtoViewModel selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel meterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(null)
                    {
                        SelectedSuyongga = selectedSuyongga
                    };

                    await Overlay.RequestMenu(MenuType.민원관리게시판_민원처리, null, false, null, MenuType.NONE, meterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }



        /// <summary>
        /// 민원관리게시판 - 민원삭제
        /// </summary>
        /// <param name="obj"></param>
        bool CanCivilComplaintRemove(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Unlike the detail and process commands, removal accepts any number of checked rows. It
        /// asks for confirmation, deletes in one request, and asks for a reload only when the
        /// request succeeds.
        /// </summary>
        async void OnCivilComplaintRemove(object obj)
        {
            try
            {
                if (this.CanCivilComplaintProcess(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"민원삭제: obj={obj}");
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }
                // The checked rows' complaints are deleted in one request, as the work board deletes its tasks.
                var complaintItemList = SuyonggaTotalInfoListVM.CheckedRawItems.Where(i => i.ComplaintItem != null).Select(i => ComplaintItemDtoViewModel.From(i.ComplaintItem)).ToList();
                // Each item is marked DELETE here in addition to the SetType.DELETE passed with
                // the request.
                complaintItemList.ForEach(i => i.EditMode = EditModeType.DELETE);
                var answer = DialogManager.Confirm(Overlay, $"삭제된 민원 건은, 복구 불가능 합니다.삭제하시겠습니까?\r\n민원 삭제", null, false, false, false, MessageBoxIconType.INFO);
                // Only YES or OK continues. Any other answer returns before anything is sent.
                if (answer != DialogReturnType.YES && answer != DialogReturnType.OK)
                {
                    return;
                }
                // Captured by the lambda and set only when the query fails. It is read after the
                // await completes.
                string? errorLog = null;
                await RunActionInProgressAsync(async (progress) =>
                {
                    var dqr = await MainVM.DataQueryMaintenanceManagementComplaintBoardRegister(complaintItemList, EldaVio.SetType.DELETE, BoardDmlDetailType.요청_삭제);
                    if (!dqr.QueryResult.IsSuccess) errorLog = dqr.ErrorLog;
                }, Res.common_OnQuery);
                // On failure the alert is shown and no reload is sent, so the list keeps showing
                // the rows that were meant to be deleted.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }
                // Unlike the bookmark path, MAIN is not a target. This board is, so its own
                // message handler reloads it.
                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.유지관리종합정보_민원관리게시판 }.Distinct().ToList(), MenuType.유지관리종합정보_민원관리게시판));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion



        #region 비동기 메소드: 초기화(생성자 다음 단계), 로드/재로드(화면전환)
        /// <summary>
        /// 뷰모델 메소드: ViewModelBase
        /// - Data 초기화: 생성자 호출직후
        /// -- 소멸자 호출 이전까지, OR Init() 재호출 이전까지, 1회 호출만 유효
        /// -- Init() 내부에서는 다른 프로퍼티 변경통지 불가
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "") // 기계어코드 소스명 혹은 메소드 명
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// 뷰모델 메소드: ViewModelBase
        /// - Data 로드: InitiaizeVM 이후, 전체화면컨트롤 영역으로 뷰모델이 배치된 이후
        ///   1) 일반화면: 메뉴 최초진입
        ///   2) 팝업화면: DialogManager 에 의해 표시됨
        /// -- 다음번 소멸자 호출 시까지 1회 호출 유효
        /// -- UI 컨트롤 참조 가능
        /// -- ProgressOverlay.RequestMenu() 함수에서 로드시에 호출
        /// </summary>
        /// <param name="loadParam"></param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Base loading runs first. Then the dirty state from earlier bookmark edits is
            // cleared, and the apply command is told to re-query so it shows as disabled.
            await base.LoadAsync(loadParam, caller);

            base.IsDirtyMessageList = Enumerable.Empty<string>();
            this.IsDirty = false;

            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
            // MenuSetting is created on the first load and kept across later loads.
            if (this.MenuSetting == null)
            {
                this.MenuSetting = new SettingByMenu();
            }


            // A MenuType argument means first entry from the menu, so the query uses this view
            // model's own parameters. Any other non-null argument goes to QueryAsync, which
            // queries only for the board's parameter type and records a mismatch otherwise. Null
            // runs no query.
            if (loadParam is MenuType enumLoadParam)
            {
                LogUtil.AddLog("메뉴 초기 진입");
                await QueryAsync(this.QueryParameterVM);
            }
            else if (loadParam is not null)
            {
                await QueryAsync(loadParam);
            }

            //-- 자동복귀 가능하도록, null 갱신은 뒤에..
            if (string.IsNullOrWhiteSpace(base.LogStr) == false)
            {
                // QueryAsync clears LogStr in its finally block, so after a query these checks
                // normally see an empty string. They mainly report text left by base.LoadAsync
                // when no query ran.
                LogUtil.AddLog(base.LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, base.LogStr);
            }


            //-- 자동복귀 가능하도록, null 갱신은 뒤에..
            if (string.IsNullOrWhiteSpace(base.LogStr) == false)
            {
                LogUtil.AddLog(base.LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, base.LogStr);
            }
        }
        /// <summary>
        /// 뷰모델 메소드: ViewModelBase
        /// - Data 로드: 이미 LoadAsync 가 진입한 상태에서, 다시 로드해야 하는 경우 진입
        /// </summary>
        /// <param name="obj"></param>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The argument is ignored. The stored base.LoadParam is passed instead, so a reload
            // repeats the original load request. The message handler calls this with no argument.
            await base.ReLoadAsync(base.LoadParam, caller);
        }


        /// <summary>
        /// 뷰모델 메소드: ViewModelBase
        /// - 메시징 초기화: 생성자 호출직후, 다른 데이터 초기화(InitiaizeVM) 이전 단계에서..
        /// -- 소멸자 호출 이전까지 1회 호출 유효
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "") // 기계어코드 소스명 혹은 메소드 명
        {
            // The base messaging setup runs first. MessagingService must be assigned here, because
            // the commands above send through it and Dispose(bool) unregisters through it.
            base.InitMessaging(caller);

            this.MessagingService = MessagingManager.Instance;
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");

                if (message is DataReloadRequestMessageWithTarget<MenuType> obj)
                {
                    // Reloads only when this board is among the targets. The bookmark delete and
                    // complaint delete paths in this class always include it, so they refresh this
                    // screen as well.
                    if (obj.TargetList.Contains(MenuType.유지관리종합정보_민원관리게시판))
                    {
                        await this.ReLoadAsync();
                    }
                }
            });


            this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                // Selection messages for rows are only logged here.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
            });
        }
        #endregion



        #region 비동기 메소드: 퇴장(화면전환요청 및 윈도우 닫기)
        /// <summary>
        /// 닫기 요청 처리
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        /// <summary>
        /// 뷰모델 메소드: ViewModelBase
        /// - 뷰모델 소멸 시 Dispose 호출
        /// </summary>
        public override void Destroyed()
        {
            // Disposes first so the event handlers and message registrations are removed before
            // the base teardown runs.
            this.Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// Dispose the view-model. 오버라이딩 추가 부분
        /// :: Detached from list events and messaging service
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Removes each subscription added in the constructor, with the same event name and
            // handler. Cleanup happens only when disposing is true and only once, as guarded by
            // disposedValue.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);



                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }

            // Called whatever the state of disposedValue or disposing, so the base class always
            // gets its own cleanup.
            base.Dispose(disposing);
        }
        #endregion



        #region 쿼리 실행 메소드
        /// <summary>
        /// Only the board's query-parameter type starts a query. The matched instance just selects
        /// the branch, and the pagination request below is built from the QueryParameterVM
        /// property. Errors go to LogStr and are alerted once at the end.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel _loadParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");


                        //-- 초기화 즉, 페이지 인덱스는 1페이지로 초기화해야 함
                        LastPageQueryParam = new PaginationQueryItemViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };

                        // AsAsync is false on the request, and Execute runs inside an awaited
                        // Task.Run. The end report therefore follows the return of
                        // PageQueryCommand.Execute, and the page query runs off the calling
                        // thread.
                        await Task.Run(() =>
                        {
                            //-- 최종쿼리 실행
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        

                        progress?.Report($"{Res.common_End}");
                    }
                    , Res.common_OnQuery,
                    /*progressBarIsIndeterProperty:*/ true,
                    /*fixshowSplashOverlay:*/ false,
                    /*delay:*/ false,
                    /*closefaster:*/ true);
                }
                else
                {
                    // A mismatch is appended to any existing LogStr with a dashed separator line.
                    // For example, existing text "A" becomes "A", CRLF, the dashes, CRLF and then
                    // "loadParam type mismatch: X".
                    string tempLogStr = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(base.LogStr))
                    {
                        base.LogStr = $"{tempLogStr}";
                    }
                    else
                    {
                        base.LogStr = base.LogStr + $"\r\n---------------\r\n{tempLogStr}";
                    }
                }

                // IsBusy is cleared before the alert so the screen is not left busy behind the
                // dialog.
                if (string.IsNullOrWhiteSpace(base.LogStr) == false)
                {
                    this.IsBusy = false;

                    //-- 자동복귀 가능하도록, null 갱신은 뒤에..
                    LogUtil.AddLog(base.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, base.LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit path, so each query starts with no
                // leftover error text.
                base.LogStr = "";
                this.IsBusy = false;
            }
        }
        #endregion



        #region 체크필터뷰모델
        /// <summary>
        /// DataGrid Column Filter ViewModel 생성
        /// </summary>
        /// <returns></returns>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            // Builds the column picker for one filter target from
            // MainVM.AppConfig.DataGridColumnFilteListDict. The first instance with a null parent
            // is replaced right away by one parented to this view model.
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null); //-- Dummy
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.ColumnName;
                    },
                    GetItemCategoryDelegate = (item) =>
                    {
                        return item.ColumnGroup;
                    }
                };
                // The keyword match is case-insensitive and tests ColumnName only. A blank keyword
                // or a non-column object always passes.
                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        string searchKeyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                        {
                            return true;
                        }

                        searchKeyword = searchKeyword.ToLower();

                        string columnName = item.ColumnName.ToLower();
                        string columnGroup = item.ColumnGroup.ToLower();

                        return columnName.Contains(searchKeyword);
                    }
                    else
                    {
                        return true;
                    }
                };
                listVM.InitiaizeVM();
                // Subscribed with a plain += because the list belongs to this view model. It fires
                // on every check change, including the initial checks set below.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    //-- 체크된 항목에 의한 필터링 대상 Column Check
                    CheckedDataGridColumnTypeList = (listVM?.CheckedItems.Select(i => i.Payload)).Select(i => i.ColumnType).ToList(); // <-- IEnumerable 만 허용


                    //-- 고정 선택 항목 또는 체크된 항목만 선택 상태로 설정
                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (item.IsFixedSelected || this.CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }


                    int selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    int notSelItemsCount = listVM.Items.Where(i => !(i.IsSelected)).Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    // The checked columns' display names are summarized into PaginationInfo with
                    // AggregatedPrint, the same way checked rows are summarized for the main list.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(displayItemCount: 1, unit: "항목");
                };

                // The dictionary indexer throws KeyNotFoundException when the target has no entry.
                // The catch below then returns an empty list instead.
                List<DataColumnItem> columnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (columnFilterList.IsNullOrEmpty() == false)
                {
                    //-- 기본 DataGridColumn 선택
                    listVM.LoadData(columnFilterList, false);

                    // After loading, each wrapper and its payload take their IsSelected value from
                    // the config item with the same ColumnType. The nested loops compare every
                    // pair.
                    foreach (var columnArea in listVM.Items)
                    {
                        //-- 선택된 항목들에 대한 체크
                        foreach (var item in columnFilterList)
                        {
                            if (item.ColumnType == columnArea.Payload.ColumnType)
                            {
                                columnArea.Payload.IsSelected = columnArea.IsSelected = item.IsSelected;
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
                // The constructor always gets a usable, if empty, list even when building from the
                // config fails.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        #endregion



        #region SuyonggaTotalInfoListVM 관련 이벤트 핸들러
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;
            // Only a failed run raises an alert, with the run's Reason, posted through
            // BeginInvoke. A successful run is silent.
            if (runResult.IsSuccess == false)
            {
                string errLog = null;

                errLog = runResult.Reason;
                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(this.Overlay, errLog);
                });
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                int currentItemsCount = SuyonggaTotalInfoListVM.Items.Count();
                // Keeps LastPageQueryParam in step with the page the list last requested, so later
                // paging continues from there.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // The status line shows how many rows are now loaded, and adds "AttachedData" when
                // the list carries attached data.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {currentItemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ListCollectionView collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;

            if (collectionView != null)
            {
                // collectionView.Count is the count after the keyword filter, so it can be lower
                // than Items.Count.
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first selected row is used. It becomes SelectedSuyongga and is shown as
            // title/MeterManId. An empty selection leaves SelectedSuyongga unchanged.
            var selItem = e.Items.FirstOrDefault();
            if (selItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{selItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selItem.Payload.SuyonggaInfo.MeterManId}";
                this.SelectedSuyongga = selItem.Payload;
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            //-- 다중선택 표시
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(displayItemCount: 1, unit: "항목");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {

            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;

            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> selectableItemViewModel = null;

            var currentCell = SuyonggaTotalInfoListVM.CurrentCell; //-- 선택된 처음 셀
            if (currentCell.IsValid)
            {
                var cellInfoColumn = currentCell.Column;

                selectableItemViewModel = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = cellInfoColumn.IsFrozen;
                displayIndex = cellInfoColumn.DisplayIndex;
                displanName = cellInfoColumn.Header?.ToString() ?? "TemplateCol";


                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }


            // SelectedSuyongga follows the current cell only in cell selection mode. If the
            // current cell is not valid there, the row view model stays null and SelectedSuyongga
            // is cleared.
            if (SuyonggaTotalInfoListVM.SelectionUnit != DataGridSelectionUnit.Cell)
            {
                return;
            }

            //-- 단일 항목 수용가 정보 표시
            this.SelectedSuyongga = selectableItemViewModel?.Payload;
        }


        private async void CellDoubleClick(object sender, ItemsControlViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // The row and the first double-clicked cell are only logged. No menu is opened from
            // here.
            var suyonggaTotalInfo = e.RowItem;



            var currentCell = e.Cells.FirstOrDefault(); //-- 더블클릭된 셀
            if (currentCell.IsValid)
            {
                var cellInfoColumn = currentCell.Column;

                bool isFrozen = cellInfoColumn.IsFrozen;
                int displayIndex = cellInfoColumn.DisplayIndex;
                object displanName = cellInfoColumn.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }


            if(suyonggaTotalInfo != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={suyonggaTotalInfo?.SuyonggaInfo.SuyName}");
            }
        }



        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // Read only for the log line below; it may be null when no row is selected.
            var targetItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={targetItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={targetItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            // A row is pending when its BookMarkStat is exactly NO|INTERIM_ADD or exactly
            // YES|INTERIM_REMOVE. Any other flag combination does not count.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => { return (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)); });
            if (IsDirty)
            {
                int totalCount = SuyonggaTotalInfoListVM.RawItems.Count(i => { return (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)); });

                // The add list is assigned before the remove list because the remove setter reads
                // ShowBookMarkGroupPopup, which the add setter sets.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => { return (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)); });
                int addCount = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => { return (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)); });
                int removeCount = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> dirtyMessageList = new List<string>();
                string msg = $"- {Res.common_InterestGroup}";

                string all = $"{Res.common_All}: {totalCount}";
                string add = null;
                string remove = null;
                if (addCount > 0)
                {
                    add = $" / {Res.common_Add}: {addCount}";
                }
                if (removeCount > 0)
                {
                    remove = $" / {Res.common_Delete}: {removeCount}";
                }
                // For example, 2 pending adds and 1 pending remove give "- group(All: 3 / Add: 2 /
                // Delete: 1)" with the localized labels. With no removals, the delete part is left
                // out.
                msg = msg + $"({all}{add}{remove})";
                dirtyMessageList.Add(msg);

                IsDirtyMessageList = dirtyMessageList;
            }
            else
            {
                // When nothing is pending, only the message list is cleared. The staging lists
                // keep their last queries, and the apply command stays disabled because IsDirty is
                // false.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Without this call, the apply button would keep its old enabled state, since
            // RelayCommand does not re-query CanExecute on its own.
            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion
    }
}
