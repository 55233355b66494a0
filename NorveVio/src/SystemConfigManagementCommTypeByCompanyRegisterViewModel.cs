/*
 * Runs a dialog that registers or edits one company's communication settings: carrier (IspType),
 * communication type, protocol type and an IspCommType value, tied to a company picked from a
 * filtered list. LoadAsync takes a tuple of query parameters and edit mode, loads the company
 * list, and in MODIFY or VIEW mode fetches the stored record. Each Selected setter copies the
 * choice into a plain property and into the shared QueryParameterVM, and reassigns LoadParam so
 * reloads use the current filters. Ok checks the input, asks for confirmation, copies the plain
 * properties into SystemConfigItemByCompanyInfo and sends it as INSERT or UPDATE. After the save
 * call returns successfully, Ok broadcasts a reload request to the list menu, and the dialog
 * itself listens for reload requests aimed at its register/edit menu.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Runtime.CompilerServices;
using System.Windows.Input;

#nullable enable

namespace NorveVio
{
    /// <summary>
    /// Dialog view model whose OK path closes the dialog through base.Ok only after the save
    /// reports no error; the plain properties, not the pickers, are what gets saved.
    /// </summary>
    public class SystemConfigManagementCommTypeByCompanyRegisterViewModel : DialogViewModel
    {
        #region Constructor
        /// <summary>
        /// Fills every picker from enum values before any query runs. QueryParameterVM is still
        /// null here, so the Selected setters only update the plain properties and never touch
        /// query parameters.
        /// </summary>
        public SystemConfigManagementCommTypeByCompanyRegisterViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "환경설정-업체별통신타입관리-등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "업체별 통신타입 관리";


            // Starts empty until QueryCompanyListAsync fills it. FirstOrDefault yields null, which
            // equals the field's default, so SetProperty reports no change and the company fields
            // stay 0 and null.
            CompanyInfoList = [];
            CompanyInfoSelected = CompanyInfoList.FirstOrDefault();


            // Enum.GetValues returns the values sorted by their numeric value, so the preselected
            // carrier is the lowest-valued member; Ok rejects it if that member is NONE.
            IspTypeList = Enum.GetValues<IspType>();
            IspTypeSelected = IspTypeList.FirstOrDefault();


            CommTypeList = Enum.GetValues<CommType>();
            CommTypeSelected = CommTypeList.FirstOrDefault();

            // ALL is filtered out so only a concrete protocol can be chosen; the Where is lazy and
            // is re-run each time the list is enumerated.
            ProtocolTypeList = Enum.GetValues<ProtocolType>().Where(i => i != ProtocolType.ALL);
            ProtocolTypeSelected = ProtocolTypeList.FirstOrDefault();


            // An empty record exists from the start so Ok's null check passes in NEW mode;
            // QueryAsync replaces it with the stored record in MODIFY or VIEW mode.
            SystemConfigItemByCompanyInfo = new();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Singleton that every data query and save call in this class goes through.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }


        /// <summary>
        /// Starts at NEW, and the setter only acts when SetProperty reports a change, so assigning
        /// NEW again leaves TitleText and OkContents as they already are.
        /// </summary>
        EditModeType _editMode = EditModeType.NEW;
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                if (SetProperty(ref _editMode, value))
                {
                    // MODIFY labels the OK button as save, VIEW labels it as modify, and every
                    // other mode labels it as save.
                    if (_editMode == EditModeType.MODIFY)
                    {
                        TitleText = "업체별 통신타입 관리 (수정)";
                        OkContents = FensaTia.Localization.Res.common_Save;
                    }
                    else if (_editMode == EditModeType.VIEW)
                    {
                        TitleText = $"업체별 통신타입 관리";
                        OkContents = FensaTia.Localization.Res.common_Modify;
                    }
                    else
                    {
                        TitleText = $"업체별 통신타입 관리";
                        OkContents = FensaTia.Localization.Res.common_Save;
                    }
                }
            }
        }


        /// <summary>
        /// Shared filter object handed in by LoadAsync; the Selected setters write into it, and it
        /// stays null until LoadAsync runs.
        /// </summary>
        SystemConfigQueryParameterDtoViewModel _queryParameterVM;
        public SystemConfigQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// Record passed to the save call; Ok overwrites its company and type fields from the plain
        /// properties just before saving.
        /// </summary>
        CompanyInfoDtoViewModel _systemConfigItemByCompanyInfo;
        public CompanyInfoDtoViewModel SystemConfigItemByCompanyInfo
        {
            get => _systemConfigItemByCompanyInfo;
            set => SetProperty(ref _systemConfigItemByCompanyInfo, value);
        }


        IEnumerable<CompanyInfoDtoViewModel> _companyInfoList;
        public IEnumerable<CompanyInfoDtoViewModel> CompanyInfoList
        {
            get => _companyInfoList;
            set => SetProperty(ref _companyInfoList, value);
        }

        CompanyInfoDtoViewModel _companyInfoSelected;
        public CompanyInfoDtoViewModel CompanyInfoSelected
        {
            get => _companyInfoSelected;
            set
            {
                // Copies id, name and type id from the chosen company; a null choice resets them
                // to 0 and null, so the saved record never keeps a stale company.
                if (SetProperty(ref _companyInfoSelected, value))
                {
                    if (_companyInfoSelected != null)
                    {
                        CompanyTypeId = _companyInfoSelected.CompanyTypeId;
                        CompanyName = _companyInfoSelected.CompanyName;
                        CompanyId = _companyInfoSelected.CompanyId;
                    }
                    else
                    {
                        CompanyTypeId = 0;
                        CompanyName = null;
                        CompanyId = 0;
                    }


                    // Reassigning LoadParam makes ReLoadAsync, which forwards LoadParam, receive
                    // the current parameter object.
                    if (QueryParameterVM != null)
                    {
                        LoadParam = QueryParameterVM;
                    }
                }
            }
        }


        IEnumerable<IspType> _ispTypeList;
        public IEnumerable<IspType> IspTypeList
        {
            get => _ispTypeList;
            set => SetProperty(ref _ispTypeList, value);
        }

        IspType _ispTypeSelected;
        public IspType IspTypeSelected
        {
            get => _ispTypeSelected;
            set
            {
                // The three Selected setters all write SearchInt, so the one changed last decides
                // it; picking a carrier after a protocol leaves SearchInt holding the carrier's
                // numeric value.
                if (SetProperty(ref _ispTypeSelected, value))
                {
                    IspType = _ispTypeSelected;

                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.IspType = _ispTypeSelected;
                        QueryParameterVM.SearchInt = (int)_ispTypeSelected;
                        LoadParam = QueryParameterVM;
                    }
                }
            }
        }


        IEnumerable<CommType> _commTypeList;
        public IEnumerable<CommType> CommTypeList
        {
            get => _commTypeList;
            set => SetProperty(ref _commTypeList, value);
        }

        CommType _commTypeSelected;
        public CommType CommTypeSelected
        {
            get => _commTypeSelected;
            set
            {
                if (SetProperty(ref _commTypeSelected, value))
                {
                    // Same pattern as the carrier setter: plain property first, then the query
                    // parameter, SearchInt and LoadParam when parameters exist.
                    CommType = _commTypeSelected;

                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.CommType = _commTypeSelected;
                        QueryParameterVM.SearchInt = (int)_commTypeSelected;
                        LoadParam = QueryParameterVM;
                    }
                }
            }
        }


        IEnumerable<ProtocolType> _protocolTypeList;
        public IEnumerable<ProtocolType> ProtocolTypeList
        {
            get => _protocolTypeList;
            set => SetProperty(ref _protocolTypeList, value);
        }

        ProtocolType _protocolTypeSelected;
        public ProtocolType ProtocolTypeSelected
        {
            get => _protocolTypeSelected;
            set
            {
                if (SetProperty(ref _protocolTypeSelected, value))
                {
                    // Same pattern again for the protocol; because ALL is never listed, this
                    // setter only receives ALL if it is assigned from code.
                    ProtocolType = _protocolTypeSelected;

                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.ProtocolType = _protocolTypeSelected;
                        QueryParameterVM.SearchInt = (int)_protocolTypeSelected;
                        LoadParam = QueryParameterVM;
                    }
                }
            }
        }


        /// <summary>
        /// The plain properties below are the values Ok writes into the record; the pickers feed
        /// them, and LoadAsync and QueryAsync also set them directly.
        /// </summary>
        int _companyId;
        public int CompanyId
        {
            get => _companyId;
            set => SetProperty(ref _companyId, value);
        }

        string? _companyName;
        public string? CompanyName
        {
            get => _companyName;
            set => SetProperty(ref _companyName, value);
        }

        int _companyTypeId;
        public int CompanyTypeId
        {
            get => _companyTypeId;
            set => SetProperty(ref _companyTypeId, value);
        }

        IspType _ispType;
        public IspType IspType
        {
            get => _ispType;
            set => SetProperty(ref _ispType, value);
        }

        CommType _commType;
        public CommType CommType
        {
            get => _commType;
            set => SetProperty(ref _commType, value);
        }

        ProtocolType _protocolType;
        public ProtocolType ProtocolType
        {
            get => _protocolType;
            set => SetProperty(ref _protocolType, value);
        }

        /// <summary>
        /// No picker sets this value; it only comes from QueryParameterVM or the queried record, so
        /// in NEW mode it keeps the enum's default.
        /// </summary>
        IspCommType _ispCommType;
        public IspCommType IspCommType
        {
            get => _ispCommType;
            set => SetProperty(ref _ispCommType, value);
        }

        RelayCommand<object>? _commonIndexSelectionChangedCommand;
        public ICommand CommonIndexSelectionChangedCommand
        {
            // Created on first access and reused afterwards; the can-execute check always allows
            // execution.
            get { return _commonIndexSelectionChangedCommand ?? (_commonIndexSelectionChangedCommand = new RelayCommand<object>(OnCommonIndexSelectionChanged, CanCommonIndexSelectionChanged)); }
        }

        #endregion

        #region Methods
        private bool CanCommonIndexSelectionChanged(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Runs as async void, so exceptions from the CommonIndex branch are caught and logged here
        /// instead of escaping to the caller's synchronization context.
        /// </summary>
        private async void OnCommonIndexSelectionChanged(object? obj)
        {
            if (CanCommonIndexSelectionChanged(obj))
            {
                LogUtil.AddLog($"인덱스 변경: obj={obj}");
                if (obj != null)
                {
                    if (obj is CommonIndex idx)
                    {
                        try
                        {


                        }
                        catch (Exception ex)
                        {
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates first, then confirms, then saves inside a progress scope; every early return
        /// still reaches the finally block that clears LogStr and IsBusy.
        /// </summary>
        public override async void Ok(object? obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");


                // One timestamp is taken before the confirmation prompt and later stamped on the
                // record as the change time.
                var createDate = DateTime.Now;

                if (SystemConfigItemByCompanyInfo == null)
                {
                    DialogManager.Alert(Overlay, $"업체별 통신타입 관리 설정 객체가 없습니다!");
                    return;
                }

                // Only the carrier is checked here; communication type and protocol are saved as
                // they stand.
                if (IspTypeSelected == IspType.NONE)
                {
                    DialogManager.Alert(Overlay, $"통신사가 선택되지 않았습니다.");
                    return;
                }


                //확인 메시지 후 선택 결과 처리
                var dialogResult = DialogManager.ConfirmSave(Overlay, $"{FensaTia.Localization.Res.common_SaveAsk}");
                Console.WriteLine($"확인메시지 결과={dialogResult}");

                // Any answer other than YES, including a null result, returns without saving and
                // leaves the dialog open.
                if (dialogResult != null && dialogResult == DialogReturnType.YES)
                {
                    // Captured by the progress lambda and read after the await, so it is what
                    // decides between showing an alert and closing the dialog.
                    string? errorLog = null;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin ?? ""}");


                        progress?.Report($"업체별 통신타입 설정");

                        // Defaults to INSERT; only MODIFY switches to UPDATE.
                        SetType setType = SetType.INSERT;
                        SystemConfigItemByCompanyInfo.CompanyId = CompanyId;
                        SystemConfigItemByCompanyInfo.CompanyName = CompanyName;
                        SystemConfigItemByCompanyInfo.IspType = IspType;
                        SystemConfigItemByCompanyInfo.CommType = CommType;
                        SystemConfigItemByCompanyInfo.ProtocolType = ProtocolType;
                        SystemConfigItemByCompanyInfo.IspCommType = IspCommType;

                        if (this.EditMode == EditModeType.MODIFY)
                        {
                            setType = SetType.UPDATE;
                        }

                        // Stamps the record with the current user's id, sequence id and the
                        // timestamp taken above before it is sent.
                        SystemConfigItemByCompanyInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, createDate, UserInfo);

                        var dataQueryRseult = await MainVM.DataQueryConfigSetCompanyTypeInfo(SystemConfigItemByCompanyInfo, setType, true, true, false);
                        var result = dataQueryRseult.QueryResult;
                        // Success is checked on two levels: the transport result first, then the
                        // flag inside ResultData, where any value other than true counts as
                        // failure.
                        if (result.IsSuccess)
                        {
                            var isSuccess = dataQueryRseult.ResultData.IsSuccess;
                            var userItem = dataQueryRseult.ResultData.Data;

                            LogUtil.AddLog($"isSuccess={isSuccess} / userItem={userItem}");
                            if (isSuccess != true)
                            {
                                // Falls back to a fixed failure message when the returned ErrorLog
                                // is blank, so a failure always produces non-empty text and keeps
                                // the dialog open.
                                errorLog = string.IsNullOrWhiteSpace(dataQueryRseult.ErrorLog) ? "업체별 통신타입 정보 저장에 실패했습니다." : dataQueryRseult.ErrorLog;
                            }

                            // Sent whenever the transport call succeeded, even if the saved-data
                            // flag reported failure, and targets the list menu rather than this
                            // dialog's own menu.
                            MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_업체별통신타입관리 }));      //등록된 객체를 리스트에서 선택되도록 하기 위함

                        }
                        else
                        {
                            errorLog = dataQueryRseult.ErrorLog;
                            
                            // When ErrorLog is blank the message is built from ResultCode, the
                            // display error code and Reason, starting with a line break; otherwise
                            // it is extended with a separator line, the ErrorLog again and the
                            // same codes.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }

                        progress?.Report($"{FensaTia.Localization.Res.common_End ?? ""}");
                    }, $"{FensaTia.Localization.Res.common_OnQuery}", true, false, false);

                    // Any collected error is logged and shown, and the dialog stays open for
                    // another attempt.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // Reached only after a confirmed save with no error text, so the dialog closes
                    // only on success.
                    base.Ok(obj);
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // The catch resets the same fields as the finally block, which runs afterwards in
                // any case.
                LogStr = "";
                IsBusy = false;

                return;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Asks before discarding input; only a YES answer closes the dialog through the base
        /// class.
        /// </summary>
        public override void Cancel(object? obj)
        {
            //확인 메시지 후 선택 결과 처리
            var dialogResult = DialogManager.Confirm(Overlay, $"{FensaTia.Localization.Res.common_ExitNoSaveAsk2}");
            Console.WriteLine($"확인메시지 결과={dialogResult}");

            if (dialogResult != null && dialogResult == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }


        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing beyond the base initialisation and forwards the caller name unchanged.
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// Expects a tuple of the query parameter object and an edit mode, then loads the company
        /// list and, for MODIFY or VIEW, the stored record.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                IsBusy = true;


                // Positional pattern on a two-element tuple; any other shape, including null, only
                // records a mismatch message in LogStr.
                if (loadParam is (SystemConfigQueryParameterDtoViewModel queryParamVM, EditModeType editmode))
                {
                    QueryParameterVM = queryParamVM;
                    EditMode = editmode;

                    // Plain properties are set before the Selected setters, which then push the
                    // same values into QueryParameterVM and overwrite SearchInt with the
                    // protocol's value, since protocol is assigned last.
                    if (EditMode == EditModeType.MODIFY || EditMode == EditModeType.VIEW)
                    {
                        CompanyId = QueryParameterVM.CompanyId;
                        CompanyName = QueryParameterVM.CompanyName;
                        CompanyTypeId = QueryParameterVM.CompanyTypeId;
                        IspType = QueryParameterVM.IspType;
                        CommType = QueryParameterVM.CommType;
                        ProtocolType = QueryParameterVM.ProtocolType;
                        IspCommType = QueryParameterVM.IspCommType;

                        IspTypeSelected = IspType;
                        CommTypeSelected = CommType;
                        ProtocolTypeSelected = ProtocolType;
                    }
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }


                // Prepares the shared parameters for a company-name search with no text, no
                // numeric filter and inactive companies excluded; resetting SearchInt undoes the
                // value the Selected setters just wrote.
                QueryParameterVM.CompanySearchType = CompanySearchType.업체명;
                QueryParameterVM.CompanyTypeSearchType = CompanyTypeSearchType.업체명;
                QueryParameterVM.SearchInt = 0;
                QueryParameterVM.SearchText = null;
                QueryParameterVM.IsContainInActive = false;

                //CompanyInfo query
                await QueryCompanyListAsync(QueryParameterVM);

                // NEW mode skips the record query and keeps the empty record from the constructor.
                if (EditMode == EditModeType.MODIFY || EditMode == EditModeType.VIEW)
                {
                    await QueryAsync(QueryParameterVM);
                }


                // 조회 완료 후 로그가 있을 경우 알림 표시
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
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
                // LogStr is cleared and IsBusy reset whether loading succeeded, failed or threw.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }


        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Ignores the loadParam argument and forwards the LoadParam property, which the
            // Selected setters keep pointing at QueryParameterVM.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base registration runs first, then the messaging singleton is assigned, because
            // Ok sends through it and Destroyed unregisters through it.
            base.InitMessaging(caller);

            // Any Send
            MessagingService = MessagingManager.Instance;


            // Any Receive
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");


                // Reacts only when the target list holds the 환경설정_업체별통신타입관리_등록수정 menu, so the
                // broadcast Ok sends to the list menu does not reload this dialog.
                if (message != null && message.TargetList.Contains(MenuType.환경설정_업체별통신타입관리_등록수정))
                {
                    await ReLoadAsync(null, $"InitMessaging");
                }
            });
        }

        public override void Destroyed()
        {
            // Unregisters the reload handler so a destroyed dialog stops reloading when later
            // broadcasts arrive.
            base.Destroyed();

            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }


        //QUERY
        public async Task QueryAsync(SystemConfigQueryParameterDtoViewModel queryParam)
        {
            try
            {
                // A null parameter does not throw; it sets LogStr, which the check after the query
                // turns into an alert.
                if (queryParam == null)
                {
                    LogStr = $"조회 파라미터가 없습니다!";
                }
                else
                {
                    string? errorLog = null;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin ?? ""}");


                        // Fetches the stored company communication record described by the
                        // parameters.
                        var dataQueryResult = await MainVM.DataQueryConfigGetCompanyTypeInfo(queryParam);
                        var result = dataQueryResult.QueryResult;
                        if (result.IsSuccess)
                        {
                            // A successful call with no data only shows a toast; every field keeps
                            // its current value.
                            if (dataQueryResult.ResultData == null)
                            {
                                Overlay.ToastAsync($"응답 업체정보 객체가 NULL입니다.");
                            }
                            else
                            {
                                // The returned object becomes the record that Ok later fills in
                                // and sends as the update.
                                SystemConfigItemByCompanyInfo = dataQueryResult.ResultData;


                                CompanyId = SystemConfigItemByCompanyInfo.CompanyId;
                                CompanyName = SystemConfigItemByCompanyInfo.CompanyName;
                                CompanyTypeId = SystemConfigItemByCompanyInfo.CompanyTypeId;
                                IspType = SystemConfigItemByCompanyInfo.IspType;
                                CommType = SystemConfigItemByCompanyInfo.CommType;
                                ProtocolType = SystemConfigItemByCompanyInfo.ProtocolType;
                                IspCommType = SystemConfigItemByCompanyInfo.IspCommType;

                                // Picks the list entry with the same CompanyId; if the stored
                                // company is not in the filtered list, the result is null and the
                                // setter clears CompanyId and CompanyName whenever an entry had
                                // been selected before.
                                CompanyInfoSelected = CompanyInfoList?.Where(i => i.CompanyId == this.CompanyId)?.FirstOrDefault();

                                // Selected setters run after the plain properties so the pickers
                                // show the stored values and QueryParameterVM follows them.
                                IspTypeSelected = IspType;
                                CommTypeSelected = CommType;
                                ProtocolTypeSelected = ProtocolType;
                            }
                        }
                        else
                        {
                            errorLog = dataQueryResult.ErrorLog;
                            
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }

                        progress?.Report($"{FensaTia.Localization.Res.common_End ?? ""}");
                    }, $"{FensaTia.Localization.Res.common_OnQuery}", true, false, false);

                    // The collected error moves into LogStr so the shared check below logs it and
                    // shows it.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog;
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is turned off before the alert appears, so the progress state is gone
                    // while the alert is shown.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;

                return;
            }
            finally
            {
                // LogStr is cleared and IsBusy reset on every exit path.
                LogStr = "";
                IsBusy = false;
            }
        }


        //QUERY Company List
        public async Task QueryCompanyListAsync(SystemConfigQueryParameterDtoViewModel queryParam)
        {
            // LogStr is cleared first so only errors from this query reach the alert check at the
            // end.
            LogStr = null;


            string? errorLog = null;

            try
            {
                if (queryParam == null)
                {
                    LogStr = $"조회 파라미터가 없습니다!";
                }
                else
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin ?? ""}");


                        // The pagination request wraps the QueryParameterVM property rather than
                        // the queryParam argument; when called from LoadAsync these are the same
                        // object.
                        var filterPagination = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };

                        var dataQueryResult = await MainVM.DataQueryConfigGetCompanyInfoList(filterPagination);
                        var result = dataQueryResult.QueryResult;
                        if (result.IsSuccess)
                        {
                            // A null result or an empty item list only shows a toast and leaves
                            // CompanyInfoList as it was.
                            if (dataQueryResult.ResultData == null || dataQueryResult.ResultData.Items.IsNullOrEmpty())
                            {
                                Overlay.ToastAsync($"응답 업체정보 목록이 없습니다!");
                            }
                            else
                            {
                                // Keeps only companies whose DeviceType is 계량기_단말기 or 단말기 and
                                // materialises them, then preselects the first, which fills the
                                // company fields through its setter; if none pass the filter, the
                                // selection becomes null.
                                CompanyInfoList = dataQueryResult.ResultData.Items?.Where(i => i.DeviceType == DeviceType.계량기_단말기 || i.DeviceType == DeviceType.단말기)?.ToList();
                                CompanyInfoSelected = CompanyInfoList?.FirstOrDefault();
                            }
                        }
                        else
                        {
                            errorLog = dataQueryResult.ErrorLog;
                            
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                // Error text is assembled the same way as in Ok and QueryAsync:
                                // codes and Reason alone when ErrorLog is blank, otherwise added
                                // after a separator line.
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }

                        progress?.Report($"{FensaTia.Localization.Res.common_End ?? ""}");
                    }, $"{FensaTia.Localization.Res.common_OnQuery}", true, false, false);

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog;
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is turned off before the alert appears, matching QueryAsync.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;

                return;
            }
            finally
            {
                // LogStr is cleared and IsBusy reset on every exit path, so LoadAsync reads both
                // as cleared once this query returns.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion
    }
}
