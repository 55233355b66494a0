/*
 * Drives a dialog that finds a Suyongga, queries its raw communication history for a date range,
 * and lets the user export, copy or act on the results. The constructor puts a single date-range
 * filter, defaulting to the last seven days, into QueryFilterVM and subscribes to SuyonggaSearchVM
 * events. Picking a Suyongga there stores it in SelectedSuyongga and runs CommHistoryQueryAsync,
 * which replaces OriginalCommunicationAnalysisDtoVM. SelectedSuyongga is the shared state that
 * most command handlers check before opening memo, AS, communication-test or export actions
 * through Overlay or MainVM. The message registration in InitMessaging is paired with the
 * unregistration in Destroyed.
 */
using FensaTia;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia.Localization;
using System.Data;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using BelraRia;
using JalbeNex;
using System.Dynamic;
using System.Collections;
using FenteTro;

namespace NorveVio
{
    /// <summary>
    /// OriginalCommunicationAnalysis MenuVM 
    /// </summary>
    public class OriginalCommunicationAnalysisViewModel : DialogViewModel
    {
        #region [ Constructor ] ==========================================================


        /// <summary>
        /// OriginalCommunicationAnalysis MenuVM 생성자 
        /// </summary>
        /// <param name="parentViewModel"></param>
        public OriginalCommunicationAnalysisViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI is a fixed Korean label, so unlike TitleText it is not taken from a localized
            // resource.
            WhoAmI = "통신원본 분석  VM";

            // 참조:
            MainVM = ViewModelMain.Instance;

            // 타이틀
            TitleText = MenuType.통신원본분석.GetDisplayAttributeInfo(DisplayAttrType.NAME);

            // 사용자 정보 초기화
            UserInfo = MainVM.AppConfig.UserInfo;

            // 조회조건:
            QueryFilterVM = new QueryFilterViewModel(this);
            
            
            #region 조회조건: 조회조건 항목 구성 
            // Builds the only filter item, a begin/end date range. CommHistoryQueryAsync and the
            // history export header later read it back through CurrentQueryFilterItem.
            QueryFilterByDateTimeBeginEndDtoViewModel ftDate = new QueryFilterByDateTimeBeginEndDtoViewModel(this);
            ftDate.QueryFilterGroupTitle = "조회조건";
            ftDate.DateTitle = string.Empty;
            ftDate.UseDateFixed = true;
            // Worked default: if the dialog opens at 14:30, now is today at 00:00. StartDate is
            // then midnight seven days earlier and EndDate is EndOfDay of today, so the range
            // covers seven full past days plus today.
            var now = DateTime.Now.StartOfDay();
            ftDate.StartDate = now - TimeSpan.FromDays(7);
            ftDate.EndDate = now.EndOfDay();
            
            
            // These assignments replace the two titles set a few lines above, so the localized
            // resource strings are the values the filter item keeps.
            ftDate.DateTitle = Res.common_QueryDate;
            ftDate.QueryFilterGroupTitle = Res.common_QueryFilter;
            // The filter panel's query and export buttons reuse this view model's commands.
            // Reading the properties here creates them, and the export button follows
            // CanExcelExport, which requires a selected Suyongga.
            QueryFilterVM.QueryCommand = QueryCommand;
            QueryFilterVM.ExcelExportCommand = ExcelExportCommand;

            // 조회조건: 조회조건 항목 등록
            QueryFilterVM.QueryFilterItems.Add(ftDate);

            // 조회조건: 조회조건 초기화
            QueryFilterVM.CurrentQueryFilterItem = ftDate;
            // Only one filter item is registered, so it is made current and the extra-filters
            // option is turned off.
            QueryFilterVM.HasMoreFilters = false;

            #endregion


            #region 수용가검색:
            // The search control is built on the shared customer info view model and uses the
            // user's company role from AppConfig.
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this) {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.HORIZONTAL
            };
            // A failed search run clears SelectedSuyongga, which also disables export through the
            // property setter. It then logs the reason, or empty text when Reason is null.
            SuyonggaSearchVM.RunCompleted += (sender, e) =>
            {
                LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                var runResult = e.RunResult;
                if (!runResult.IsSuccess)
                {
                    SelectedSuyongga = null;
                    LogUtil.AddLog(runResult.Reason ?? "", LogType.ERROR);
                };
            };
            // Selecting a row copies the search view model's selection, and a non-null selection
            // starts the history query at once. The returned Task is not awaited, so this handler
            // returns before the query ends; CommHistoryQueryAsync catches and logs its own
            // exceptions.
            SuyonggaSearchVM.DataItemSelected += (sender, e) =>
            {
                SelectedSuyongga = SuyonggaSearchVM.SelectedSuyongga;

                if (SelectedSuyongga != null)
                {
                    // 조회 시작
                    CommHistoryQueryAsync(null);
                }
            }; // event - DataItemSelected

            #endregion

        }
        #endregion


        #region [ Properties ] =======================================================

        /// <summary>
        /// 참조: ViewModelMain
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo? UserInfo { get; set; }

        /// <summary>
        /// 대상설정 버튼 활성화 여부 반환
        /// </summary>
        public bool IsUseAuthorityTargetButton
        {
            get
            {
                // Returns false only when AuthorityTarget is 고객사; every other value enables the
                // target-setting button.
                if (MainVM.AppConfig.AuthorityTarget == AuthorityTarget.고객사)
                    return false;
                else
                    return true;
            }
        }


        
        

        /// <summary>
        /// 수용가 검색 VM
        /// </summary>
        private SuyonggaSearchViewModel? _suyonggaSearchVM = null;
        /// <summary>
        /// The setter goes through SetProperty so that view bindings to the search control are
        /// notified when it is replaced.
        /// </summary>
        public SuyonggaSearchViewModel? SuyonggaSearchVM
        {
            get
            {
                return _suyonggaSearchVM;
            }
            set
            {
                SetProperty(ref _suyonggaSearchVM, value);
            }
        }
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;
        /// <summary>
        /// The current Suyongga that export, memo, AS and communication-test actions work on; null
        /// means nothing is selected.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
        {
            get => _selectedSuyongga;
            set
            {
                SetProperty(ref _selectedSuyongga, value);
                // After the value changes, the export command is asked to re-run CanExcelExport so
                // its enabled state follows the selection. The ?. skips this when the command has
                // not been created yet.
                _excelExportCommand?.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// 조회조건 뷰모델
        /// </summary>
        private QueryFilterViewModel? _queryFilterVM = null;
        public QueryFilterViewModel? QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 원본 통신내역 DataVM
        /// </summary>
        private OriginalCommunicationAnalysisDtoViewModel? _originalCommunicationAnalysisDtoVM = null;
        /// <summary>
        /// Holds the result of the last successful history query. CommHistoryQueryAsync replaces
        /// the whole object rather than editing it, and the export, analysis export and clipboard
        /// copy handlers read from it.
        /// </summary>
        public OriginalCommunicationAnalysisDtoViewModel? OriginalCommunicationAnalysisDtoVM
        {
            get => _originalCommunicationAnalysisDtoVM;
            set => SetProperty(ref _originalCommunicationAnalysisDtoVM, value);
        }
        #endregion

        #region [ Command ] =====================================================

        private RelayCommand<object>? _excelExportCommand;
        public ICommand ExcelExportCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _analyzeExcelExportCommand;
        public ICommand AnalyzeExcelExportCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _analyzeExcelExportCommand ??= new RelayCommand<object>(OnAnalyzeExcelExport, CanAnalyzeExcelExport);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _queryCommand;
        public ICommand QueryCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _showMemoCommand;
        public ICommand ShowMemoCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _registerMemoCommand;
        public ICommand RegisterMemoCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _registerASCommand;
        public ICommand RegisterASCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _communicationGuideDocumentDownCommand;
        public ICommand CommunicationGuideDocumentDownCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            // No CanExecute delegate is passed here or for the two commands below, so they are
            // always enabled.
            get => _communicationGuideDocumentDownCommand ??= new RelayCommand<object>(OnCommunicationGuideDocumentDown);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _commDataVerificationToolCommand;
        public ICommand CommDataVerificationToolCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _commDataVerificationToolCommand ??= new RelayCommand<object>(OnCommDataVerificationTool);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _communicationTestCommand;
        public ICommand CommunicationTestCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _communicationTestCommand ??= new RelayCommand<object>(OnCommunicationTest, CanCommunicationTest);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }
        private RelayCommand<object>? _originConDataCopyCommand;
        public ICommand OriginConDataCopyCommand
        {
#pragma warning disable CS8603 // 가능한 null 참조 반환입니다.
            get => _originConDataCopyCommand ??= new RelayCommand<object>(OnOriginConDataCopy);
#pragma warning restore CS8603 // 가능한 null 참조 반환입니다.
        }

        // --------------------------
        /// <summary>
        /// 엑셀내보내기 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcelExport(object obj)
        {
            // Export needs a selected Suyongga because the exported header rows read its name and
            // number.
            if (SelectedSuyongga == null)
            {
                return false; // 수용가가 선택되지 않았습니다.
            }

            return true;
        }

        /// <summary>
        /// 엑셀내보내기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnExcelExport(object obj)
        {
            try
            {
                // The CanExecute check is repeated so that a direct call without a selection
                // returns before the save dialog opens.
                if (CanExcelExport(obj) == false)
                    return;
                // ----------------------------------------------
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.DEBUG);
                // ----------------------------------------------

                string filepath = UtilExcel.OpenExcelSaveDialog("통신원본분석", false);
                if (string.IsNullOrEmpty(filepath))
                {
                    return; // 저장 위치가 선택되지 않았습니다.
                }

                // Row building and the file write run inside the inherited progress wrapper. The
                // wrapper supplies the progress reporter, which is null-checked with ?. for the
                // begin and end messages.
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    // ----------------------------------------------
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}"); // 시작
                    // ----------------------------------------------

                    List<Dictionary<string, string?>> dics = [];

                    // ----------------------------------------------
                        foreach (var item in OriginalCommunicationAnalysisDtoVM?.CommTestReceiveData)
                        {
                            // One dictionary per received item, keyed by column text, becomes one
                            // row for ConvertToDataTable.
                            Dictionary<string, string?> dic = [];

                            // Nullable values are formatted through ?., so a missing time, value
                            // or count gives a null cell instead of throwing. ReceiveDateTime is
                            // formatted directly.
                            dic.Add("기준시간", item.MeterDateTime?.ToString("yyyy-MM-dd HH:mm:ss"));
                            dic.Add("수신시간", item.ReceiveDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            dic.Add("검침시간", item.MeterDateTime?.ToString("yyyy-MM-dd HH:mm:ss"));
                            dic.Add("기준검침값", item.BaseMeterValue?.ToString());
                            dic.Add("검침데이터 수", item.MeterDataCount?.ToString());
                            dic.Add("기준검침값 위치", item.BasePose?.ToString());
                            // The verification column has three outcomes. A null ParseResult gives
                            // the cannot-verify text, an ErrMsg equal to the text of
                            // ResultCode.Success gives the normal text, and any other ErrMsg,
                            // including null, gives the failure text.
                            dic.Add("검증결과", item.ParseResult is null ? "검증확인 불가" : item.ParseResult.ErrMsg == EldaVio.ResultCode.Success.ToString() ? "정상" : "실패");

                            dics.Add(dic);
                        }
                    // The collected rows are turned into one DataTable only after the loop has
                    // added every item.
                    DataTable dt = UtilExcel.ConvertToDataTable(dics);

                    // ----------------------------------------------
                    var headerDic = new Dictionary<string, string?>
                    {
                        { "수용가명", SelectedSuyongga.SuyonggaInfo?.SuyName ?? "" },
                        { "수용가번호", SelectedSuyongga.SuyonggaInfo?.SuyonggaNumber ?? "" },
                        { "조회기간", $"{QueryFilterVM.CurrentQueryFilterItem.StartDate:yyyy-MM-dd}-{QueryFilterVM.CurrentQueryFilterItem.EndDate:yyyy-MM-dd}" }

                    };

                    // The header rows name the Suyongga and the query range, formatted from the
                    // current filter item as start and end dates in yyyy-MM-dd joined by a hyphen.
                    // The name and number fall back to empty text when SuyonggaInfo or the field
                    // is null.
                    UtilExcel.PagingExcelExport(filepath, "통신원본분석", headerDic, dt, true);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}"); // 완료
                    // ----------------------------------------------
                    
                });
            } // try
            catch (Exception ex)
            {
                // Exceptions are logged here because an async void handler has no caller that
                // could await and observe them.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 분석툴내보내기 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanAnalyzeExcelExport(object obj)
        {
            // Always true, so the analysis export stays enabled even before any query has run.
            return true;
        }

        /// <summary>
        /// 분석툴내보내기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnAnalyzeExcelExport(object obj)
        {
            try
            {
                if (!CanAnalyzeExcelExport(obj))
                    return;
                // ----------------------------------------------
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.DEBUG);
                // ----------------------------------------------

                string filepath = UtilExcel.OpenExcelSaveDialog("통신시험", false);
                if (string.IsNullOrEmpty(filepath))
                {
                    return; // 저장 위치가 선택되지 않았습니다.
                }

                // This export uses the same progress wrapper and begin/end reports as the history
                // export, but under a different sheet name.
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    // ----------------------------------------------
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}"); // 시작
                    // ----------------------------------------------

                    List<Dictionary<string, string?>> dics = [];

                    // ----------------------------------------------
                    await Task.Run(() =>
                    {
                        // Rows are built inside Task.Run, away from the thread that runs the
                        // wrapper. dics is filled there and read only after that task has been
                        // awaited. Each ParseItem of the selected history gets its columns from
                        // FixColumnAdd, with MenuType.통신시험 passed as the menu type.
                        foreach (ParseItem item in OriginalCommunicationAnalysisDtoVM.SelectedHistoryParseItemList.Select(c => c))
                        {
                            Dictionary<string, string?> dic = [];

                            ExcelConvertManager.FixColumnAdd(MenuType.통신시험, dic, item);

                            dics.Add(dic);
                        }
                    });
                    // Unlike the history export, this file is written with no header dictionary
                    // (null), only the data table.
                    DataTable dt = UtilExcel.ConvertToDataTable(dics);

                    // ----------------------------------------------
                    UtilExcel.PagingExcelExport(filepath, "통신시험", null, dt, true);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}"); // 완료
                    // ----------------------------------------------

                });
            } // try
            catch (Exception ex)
            {
                // Logged and swallowed so that the async void handler cannot rethrow into the
                // command.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 조회 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool CanQuery(object obj)
        {
            // Always true; OnQuery reports a missing selection with a toast instead of disabling
            // the button.
            return true;
        }

        /// <summary>
        /// 조회
        /// </summary>
        /// <param name="obj"></param>
        public async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;
                // ----------------------------------------------

                LogUtil.AddLog($"조회:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                // LogStr is cleared before the query, so the LogStr check after the progress
                // action in CommHistoryQueryAsync sees only text from this run. IsBusy marks the
                // view busy until the end of this method.
                LogStr = null;
                IsBusy = true;


                //수용가가 선택 되지 않았으면 알림
                if (SelectedSuyongga == null)
                {
                    (ParentViewModel as IOverlay).ToastAsync("수용가가 선택되지 않았습니다.", NotiLevel.NORMAL);
                }
                else
                {
                    // ----------------------------------------------
                    await CommHistoryQueryAsync(null);
                }
                // ----------------------------------------------
                IsBusy = false;
            }
            catch (Exception ex)
            {

                // The failure path also resets IsBusy, so a failed query does not leave the view
                // busy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
        }

        /// <summary>
        /// 메모보기 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanShowMemo(object obj)
        {
            // Always true; OnShowMemo reports a missing selection or a missing memo through
            // toasts.
            return true;
        }

        /// <summary>
        /// 메모보기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                    return;
                // ----------------------------------------------
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}", LogType.DEBUG);
                // ----------------------------------------------

                if (SelectedSuyongga == null)
                {
                    Overlay!.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL); // 선택한 목록의 항목이 없습니다!
                    return;
                }

                // 등록된 것이 있는 경우에만 
                if (SelectedSuyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                {
                    // The memo detail menu opens only when the memo is flagged valid, and it
                    // receives the selected Suyongga view model itself as its load parameter.
                    await Overlay!.RequestMenu(
                        MenuType.수용가메모게시판_상세보기, // 수용가 메모 팝업 on
                        loadParam: SelectedSuyongga // 수용가 정보
                        );
                }
                else
                {
                    // Any flag value other than true ends with this toast and opens no menu.
                    Overlay!.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                }

            } // try
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 메모 등록 메뉴 표시 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterMemo(object obj)
        {
            return true;
        }

        /// <summary>
        /// 메모 등록 메뉴 표시
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (CanRegisterMemo(obj) == false)
                    return;

                // ----------------------------------------------
                LogUtil.AddLog($"메모등록: obj={obj}", LogType.DEBUG);
                // ----------------------------------------------

                if (SelectedSuyongga == null)
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL); // 선택한 목록의 항목이 없습니다!
                    return;
                }

                // The registration menu receives a one-element list holding the selection, not the
                // single item that the memo viewer receives.
                var targetItems = new List<SuyonggaTotalInfoDtoViewModel>() { SelectedSuyongga };

                await Overlay!.RequestMenu(
                    MenuType.수용가메모게시판_등록, // 수용가 메모 팝업 on
                    loadParam: targetItems // 수용가 정보
                    );
            } // try
            catch (Exception ex)
            {
                // Errors raised by opening the registration menu are logged here, and no toast is
                // shown for them.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// AS 접수하는 메뉴 표시 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterAS(object obj)
        {
            return true;
        }

        /// <summary>
        /// AS 접수하는 메뉴 표시
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (CanRegisterAS(obj) == false)
                    return;

                // The selection is checked first, so the list built next holds a non-null item.
                if (SelectedSuyongga == null)
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL); // 선택한 목록의 항목이 없습니다!
                    return;
                }

                IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems = new List<SuyonggaTotalInfoDtoViewModel>() { SelectedSuyongga };

                // ----------------------------------------------
                LogUtil.AddLog($"AS접수등록: obj={obj}", LogType.DEBUG);
                // ----------------------------------------------

                if (targetItems is not null)
                {
                    if (targetItems.IsNullOrEmpty())
                    {
                        Overlay!.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL); // 선택한 목록의 항목이 없습니다!
                        return;
                    }

                    // The AS menu receives a tuple with named elements. suyonggaVMs carries the
                    // one-element list, and editModeType is NEW.
                    await Overlay!.RequestMenu(
                        MenuType.AS요청게시판_접수, // AS 등록 팝업 on
                        loadParam: (suyonggaVMs : targetItems, editModeType : EditModeType.NEW) // 수용가 정보
                        );
                    return;
                }

                Overlay!.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL); // 선택한 목록의 항목이 없습니다!
            } // try
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 통신매뉴얼 Document 다운로드
        /// </summary>
        /// <param name="obj"></param>
        public async void OnCommunicationGuideDocumentDown(object obj)
        {
            try
            {
                // This handler only shows a notification toast; nothing is downloaded.
                Overlay.ToastAsync("준비중입니다.", NotiLevel.NORMAL);
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
        }
        /// <summary>
        /// 통신원본 검증유틸 표시
        /// </summary>
        /// <param name="obj"></param>
        public async void OnCommDataVerificationTool(object obj)
        {
            // Opens the verification tool menu with no load parameter, so it does not depend on
            // SelectedSuyongga or on a prior query.
            try
            {
                // ----------------------------------------------
                LogUtil.AddLog($"통신원본 검증유틸: obj={obj}", LogType.DEBUG);
                // ----------------------------------------------

                await Overlay!.RequestMenu(
                    MenuType.통신원본검증유틸);
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
        }
        /// <summary>
        /// 통신시험 사용 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanCommunicationTest(object obj)
        {
            return true;
        }
        /// <summary>
        /// 통신 시험
        /// </summary>
        /// <param name="obj"></param>
        private async void OnCommunicationTest(object obj)
        {
            try
            {
                if (!CanCommunicationTest(obj))
                    return;
                // ----------------------------------------------
                LogUtil.AddLog($"통신시험: obj={obj}", LogType.DEBUG);
                // ----------------------------------------------

                if (SelectedSuyongga == null)
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL); // 선택한 목록의 항목이 없습니다!
                    return;
                }

                // The communication-test menu gets the selected Suyongga view model as its load
                // parameter. This handler does not call CommTestQueryAsync itself.
                await Overlay!.RequestMenu(
                    MenuType.통신시험,	// 통신시험
                    loadParam: SelectedSuyongga // 수용가 정보
                    );
            } // try
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 원본 통신내역 클립보드로 복사하기
        /// </summary>
        /// <param name="obj"></param>
        public async void OnOriginConDataCopy(object obj)
        {
            try
            {
                // Copies only when a received item is selected. The copied text is that item's
                // ParseResult.InputStr, which is passed as null when ParseResult is null.
                if (this.OriginalCommunicationAnalysisDtoVM.SelectedReveiceData != null)
                {
                    UtilUI.SetClipboardText(
                        this.OriginalCommunicationAnalysisDtoVM?.SelectedReveiceData?.ParseResult?.InputStr);

                    // The confirmation toast appears only after the clipboard call returns without
                    // throwing.
                    Overlay.ToastAsync("복사되었습니다.", NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
        }
        #endregion

        /// <summary>
        /// DialogViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override async void InitiaizeVM([CallerMemberName] string caller = "")
        {

            // ------------------------
            // {생성자 내에서 참조가 설정되어 있음}
            // ------------------------

            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// 최초 창 로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {

            // ------------------------
            // {생성자 내에서 참조가 설정되어 있음}
            // ------------------------

            // 사용자가 인자호출 했을 경우,
            await base.LoadAsync(loadParam, caller);

            // Only a SuyonggaTotalInfoDtoViewModel load parameter is used. It is written to the
            // search result's selection and to SelectedSuyongga, which refreshes the export
            // command. Any other parameter, including null, leaves the selection unchanged, and
            // this method starts no query.
            if (loadParam is SuyonggaTotalInfoDtoViewModel suyonggaTotalInfoDtoViewModel)
            {
                SuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = suyonggaTotalInfoDtoViewModel;
                SelectedSuyongga = suyonggaTotalInfoDtoViewModel;
            }
        }

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void ResetVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base reset; SelectedSuyongga and the query result are not
            // cleared here.
            base.ResetVM(caller);
        }

        /// <summary>
        /// 창 재로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // ------------------------
            // {생성자 내에서 참조가 설정되어 있음}
            // ------------------------

            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// 메신저 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base registration runs first, then MessagingService is set to the shared
            // MessagingManager before the handler is registered on it.
            base.InitMessaging(caller);
            this.MessagingService = MessagingManager.Instance;
            // Reload requests targeted by MenuType are only logged; the handler does not rerun the
            // query.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
        }

        /// <summary>
        /// VM 해제
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
            // Unregistration uses the MessagingService set in InitMessaging, so InitMessaging must
            // have run before Destroyed.
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }


        /// <summary>
        /// 원본 통신내역 조회
        /// </summary>
        /// <returns></returns>
        public async Task CommHistoryQueryAsync(object? loadParam)
        {
            // errorLog holds a message set inside the progress action when the Suyongga key is
            // blank or the query fails.
            string? errorLog = null;

            try
            {
                // The query runs inside the progress wrapper with the title 통신시험. SelectedSuyongga
                // must be non-null here, and both callers in this class, OnQuery and the
                // DataItemSelected handler, check this first.
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    // ----------------------------------------------
                    progress?.Report($"{Res.common_Query}: {Res.common_Begin}"); // 조회: 시작
                    // ----------------------------------------------
                    

                    string? suyongaId = SelectedSuyongga.SuyonggaInfo?.SuyPkMain;
                    // A blank SuyPkMain, including one caused by a null SuyonggaInfo, sets the
                    // error message and skips the server query.
                    if (String.IsNullOrWhiteSpace(suyongaId))
                    {
                        errorLog = "수용가정보가 없습니다!";
                    }
                    else
                    {
                        // The query is made from the Suyongga key plus the current filter item's
                        // begin and end dates, so changing the filter changes the next query.
                        var queryResult = await MainVM.DataQueryOriginalCommunicationAnalysis(suyongaId, QueryFilterVM.CurrentQueryFilterItem.StartDate, QueryFilterVM.CurrentQueryFilterItem.EndDate);
                        var runResult = queryResult.QueryResult;

                        if (runResult.IsSuccess == true)
                        {
                            // On success the whole result replaces the previous one. If it has
                            // received data, the first item is selected so the copy command has a
                            // target at once.
                            OriginalCommunicationAnalysisDtoVM = queryResult.ResultData;

                            if (!OriginalCommunicationAnalysisDtoVM.CommTestReceiveData.IsNullOrEmpty())
                            {
                                OriginalCommunicationAnalysisDtoVM.SelectedReveiceData = OriginalCommunicationAnalysisDtoVM.CommTestReceiveData.First();
                            }

                        }
                        else
                        {
                            // The failure message puts the query's ErrorLog, the result code with
                            // its display error code, and the reason on separate CRLF lines. The
                            // alert is queued through BeginInvoke instead of being raised directly
                            // inside the progress action.
                            errorLog = $"{queryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog, null, false, false);
                            });
                        }
                    }

                    // ----------------------------------------------
                    progress?.Report($"{Res.common_Query}: {Res.common_End}"); // 조회: 완료
                    // ----------------------------------------------

                }, "통신시험");

                // 쓰레드 RunActionInProgressAsync 밖에서 경고 메시지 처리
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    // LogStr is inherited state that this method only reads and resets. Non-blank
                    // text left after the progress action is logged and shown in an alert.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr, null, false, false);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // The finally block clears LogStr and IsBusy on every path, so each query starts
                // with no leftover text and this method never leaves the view busy.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Queries communication-test data for the selected Suyongga's remote unit key. It runs
        /// through the parent's IOverlay progress wrapper rather than this view model's own.
        /// </summary>
        public async Task CommTestQueryAsync(object loadParam)
        {
            string? errorLog = null;

            try
            {
                // ----------------
                await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    // ----------------------------------------------
                    progress?.Report($"{Res.common_Query}: {Res.common_Begin}"); // 조회: 시작
                                                                                 // ----------------------------------------------
                    string? remoteKey = SelectedSuyongga.RemoteUnitInfo?.RemoteUnitKey;

                    // A blank or missing RemoteUnitKey sets errorLog instead of querying; that
                    // message is shown only after the progress action has returned.
                    if (String.IsNullOrWhiteSpace(remoteKey))
                    {
                        errorLog = "원격 단말기 키가 없습니다!";
                    }
                    else
                    {
                        // 4320분 = 3일간
                        int timeLimitMinute = 60 * 24 * 3;
                        // The remote key, the 4320-minute window and false are passed to
                        // DataQueryCommunicationTest, and only IsSuccess of the query result is
                        // kept in result.
                        bool result = (await MainVM.DataQueryCommunicationTest(remoteKey, timeLimitMinute, false)).QueryResult.IsSuccess;
                    }



                    // ----------------------------------------------
                    progress?.Report($"{Res.common_Query}: {Res.common_End}"); // 조회: 완료
                                                                               // ----------------------------------------------

                }, "통신시험");

                // 쓰레드 RunActionInProgressAsync 밖에서 경고 메시지 처리
                if (!String.IsNullOrWhiteSpace(errorLog))
                {
                    // errorLog and LogStr are checked separately, so one run can show two alerts:
                    // one for the missing key and one for the inherited LogStr text.
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog, null, false, false);
                }
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr, null, false, false);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // As in the history query, LogStr and IsBusy are reset on every path, including
                // after a caught exception.
                LogStr = "";
                IsBusy = false;
            }
        }

    }
}
