/*
 * Backs a dialog that shows per-day communication status analysis rows in a grid, with a
 * date-range query, a threshold-based row filter and an Excel export. LoadAsync takes target IDs
 * and a target type from a parameter object, resets the date range to the last month and runs
 * QueryAsync. QueryAsync asks MainVM for the data and stores both the full result and
 * FilterDtoList. FilterQueryAsync then derives FilterDtoList from the stored rows using
 * CommViewFilterDtoVM's thresholds, without querying again, and the export writes the stored rows
 * to a file. IsBusy and LogStr are shared by both query paths and are reset when each one ends.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using static FensaTia.Localization.Res;
using ObvoTo;

namespace NorveVio {
    public class CommunicationStatusAnalysisGridViewByDayViewModel : DialogViewModel {
        #region 생성자

        public CommunicationStatusAnalysisGridViewByDayViewModel(
                        ViewModelBase parentViewModel = null)
                : base(parentViewModel) {
            WhoAmI = "통신현황 분석_표보기(일)  VM";
            TitleText = UtilExtensions.GetDisplayAttributeInfo<MenuType>(MenuType.통신현황분석_일_표보기);
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            CommStatusAalysisGridViewDtoVM = new CommunicationStatusAnalysisGridViewByDayDtoViewModel(this);
            // The filter view model starts with receive, gumchim and communication thresholds,
            // each bounded to 0..100; its RcvValue, GumchimValue and CommValue later drive
            // FilterQueryAsync.
            CommViewFilterDtoVM = new CommunicationViewFilterDtoViewModel(rcvMax: 100, rcvMix: 0, gumchimMax: 100, gumchimMin: 0, parentViewModel: this, isUseCommumication: true, commMax: 100, commMin: 0);

            // The query filter is set up here only when base construction has not already supplied
            // a QueryFilterVM.
            if (QueryFilterVM == null) {
                QueryFilterVM = new QueryFilterViewModel(this);

                DateTime defaultDateBegin = DateTime.Now.StartOfDay();

                // With dayRangeMax at 93, StartDate is today's midnight minus 93 days and EndDate
                // is the end of today, a default window of 94 calendar days; LoadAsync narrows
                // this to one month when a parameter arrives.
                int dayRangeMax = 93;

                var qFilter_by_date = new QueryFilterByDateTimeBeginEndDtoViewModel(this) {
                    UseDateFixed = true,
                    SelectableDayRangeMaxOrg = 365,
                    DayRangeMax = dayRangeMax,
                    StartDate = defaultDateBegin - TimeSpan.FromDays(dayRangeMax),
                    EndDate = defaultDateBegin.EndOfDay(),
                    DateTitle = common_RegisterStartEndDate,
                    QueryFilterGroupTitle = common_QueryFilter,
                };

                QueryFilterVM.QueryFilterItems.Add(qFilter_by_date);
                QueryFilterVM.CurrentQueryFilterItem = qFilter_by_date;
                QueryFilterVM.HasMoreFilters = false;
                // Reading the command properties here creates them lazily, so the filter panel's
                // query and export actions run OnQuery and OnExcelExport of this view model.
                QueryFilterVM.QueryCommand = QueryCommand;
                QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
            }
        }

        public override bool CanManualView(
                     object obj) {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj) {
            base.OnManualView(obj);

            // After the base handling, the manual menu is opened with ManualLinkUrl as its load
            // parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        #endregion

        #region 프로퍼티
        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }

        #region QueryFilterVM (QueryFilterViewModel)
        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM {
            get { return _queryFilterVM; }
            set { SetProperty(ref _queryFilterVM, value); }
        }
        #endregion // QueryFilterVM (QueryFilterViewModel)

        #region TargetFilter(TargetFilterType) - 대상 타입(계통, 변전소, 전주...)
        /// <summary>
        /// Stays 미지정 until LoadAsync copies the value from its parameter object; QueryAsync passes
        /// it along with TargetIdList.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter {
            get { return _targetFilter; }
            set { SetProperty(ref _targetFilter, value); }
        }
        #endregion

        #region TargetIdList (IEnumerable<int>) - 대상 아이디 리스트 (EQP_ID 또는 ID)
        /// <summary>
        /// Empty by default; an empty list is what makes LoadAsync show 전체 as the target text.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList {
            get { return _targetIdList; }
            set { SetProperty(ref _targetIdList, value); }
        }
        #endregion // TargetIdList (IEnumerable<int>)

        #region TargetDisplayText (string?) - 검색 대상 표시
        private string? _targetDisplayText;
        public string? TargetDisplayText {
            get { return _targetDisplayText; }
            set { SetProperty(ref _targetDisplayText, value); }
        }
        #endregion

        #region TargetDisplayTooltipText (string?) - 검색 대상 툴팁 표시
        private string? _targetDisplayTooltipText;
        public string? TargetDisplayTooltipText {
            get { return _targetDisplayTooltipText; }
            set { SetProperty(ref _targetDisplayTooltipText, value); }
        }
        #endregion

        #region CommViewFilterDtoVM (CommunicationViewFilterDtoViewModel) - 그리드 통합 필터

        private CommunicationViewFilterDtoViewModel _commViewFilterDtoVM;
        public CommunicationViewFilterDtoViewModel CommViewFilterDtoVM {
            get { return _commViewFilterDtoVM; }
            set { SetProperty(ref _commViewFilterDtoVM, value); }
        }

        #endregion

        #region CommStatusAalysisGridViewDtoVM (CommunicationStatusAnalysisGridViewByDayDtoViewModel)

        private CommunicationStatusAnalysisGridViewByDayDtoViewModel _commStatusAalysisGridViewDtoVM;
        public CommunicationStatusAnalysisGridViewByDayDtoViewModel CommStatusAalysisGridViewDtoVM {
            get { return _commStatusAalysisGridViewDtoVM; }
            set { SetProperty(ref _commStatusAalysisGridViewDtoVM, value); }
        }


        #endregion

        #region FilterDtoList (IEnumerable<CommunicationHistoryTotalDtoViewModel>)

        /// <summary>
        /// Rows currently shown after filtering: QueryAsync sets it to the full row set, and
        /// FilterQueryAsync replaces it with a deferred LINQ query over those same rows.
        /// </summary>
        private IEnumerable<CommunicationHistoryTotalDtoViewModel> _filterDtoList;
        public IEnumerable<CommunicationHistoryTotalDtoViewModel> FilterDtoList {
            get { return _filterDtoList; }
            set { SetProperty(ref _filterDtoList, value); }
        }

        #endregion

        #region QueryCommand (ICommand)
        private RelayCommand<object>? _queryCommand;
        /// <summary>
        /// Created on first access with ??=, so later reads return the same RelayCommand instance.
        /// </summary>
        public ICommand QueryCommand =>
            _queryCommand ??= new RelayCommand<object>(
                execute: OnQuery,
                canExecute: CanQuery
            );
        #endregion

        #region ExcelExportCommand (ICommand)
        private RelayCommand<object>? _excelExportCommand;
        public ICommand ExcelExportCommand =>
            _excelExportCommand ??= new RelayCommand<object>(
                execute: OnExcelExport,
                canExecute: CanExcelExport
            );
        #endregion

        #region GridFilterQueryCommand (ICommand)
        private RelayCommand<object>? _gridFilterQueryCommand;
        public ICommand GridFilterQueryCommand =>
            _gridFilterQueryCommand ??= new RelayCommand<object>(
                execute: OnGridFilterQuery,
                canExecute: CanGridFilterQuery
            );
        #endregion


        #endregion

        #region ICommand 액션

        public bool CanQuery(object obj) {
            return true;
        }

        /// <summary>
        /// Nothing awaits this async void handler, so exceptions are caught and logged here, and
        /// IsBusy is cleared so the dialog does not stay busy.
        /// </summary>
        public async void OnQuery(object obj) {
            try {
                await QueryAsync(caller: "OnQuery");
            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }

        private bool CanExcelExport(object obj) {
            return true;
        }

        private async void OnExcelExport(object? obj) {
            try {
                if (CanExcelExport(obj) == false) {
                    return;
                }

                LogUtil.AddLog($"{common_Excel} 내보내기: obj={obj}", LogType.INFO);

                // A save path is requested first; the export runs only when a non-empty path comes
                // back.
                var filepath = UtilExcel.OpenExcelSaveDialog("통신현황 트랜드(일)", false);

                // 사용자가 저장을 취소했거나 오류인 경우 아무 작업도 하지 않음
                if (string.IsNullOrEmpty(filepath)) {
                    return;
                }

                await RunActionInProgressAsync(async progress => {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(common_Excel + ": " + common_Begin);

                    DataTable dtItems;
                    {
                        // DB 구조에 맞게 가공
                        List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
                        // One string dictionary per row is built on a thread-pool thread, with
                        // ExcelConvertManager.FixColumnAdd filling the columns for this menu type.
                        // The rows come from the full query result, not from FilterDtoList, so the
                        // grid filter does not change what is exported.
                        await Task.Run(() => {
                            foreach (var c in CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM.Select(c => c)) {
                                Dictionary<string, string> m = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.통신현황분석_일_표보기, m, c);
                                dics.Add(m);
                            }
                        });
                        // The DataTable's columns follow the keys of the row dictionaries.
                        dtItems = UtilExcel.ConvertToDataTable(dics);
                    }

                    // parameter 제작
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    // The query period is written as the start and end dates in yyyy-MM-dd, joined
                    // by a hyphen.
                    parameters.Add("조회기간", QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                    // Falls back to an empty string when no target text has been set.
                    parameters.Add("항목", TargetDisplayText ?? "");

                    // 엑셀로 저장 수행
                    UtilExcel.PagingExcelExport(filepath, "통신현황 트랜드(일)", parameters, dtItems, true, false, false);

                    progress?.Report(common_Excel + ": " + common_End);

                    return;
                });
            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public bool CanGridFilterQuery(object obj) {
            return true;
        }

        /// <summary>
        /// The dialog's own filter view model is passed in, so FilterQueryAsync receives the type
        /// it tests for.
        /// </summary>
        public async void OnGridFilterQuery(object obj) {
            try {
                await FilterQueryAsync(CommViewFilterDtoVM, caller: "OnGridFilterQuery");
            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }

        #endregion // ICommand 액션

        #region 오버라이드, 상속(MustInherit 등)

        public override void InitiaizeVM(
                [CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Only a CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel triggers a
        /// query; any other parameter just runs the base load.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "") {
            await base.LoadAsync(loadParam, caller);

            if(loadParam is CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel param) {
                TargetIdList = param.TargetIdList;
                TargetFilter = param.TargetFilter;

                // An empty target list means all targets and is shown as 전체 in both the text and
                // the tooltip.
                TargetDisplayText = TargetIdList.Count() == 0 ? "전체" : param.TargetDisplayText;
                TargetDisplayTooltipText = TargetIdList.Count() == 0 ? "전체" : param.TargetDisplayTooltipText;

                // Overrides the constructor's 93-day default: the window becomes one month back
                // from today's midnight through the end of today.
                QueryFilterVM.CurrentQueryFilterItem.StartDate = DateTime.Today.AddMonths(-1);
                QueryFilterVM.CurrentQueryFilterItem.EndDate = DateTime.Today.EndOfDay();

                await QueryAsync();
            }            
        }

        public override async Task ReLoadAsync(
                                        object? loadParam = null,
                                        [CallerMemberName] string caller = "") {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging(
                                [CallerMemberName] string caller = "") {
            base.InitMessaging(caller);

            // MessagingService is assigned after the base messaging setup has run.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed() {
            base.Destroyed();
        }
        #endregion // 오버라이드, 상속(MustInherit 등)

        #region 사용자 정의 액션 처리 관련

        public async Task QueryAsync(object? loadParam = null, [CallerMemberName] string caller = "") {
            string? errorLog = null;
            string? errorLog2 = null;
            try {
                // IsBusy is cleared in the finally block whether the query succeeds, fails or
                // throws.
                IsBusy = true;

                await RunActionInProgressAsync(
                        async progress => {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"{common_Begin}");
                            progress?.Report($"통신현황 트랜드(일)");

                            // Passes the current targets and the date range of the active query
                            // filter item; the final false argument is forwarded as is.
                            var queryResult = await MainVM.DataQueryCommunicationStatusAnalysisGridViewByDay(TargetIdList, TargetFilter, QueryFilterVM.CurrentQueryFilterItem.StartDate, QueryFilterVM.CurrentQueryFilterItem.EndDate, false);

                            {
                                var result = queryResult.QueryResult;

                                if (result.IsSuccess == true) { // 성공
                                    // On success the whole grid DTO view model is replaced and
                                    // FilterDtoList is reset to its unfiltered rows, so an earlier
                                    // grid filter no longer applies.
                                    CommStatusAalysisGridViewDtoVM = queryResult.ResultData;

                                    FilterDtoList = CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM;
                                } else { // 예외처리
                                    // On failure the previous grid data stays in place and only an
                                    // error text is built.
                                    errorLog = queryResult.ErrorLog;
                                    
                                    // When the returned ErrorLog is blank, the text is made of the
                                    // result code, the error code display and the reason;
                                    // otherwise those lines are appended after a dashed separator.
                                    if (string.IsNullOrWhiteSpace(errorLog)) {
                                        errorLog = $"{errorLog}\r\n- {result.ResultCode}({common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                    } else {
                                        errorLog += $"\r\n---------------\r\n- {result.ResultCode}({common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                    }
                                }
                            }

                            // With LogStr empty on entry, it ends up holding errorLog followed by
                            // a line break, or an empty string when errorLog is blank, and only
                            // non-blank text raises the alert.
                            if (string.IsNullOrWhiteSpace(errorLog) == false) {
                                LogStr = $"{errorLog}";
                            }
                            if (string.IsNullOrWhiteSpace(LogStr) == false) {
                                LogStr += $"\r\n{errorLog2}";
                            } else {
                                LogStr = $"{errorLog2}";
                            }

                            if (string.IsNullOrWhiteSpace(LogStr) == false) {
                                DialogManager.Alert(Overlay, LogStr);
                            }

                            progress?.Report($"{common_End}");

                            return;
                        }
                        , common_OnQuery);

                return;
            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            } finally {
                // Clearing LogStr on every exit keeps a message from one run out of the next run's
                // alert check.
                LogStr = "";
                IsBusy = false;
            }
        }

        public async Task FilterQueryAsync(object? loadParam = null, [CallerMemberName] string caller = "") {
            string? errorLog = null;
            string? errorLog2 = null;
            try {
                IsBusy = true;

                // Only a CommunicationViewFilterDtoViewModel starts the filter; any other value
                // goes straight to the finally block.
                if (loadParam is CommunicationViewFilterDtoViewModel param) {
                    await RunActionInProgressAsync(
                           async progress => {
                               LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                               progress?.Report($"{common_Begin}");

                               // Filters only the rows already loaded by QueryAsync; no new data
                               // query is made.
                               if (CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM.Count() != 0) {
                                   progress?.Report($"통신현황 분석 표보기(일) 불량필터");

                                   var filterDtoList = CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM;

                                   // A filter type other than the two handled here leaves
                                   // FilterDtoList as it was.
                                   if (param.SelectedFaultyFilterType == FaultyFilterType.불량표시) {
                                       // The 불량표시 filter keeps every row and only marks the
                                       // values below the thresholds. The 불랑필터 filter (below)
                                       // drops every row where all three rates are at or above
                                       // their thresholds.
                                       FilterDtoList = filterDtoList.Select(c => ToAlarmValueSet(c, param));
                                   }
                                   if (param.SelectedFaultyFilterType == FaultyFilterType.불랑필터) {
                                       // Select and Where are deferred, so AlarmFilterSet runs
                                       // again on every row each time FilterDtoList is enumerated,
                                       // using the thresholds param holds at that moment. For
                                       // example, with RcvValue at 90, a row with a receive rate
                                       // of 85 is kept even if its other rates meet their
                                       // thresholds.
                                       FilterDtoList = filterDtoList
                                                       .Select(c => ToAlarmValueSet(c, param))
                                                       .Where(c => c.ReceiveSuccessRate < param.RcvValue || c.GumchimSuccessRate < param.GumchimValue || c.CommunicationSuccessRate < param.CommValue);
                                   }

                                   if (string.IsNullOrWhiteSpace(errorLog) == false) {
                                       LogStr = $"{errorLog}";
                                   }
                                   if (string.IsNullOrWhiteSpace(LogStr) == false) {
                                       LogStr += $"\r\n{errorLog2}";
                                   } else {
                                       LogStr = $"{errorLog2}";
                                   }

                                   if (string.IsNullOrWhiteSpace(LogStr) == false) {
                                       DialogManager.Alert(Overlay, LogStr);
                                   }
                               } else {
                                   // Reached when the loaded result has no rows; the message is
                                   // logged and then shown through BeginInvoke.
                                   LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                                   LogUtil.AddLog(LogStr, LogType.ERROR);

                                   this.BeginInvoke(() => {
                                       DialogManager.Alert(Overlay, LogStr);
                                   });
                               }

                               progress?.Report($"{common_End}");

                               return;
                           }
                           , common_OnQuery);
                }

                return;
            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            } finally {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 값 이상 설정
        /// </summary>
        public CommunicationHistoryTotalDtoViewModel ToAlarmValueSet(CommunicationHistoryTotalDtoViewModel self, CommunicationViewFilterDtoViewModel param) {
            // The given row is changed in place and the same instance is returned, so the filtered
            // sequence and CommunicationHistoryTotalDtoVM share the same objects and the marks set
            // here show in both.
            self.AlarmFilterSet(
                        rcvValue: param.RcvValue,
                        gumchimValue: param.GumchimValue,
                        commValue: param.CommValue
                    );

            return self;
        }
        #endregion // 사용자 정의 액션 처리 관련

    } // public class CommunicationStatusAnalysisGridViewByDayViewModel : DialogViewModel
} // namespace NorveVio
