using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CMD = PellaRen;
using Res = NorveVio.Localization.Res;
using Res2 = FensaTia.Localization.Res;

namespace NorveVio
{
    public class AbnormalUsagedDetectExceptionManagementViewModel : DialogViewModel
    {
        public ViewModelMain MainVM { get; set; }

        public UserItemInfo UserInfo { get; set; }

        private SettingType _settingType = SettingType.PerSuyongga;
        public SettingType SettingType
        {
            get => _settingType;
            set => SetProperty(ref _settingType, value);
        }

        // 조회 파라메터
        private AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel? _queryParameterVM;
        public AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel? QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        // 목록 VM
        private ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>? _abnormalUsageCriteriaItemExceptListVM = null;
        public ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>? AbnormalUsageCriteriaItemExceptListVM
        {
            get => _abnormalUsageCriteriaItemExceptListVM;
            set => SetProperty(ref _abnormalUsageCriteriaItemExceptListVM, value);
        }

        //목록 선택 아이템
        private AbnormalUsageCriteriaItemExceptDtoViewModel? _selectedAbnormalUsageCriteriaItemExcept = null;
        public AbnormalUsageCriteriaItemExceptDtoViewModel? SelectedAbnormalUsageCriteriaItemExcept
        {
            get => _selectedAbnormalUsageCriteriaItemExcept;
            set => SetProperty(ref _selectedAbnormalUsageCriteriaItemExcept, value);
        }

        //목록 선택 아이템 상세 정보
        private AbnormalUsageCriteriaItemExceptDetailDtoViewModel? _selectedAbnormalUsageCriteriaItemExceptDetail = null;
        public AbnormalUsageCriteriaItemExceptDetailDtoViewModel? SelectedAbnormalUsageCriteriaItemExceptDetail
        {
            get => _selectedAbnormalUsageCriteriaItemExceptDetail;
            set => SetProperty(ref _selectedAbnormalUsageCriteriaItemExceptDetail, value);
        }

        private PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>? _lastPageQueryParam;
        public PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        #region 대상 수용가 정보 List

        // 상세 목록 VM
        private ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>? _abnormalUsageCriteriaItemBySuyonggaListVM = null;
        public ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>? AbnormalUsageCriteriaItemBySuyonggaListVM
        {
            get => _abnormalUsageCriteriaItemBySuyonggaListVM;
            set => SetProperty(ref _abnormalUsageCriteriaItemBySuyonggaListVM, value);
        }

        //상세 목록 선택 아이템
        private AbnormalUsageCriteriaItemBySuyonggaDtoViewModel? _selectedAbnormalUsageCriteriaItemBySuyongga = null;
        public AbnormalUsageCriteriaItemBySuyonggaDtoViewModel? SelectedAbnormalUsageCriteriaItemBySuyongga
        {
            get => _selectedAbnormalUsageCriteriaItemBySuyongga;
            set => SetProperty(ref _selectedAbnormalUsageCriteriaItemBySuyongga, value);
        }

        #endregion


        #region 하단 정보 List

        //상세 목록 조회 파라메터
        private AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel? _queryParameterByDetailVM;
        public AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel? QueryParameterByDetailVM
        {
            get => _queryParameterByDetailVM;
            set => SetProperty(ref _queryParameterByDetailVM, value);
        }

        // 상세 목록 VM
        private ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>? _abnormalUsageCriteriaItemExceptDetailListVM = null;
        public ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>? AbnormalUsageCriteriaItemExceptDetailListVM
        {
            get => _abnormalUsageCriteriaItemExceptDetailListVM;
            set => SetProperty(ref _abnormalUsageCriteriaItemExceptDetailListVM, value);
        }

        private PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>? _lastPageQueryParamByDetail;
        public PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>? LastPageQueryParamByDetail
        {
            get => _lastPageQueryParamByDetail;
            set => SetProperty(ref _lastPageQueryParamByDetail, value);
        }

        #endregion

        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }



        // Command
        private RelayCommand<object>? _queryCommand;      // 조회 커맨드
        private RelayCommand<object>? _excelExportCommand;   // 엑셀 내보내기 커맨드
        private RelayCommand<object>? _showMemoCommand;       // 메모 보기 커맨드
        private RelayCommand<object>? _exceptionReleaseCommand;     // 예외 해제 커맨드
        private RelayCommand<object>? _exceptionModifyCommand;          // 수정 커맨드



        public AbnormalUsagedDetectExceptionManagementViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {

            WhoAmI = "사용량/지침 이상 감지 예외관리  VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "사용량/지침 이상 감지 예외관리";

            // 조회 파라메터
            QueryParameterVM = new AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };


            // The filter area is fixed at 90 units high for this screen.
            QueryParameterVM.QueryFilterVM.Height = 90;

            // 목록 VM
            if (AbnormalUsageCriteriaItemExceptListVM == null)
            {
                AbnormalUsageCriteriaItemExceptListVM = new ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => $"{item.AbnormalThresSettingExceptId}",
                    GetItemCategoryDelegate = (item) => $"{item.AbnormalThresSettingExceptId}",
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementHistory,
                };


                // The filter matches the reason text without regard to case. A blank keyword shows
                // all rows, and objects of any other type are never hidden.
                AbnormalUsageCriteriaItemExceptListVM.Filter = (obj) =>
                {
                    if (obj is AbnormalUsageCriteriaItemExceptDtoViewModel item)
                    {
                        var keyword = AbnormalUsageCriteriaItemExceptListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();
                        return item.Reason.ToLower().Contains(keyword);
                    }
                    return true;
                };


                AbnormalUsageCriteriaItemExceptListVM.InitiaizeVM();
                // LoadAsync is not awaited. The list starts loading while the constructor goes on
                // to attach handlers.
                AbnormalUsageCriteriaItemExceptListVM.LoadAsync();
                // List Event Handler
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, RunResultEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, EventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Set the selected item
                SelectedAbnormalUsageCriteriaItemExcept = AbnormalUsageCriteriaItemExceptListVM.SelectedItem?.Payload;
            }

            // 상세 VM
            if (AbnormalUsageCriteriaItemExceptDetailListVM == null)
            {
                AbnormalUsageCriteriaItemExceptDetailListVM = new ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => $"{item.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptId}",
                    GetItemCategoryDelegate = (item) => $"{item.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptId}",
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementDetailHistory,
                };


                // The detail list filters on the reason of its parent exception, with the same
                // case-insensitive rules as the main list.
                AbnormalUsageCriteriaItemExceptDetailListVM.Filter = (obj) =>
                {
                    if (obj is AbnormalUsageCriteriaItemExceptDetailDtoViewModel item)
                    {
                        var keyword = AbnormalUsageCriteriaItemExceptDetailListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();
                        return item.AbnormalUsageCriteriaItemExcept.Reason.ToLower().Contains(keyword);
                    }
                    return true;
                };


                AbnormalUsageCriteriaItemExceptDetailListVM.InitiaizeVM();
                AbnormalUsageCriteriaItemExceptDetailListVM.LoadAsync();
                // List Event Handler
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, RunResultEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "RunCompleted", RunCompletedByDetail);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, EventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemsLoaded", ItemsLoadedByDetail);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemCollectionChanged", ItemCollectionChangedByDetail);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemSelectionChanged", ItemSelectionChangedByDetail);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemCheckedChanged", ItemCheckedChangedByDetail);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByDetail);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "CellDoubleClick", CellDoubleClickByDetail);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "BookMarkStatusChanged", BookMarkStatusChangedByDetail);

                // Set the selected item
                SelectedAbnormalUsageCriteriaItemExceptDetail = AbnormalUsageCriteriaItemExceptDetailListVM.SelectedItem?.Payload;
            }

            // 상세 목록 VM
            if (AbnormalUsageCriteriaItemBySuyonggaListVM == null)
            {
                AbnormalUsageCriteriaItemBySuyonggaListVM = new ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => $"{item.SuyonggaTotalInfo.SuyonggaInfo?.SuyName ?? ""}",
                    GetItemCategoryDelegate = (item) => $"{item.SuyonggaTotalInfo.SuyonggaInfo?.SuyonggaNumber ?? ""}",
                };


                // The customer list filters on customer name. The display delegates above guard
                // against missing SuyonggaInfo, but this filter does not.
                AbnormalUsageCriteriaItemBySuyonggaListVM.Filter = (obj) =>
                {
                    if (obj is AbnormalUsageCriteriaItemBySuyonggaDtoViewModel item)
                    {
                        var keyword = AbnormalUsageCriteriaItemBySuyonggaListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();
                        return item.SuyonggaTotalInfo.SuyonggaInfo.SuyName.ToLower().Contains(keyword);
                    }
                    return true;
                };


                AbnormalUsageCriteriaItemBySuyonggaListVM.InitiaizeVM();
                AbnormalUsageCriteriaItemBySuyonggaListVM.LoadAsync();
                // List Event Handler
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, RunResultEventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "RunCompleted", RunCompletedBySuyongga);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, EventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemsLoaded", ItemsLoadedBySuyongga);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemCollectionChanged", ItemCollectionChangedBySuyongga);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemSelectionChanged", ItemSelectionChangedBySuyongga);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemCheckedChanged", ItemCheckedChangedBySuyongga);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedBySuyongga);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "CellDoubleClick", CellDoubleClickBySuyongga);
                WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "BookMarkStatusChanged", BookMarkStatusChangedBySuyongga);

                // Set the selected item
                SelectedAbnormalUsageCriteriaItemBySuyongga = AbnormalUsageCriteriaItemBySuyonggaListVM.SelectedItem?.Payload;
            }

        }




        #region 1. Command

        #region 조회 Command
        public ICommand QueryCommand
        {
            // The command is created on first access and then reused. The constructor reads this
            // property before building the query parameter, so the parameter gets this same
            // instance.
            get => _queryCommand ?? (_queryCommand = new RelayCommand<object>((obj) => OnQuery(obj), (obj) => CanQuery(obj)));
        }
        private bool CanQuery(object obj)
        {
            return true;
        }

        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}", logSrcType: LogSrcType.PC);
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
            }
        }

        #endregion

        #region 엑셀 내보내기 Command

        public ICommand ExcelExportCommand
        {
            get =>
                _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>((obj) => OnExcelExport(obj),
                    (obj) => CanExcelExport(obj)));
        }

        private bool CanExcelExport(object obj)
        {
            return true;
        }

        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false)
                {
                    return;
                }

                // Export is refused when the list holds no rows, before any dialog or file prompt
                // is shown.
                if (AbnormalUsageCriteriaItemExceptListVM.Items.Count() == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}", logSrcType: LogSrcType.PC);
                // dics is replaced at the start of every export, so rows from an earlier export
                // never carry into a new file.
                dics = new List<Dictionary<string, string>>();

                IsBusy = true;

                // The dialog offers three labelled buttons. The current-page export runs on
                // OK and the all-pages export on Apply. Any other result falls through and
                // nothing is exported.
                var res = DialogManager.ConfirmAlt(Overlay, Res.app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: new List<string> { "현재", "전체", "취소" });
                if (res == DialogReturnType.OK)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("이상사용량감지예외관리_현재");
                    // An empty path means the save dialog was cancelled, and nothing is written.
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG, logSrcType: LogSrcType.PC);
                        progress?.Report(Res2.common_Excel + ": " + Res2.common_Begin);

                        // 현재 항목
                        await Task.Run(() =>
                        {
                            // Only the rows already loaded into the list are exported here, not
                            // the other pages on the server.
                            foreach (var item in AbnormalUsageCriteriaItemExceptListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> newrow = new Dictionary<string, string>();

                                ExcelConvertManager.FixColumnAdd(MenuType.이상사용량감지예외관리, newrow, item);
                                dics.Add(newrow);

                            }
                        });

                        var dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "이상사용량감지예외관리", null, dt);



                        progress?.Report(Res2.common_Excel + ": " + Res2.common_End);

                    }, message: "");
                }
                else if (res == DialogReturnType.APPLY)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("이상사용량감지예외관리_전체");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG, logSrcType: LogSrcType.PC);
                        progress?.Report(Res2.common_Begin ?? "");



                        // 전체 항목
                        int pagesize = 500;


                        // 전체 항목 조회
                        double totalcnt = AbnormalUsageCriteriaItemExceptListVM.TotalItemsCount;
                        // Page count rounds up so the last partial page is still fetched. For
                        // example, 1201 rows with 500 per page gives 2.402, which becomes 3 pages.
                        // With 0 rows the range is empty and no request is sent.
                        int totalpage = (int)Math.Ceiling(totalcnt / pagesize);
                        var range = Enumerable.Range(1, totalpage);

                        foreach (var i in range)
                        {
                            // Page numbers start at 1 because they come from Enumerable.Range(1,
                            // totalpage). Each request reuses the current QueryParameterVM, so
                            // every page is fetched with the filter currently on screen.
                            var pagingQueryParameter = new PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, i, pagesize, QueryParameterVM)
                            {
                                AsAsync = true
                            };
                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                            // A failed page stops the export with an alert, so no partial file is
                            // written.
                            var res = await MainVM.DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementHistory(pagingQueryParameter, false);
                            if (res.QueryResult.IsSuccess)
                            {
                                var result = res.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                                if (result.IsNullOrEmpty() == false)
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var item in result)
                                        {
                                            Dictionary<string, string> newrow = new Dictionary<string, string>();

                                            ExcelConvertManager.FixColumnAdd(MenuType.이상사용량감지예외관리, newrow, item);
                                            dics.Add(newrow);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{res.ErrorLog}\r\n- {res.QueryResult.ResultCode}({Res2.common_ErrorCode}: {res.QueryResult.ResultErrorCodeDisplay})\r\n- {res.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"));
                                return;
                            }
                            // Each page request is followed by a short pause before the next one,
                            // so the export never sends page requests back to back.
                            await Task.Delay(100);
                        }


                        // 엑셀 저장 (BA 검색쿼리 버그로 메모리에서 저장하도록 변경.
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // All rows are gathered in memory first and written to the file in one
                        // call at the end. A very large export therefore holds every row in dics
                        // until the save finishes.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "이상사용량감지예외관리");

                    }, message: "");

                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        #region 메모 보기 Command

        public ICommand ShowMemoCommand
        {
            get => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>((obj) => OnShowMemo(obj), (obj) => CanShowMemo(obj)));
        }

        private bool CanShowMemo(object? obj)
        {
            // The memo command is enabled only when the parameter is a non-empty sequence of
            // detail items.
            if (obj is IEnumerable<AbnormalUsageCriteriaItemExceptDetailDtoViewModel> items && (items.IsNullOrEmpty() == false))
            {
                return true;
            }
            return false;
        }

        private async void OnShowMemo(object? obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res2.common_MemoShow}: obj={obj}", logSrcType: LogSrcType.PC);

                #region 대상 아이템 가져오기

                if (obj is IEnumerable<AbnormalUsageCriteriaItemExceptDetailDtoViewModel> items && (items.IsNullOrEmpty() == false))
                {
                    if (AbnormalUsageCriteriaItemExceptDetailListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res2.common_NoSelectedItems);
                        return;
                    }

                    // Exactly one checked detail row is required. Zero or several checked rows
                    // stop with a toast.
                    if (AbnormalUsageCriteriaItemExceptDetailListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res2.common_SelectSingleItemOnly);
                        return;
                    }

                    var keyItem = AbnormalUsageCriteriaItemExceptDetailListVM.CheckedRawItems.FirstOrDefault();
                }
                else
                {
                    MainVM.ToastAsync(Res2.common_NoSelectedItems);
                    return;
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
            }
        }

        #endregion


        #region 예외 해제 Command

        public ICommand ExceptionReleaseCommand
        {
            get => _exceptionReleaseCommand ?? (_exceptionReleaseCommand = new RelayCommand<object>((obj) => OnExceptionRelease(obj), (obj) => CanExceptionRelease(obj)));
        }

        /// <summary>
        /// Release accepts either one detail item, or a non-empty sequence of customer rows.
        /// Anything else disables the command.
        /// </summary>
        private bool CanExceptionRelease(object obj)
        {
            if (obj is AbnormalUsageCriteriaItemExceptDetailDtoViewModel item)
            {
                return true;
            }
            else if (obj is IEnumerable<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel> items && (items.IsNullOrEmpty() == false))
            {
                return true;
            }



            return false;
        }

        private async void OnExceptionRelease(object obj)
        {
            try
            {
                if (CanExceptionRelease(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"예외 해제: obj={obj}", logSrcType: LogSrcType.PC);


                // 예외 해제
                var alertret = DialogManager.Confirm(Overlay, $"변경사항은 즉시 반영됩니다. 진행하시겠습니까? \r\n-예외 해제 확인");
                LogUtil.AddLog($"확인메시지 결과={alertret}", logSrcType: LogSrcType.PC);
                // Both Button4 and Button1 count as confirmation. Every other dialog result
                // cancels the release before any server call.
                if (alertret != DialogReturnType.YES && alertret != DialogReturnType.OK)
                {
                    return;
                }


                if (obj is AbnormalUsageCriteriaItemExceptDetailDtoViewModel)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG, logSrcType: LogSrcType.PC);
                        progress?.Report(Res2.common_Begin ?? "");
                        string? errorLog = null;

                        // The release request always carries exactly one item, the currently
                        // selected detail.
                        var checkitems = new List<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>
                        {
                            SelectedAbnormalUsageCriteriaItemExceptDetail
                        };

                        // Deletion is requested with SetType.DELETE. The change takes effect at
                        // once, which is why the confirmation text above says so.
                        var res = await MainVM.DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionSave(checkitems, SetType.DELETE, true, true, false);
                        var rslt = res.QueryResult;

                        if (rslt.IsSuccess)
                        {
                            var successList = res.ResultData.SuccessList;
                            var failList = res.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", logSrcType: LogSrcType.PC);
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // After a successful release, a reload message is sent that targets
                            // this menu. The handler in InitMessaging picks it up and reloads this
                            // screen and any other open instance of it.
                            var reload = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.이상사용량감지예외관리 }.Distinct().ToList(), MenuType.이상사용량감지예외관리);
                            MessagingService.SendMessage(reload);
                        }
                        else
                        {
                            // On failure, the server result code, display code and reason are
                            // joined into a single alert. The alert is shown through BeginInvoke
                            // because this code runs inside the progress action.
                            errorLog = $"{res.ErrorLog}\r\n- {rslt.ResultCode}({Res2.common_ErrorCode}: {rslt.ResultErrorCodeDisplay})\r\n- {rslt.Reason}";
                            LogUtil.AddLog(errorLog, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }


                        progress?.Report(Res2.common_End ?? "");

                    }, message: "이상 사용량 감지 예외 관리 - 예외 해제");

                    return;
                }
                else if (obj is IEnumerable<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel> items && (items.IsNullOrEmpty() == false))
                {
                    // A checked customer row is required only in DefaultSetting mode. In the other
                    // setting modes the release goes ahead without checking the list.
                    if (SettingType == SettingType.PerSuyongga)
                    {
                        // 선택된 Item 없음
                        if (AbnormalUsageCriteriaItemBySuyonggaListVM.CheckedRawItems.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync(Res2.common_NoSelectedItems);
                            return;
                        }
                    }

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG, logSrcType: LogSrcType.PC);
                        progress?.Report(Res2.common_Begin ?? "");
                        string? errorLog = null;

                        var checkitems = new List<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>
                        {
                            SelectedAbnormalUsageCriteriaItemExceptDetail
                        };

                        var res = await MainVM.DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionSave(checkitems, SetType.DELETE, true, true, false);
                        var rslt = res.QueryResult;

                        if (rslt.IsSuccess)
                        {
                            var successList = res.ResultData.SuccessList;
                            var failList = res.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", logSrcType: LogSrcType.PC);
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            var reload = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.이상사용량감지예외관리 }.Distinct().ToList(), MenuType.이상사용량감지예외관리);
                            MessagingService.SendMessage(reload);
                        }
                        else
                        {
                            errorLog = $"{res.ErrorLog}\r\n- {rslt.ResultCode}({Res2.common_ErrorCode}: {rslt.ResultErrorCodeDisplay})\r\n- {rslt.Reason}";
                            LogUtil.AddLog(errorLog, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }


                        progress?.Report(Res2.common_End ?? "");

                    }, message: "이상 사용량 감지 예외 관리 - 선택 수전 예외 해제");
                    return;
                }

                // This line is reached only when obj matched neither accepted shape.
                // CanExceptionRelease normally prevents that.
                MainVM.ToastAsync(Res2.common_NoSelectedItems);


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
            }
        }

        #endregion

        #region 예외 수정 Command

        public ICommand ExceptionModifyCommand
        {
            get => _exceptionModifyCommand ?? (_exceptionModifyCommand = new RelayCommand<object>((obj) => OnExceptionModify(obj), (obj) => CanExceptionModify(obj)));
        }

        /// <summary>
        /// Modify is enabled only for a single detail item. A list or null parameter disables it.
        /// </summary>
        private bool CanExceptionModify(object obj)
        {
            if (obj is AbnormalUsageCriteriaItemExceptDetailDtoViewModel item)
            {
                return true;
            }

            return false;
        }

        private async void OnExceptionModify(object obj)
        {
            try
            {
                if (CanExceptionModify(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"예외 수정: obj={obj}", logSrcType: LogSrcType.PC);

                if (obj is AbnormalUsageCriteriaItemExceptDetailDtoViewModel item)
                {
                    // 예외 수정
                    var paramdto = new AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel(this)
                    {
                        AbnormalUsageCriteriaItemExceptDetail = SelectedAbnormalUsageCriteriaItemExceptDetail,
                        AsNew = false
                    };


                    // The register screen always receives a non-null customer list. When the
                    // detail has no customers, an empty sequence is passed instead of null.
                    if (SelectedAbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemBySuyonggaList.IsNullOrEmpty())
                    {
                        paramdto.SuyonggaTotalInfoList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                    }
                    else
                    {
                        paramdto.SuyonggaTotalInfoList = SelectedAbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemBySuyonggaList.Select(i => i.SuyonggaTotalInfo);
                    }



                    // SettingType chooses which settings screen opens. Any value other than the
                    // two handled here throws, and the catch below only logs it, so the user sees
                    // nothing.
                    if (SettingType == SettingType.PerSuyongga)
                    {
                        await Overlay.RequestMenu(MenuType.이상사용량감지예외등록, loadParam: paramdto);
                    }
                    else if (SettingType == SettingType.PerUpjongMetergu)
                    {
                        await Overlay.RequestMenu(MenuType.이상사용량감지예외등록, loadParam: paramdto);
                    }
                    else
                    {
                        throw new ArgumentException("SettingType Mismatch!");
                    }

                }
                else
                {
                    MainVM.ToastAsync(Res2.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
            }
        }

        #endregion

        #endregion

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            Overlay!.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public async override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                IsBusy = true;
                await base.LoadAsync(loadParam, caller);


                // A query runs on load only when the parameter is a query-parameter view model.
                // Any other value is logged as an error and nothing is queried.
                if (loadParam is AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel item)
                {
                    var queryFilter = item.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAbnormalUsageExceptionManagementDtoViewModel;
                    var currentQueryFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAbnormalUsageExceptionManagementDtoViewModel;

                    // The setting mode is always copied from the incoming filter. The other fields
                    // below are copied only when the caller set them, and otherwise keep their
                    // current values.
                    currentQueryFilter.SettingType = queryFilter!.SettingType;
                    if (queryFilter?.SelectedSiGunGu != null)
                    {
                        currentQueryFilter.SelectedSiGunGu = queryFilter.SelectedSiGunGu;
                    }
                    if (!string.IsNullOrWhiteSpace(queryFilter?.SuyonggaCustomerNumber))
                    {
                        currentQueryFilter.SuyonggaCustomerNumber = queryFilter.SuyonggaCustomerNumber;
                    }
                    if (!string.IsNullOrWhiteSpace(queryFilter?.SuyonggaManagementNumber))
                    {
                        currentQueryFilter.SuyonggaManagementNumber = queryFilter.SuyonggaManagementNumber;
                    }
                    if (queryFilter?.SelectedBusinessSector != null)
                    {
                        currentQueryFilter.SelectedBusinessSector = queryFilter.SelectedBusinessSector;
                    }
                    if (queryFilter?.SelectedCaliberType != null)
                    {
                        currentQueryFilter.SelectedCaliberType = queryFilter.SelectedCaliberType;
                    }




                    await QueryAsync(QueryParameterVM);
                }
                else
                {
                    LogStr = $"targetViewModel is Null or Type Mismatch! targetViewModel={loadParam}";
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                }

                LogStr = "";
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                IsBusy = false;
            }
        }

        public async override Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        #region 3. Messaging IRecipient

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            ////Messaging
            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", logSrcType: LogSrcType.PC);
                // Only reload messages whose target list includes this menu trigger a reload.
                // Messages for other menus are ignored.
                if (message != null && message.TargetList.Contains(MenuType.이상사용량감지예외관리))
                {
                    await ReLoadAsync();
                }
            });
        }

        #endregion

        #region 5. 소멸자


        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// The handlers removed here must match the constructor's AddHandler calls one for one. Any
        /// subscription added there needs a matching removal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, RunResultEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, EventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, RunResultEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "RunCompleted", RunCompletedByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, EventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemsLoaded", ItemsLoadedByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemCollectionChanged", ItemCollectionChangedByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemSelectionChanged", ItemSelectionChangedByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "ItemCheckedChanged", ItemCheckedChangedByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "CellDoubleClick", CellDoubleClickByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemExceptDetailListVM, "BookMarkStatusChanged", BookMarkStatusChangedByDetail);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, RunResultEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "RunCompleted", RunCompletedBySuyongga);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, EventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemsLoaded", ItemsLoadedBySuyongga);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemCollectionChanged", ItemCollectionChangedBySuyongga);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemSelectionChanged", ItemSelectionChangedBySuyongga);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "ItemCheckedChanged", ItemCheckedChangedBySuyongga);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedBySuyongga);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "CellDoubleClick", CellDoubleClickBySuyongga);
                    WeakEventManager<ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(AbnormalUsageCriteriaItemBySuyonggaListVM, "BookMarkStatusChanged", BookMarkStatusChangedBySuyongga);

                    // 메신저 해제
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }


        #region 함수

        #region 조회 명령
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                if (loadParam is AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel item)
                {
                    var curquery = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAbnormalUsageExceptionManagementDtoViewModel;
                    if (curquery != null)
                    {
                        // SettingType is copied from the active filter before each query. Modify
                        // and release then follow the mode the list was queried with, not one set
                        // earlier.
                        SettingType = curquery.SettingType;
                    }

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG, logSrcType: LogSrcType.PC);
                        progress?.Report(Res2.common_Begin ?? "");


                        // 기존 목록 설정 해제
                        if (AbnormalUsageCriteriaItemExceptListVM is not null)
                        {
                            var currentPageIndex = AbnormalUsageCriteriaItemExceptListVM.CurrentPageIndex;
                            var totalPagesCount = AbnormalUsageCriteriaItemExceptListVM.TotalPagesCount;
                            if (AbnormalUsageCriteriaItemExceptListVM.PageQueryDelegateParameter is not null)
                            {
                                var pageQueryParameter = AbnormalUsageCriteriaItemExceptListVM.PageQueryDelegateParameter;
                            }
                        }



                        #region 미리 보기인 경우 ( Lower List )

                        // Dummy pagination
                        var paginationQuery = new PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };
                        // The parameter is kept so the last page request can be inspected or
                        // reused after loading.
                        LastPageQueryParam = paginationQuery;


                        // The page command runs on a worker thread so the query does not block the
                        // UI thread while waiting.
                        await Task.Run(() =>
                        {
                            // Fetch first page of records, the rest will be on-demand
                            AbnormalUsageCriteriaItemExceptListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });



                        #endregion



                        progress?.Report(Res2.common_End ?? "");
                    }, message: Res2.common_OnQuery);
                }
                else
                {
                    var errLog = $"loadParam type mismatch: {loadParam}";
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? errLog : LogStr + $"\r\n---------------\r\n{errLog}";
                }



                // LogStr collects type-mismatch errors during the query. When it is not empty,
                // they are logged and shown once, and the finally block clears LogStr for the next
                // call.
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                // IsBusy is always cleared here, whether the query succeeded, failed or threw.
                IsBusy = false;
            }
        }


        public async Task QueryDetailAsync(object? loadParam)
        {
            try
            {
                if (loadParam is AbnormalUsageCriteriaItemExceptDtoViewModel exitem)
                {
                    // A fresh parameter object is built with only the exception key set. The
                    // detail query is therefore never narrowed by the filter on screen.
                    var queryParam = new AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel(null);
                    (queryParam.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAbnormalUsageExceptionManagementDtoViewModel)!.AbnormalThresSettingExceptKey = exitem.AbnormalThresSettingExceptKey;

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG, logSrcType: LogSrcType.PC);
                        progress?.Report(Res2.common_Begin ?? "");
                        string? errorLog = null;


                        // 상세 목록 조회

                        PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>? pagingQueryDetailParameter = new PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 10000, queryParam)
                        {
                            AsAsync = true
                        };

                        var res = await MainVM.DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementDetailHistory(pagingQueryDetailParameter, false);
                        var rslt = res.QueryResult;

                        // 성공
                        if (rslt.IsSuccess)
                        {
                            var resultData = res.ResultData.Items;
                            // When there is no detail, the customer list and the sector and
                            // caliber lists of the previous selection are emptied. Stale rows from
                            // another exception are not left on screen.
                            if (resultData.IsNullOrEmpty())
                            {
                                Overlay.ToastAsync("예외대상 상세 내역이 없습니다!");


                                var detailItem = Enumerable.Empty<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>();
                                AbnormalUsageCriteriaItemBySuyonggaListVM.LoadData(detailItem);

                                if (SelectedAbnormalUsageCriteriaItemExceptDetail is not null)
                                {
                                    SelectedAbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemByBusinessSectorList = Enumerable.Empty<AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel>();
                                    SelectedAbnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemByCaliberList = Enumerable.Empty<AbnormalUsageCriteriaItemByCaliberDtoViewModel>();
                                }
                            }
                            else
                            {
                                // Only the first returned row is used. The query is keyed on one
                                // exception, so one detail per key is expected.
                                var item = resultData.First();
                                var exceptItem = item.AbnormalUsageCriteriaItemExcept;
                                var exceptTypeList = item.AbnormalUsageCriteriaItemExceptTypeList;
                                var bussinessList = item.AbnormalUsageCriteriaItemByBusinessSectorList;
                                var caliberList = item.AbnormalUsageCriteriaItemByCaliberList;
                                var detailList = item.AbnormalUsageCriteriaItemBySuyonggaList;

                                // The selected detail is replaced before the customer list is
                                // loaded, so handlers fired by LoadData see the new detail.
                                SelectedAbnormalUsageCriteriaItemExceptDetail = item;
                                AbnormalUsageCriteriaItemBySuyonggaListVM.LoadData(detailList);
                            }
                        }
                        else
                        {
                            errorLog = $"{res.ErrorLog}\r\n- {rslt.ResultCode}({Res2.common_ErrorCode}: {rslt.ResultErrorCodeDisplay})\r\n- {rslt.Reason}";
                            LogUtil.AddLog(errorLog, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }



                        progress?.Report(Res2.common_End ?? "");
                    }, message: "이상사용량감지예외관리 상세 목록  - 조회");
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }



                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion

        #endregion


        #region 목록 이벤트 처리

        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var rslt = e.RunResult;
            if (rslt.IsSuccess == false)
            {
                string? errLog = null;

                errLog = rslt.Reason;

                // Errors are shown through BeginInvoke because the list can raise RunCompleted off
                // the UI thread.
                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
                return;
            }
        }

        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {AbnormalUsageCriteriaItemExceptListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            if (AbnormalUsageCriteriaItemExceptListVM is null)
            {
                return;
            }

            int itemsCount = AbnormalUsageCriteriaItemExceptListVM.Items.Count();
            // An empty main list also clears the customer list and the selected detail, so nothing
            // from the previous query remains visible.
            if (itemsCount == 0)
            {
                // 이전 목록 배제
                var detailItem = Enumerable.Empty<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>();
                AbnormalUsageCriteriaItemBySuyonggaListVM.LoadData(detailItem);
                SelectedAbnormalUsageCriteriaItemExceptDetail = null;
            }

            if (AbnormalUsageCriteriaItemExceptListVM.PageQueryDelegateParameter is not null)
            {
                LastPageQueryParam = AbnormalUsageCriteriaItemExceptListVM.PageQueryDelegateParameter;
            }

            var _ = AbnormalUsageCriteriaItemExceptListVM.Items.IsNullOrEmpty();
            var _2 = AbnormalUsageCriteriaItemExceptListVM.AttachedData as ASRequestNoticeBoardToggleFilterDtoViewModel;
            AbnormalUsageCriteriaItemExceptListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(AbnormalUsageCriteriaItemExceptListVM.AttachedData is not null ? nameof(AbnormalUsageCriteriaItemExceptListVM.AttachedData) : null)} ";
        }

        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var vw = AbnormalUsageCriteriaItemExceptListVM.ItemCollectionView;
            if (vw is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {vw.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = AbnormalUsageCriteriaItemExceptListVM.IsLoaded;
                }

            }
        }

        /// <summary>
        /// Selecting a row in the main list runs the detail query for it. Each selection change
        /// therefore makes one server request.
        /// </summary>
        private async void ItemSelectionChanged(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {AbnormalUsageCriteriaItemExceptListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var firstSelectedRawItem = e.Items.FirstOrDefault();
            if (firstSelectedRawItem is not null)
            {
                AbnormalUsageCriteriaItemExceptListVM.PaginationInfo = $"{firstSelectedRawItem.Payload.AbnormalThresSettingExceptId}/{firstSelectedRawItem.Payload.AbnormalThresSettingExceptKey}";
                SelectedAbnormalUsageCriteriaItemExcept = firstSelectedRawItem.Payload;

                // The handler is async void, so a later selection can start a new detail query
                // while an earlier one is still running.
                await QueryDetailAsync(SelectedAbnormalUsageCriteriaItemExcept);
            }


        }

        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

            var firstSelectedRawItem = e.Items.FirstOrDefault();

            // The status text lists the IDs of all checked rows, not only the rows in this event.
            AbnormalUsageCriteriaItemExceptListVM.PaginationInfo = AbnormalUsageCriteriaItemExceptListVM.CheckedItems.Select(i => i.Payload.AbnormalThresSettingExceptId).AggregatedPrint(false, ",", 1, "항목");

        }

        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {AbnormalUsageCriteriaItemExceptListVM.SelectionMode} / {AbnormalUsageCriteriaItemExceptListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var displayIndex = -1;
            bool isFrozen = false;
            string? displanyName = null;
            SelectableItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>? compareItem = null;


            var selectInfo = AbnormalUsageCriteriaItemExceptListVM.CurrentCell;
            if (selectInfo.IsValid == true)
            {
                var col = selectInfo.Column;
                compareItem = selectInfo.Item as SelectableItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>;
                isFrozen = col.IsFrozen;
                displanyName = col.Header?.ToString() ?? "TemplateCol";
                displayIndex = col.DisplayIndex;
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanyName} / isFrozen={isFrozen}", logSrcType: LogSrcType.PC);
            }


            // Selection follows the current cell only when the grid selects by cell. In row mode,
            // ItemSelectionChanged sets the selection instead.
            if (AbnormalUsageCriteriaItemExceptListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedAbnormalUsageCriteriaItemExcept = compareItem?.Payload;
            }



        }

        private async void CellDoubleClick(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {AbnormalUsageCriteriaItemExceptListVM.SelectionMode} / {AbnormalUsageCriteriaItemExceptListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

            var rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();
            var isValid = cell.IsValid;
            var col = cell.Column;
            var gridItem = cell.Item as SelectableItemViewModel<AbnormalUsageCriteriaItemExceptDtoViewModel>;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var grdName = col.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={grdName} / isFrozen={isFrozen}", logSrcType: LogSrcType.PC);

            if (rowItem is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.AbnormalThresSettingExceptId}", logSrcType: LogSrcType.PC);
            }


            return;

        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
        }


        #endregion

        #region 상세 목록 이벤트 처리

        private void RunCompletedByDetail(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var rslt = e.RunResult;
            if (rslt.IsSuccess == false)
            {
                string? errLog = null;

                errLog = rslt.Reason;

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
                return;
            }
        }

        private void ItemsLoadedByDetail(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {AbnormalUsageCriteriaItemExceptDetailListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            if (AbnormalUsageCriteriaItemExceptDetailListVM is null)
            {
                return;
            }

            int itemsCount = AbnormalUsageCriteriaItemExceptDetailListVM.Items.Count();
            if (AbnormalUsageCriteriaItemExceptDetailListVM.PageQueryDelegateParameter is not null)
            {
                LastPageQueryParamByDetail = AbnormalUsageCriteriaItemExceptDetailListVM.PageQueryDelegateParameter;
            }

            var _ = AbnormalUsageCriteriaItemExceptDetailListVM.Items.IsNullOrEmpty();
            var _2 = AbnormalUsageCriteriaItemExceptDetailListVM.AttachedData as ASRequestNoticeBoardToggleFilterDtoViewModel;
            AbnormalUsageCriteriaItemExceptDetailListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(AbnormalUsageCriteriaItemExceptDetailListVM.AttachedData is not null ? nameof(AbnormalUsageCriteriaItemExceptDetailListVM.AttachedData) : null)} ";

        }

        private void ItemCollectionChangedByDetail(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var vw = AbnormalUsageCriteriaItemExceptDetailListVM.ItemCollectionView;
            if (vw is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {vw.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = AbnormalUsageCriteriaItemExceptDetailListVM.IsLoaded;
                }
            }
        }

        private void ItemSelectionChangedByDetail(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {AbnormalUsageCriteriaItemExceptDetailListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var firstSelectedRawItem = e.Items.FirstOrDefault();
            if (firstSelectedRawItem is not null)
            {
                AbnormalUsageCriteriaItemExceptDetailListVM.PaginationInfo = $"{firstSelectedRawItem.Payload.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptId}/{firstSelectedRawItem.Payload.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptKey}";
                SelectedAbnormalUsageCriteriaItemExceptDetail = firstSelectedRawItem.Payload;
            }
        }

        private void ItemCheckedChangedByDetail(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

            var firstSelectedRawItem = e.Items.FirstOrDefault();

            AbnormalUsageCriteriaItemExceptDetailListVM.PaginationInfo = AbnormalUsageCriteriaItemExceptDetailListVM.CheckedItems.Select(i => i.Payload.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptId).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChangedByDetail(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {AbnormalUsageCriteriaItemExceptDetailListVM.SelectionMode} / {AbnormalUsageCriteriaItemExceptDetailListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var displayIndex = -1;
            bool isFrozen = false;
            string? displanyName = null;
            SelectableItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>? compareItem = null;


            var selectInfo = AbnormalUsageCriteriaItemExceptDetailListVM.CurrentCell;
            if (selectInfo.IsValid == true)
            {
                var col = selectInfo.Column;
                compareItem = selectInfo.Item as SelectableItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>;
                isFrozen = col.IsFrozen;
                displanyName = col.Header?.ToString() ?? "TemplateCol";
                displayIndex = col.DisplayIndex;
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanyName} / isFrozen={isFrozen}", logSrcType: LogSrcType.PC);
            }


            if (AbnormalUsageCriteriaItemExceptDetailListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedAbnormalUsageCriteriaItemExceptDetail = compareItem?.Payload;
            }
        }

        private async void CellDoubleClickByDetail(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemExceptDetailDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {AbnormalUsageCriteriaItemExceptDetailListVM.SelectionMode} / {AbnormalUsageCriteriaItemExceptDetailListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

            var rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();
            var isValid = cell.IsValid;
            var col = cell.Column;
            var gridItem = cell.Item as SelectableItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var grdName = col.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={grdName} / isFrozen={isFrozen}", logSrcType: LogSrcType.PC);

            if (rowItem is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.AbnormalUsageCriteriaItemExcept.AbnormalThresSettingExceptId}", logSrcType: LogSrcType.PC);
            }


            return;

        }

        private void BookMarkStatusChangedByDetail(object? sender, BookMarkStatusChangedEventArgs e)
        {

        }



        #endregion


        #region 대상 수용가 정보 List 이벤트 처리

        private void RunCompletedBySuyongga(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var rslt = e.RunResult;
            if (rslt.IsSuccess == false)
            {
                string? errLog = null;

                errLog = rslt.Reason;

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
                return;
            }
        }

        private void ItemsLoadedBySuyongga(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {AbnormalUsageCriteriaItemBySuyonggaListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            if (AbnormalUsageCriteriaItemBySuyonggaListVM is null)
            {
                return;
            }

            int itemsCount = AbnormalUsageCriteriaItemBySuyonggaListVM.Items.Count();
            if (AbnormalUsageCriteriaItemBySuyonggaListVM.PageQueryDelegateParameter is not null)
            {
                // Both the detail list and the customer list write to LastPageQueryParamByDetail,
                // so the property holds whichever of the two loaded last.
                LastPageQueryParamByDetail = AbnormalUsageCriteriaItemBySuyonggaListVM.PageQueryDelegateParameter;
            }

            var _ = AbnormalUsageCriteriaItemBySuyonggaListVM.Items.IsNullOrEmpty();
            var _2 = AbnormalUsageCriteriaItemBySuyonggaListVM.AttachedData as ASRequestNoticeBoardToggleFilterDtoViewModel;
            AbnormalUsageCriteriaItemBySuyonggaListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(AbnormalUsageCriteriaItemBySuyonggaListVM.AttachedData is not null ? nameof(AbnormalUsageCriteriaItemBySuyonggaListVM.AttachedData) : null)} ";

        }

        private void ItemCollectionChangedBySuyongga(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var vw = AbnormalUsageCriteriaItemBySuyonggaListVM.ItemCollectionView;
            if (vw is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {vw.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = AbnormalUsageCriteriaItemBySuyonggaListVM.IsLoaded;
                }
            }
        }

        private void ItemSelectionChangedBySuyongga(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {AbnormalUsageCriteriaItemBySuyonggaListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var firstSelectedRawItem = e.Items.FirstOrDefault();
            if (firstSelectedRawItem is not null)
            {
                AbnormalUsageCriteriaItemBySuyonggaListVM.PaginationInfo = $"{firstSelectedRawItem.Payload.SuyonggaTotalInfo.SuyonggaInfo?.SuyName}/{firstSelectedRawItem.Payload.SuyonggaTotalInfo.SuyonggaInfo?.SuyonggaNumber}";
                SelectedAbnormalUsageCriteriaItemBySuyongga = firstSelectedRawItem.Payload;
            }
        }

        private void ItemCheckedChangedBySuyongga(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

            var firstSelectedRawItem = e.Items.FirstOrDefault();
            if (firstSelectedRawItem is not null)
            {
                // 선택된 수용가 목록
                SelectedAbnormalUsageCriteriaItemExceptDetail!.AbnormalUsageCriteriaItemBySuyonggaSelectedList = AbnormalUsageCriteriaItemBySuyonggaListVM.CheckedRawItems.ToList();
            }
            // SuyonggaInfo is assumed present on every checked row. A row without it would throw
            // here.
            AbnormalUsageCriteriaItemBySuyonggaListVM.PaginationInfo = AbnormalUsageCriteriaItemBySuyonggaListVM.CheckedItems.Select(i => i.Payload.SuyonggaTotalInfo.SuyonggaInfo!.SuyName).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChangedBySuyongga(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {AbnormalUsageCriteriaItemBySuyonggaListVM.SelectionMode} / {AbnormalUsageCriteriaItemBySuyonggaListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);
            var displayIndex = -1;
            bool isFrozen = false;
            string? displanyName = null;
            SelectableItemViewModel<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>? compareItem = null;


            var selectInfo = AbnormalUsageCriteriaItemBySuyonggaListVM.CurrentCell;
            if (selectInfo.IsValid == true)
            {
                var col = selectInfo.Column;
                compareItem = selectInfo.Item as SelectableItemViewModel<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>;
                isFrozen = col.IsFrozen;
                displanyName = col.Header?.ToString() ?? "TemplateCol";
                displayIndex = col.DisplayIndex;
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanyName} / isFrozen={isFrozen}", logSrcType: LogSrcType.PC);
            }


            if (AbnormalUsageCriteriaItemBySuyonggaListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedAbnormalUsageCriteriaItemBySuyongga = compareItem?.Payload;
            }
        }

        private async void CellDoubleClickBySuyongga(object? sender, ItemsControlViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel, AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {AbnormalUsageCriteriaItemBySuyonggaListVM.SelectionMode} / {AbnormalUsageCriteriaItemBySuyonggaListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", logSrcType: LogSrcType.PC);

            var rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();
            var isValid = cell.IsValid;
            var col = cell.Column;
            var gridItem = cell.Item as SelectableItemViewModel<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var grdName = col.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={grdName} / isFrozen={isFrozen}", logSrcType: LogSrcType.PC);

            if (rowItem is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaTotalInfo.SuyonggaInfo.SuyName}", logSrcType: LogSrcType.PC);
            }


            return;

        }

        private void BookMarkStatusChangedBySuyongga(object? sender, BookMarkStatusChangedEventArgs e)
        {

        }


        #endregion
    }
}
