using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace NorveVio
{
    public class SystemConfigManagementLicenseViewModel : DialogViewModel
    {
        private SystemConfigQueryParameterDtoViewModel _queryParameterVM;
        private IEnumerable<LicenseSearchType> _searchPeriodTypeList;
        private LicenseSearchType _searchPeriodTypeSelected;
        private IEnumerable<int> _yearRange;
        private int _yearRangeStart;
        private int _yearRangeEnd;
        private int _startYear;
        private int _endYear;
        private ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel> _systemConfigItemByLicenseListVM;
        private LicenseInfoDtoViewModel _selectedSystemConfigItemByLicense;
        private SystemConfigLicenseInfoResultDtoViewModel _licenseStatus;
        private IEnumerable<SettingCardItem> _remoteUnitLicenseItems;
        private double _remoteUnitLicenseItemsUsageRate;
        private double _remoteUnitLicenseItemsUsageRateByCalc;
        private IEnumerable<AccountLicenseItem> _accountLicenseItems;
        private PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> _lastPageQueryParam;
        private List<Dictionary<string, string>> _dics;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _queryAllCommand;
        private RelayCommand<object> _uploadConfigCommand;
        private RelayCommand<object> _registerConfigCommand;
        private RelayCommand<object> _showConfigCommand;

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public SystemConfigManagementLicenseViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            // The backing fields are set directly here so that the YearRangeStart and YearRangeEnd
            // setters later see valid bounds. Those setters each build a range from the other
            // bound.
            _yearRangeStart = 2010;
            _yearRangeEnd = DateTime.Now.Year;
            _remoteUnitLicenseItems = Enumerable.Empty<SettingCardItem>();
            _accountLicenseItems = Enumerable.Empty<AccountLicenseItem>();
            _dics = new List<Dictionary<string, string>>();

            WhoAmI = "환경설정-라이선스관리 VM";

            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            //가장 최근 일자
            var today = DateTime.Now.StartOfDay();

            //검색기간 분류
            SearchPeriodTypeList = new[] { LicenseSearchType.전체, LicenseSearchType.기간선택 };

            //기본 선택
            SearchPeriodTypeSelected = SearchPeriodTypeList.LastOrDefault();

            //선택연도 기본값
            YearRangeEnd = today.Year;
            YearRangeStart = 2010;

            // The query is seeded with last year through this year. QueryParameterVM is still null
            // at this point, so the values are passed explicitly in its initializer below.
            StartYear = today.Year - 1;
            EndYear = today.Year;


            QueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
                StartYear = StartYear,
                EndYear = EndYear,
                SearchPeriodType = SearchPeriodTypeSelected,
            };

            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

            if (SystemConfigItemByLicenseListVM == null)
            {
                SystemConfigItemByLicenseListVM = new ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.ProjectName,
                    GetItemCategoryDelegate = item => item.BizYear,
                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = true,
                    FrozenColumnCount = 1,
                    PageQueryDelegate = MainVM.DataQueryConfigGetLicenseStatusInfoList,
                };

                // The filter matches the keyword case-insensitively against ProjectName or
                // GoodsIdentNo. A blank keyword or a null item passes everything through.
                SystemConfigItemByLicenseListVM.Filter = delegate (LicenseInfoDtoViewModel obj)
     {
         if (obj != null)
         {
             LicenseInfoDtoViewModel licenseInfoDtoViewModel = obj;
             string keyword = SystemConfigItemByLicenseListVM.SearchKeyword;
             if (string.IsNullOrWhiteSpace(keyword))
             {
                 return true;
             }

             keyword = keyword.ToLower();
             return licenseInfoDtoViewModel.ProjectName?.ToLower().Contains(keyword) == true || licenseInfoDtoViewModel.GoodsIdentNo?.ToLower().Contains(keyword) == true;
         }

         return true;
     };

                SystemConfigItemByLicenseListVM.InitiaizeVM();
                SystemConfigItemByLicenseListVM.LoadAsync();

                // Handlers are attached through WeakEventManager so the list VM does not keep this
                // screen alive. They are removed again in Dispose.
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SystemConfigItemByLicenseListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, EventArgs>.AddHandler(SystemConfigItemByLicenseListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SystemConfigItemByLicenseListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByLicenseListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByLicenseListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SystemConfigItemByLicenseListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SystemConfigItemByLicenseListVM, "CellDoubleClick", CellDoubleClick);

                // This picks up any selection the list VM already held when it was created.
                SelectedSystemConfigItemByLicense = SystemConfigItemByLicenseListVM.SelectedItem?.Payload;
            }
        }

        public SystemConfigQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// 검색기간 분류 목록
        /// </summary>
        public IEnumerable<LicenseSearchType> SearchPeriodTypeList
        {
            get => _searchPeriodTypeList;
            set => SetProperty(ref _searchPeriodTypeList, value);
        }

        /// <summary>
        /// 선택된 연도 타입
        /// </summary>
        public LicenseSearchType SearchPeriodTypeSelected
        {
            get => _searchPeriodTypeSelected;
            set
            {
                if (SetProperty(ref _searchPeriodTypeSelected, value))
                {
                    // Choosing Total widens the chosen years to the full list range. Choosing
                    // YearRange leaves them as they are.
                    if (_searchPeriodTypeSelected == LicenseSearchType.전체)
                    {
                        StartYear = YearRangeStart;
                        EndYear = YearRangeEnd;
                    }

                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.SearchPeriodType = _searchPeriodTypeSelected;
                    }
                }
            }
        }

        /// <summary>
        /// ListView 에서 바인딩할 연도 목록
        /// </summary>
        public IEnumerable<int> YearRange
        {
            get => _yearRange;
            set
            {
                if (SetProperty(ref _yearRange, value))
                {
                    StartYear = _yearRange.FirstOrDefault();
                    EndYear = _yearRange.LastOrDefault();
                }
            }
        }

        /// <summary>
        /// ListView 에서 시작연도 표시 길이 제어
        /// </summary>
        public int YearRangeStart
        {
            get => _yearRangeStart;
            set
            {
                // Negative years are stored as 0. Every change then rebuilds YearRange, and that
                // resets StartYear and EndYear to the range's ends.
                if (value < 0)
                {
                    SetProperty(ref _yearRangeStart, 0); //0 이하의 값 허용 안함
                }
                else
                {
                    SetProperty(ref _yearRangeStart, value);
                }

                //판넬의 시작/끝 길이
                int length = YearRangeEnd - _yearRangeStart + 1;
                YearRange = Enumerable.Range(_yearRangeStart, length);
            }
        }

        /// <summary>
        /// ListView 에서 끝나는 연도 표시 길이 제어
        /// </summary>
        public int YearRangeEnd
        {
            get => _yearRangeEnd;
            set
            {
                if (value < 0)
                {
                    SetProperty(ref _yearRangeEnd, 0); //0 이하의 값 허용 안함
                }
                else
                {
                    SetProperty(ref _yearRangeEnd, value);
                }

                //판넬의 시작/끝 길이
                int length = _yearRangeEnd - YearRangeStart + 1;
                YearRange = Enumerable.Range(YearRangeStart, length);
            }
        }

        /// <summary>
        /// 선택된 시작연도
        /// </summary>
        public int StartYear
        {
            get => _startYear;
            set
            {
                // Start and end are kept ordered by pulling the other bound along. Raising the
                // start past the end moves the end up to match. The reverse happens in EndYear,
                // and the mutual calls stop because SetProperty returns false once the value is
                // already set.
                if (SetProperty(ref _startYear, value))
                {
                    if (_startYear > _endYear)
                    {
                        EndYear = _startYear;
                    }
                }

                // The value is pushed to QueryParameterVM even when unchanged, so the query
                // parameters stay in step after construction.
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.StartYear = _startYear;
                }
            }
        }

        /// <summary>
        /// 선택된 끝연도
        /// </summary>
        public int EndYear
        {
            get => _endYear;
            set
            {
                if (SetProperty(ref _endYear, value))
                {
                    if (_endYear < _startYear)
                    {
                        StartYear = _endYear;
                    }
                }
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.EndYear = _endYear;
                }
            }
        }

        public ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel> SystemConfigItemByLicenseListVM
        {
            get => _systemConfigItemByLicenseListVM;
            set => SetProperty(ref _systemConfigItemByLicenseListVM, value);
        }

        /// <summary>
        /// 라이선스 목록의 선택된 아이템
        /// </summary>
        public LicenseInfoDtoViewModel SelectedSystemConfigItemByLicense
        {
            get => _selectedSystemConfigItemByLicense;
            set => SetProperty(ref _selectedSystemConfigItemByLicense, value);
        }

        #region 라이선스 현황 대시보드용 속성
        public SystemConfigLicenseInfoResultDtoViewModel LicenseStatus
        {
            get => _licenseStatus;
            set => SetProperty(ref _licenseStatus, value);
        }

        // 원격검침단말기
        public IEnumerable<SettingCardItem> RemoteUnitLicenseItems
        {
            get => _remoteUnitLicenseItems;
            set => SetProperty(ref _remoteUnitLicenseItems, value);
        }
        // 원격검침단말기
        public double RemoteUnitLicenseItemsUsageRate
        {
            get => _remoteUnitLicenseItemsUsageRate;
            set => SetProperty(ref _remoteUnitLicenseItemsUsageRate, value);
        }
        // 원격검침단말기
        public double RemoteUnitLicenseItemsUsageRateByCalc
        {
            get => _remoteUnitLicenseItemsUsageRateByCalc;
            set => SetProperty(ref _remoteUnitLicenseItemsUsageRateByCalc, value);
        }

        // 라이선스별 통계
        public IEnumerable<AccountLicenseItem> AccountLicenseItems
        {
            get => _accountLicenseItems;
            set => SetProperty(ref _accountLicenseItems, value);
        }

        #endregion

        #region 엑셀다운로드용 속성
        public PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        #endregion

        #region COMMAND
        /// <summary>
        /// 조회 커멘드
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        /// <summary>
        /// 엑셀 Export 커멘드
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        /// <summary>
        /// 전체 조회 커멘드
        /// </summary>
        public ICommand QueryAllCommand => _queryAllCommand ?? (_queryAllCommand = new RelayCommand<object>(OnQueryAll, CanQueryAll));
        /// <summary>
        /// 업로드 커맨드
        /// </summary>
        public ICommand UploadConfigCommand => _uploadConfigCommand ?? (_uploadConfigCommand = new RelayCommand<object>(OnUploadConfig, CanUploadConfig));
        /// <summary>
        /// 등록 커맨드
        /// </summary>	
        public ICommand RegisterConfigCommand => _registerConfigCommand ?? (_registerConfigCommand = new RelayCommand<object>(OnRegisterConfig, CanRegisterConfig));
        /// <summary>
        /// 보기 커맨드
        /// </summary>	
        public ICommand ShowConfigCommand => _showConfigCommand ?? (_showConfigCommand = new RelayCommand<object>(OnShowConfig, CanShowConfig));
        #endregion

        private bool CanExcelExport(object obj) => true;

        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO);
                // dics is replaced on every export, so rows from an earlier export never carry
                // over into this one.
                dics = new List<Dictionary<string, string>>();

                var ret = DialogManager.ConfirmAlt(Overlay
                       , Localization.Res.app_ExcelExportTypeQuestion
                       , null
                       , isDefault: false, altButtonTextList: new List<string>() { "현재", "전체", "취소" }
                       , iconType: MessageBoxIconType.INFO);

                if (ret == DialogReturnType.OK)
                {
                    // In the export dialog, "현재" maps to DialogReturnType.OK and "전체" maps to
                    // APPLY. "취소" and any other result fall through and do nothing.
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        var reportCurrentPath = UtilExcel.OpenExcelSaveDialog($"환경설정_라이선스관리_현재");

                        if (string.IsNullOrEmpty(reportCurrentPath))
                        {
                            return;
                        }

                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        //환경설치_라이선스관리 엑셀, 현재 데이터를 출력
                        Parallel.ForEach(SystemConfigItemByLicenseListVM.Items.Select(c => c.Payload), row =>
                        {
                            var d = new Dictionary<string, string>();

                            ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_라이선스관리, d, row);

                            lock (dics)
                            {
                                dics.Add(d);
                            }
                        });

                        var dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(reportCurrentPath, "환경설정_라이선스관리", null, dt);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");

                    }, message: "");

                }
                else if (ret == DialogReturnType.APPLY)//전체 다운로드
                {
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin}");

                        var filepath = UtilExcel.OpenExcelSaveDialog($"환경설정_라이선스관리_전체");

                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }

                        //전체 페이지 갯수 계산
                        int totalpage = (int)Math.Ceiling(SystemConfigItemByLicenseListVM.TotalItemsCount / 500d);
                        var progressRange = Enumerable.Range(1, totalpage);

                        foreach (var pageIndex in progressRange)
                        {
                            // Each export page asks for 500 rows, so totalpage uses the same
                            // divisor. With 1,234 items, 1234 / 500 = 2.468 rounds up to 3 pages.
                            // If TotalItemsCount is 0, the range is empty and only the header-less
                            // table is written.
                            var param = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, pageIndex, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {pageIndex}/{totalpage}");

                            var response = await MainVM.DataQueryConfigGetLicenseStatusInfoList(param);

                            if (response.QueryResult.IsSuccess)
                            {
                                var list = response.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                if (!list.IsNullOrEmpty())
                                {
                                    //환경설치_라이선스관리 엑셀, 전체 데이터를 출력
                                    Parallel.ForEach(list, row =>
                                    {
                                        var d = new Dictionary<string, string>();

                                        ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_라이선스관리, d, row);

                                        lock (dics)
                                        {
                                            dics.Add(d);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                var errLog = $"{response.ErrorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pageIndex}/{totalpage}\r\n{errLog}"));
                                return;
                            }

                            // The short pause between page requests spaces out the server calls
                            // and lets the progress text update.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");

                        await Task.Delay(10);

                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "환경설정_라이선스관리");
                    }, message: "");
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// 비동기 쿼리
        /// </summary>
        /// <param name="path">파일경로</param>
        /// <param name="loadParam">쿼리파라메터</param>
        /// <param name="colvm">컬럼정보</param>
        /// <param name="IsLast">마지막 파일 여부</param>
        /// <returns></returns>
        public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel colvm = null, bool IsLast = false)
        {
            try
            {
                if (loadParam is PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> param)
                {
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.ERROR);
                        progress?.Report($"{Res.common_Begin}");

                        progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");

                        LogUtil.AddLog($"Start Excel Export 서버조회시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                        // This export path queries company info and writes company-info columns
                        // under the "라이선스관리" sheet name. Output is split into files named by page
                        // index.
                        var response = await MainVM.DataQueryConfigGetCompanyInfoList(param);

                        if (response.QueryResult.IsSuccess)
                        {
                            var list = response.ResultData.Items;

                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                            if (!list.IsNullOrEmpty())
                            {
                                var dics = new List<Dictionary<string, string>>();

                                Parallel.ForEach(list, row =>
                                {
                                    var d = new Dictionary<string, string>();

                                    ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_업체관리, d, row);

                                    lock (dics)
                                    {
                                        dics.Add(d);
                                    }
                                });

                                var dt = UtilExcel.ConvertToDataTable(dics);

                                // This drops the last five characters, the ".xlsx" extension, so
                                // each page gets its own file. For example, "a.xlsx" with page 2
                                // becomes "a_2.xlsx".
                                var basepath = path.Substring(0, path.Length - 5);

                                LogUtil.AddLog($"End Excel Export 가공종료/엑셀출력시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                UtilExcel.PagingExcelExport($"{basepath}_{param.TargetPageIndex}.xlsx", "라이선스관리", null, dt, IsLast: IsLast, firstFile: $"{basepath}_1.xlsx");

                                LogUtil.AddLog($"End Excel Export 엑셀출력종료: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                            }
                            else
                            {
                                LogUtil.AddLog($"Excel Export 서버조회종료 RowCount = 0 ; {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                            }
                        }

                    }, message: "");
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 일반 조회 허용여부
        /// </summary>
        private bool CanQuery(object obj) => true;

        /// <summary>
        /// 일반 조회 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj} / SearchPeriodTypeSelected={SearchPeriodTypeSelected}, StartYear={StartYear}, EndYear={EndYear}", LogType.INFO);

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// 전체 조회 허용여부
        /// </summary>
        private bool CanQueryAll(object obj) => true;

        /// <summary>
        /// 전체 조회 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQueryAll(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"전체 조회: obj={obj}", LogType.INFO);

                //전체기간조회
                SearchPeriodTypeSelected = LicenseSearchType.전체;

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// 업로드 허가
        /// </summary>
        private bool CanUploadConfig(object obj) => true;

        /// <summary>
        /// 업로드 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnUploadConfig(object obj)
        {
            try
            {
                if (!CanUploadConfig(obj))
                {
                    return;
                }

                LogUtil.AddLog($"업로드: obj={obj}", LogType.INFO);

                string filePath = "";

                string errorLog = null;

                var desktopFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

                var paths = UtilUI.OpenFileDialog(Res.common_SelectFile, desktopFolder, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", false);

                if (paths.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedFiles);
                    return;
                }

                filePath = paths.First();

                await (ParentViewModel as IOverlay ?? Overlay).RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report("엑셀 업로드");

                    // The spreadsheet is read with the arguments 5 and 13. Rows that fail to
                    // convert come back as null and are only counted in emptyCount.
                    var dt = UtilExcel.ReadExcelToDataTable(filePath, 5, 13);

                    var registerTargetInfoList = new List<LicenseInfoDtoViewModel>();

                    var rows = dt.Rows;
                    var count = rows.Count;

                    int emptyCount = 0;

                    foreach (DataRow row in rows)
                    {
                        var registerTargetInfo = new LicenseInfoDtoViewModel();

                        registerTargetInfo = row.ToQuarelixBasicLicenseAccountStatusExcelUploadType(MainVM.CustomerSite);

                        //필드에 필수값이 없는 경우 대상목룡에 넣지 않음
                        if (registerTargetInfo != null)
                        {
                            registerTargetInfoList.Add(registerTargetInfo);
                        }
                        else
                        {
                            emptyCount++;
                        }
                    }

                    //엑셀을 읽고 실패했습니다. 시트(기입)/컬럼을 확인해주세요.
                    if (registerTargetInfoList.IsNullOrEmpty())
                    {
                        LogStr = $"유효한 레코드가 없습니다!";
                    }
                    else
                    {
                        // Upload is attempted only when at least one row converted. Otherwise the
                        // message goes to LogStr and no server call is made.
                        var uploadResult = await MainVM.DataQueryConfigUploadExcelData(registerTargetInfoList, SetType.BULK_INSERT);
                        var runResult = uploadResult.QueryResult;

                        if (runResult.IsSuccess)
                        {
                            LogUtil.AddLog($"isSuccess={uploadResult.ResultData.IsSuccess} / userItem={uploadResult.ResultData.SuccessCount}", LogType.DEBUG);
                            if (uploadResult.ResultData.IsSuccess != true)
                            {
                                errorLog = string.IsNullOrWhiteSpace(uploadResult.ErrorLog) ? "라이선스 정보 업로드에 실패했습니다." : uploadResult.ErrorLog;
                            }

                            //다른 메뉴가 동시에 열려있는 경우 최신화된 상태를 유지하기 위해 메세지를 보냄
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_라이선스관리 }));
                        }
                        else
                        {
                            errorLog = uploadResult.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }
                    }

                    progress?.Report(Res.common_End);
                }, message: Res.common_OnQuery);

                // errorLog is filled inside the progress action and shown after it finishes,
                // outside the progress overlay.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// 등록 허가
        /// </summary>
        private bool CanRegisterConfig(object obj) => true;

        /// <summary>
        /// 등록 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterConfig(object obj)
        {
            try
            {
                if (!CanRegisterConfig(obj))
                {
                    return;
                }

                LogUtil.AddLog($"등록: obj={obj}", LogType.INFO);

                var queryParam = new SystemConfigQueryParameterDtoViewModel(this);

                var vm = new SystemConfigManagementCompanyRegisterViewModel(this) { OkContents = Res.common_Save };
                await Overlay.RequestMenu(MenuType.환경설정_라이선스관리_등록수정, vm, true, loadParam: (queryParam, EditModeType.NEW));

                // RequestMenu is awaited, so vm.IsOk reflects how the register form was closed.
                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                        if (ParentViewModel != null)
                        {
                            //이 화면을 갱신할 수 있도록 Dirty 세팅
                            ParentViewModel.IsDirty = true;
                            ParentViewModel.SendUpdateNoti = true;
                        }
                    }
                    else
                    {
                        LogUtil.AddLog($"{vm.IsOk}", LogType.INFO);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// 보기 허가
        /// </summary>
        private bool CanShowConfig(object obj)
        {
            if (obj is LicenseInfoDtoViewModel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 보기 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowConfig(object obj)
        {
            try
            {
                if (!CanShowConfig(obj))
                {
                    return;
                }

                LogUtil.AddLog($"보기: obj={obj}", LogType.INFO);

                if (obj is LicenseInfoDtoViewModel)
                {
                    var queryParam = new SystemConfigQueryParameterDtoViewModel(this)
                    {
                        SearchPeriodType = LicenseSearchType.전체
                    };

                    await Overlay.RequestMenu(MenuType.환경설정_라이선스관리_등록수정, loadParam: (queryParam, EditModeType.VIEW));

                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null
            , [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            IsDirtyMessageList = Enumerable.Empty<string>();

            //최초 로딩을 마친 후 변경전에는 변경
            IsDirty = false;

            var now = DateTime.Now;

            if (loadParam is SystemConfigQueryParameterDtoViewModel queryParam)
            {
                // Common data is refreshed only when the parent was marked dirty, and the flag is
                // then cleared so the refresh runs once.
                if (ParentViewModel != null && ParentViewModel.IsDirty)
                {
                    //기초 정보 갱신
                    await (ParentViewModel as IOverlay ?? Overlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        await MainVM.RefreshCommonData(MainVM.QueryDivisionId, MainVM.AppConfig?.UserInfo, MainVM.CustomerInfoVM);

                    }, message: "기초 정보 갱신");

                    ParentViewModel.IsDirty = false;
                }

                // Dates passed in from another screen override the current filter's start and end
                // dates.
                if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    //시계열/리스트 설정 정보
                    var chartQueryInfo = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                    chartQueryInfo.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    chartQueryInfo.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }
            }
            else
            {
                var mismatchLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = mismatchLog ?? "";
                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + mismatchLog;
                }
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                (ParentViewModel as IOverlay)?.ToastAsync(LogStr);
            }

            // The list is queried on every load, whether or not loadParam matched.
            await QueryAsync(QueryParameterVM);
        }

        /// <summary>
        /// 화면 갱신
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null
            , [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            // A reload request aimed at SystemConfigLicense re-runs ReLoadAsync on this screen,
            // including reloads sent by this screen's own upload.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);

                if (message != null && message.TargetList.Contains(MenuType.환경설정_라이선스관리))
                {
                    await ReLoadAsync();
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);
            });
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the weak handlers and message registrations
            // are removed while the list VM and MessagingService are still set.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SystemConfigItemByLicenseListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, EventArgs>.RemoveHandler(SystemConfigItemByLicenseListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SystemConfigItemByLicenseListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByLicenseListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByLicenseListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByLicenseListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SystemConfigItemByLicenseListVM, "CellDoubleClick", CellDoubleClick);

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// 라이선스 목록 조회
        /// </summary>
        /// <param name="loadParam"></param>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is SystemConfigQueryParameterDtoViewModel param)
                {
                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin}");

                        // The on-screen query always restarts at page 1 with 100 rows per page.
                        // The Excel export pages through 500 rows at a time, so the two page
                        // numbers do not line up.
                        LastPageQueryParam = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };

                        // PageQueryCommand.Execute runs on a worker thread. Its results come back
                        // through the ItemsLoaded and RunCompleted handlers, which marshal UI work
                        // with BeginInvoke.
                        await Task.Run(() =>
                        {
                            SystemConfigItemByLicenseListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End}");
                    }, message: Res.common_OnQuery);
                }
                else
                {
                    var mismatchLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = mismatchLog ?? "";
                    }
                    else
                    {
                        LogStr = LogStr + "\r\n---------------\r\n" + mismatchLog;
                    }
                }

                // LogStr holds the type-mismatch message from above, and may also hold text from
                // earlier steps. Any non-empty value is shown once and then cleared in finally.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // LogStr is reset on every exit path, so a message never shows in two queries in a
                // row.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 라이선스 현황 대시보드 갱신
        /// </summary>
        /// <param name="statusInfo"></param>
        private void UpdateLicenseStatus(SystemConfigLicenseInfoResultDtoViewModel statusInfo)
        {
            LicenseStatus = statusInfo;

            #region 원격검침단말기

            var deviceStatus = statusInfo.DeviceStatus;

            if (deviceStatus != null)
            {
                // A negative DiffLicenseCount means more licenses are in use than are available.
                // The fourth card then shows the shortfall as a positive "추가필요" value in error
                // colour.
                bool isOver = deviceStatus.DiffLicenseCount < 0;

                RemoteUnitLicenseItems = new[]
                {
                    new SettingCardItem("사용가능", deviceStatus.AvailableLicenseCount, "단말기", deviceStatus.AvailableDeviceCount, "개", "개"),
                    new SettingCardItem("사용중", deviceStatus.UsingLicenseCount, "단말기", deviceStatus.UsingDeviceCount, "개", "개"),
                    new SettingCardItem("오차", deviceStatus.DiffLicenseCount, "단말기", deviceStatus.DiffDeviceCount, "개", "개", true),

                    //여유량이 마이너스인경우 [추가필요]표시로 보내면서 여유 대신 추가필요로 바꿈
                    isOver ? new SettingCardItem("추가필요", -deviceStatus.DiffLicenseCount, "단말기", -deviceStatus.DiffDeviceCount, "개", "개", false, false, CardValueColorType.Positive, CardValueColorType.Positive) : new SettingCardItem("여유", deviceStatus.DiffLicenseCount, "단말기", deviceStatus.DiffDeviceCount, "개", "개", false, false, CardValueColorType.Negative),
                };

                //계산된 사용률
                RemoteUnitLicenseItemsUsageRateByCalc = deviceStatus.AvailableLicenseCount > 0 ? Math.Round((deviceStatus.UsingLicenseCount * 100.0 / deviceStatus.AvailableLicenseCount), 0) : deviceStatus.UsingLicenseCount > 0 ? 100 : 0;

                if (IsDebugMode)
                {
                    var con = ParentViewModel as IOverlay ?? Overlay;
                    con.ToastAsync($"[비고] 컬럼이 형광색인 항목은 실 데이터가 아닌 시험용 더미 값입니다!");
                    con.ToastAsync($"단말기 사용률 계산값:{RemoteUnitLicenseItemsUsageRateByCalc}");
                }

                //서버에서 받아온 사용률이 있는 경우 반영
                if (deviceStatus.UsageRate.HasValue)
                {
                    RemoteUnitLicenseItemsUsageRate = deviceStatus.UsageRate.Value;
                }
                else
                {
                    RemoteUnitLicenseItemsUsageRate = RemoteUnitLicenseItemsUsageRateByCalc;
                }
            }

            #endregion

            #region 라이선스별 통계
            // A null account list gives an empty result, and null entries are skipped, so the card
            // list is never null.
            AccountLicenseItems = (statusInfo.AccountStatusList ?? Enumerable.Empty<LicenseAccountStatusDtoViewModel>())
                .Where(i => i != null)
                .Select(i =>
                {
                    var ret = new AccountLicenseItem(i.LicenseAccountType.GetDisplayAttributeInfo(DisplayAttrType.NAME), i.AvailableCount, i.UsingCount, i.UsageRate ?? 0.0, i.DiffCount);

                    //백엔드 계산값이 없으면 프론트 계산값을 사용
                    if (i.UsageRate == null)
                    {
                        // Here the record is copied with UsageRate replaced by its own computed
                        // value. The 0.0 passed to the constructor is only a placeholder until
                        // this point.
                        return ret with
                        {
                            UsageRate = ret.UsageRateByCalc
                        };
                    }

                    return ret;
                })
                .ToList();
            #endregion
        }
        #region 라이선스 목록 이벤트 핸들러

        void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                string errLog = null;
                errLog = runResult.Reason;

                // RunCompleted may fire off the UI thread, so the alert is dispatched through
                // BeginInvoke.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        //表示外データロード→ItemsChanged
        void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SystemConfigItemByLicenseListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            if (SystemConfigItemByLicenseListVM != null)
            {
                var totalCount = SystemConfigItemByLicenseListVM.Items.Count();

                if (SystemConfigItemByLicenseListVM.PageQueryDelegateParameter != null)
                {
                    var pageQueryDelegateParameter = SystemConfigItemByLicenseListVM.PageQueryDelegateParameter;
                    LastPageQueryParam = pageQueryDelegateParameter;
                }

                // Dashboard data arrives as AttachedData on the list VM. UpdateLicenseStatus
                // changes bound properties, so it runs through BeginInvoke.
                if (this.SystemConfigItemByLicenseListVM.AttachedData is SystemConfigLicenseInfoResultDtoViewModel statusInfo)
                {
                    BeginInvoke(new System.Action(() =>
                    {
                        UpdateLicenseStatus(statusInfo);
                    }));
                }

                SystemConfigItemByLicenseListVM.PaginationInfo = $"신규 데이터 로드: {totalCount}항목 / {(SystemConfigItemByLicenseListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        //アイテムソース変更→ItemsChanged(コレクションビュビに基づくコレクション変更反映完了状態)
        void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var itemCollectionView = SystemConfigItemByLicenseListVM.ItemCollectionView;

            if (itemCollectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            }
        }

        //アイテム選択状態変更
        void ItemSelectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SystemConfigItemByLicenseListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                SystemConfigItemByLicenseListVM.PaginationInfo = item.Payload.ProjectName + "/" + item.Payload.BizYear;
                SelectedSystemConfigItemByLicense = item.Payload;
            }
        }

        //アイテムのチェック状態変更
        void ItemCheckedChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            //체크된 항목의 프로젝트명을 나열
            SystemConfigItemByLicenseListVM.PaginationInfo = SystemConfigItemByLicenseListVM.CheckedItems.Select(i => i.Payload.ProjectName).AggregatedPrint();

        }

        //テーブル紐づけなしのフリーなセル選択状態変更
        void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SystemConfigItemByLicenseListVM.SelectionMode} / {SystemConfigItemByLicenseListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = default;
            SelectableItemViewModel<LicenseInfoDtoViewModel> rowItem = null;

            var currentCell = SystemConfigItemByLicenseListVM.CurrentCell;
            if (currentCell.IsValid)
            {
                var column = currentCell.Column;

                rowItem = currentCell.Item as SelectableItemViewModel<LicenseInfoDtoViewModel>;

                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO);
            }

            // In cell selection mode, the selected license follows the current cell's row. It
            // becomes null when the cell is not valid.
            if (SystemConfigItemByLicenseListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSystemConfigItemByLicense = rowItem?.Payload;
            }
        }

        //テーブル紐づけなしのフリーなセルダブルクリック(SelectedCellCollectionChanged -> CellDoubleClick)
        async void CellDoubleClick(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, LicenseInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SystemConfigItemByLicenseListVM.SelectionMode} / {SystemConfigItemByLicenseListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);


            var rowItem = e.RowItem;

            // This assumes the double-click event always carries at least one cell. FirstOrDefault
            // followed by .Column does not guard the empty case.
            var currentCell = e.Cells.FirstOrDefault();
            var column = currentCell.Column;
            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displayName = column.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO);

            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  ProjectName={rowItem?.ProjectName}", LogType.INFO);

            }
        }
        #endregion
    }
}
