/*
 * Runs a dialog that lists communication charge unit-cost records, exports them to Excel, and
 * inserts, updates or deletes them. A list view model fetches pages through the main view model's
 * search delegate. It reports loads, selection and run errors back through weak event handlers
 * that the constructor attaches and Dispose removes. Add, Modify and Remove only prepare the
 * shared QueryParameterVM and its SetType. Ok, or a confirmed delete, then sends that object
 * through SetQueryAsync, which on success reloads the list through LoadAsync and QueryAsync.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    public class CommunicationUnitCostManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// 메인             VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        #region 속성설정
        /// <summary>
        /// 조회 매개 변수
        /// Get / Set 값 변경시 세터에서 처리
        /// </summary>
        private CommunicationUnitCostManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Holds the single parameter object that the edit commands fill and that Ok or Remove
        /// submits. OnAdd, a rejected CanModify and a declined delete each replace it with a fresh
        /// instance, so bindings see the change through SetProperty.
        /// </summary>
        public CommunicationUnitCostManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// 입력모드 여부
        /// </summary>
        private bool _isEditMode;
        /// <summary>
        /// True while the input form is open. It is set by OnAdd and OnModify, and cleared by Ok,
        /// Cancel and a rejected CanModify.
        /// </summary>
        public bool IsEditMode
        {
            get => _isEditMode;
            set => SetProperty(ref _isEditMode, value);
        }

        /// <summary>
        /// 입력모드
        /// </summary>
        private SetType _EditMode = SetType.INSERT;
        public SetType EditMode
        {
            get => _EditMode;
            // The label property is computed from EditMode and has no field of its own, so the
            // setter raises its change notification explicitly to keep the button text in step.
            set { SetProperty(ref _EditMode, value); OnPropertiesChanged(nameof(DisplayEditButtonContet)); }
        }
        /// <summary>
        /// Maps INSERT to "추가" and UPDATE to "수정". Any other SetType, such as DELETE, shows "---".
        /// </summary>
        public string DisplayEditButtonContet => EditMode == SetType.INSERT ? "추가" : EditMode == SetType.UPDATE ? "수정" : "---";

        /// <summary>
        /// 선택컬럼 VM
        /// </summary>
        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM { get => _columnSelectorVM; set => SetProperty(ref _columnSelectorVM, value); }

        /// <summary>
        /// 항목 리스트 관리용 VM
        /// * RawItems - 전체 조회 데이터
        /// * Items - 전체 조회 데이터에서 UI로 목록 표시된 항목들
        /// * CheckedItems - ItemsViewType 값에 따라 Grid 인경우는 체크박스 목록에 체크된 항목, List인경우는 사용자가 선택한 항목
        /// * SelectedItem - 사용자가 자유롭게 선택한 하나의 항목
        /// </summary>
        private ItemsControlViewModel<object, CommChargeInfoDtoViewModel> _suyonggaTotalInfoListVM;
        /// <summary>
        /// Built once in the constructor, which also wires its page query delegate and its events.
        /// Dispose detaches the events from this same instance, so replacing it after construction
        /// would leave handlers attached to the old list.
        /// </summary>
        public ItemsControlViewModel<object, CommChargeInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }


        /// <summary>
        /// 선택된 수요가 정보
        /// </summary>
        private CommChargeInfoDtoViewModel _selectedSuyongga;
        public CommChargeInfoDtoViewModel SelectedSuyongga
        {
            // The getter can change state. When exactly one item is displayed, it overwrites the
            // stored selection with the first raw item. Otherwise it returns whatever
            // ItemSelectionChanged or the constructor last stored.
            get
            {
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set => SetProperty(ref _selectedSuyongga, value);
        }

        /// <summary>
        /// 수요가 개수가 1개인지(뷰모델에서 자동 조회됨)
        /// </summary>
        private bool _hasSingleSuyongga;
        public bool HasSingleSuyongga
        {
            get
            {
                // Counts the displayed Items, not RawItems. The cached field is rewritten on every
                // read and never read elsewhere.
                _hasSingleSuyongga = (SuyonggaTotalInfoListVM.Items.Count == 1);
                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// 수요가 없는지
        /// </summary>
        public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;


        /// <summary>
        /// 데이터 조회 후 마지막 실행한 페이지 조회 시의 파라미터를
        /// 저장해두었다가 데이터 입력/수정/삭제 후 LoadAsync 호출시 전달하여 적절한 페이지정보에 조회 실행되게 한다.
        /// </summary>
        private PaginationQueryItemViewModel<object> _lastPageQueryParam;
        /// <summary>
        /// QueryAsync stores the pagination request it issues here, so the latest page request
        /// stays available after the query.
        /// </summary>
        public PaginationQueryItemViewModel<object> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        #endregion

        #region Action, Command 정의

        /// <summary>
        /// Each command is created lazily on first access through the null-coalescing assignment,
        /// and the same instance is returned afterwards, so CanExecute state stays tied to one
        /// object.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private RelayCommand<object> _excelExportCommand;
        public ICommand AddCommand => _addCommand ?? (_addCommand = new RelayCommand<object>(OnAdd, CanAdd));
        private RelayCommand<object> _addCommand;
        /// <summary>
        /// CanModify runs as the command's CanExecute. Its reset side effects therefore run
        /// whenever the command is queried with anything other than exactly one item, not only when
        /// the command is invoked.
        /// </summary>
        public ICommand ModifyCommand => _modifyCommand ?? (_modifyCommand = new RelayCommand<object>(OnModify, CanModify));
        private RelayCommand<object> _modifyCommand;
        public ICommand RemoveCommand => _removeCommand ?? (_removeCommand = new RelayCommand<object>(OnRemove, CanRemove));
        private RelayCommand<object> _removeCommand;

        public ICommand IspCommTypeFilterComboSelectionChangedCommand => _ispCommTypeFilterComboSelectionChangedCommand ?? (_ispCommTypeFilterComboSelectionChangedCommand = new RelayCommand<object>(OnIspCommTypeFilterComboSelectionChanged, CanIspCommTypeFilterComboSelectionChanged));
        private RelayCommand<object> _ispCommTypeFilterComboSelectionChangedCommand;
        #endregion

        /// <summary>
        /// The constructor needs a ViewModelMain parent. MainVM is read for the page query delegate
        /// and for the column filter list, so it must be assigned before the list view model and
        /// the column selector are built.
        /// </summary>
        public CommunicationUnitCostManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신비단가관리  VM"; /// 진단용
            TitleText = MenuType.통신비단가관리.GetDisplayAttributeInfo(DisplayAttrType.NAME); //⦁ 탭에 표시될 문자열

            MainVM = parentViewModel as ViewModelMain;

            QueryParameterVM = new CommunicationUnitCostManagementQueryParameterDtoViewModel();

            // SuyonggaTotalInfoListVM 초기화
            if (SuyonggaTotalInfoListVM == null)
            {
                // Paging is delegated to MainVM's search method. The list view model calls it when
                // its PageQueryCommand executes, as QueryAsync does.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<object, CommChargeInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    PageQueryDelegate = MainVM.DataQueryCommunicationUnitCostManagementSearch
                };
                SuyonggaTotalInfoListVM.InitiaizeVM();
                // The load is started but not awaited, so the constructor returns before any data
                // arrives. Results reach this view model through the handlers registered next.
                SuyonggaTotalInfoListVM.LoadAsync(null);    // Query

                // 이벤트 핸들러 연결
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                // WeakEventManager holds these handlers weakly, so the list view model does not
                // keep this dialog alive. Dispose removes the same eight handlers with identical
                // types and event names.
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // 메인탭에서 메인가입자 선택시 동작
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            ColumnSelectorVM = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = this.MainVM.DataGridColumnFilterListVM };
        }

        #region DialogViewModel

        /// <summary>
        /// 다이얼로그 - Ok
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj = null)
        {
            // Leaves edit mode first, then submits whatever SetType and data the parameter object
            // currently holds: INSERT after Add, UPDATE after Modify.
            IsEditMode = false;

            await SetQueryAsync(QueryParameterVM);
        }

        /// <summary>
        /// 다이얼로그 - 취소
        /// </summary>
        /// <param name="obj"></param>
        public override void Cancel(object obj = null)
        {
            // Edit mode is cleared even when the user later chooses to stay in the dialog.
            IsEditMode = false;

            // 다이얼로그 닫기전 저장되지 않은 변경사항이 있는지 확인하고 닫는다.
            if (IsDirty)
            {
                // When IsDirty, the dialog closes only if the save prompt returns something other
                // than Yes. When nothing is dirty, it closes at once.
                if (DialogManager.ConfirmSaveIsDirty(Overlay) != DialogReturnType.YES)
                {
                    base.Cancel(obj);   // 다이얼로그 닫기
                }
            }
            else
            {
                base.Cancel(obj);   // 다이얼로그 닫기
            }
        }

        #endregion

        #region ExcelExport
        private bool CanExcelExport(object obj) => true;
        /// <summary>
        /// Exports the displayed Items, not RawItems, so rows hidden from the UI are left out. The
        /// method is async void, so the catch block below is the only place its errors are
        /// observed.
        /// </summary>
        public async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                // An empty or null path means the save dialog was dismissed, and nothing is
                // exported.
                var filepath = UtilExcel.OpenExcelSaveDialog("통신비단가");
                if (string.IsNullOrEmpty(filepath)) return;

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);

                    DataTable dt;
                    {
                        // DataTable로 변환 
                        var dics = new List<Dictionary<string, string>>();
                        // Row conversion runs on the thread pool. Each payload becomes one
                        // dictionary whose fixed columns are chosen by the menu type, and the
                        // dictionaries are then turned into a DataTable back on the calling
                        // context.
                        await Task.Run(() =>
                        {
                            foreach (var item in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();

                                ExcelConvertManager.FixColumnAdd(MenuType.통신비단가관리, dic, item);

                                dics.Add(dic);
                            }
                        });

                        dt = UtilExcel.ConvertToDataTable(dics);
                    }

                    // The file is written inside the progress scope, so the busy indicator stays
                    // up until the file is complete.
                    UtilExcel.PagingExcelExport(filepath, "통신비단가", null, dt, true, false, false, "");

                    progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
                }, "", true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region Add
        private bool CanAdd(object obj) => true;
        /// <summary>
        /// Starts a new record. Fresh parameters are created before SetType is set so that no
        /// values left over from a previous edit are carried into the insert.
        /// </summary>
        public void OnAdd(object obj)
        {
            try
            {
                if (!CanAdd(obj)) return;

                LogUtil.AddLog($"추가: obj={obj}");

                QueryParameterVM = new CommunicationUnitCostManagementQueryParameterDtoViewModel();
                // The chained assignment sets EditMode to INSERT, which also refreshes the button
                // label to "추가", and then gives the same value to the parameter object.
                QueryParameterVM.SetType = EditMode = SetType.INSERT;
                IsEditMode = true;


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region Modify
        /// <summary>
        /// Accepts only an enumerable of CommChargeInfoDtoViewModel with exactly one element. For
        /// example, two checked rows or a null argument fail, and both also discard the current
        /// parameters and close the form.
        /// </summary>
        private bool CanModify(object obj)
        {
            if (obj is IEnumerable<CommChargeInfoDtoViewModel> list && !list.IsNullOrEmpty() && list.Count() == 1)
                return true;

            QueryParameterVM = new CommunicationUnitCostManagementQueryParameterDtoViewModel();
            IsEditMode = false;

            return false;
        }
        /// <summary>
        /// The argument only gates the command. The record loaded into the form is taken from the
        /// list's first checked item, so the argument and CheckedItems are expected to describe the
        /// same single row.
        /// </summary>
        public void OnModify(object obj)
        {
            try
            {
                if (!CanModify(obj)) return;

                LogUtil.AddLog($"수정: obj={obj}");
                // Sets EditMode to UPDATE, which switches the button label to "수정", and copies the
                // same value into the parameters before UpdateData fills them from the checked
                // row.
                QueryParameterVM.SetType = EditMode = SetType.UPDATE;
                IsEditMode = true;
                QueryParameterVM.UpdateData(SuyonggaTotalInfoListVM.CheckedItems.First());

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region Remove
        private bool CanRemove(object obj)
        {
            if (obj is IEnumerable<CommChargeInfoDtoViewModel> list && !list.IsNullOrEmpty())
                return true;

            return false;
        }
        /// <summary>
        /// Collects the ids of every checked item, rather than reading the command argument, and
        /// stages them with SetType DELETE on the current parameter object before asking for
        /// confirmation.
        /// </summary>
        public async void OnRemove(object obj)
        {
            try
            {
                if (!CanRemove(obj)) return;

                LogUtil.AddLog($"삭제: obj={obj}");

                var list = SuyonggaTotalInfoListVM.CheckedItems.Select(c => c.Payload.CommChargeId);

                QueryParameterVM.SetType = SetType.DELETE;
                QueryParameterVM.DataList = list;

                // Only an explicit Yes sends the delete. No, or a null result, discards the delete
                // parameters so the next Ok does not resend SetType.DELETE.
                DialogReturnType? result = DialogManager.Confirm(Overlay, FensaTia.Localization.Res.common_DeleteAsk);
                Console.WriteLine($"확인메시지 결과={result}");
                if (result.HasValue && result == DialogReturnType.YES)
                {
                    // 처리
                    await SetQueryAsync(QueryParameterVM);
                }
                else
                {
                    // 파라미터 초기화 - 선택한 항목의 삭제제 확인메시지에서 [예] 또는 [아니오]에 따라 추후 작업에 영향을 줌
                    QueryParameterVM = new CommunicationUnitCostManagementQueryParameterDtoViewModel();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion


        #region IspCommTypeFilterComboSelectionChanged
        private bool CanIspCommTypeFilterComboSelectionChanged(object parameter) => true;
        private void OnIspCommTypeFilterComboSelectionChanged(object parameter)
        {
            try
            {
                if (!CanIspCommTypeFilterComboSelectionChanged(parameter)) return;

                LogUtil.AddLog($"통신타입필터콤보박스 변경: obj={parameter}");

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 매뉴얼
        public override bool CanManualView(object obj = null) => base.CanManualView(obj);
        /// <summary>
        /// The base handling runs first, and then a manual web menu is requested with this view
        /// model's ManualLinkUrl.
        /// </summary>
        public override void OnManualView(object obj = null)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default(MenuType), ManualLinkUrl);
        }

        #endregion;

        #region Asynchronous Methods

        /// <summary>
        /// 조회 실행 - 데이터 조회로 데이터 리스트를 Display 한다.
        /// </summary>
        /// <param name="loadParam">FetchResult.Current.BookMarkPath</param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // The whole query runs inside the progress wrapper, which takes the OnQuery
                // caption as its message.
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                    // 직렬화 문제로 inline 처리                
                    var param = new PaginationQueryItemViewModel<object>(PageMoveType.NextPage, 0, 1, 100, QueryParameterVM) { AsAsync = false }; LastPageQueryParam = param;

                    // PageQueryCommand is executed on a thread-pool thread and awaited, so the
                    // progress End report follows the page query.
                    await Task.Run(() =>
                    {
                        // inline로 처리
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                }, FensaTia.Localization.Res.common_OnQuery, true);

                // LogStr is inherited state that is presumably filled during the query. When it
                // holds text, it is logged and shown as an alert, and the finally block then
                // clears it so a later query does not show it again.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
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
                LogStr = "";
                // IsBusy is cleared on every path, including after an exception, so the busy
                // overlay cannot stay up.
                IsBusy = false;
            }
        }

        /// <summary>
        /// 설정 실행 - SetType값과 시리얼 파라미터를 전달하여 설정값을 전달하고 SetResponseBaseDTO형태로 성공/ 실패 값을 반환받는다.(LFCS 11.)
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task SetQueryAsync(object loadParam)
        {
            try
            {
                string errorLog = null;
                // Any argument that is not the expected parameter type is ignored silently:
                // nothing is sent and errorLog stays null, so no alert appears.
                if (loadParam is CommunicationUnitCostManagementQueryParameterDtoViewModel param)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
                        // The parameter's SetType tells the main view model which operation to
                        // run. The result carries both the overall QueryResult and per-item
                        // success and fail lists.
                        var result = await MainVM.DataQuerySetCommunicationUnitCostManagement(param);

                        var queryResult = result.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            // Success and failure counts are logged here. Individual failures
                            // in failList set errorLog, which is alerted.
                            var successList = result.ResultData.SuccessList; // 등록 성공 목록
                            var failList = result.ResultData.FailList;       // 등록 실패 목록

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                // A partial failure still counts as success, so the list is
                                // reloaded anyway. For example, three ids deleted with one failure
                                // give "성공: 2 / 실패: 1" in the alert.
                                errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                            }
                            // Reloading awaits base.LoadAsync and then QueryAsync(null) inside
                            // this progress scope, so the list refreshes before this method's
                            // alert is shown.
                            await LoadAsync();
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            // When the server returned no error text, the message is built only
                            // from the result code, the displayed error code and the reason, each
                            // on its own line.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}" + $"\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}" + $"\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                        }

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, FensaTia.Localization.Res.common_OnQuery, true);
                }

                // Errors are collected inside the progress scope but shown only after it ends, so
                // the alert does not sit beneath the busy overlay.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion

        #region FatGuyViewModelBase
        //자체초기화
        /// <summary>
        /// VM에서 동적 프로퍼티의 초기화를 진행한다.
        /// - !!반드시 한번만 호출!! (IsInitialized == true;) -
        /// - InitiaizeVM() : VM 프로퍼티 등 필요한 사전구성 간단한건 여기서
        /// - LoadAsync() : 무거운 작업 (ex: API 호출 및 데이터 정형화 등 )
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// VM에서 데이터 로딩에 시간이 오래 걸리는 로직으로 구성된 경우 async로 구성한다.
        /// - !!반드시 한번만 호출!! (IsLoaded == true;) -
        /// - InitiaizeVM() : VM 프로퍼티 등 필요한 사전구성 간단한건 여기서
        /// - LoadAsync() : 무거운 작업 (ex: API 호출 및 데이터 정형화 등 )
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Each call queries again after the base load, so SetQueryAsync can use this method as
            // its refresh after a successful change.
            await base.LoadAsync(loadParam, caller);
            await QueryAsync(null);
        }

        /// <summary>
        /// VM에서 데이터 로딩에 시간이 오래 걸리는 로직으로 구성된 경우 호출할 때마다 실행되는 Async 함수.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }


        // Init
        /// <summary>
        /// VM에서 사용할 메세지 서비스 등를 초기화한다.
        /// - VM에서 메세지 서비스 사용할 경우 사용
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Replaces whatever messaging service the base initialisation left with the shared
            // MessagingManager instance.
            this.MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // Dispose runs before the base teardown, so the weak event handlers are removed while
            // the list view model is still in place.
            Dispose();
            base.Destroyed();
        }

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated calls harmless for the handler removal. The
            // base Dispose is still called every time.
            if (!disposedValue)
            {
                if (disposing)
                {

                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<object, CommChargeInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ItemsControlViewModel Items 이벤트 핸들러

        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var result = e.RunResult;
            // Only failed runs are reported, with the result's Reason as the text. The reason is
            // copied into a local before the alert is queued.
            if (!result.IsSuccess)
            {
                string errLog = null;
                errLog = result.Reason;
                // The alert is posted through BeginInvoke instead of being shown inline; the
                // handler logs the thread it runs on, since it may be raised off the UI thread.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var cnt = SuyonggaTotalInfoListVM.Items.Count();
                // 페이징 정보 텍스트 만들기
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {cnt}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? $"AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only logs the change. If the collection view does not exist yet, nothing is logged.
            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // Only the first selected item is used. An empty selection leaves SelectedSuyongga as
            // it was instead of clearing it.
            var firstItem = e.Items.FirstOrDefault();

            if (firstItem != null)
            {
                SelectedSuyongga = firstItem.Payload;
            }

        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<object, CommChargeInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
        }
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {

        }
        #endregion
        #endregion FatGuyViewModelBase
    }
}
